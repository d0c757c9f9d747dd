/*
 * Pairs a results writer with a results reader in one object.
 */
namespace MineSched.Results.Tables
{
    public interface IScheduleResultsReaderWriter
    {
        IScheduleResultsWriter Writer { get; }

        IScheduleResultsReader Reader { get; }
    }
}
