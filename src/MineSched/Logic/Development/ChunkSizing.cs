/*
 * NonLocalised enum with two options: UseProfileSize (0) and LongAsPossible (1).
 */
using MineSched.Util.Localization;

namespace MineSched.Logic.Development
{
    [NonLocalised]
    public enum ChunkSizing
    {
        UseProfileSize,
        LongAsPossible
    }
}
