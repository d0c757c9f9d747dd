/*
 * Writes a quality as its aggregation enum, name, weighting enum, owning material table and index
 * into that table, in that order.
 */
namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.MaterialTypes.Quality;

	internal class QualityWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// A quality that reaches Write while an outer call is still draining is queued and written
		/// once the current DoWrite returns.
		/// </summary>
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
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
			writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);
			writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
			dataWriter.Write(item.MaterialTableIndex);
		}
	}
}
