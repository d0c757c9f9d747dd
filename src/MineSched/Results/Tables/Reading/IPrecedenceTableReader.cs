/*
 * Reads the activity precedence records as a single sequence.
 */
using MineSched.Results.Types.PrecedenceTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface IPrecedenceTableReader
    {
        IEnumerable<ActivityPrecedence> ActivityPrecedences { get; }
    }
}
