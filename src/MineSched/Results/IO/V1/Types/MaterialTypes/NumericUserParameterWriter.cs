/*
 * Writes a numeric user parameter in this order: aggregation enum, background value as a double,
 * name, weighting enum, owning material table, and the material table index last.
 */
namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.MaterialTypes.NumericUserParameter;

	internal class NumericUserParameterWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{
				while (itemsToWrite.Count > 0)
				{
					var itemToWrite = itemsToWrite[0];
					itemsToWrite.RemoveAt(0);
					DoWrite(itemToWrite, writer);
				}	
			}

			--writeNestCount;
		}

		public void DoWrite (Master item, ValueWriter writer)
		{
			// The field order matches the quality layout except for the background value, which
			// comes right after the aggregation enum.
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);
			dataWriter.Write((Double)item.BackgroundValue);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
			dataWriter.Write(item.MaterialTableIndex);
		}
	}
}
