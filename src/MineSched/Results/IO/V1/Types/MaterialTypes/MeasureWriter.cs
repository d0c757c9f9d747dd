/*
 * Serializes a Measure as aggregation, name, weighting, owning material table and index, with the
 * enums and the table encoded by the shared ValueWriter. The table's own serialization asks writer
 * for measures again. The queue in Write appends any Measure reached that way during draining, so
 * it is written after the current one.
 */
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
	internal class MeasureWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<Measure> itemsToWrite = new List<Measure>();
		

		public void Write(Measure item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				Measure itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(Measure item, ValueWriter writer) 
		{    


			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);
			dataWriter.WriteStringWithNullFlag(item.Name);
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);
			// The owning table is written before its index, and the reader must follow the same
			// order.
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
			dataWriter.Write(item.MaterialTableIndex);

		}
}
}
