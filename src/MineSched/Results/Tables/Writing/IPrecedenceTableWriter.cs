/*
 * Adds one activity precedence record per call to the precedence table.
 */
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.PrecedenceTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IPrecedenceTableWriter
    {
        void AddActivityPrecedence(ActivityPrecedence value);
    }
}
