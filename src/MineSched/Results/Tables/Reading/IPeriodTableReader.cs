/*
 * Exposes all periods as an array, plus the first and the last period.
 */
using MineSched.Results.Types;

namespace MineSched.Results.Tables.Reading
{
    public interface IPeriodTableReader
    {
        Period[] Periods { get; }

        Period FirstPeriod { get; }

        Period LastPeriod { get; }
    }
}
