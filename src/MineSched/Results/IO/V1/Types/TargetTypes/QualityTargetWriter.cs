/*
 * Writes a quality target as its destination location, material class compound string, measure and
 * period, then its priority and value as doubles.
 */
namespace MineSched.Results.IO.V1.Types.TargetTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.TargetTypes.QualityTarget;

	internal class QualityTargetWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// A target that reaches Write during an outer call waits in the queue until the current
		/// one is fully written.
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
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.DestinationLocation, dataWriter);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.MaterialClassCompound);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			// Priority and value are cast to Double so both take 8 bytes whatever their declared
			// types.
			dataWriter.Write((Double)item.Priority);
			dataWriter.Write((Double)item.Value);
		}
	}
}
