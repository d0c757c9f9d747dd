/*
 * Lists the two sides a strip button can align to, marked as not localised.
 */
using MineSched.Util.Localization;

namespace MineSched.UI.DX
{
    [NonLocalised]
    public enum StripButtonAlignment
    {
        Left,
        Right,
    }
}
