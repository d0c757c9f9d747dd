/*
 * Groups one instance of each results table into a single serializable object. Every field starts
 * as a new empty table, so all tables exist as soon as the object is built.
 */
namespace MineSched.Results.Tables.Implementation
{
    [System.Serializable]
    internal class MemoryScheduleResults
    {
        public const int RESULTS_VERSION = 2;

        public PeriodTable PeriodTable = new PeriodTable();
        public GeologicalModelTable GeologicalModelTable = new GeologicalModelTable();
        public LocationTable LocationTable = new LocationTable();
        public ResourceTable ResourceTable = new ResourceTable();
        public ActivityTable ActivityTable = new ActivityTable();
        public MaterialMovementTable MaterialMovementTable = new MaterialMovementTable();
        public PrecedenceTable PrecedenceTable = new PrecedenceTable();
        public MaterialTable MaterialTable = new MaterialTable();
        public TargetTable TargetTable = new TargetTable();
    }
}
