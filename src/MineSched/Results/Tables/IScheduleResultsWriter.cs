/*
 * Write-side counterpart of the results reader, with one table writer for each of the same nine
 * areas. Save takes an archive writer and is the only member here that is not a table accessor.
 */
using MineSched.Results.Tables.Writing;
using MineSched.Util.IO;

namespace MineSched.Results.Tables
{
    public interface IScheduleResultsWriter
    {
        IPeriodTableWriter PeriodTable { get; }

        IGeologicalModelTableWriter GeologicalModelTable { get; }

        ILocationTableWriter LocationTable { get; }

        IResourceTableWriter ResourceTable { get; }

        IActivityTableWriter ActivityTable { get; }

        IPrecedenceTableWriter PrecedenceTable { get; }

        IMaterialTableWriter MaterialTable { get; }

        IMaterialMovementTableWriter MaterialMovementTable { get; }

        ITargetTableWriter TargetTable { get; }

        void Save(IArchiveWriter archiveWriter);
    }
}
