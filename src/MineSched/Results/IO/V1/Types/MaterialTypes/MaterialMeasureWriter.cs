/*
 * Serializes a MaterialMeasure as aggregation, name, weighting, owning material table and its
 * index in that table, with the enums and the table encoded by the shared ValueWriter. Writing the
 * table asks writer for material measures again. Through the queue in Write, a MaterialMeasure
 * reached that way while this instance is draining is appended and written afterwards, not nested.
 */
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
	internal class MaterialMeasureWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MaterialMeasure> itemsToWrite = new List<MaterialMeasure>();
		

		public void Write(MaterialMeasure item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MaterialMeasure itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MaterialMeasure item, ValueWriter writer) 
		{    


			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);
			dataWriter.WriteStringWithNullFlag(item.Name);
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);
			// The table reference comes before MaterialTableIndex, which is written with the
			// overload chosen by its declared type.
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
			dataWriter.Write(item.MaterialTableIndex);

		}
}
}
