/*
 * Wraps a MemoryScheduleResults object behind IScheduleResultsReader, with each table property
 * reading the matching table from that storage at the time it is called.
 */
using MineSched.Results.Tables.Reading;

namespace MineSched.Results.Tables.Implementation
{
	// this class just gets the data stored in memory
	// during building models and makes that readable.
	internal class MemoryScheduleResultsReader : IScheduleResultsReader
	{
		/// <summary>
		/// Set once in the constructor and never replaced; a null here is not caught until a table
		/// property is read.
		/// </summary>
		private readonly MemoryScheduleResults storage;

		public MemoryScheduleResultsReader(MemoryScheduleResults storage)
		{
			this.storage = storage;
		}

		/// <summary>
		/// These are explicit interface implementations, so the table properties can be reached
		/// only through an IScheduleResultsReader reference, not on the class type itself.
		/// </summary>
		IPeriodTableReader IScheduleResultsReader.PeriodTable
		{
			get { return storage.PeriodTable; }
		}

		IGeologicalModelTableReader IScheduleResultsReader.GeologicalModelTable
		{
			get { return storage.GeologicalModelTable; }
		}

		ILocationTableReader IScheduleResultsReader.LocationTable
		{
			get { return storage.LocationTable; }
		}

		IResourceTableReader IScheduleResultsReader.ResourceTable
		{
			get { return storage.ResourceTable; }
		}

		IActivityTableReader IScheduleResultsReader.ActivityTable
		{
			get { return storage.ActivityTable; }
		}

		IPrecedenceTableReader IScheduleResultsReader.PrecedenceTable
		{
			get { return storage.PrecedenceTable; }
		}

		IMaterialMovementTableReader IScheduleResultsReader.MaterialMovementTable
		{
			get { return storage.MaterialMovementTable; }
		}

		IMaterialTableReader IScheduleResultsReader.MaterialTable
		{
			get { return storage.MaterialTable; }
		}

		ITargetTableReader IScheduleResultsReader.TargetTable
		{
			get { return storage.TargetTable; }
		}
	}
}
