/*
 * NonLocalised enum with two members: prepare all headings, or only invalidated headings.
 */
using MineSched.Util.Localization;

namespace MineSched.Logic.PrepareModel
{
    [NonLocalised]
    public enum DevelopmentPrepareModelBehaviour
    {
        AlwaysPrepareHeadings,
        OnlyPrepareInvalidatedHeadings
    }
}
