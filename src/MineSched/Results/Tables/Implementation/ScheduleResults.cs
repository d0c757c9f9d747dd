/*
 * Wraps one MemoryScheduleResults and exposes its tables through separate reader and writer
 * interfaces. Both interfaces are backed by the same table objects, so anything written through
 * Writer is visible through Reader at once. Saving is handed to ScheduleResultsFactory along with
 * this object and an archive writer.
 */
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Util.IO;

namespace MineSched.Results.Tables.Implementation
{
    internal class ScheduleResults : 
        IScheduleResultsReaderWriter,
        IScheduleResultsReader,
        IScheduleResultsWriter
    {
        /// <summary>
        /// Both properties return this same object, typed only as the narrower interface.
        /// </summary>
        public IScheduleResultsWriter Writer => this;
        public IScheduleResultsReader Reader => this;

        public void Save(IArchiveWriter archiveWriter)
        {
            ScheduleResultsFactory.Save(this, archiveWriter);
        }

        /// <summary>
        /// Readonly, so the table objects handed out by the interfaces stay the same for the life
        /// of this object.
        /// </summary>
        private readonly MemoryScheduleResults storage 
            = new MemoryScheduleResults();  
        public MemoryScheduleResults Storage => storage;
    
        /// <summary>
        /// The reader members are explicit, so they are reached only through
        /// IScheduleResultsReader. Each one returns the concrete table field, which implements that
        /// reader interface.
        /// </summary>
        IPeriodTableReader IScheduleResultsReader.PeriodTable => Storage.PeriodTable;
        IGeologicalModelTableReader IScheduleResultsReader.GeologicalModelTable => Storage.GeologicalModelTable;
        ILocationTableReader IScheduleResultsReader.LocationTable => Storage.LocationTable;
        IResourceTableReader IScheduleResultsReader.ResourceTable => Storage.ResourceTable;
        IActivityTableReader IScheduleResultsReader.ActivityTable => Storage.ActivityTable;
        IPrecedenceTableReader IScheduleResultsReader.PrecedenceTable => Storage.PrecedenceTable;
        IMaterialMovementTableReader IScheduleResultsReader.MaterialMovementTable => Storage.MaterialMovementTable;
        IMaterialTableReader IScheduleResultsReader.MaterialTable => Storage.MaterialTable;
        ITargetTableReader IScheduleResultsReader.TargetTable => Storage.TargetTable;

        /// <summary>
        /// The writer members point at the very same table instances as the reader members above.
        /// </summary>
        IPeriodTableWriter IScheduleResultsWriter.PeriodTable => Storage.PeriodTable;
        IGeologicalModelTableWriter IScheduleResultsWriter.GeologicalModelTable => Storage.GeologicalModelTable;
        ILocationTableWriter IScheduleResultsWriter.LocationTable => Storage.LocationTable;
        IResourceTableWriter IScheduleResultsWriter.ResourceTable => Storage.ResourceTable;
        IActivityTableWriter IScheduleResultsWriter.ActivityTable => Storage.ActivityTable;
        IPrecedenceTableWriter IScheduleResultsWriter.PrecedenceTable => Storage.PrecedenceTable;
        IMaterialMovementTableWriter IScheduleResultsWriter.MaterialMovementTable => Storage.MaterialMovementTable;
        IMaterialTableWriter IScheduleResultsWriter.MaterialTable => Storage.MaterialTable;
        ITargetTableWriter IScheduleResultsWriter.TargetTable => Storage.TargetTable;
    }
}
