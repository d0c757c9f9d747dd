/*
 * Serializes a MemoryScheduleResults as its nine tables in a fixed sequence, each passed to the
 * shared ValueWriter, which decides how every table is encoded. This writer adds no counts or
 * flags of its own. Write queues items and only the outermost call drains them, so re-entrant
 * writes of this type are deferred until the current item completes.
 */
using MineSched.Results.Tables.Implementation;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Impl
{
	internal class MemoryScheduleResultsWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MemoryScheduleResults> itemsToWrite = new List<MemoryScheduleResults>();
		

		public void Write(MemoryScheduleResults item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MemoryScheduleResults itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MemoryScheduleResults item, ValueWriter writer) 
		{    


			// The sequence activity, geological model, location, material movement, material,
			// period, precedence, resource, target is the layout and must match the order a reader
			// uses.
			writer.WriteClass_MineSched_Results_Tables_Implementation_ActivityTable(item.ActivityTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_GeologicalModelTable(item.GeologicalModelTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_LocationTable(item.LocationTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialMovementTable(item.MaterialMovementTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_PeriodTable(item.PeriodTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_PrecedenceTable(item.PrecedenceTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_ResourceTable(item.ResourceTable, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_TargetTable(item.TargetTable, dataWriter);
		}
}
}
