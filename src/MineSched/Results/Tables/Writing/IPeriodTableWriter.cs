/*
 * Adds one period record per call to the period table.
 */
using MineSched.Results.Types;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IPeriodTableWriter
    {
        void AddPeriod(Period value);
    }
}
