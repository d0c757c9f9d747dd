/*
 * Chooses whether a text writer starts a new file or appends.
 */
using MineSched.Util.Localization;
namespace MineSched.PublishResults
{
    [NonLocalised]
    public enum TextWriterMode
    {
        Create,
        Append
    }
}
