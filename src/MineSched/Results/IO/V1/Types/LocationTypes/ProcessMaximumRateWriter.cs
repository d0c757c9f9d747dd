/*
 * Writes a process maximum rate in this order: the effective date through
 * IOExtensions.WriteDateTime, an Int32-counted list of material classes, the measure, the process,
 * and the rate value as a double.
 */
namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.LocationTypes.ProcessMaximumRate;

	internal class ProcessMaximumRateWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			itemsToWrite.Add(item);
			
			// Draining happens at nest depth 1 only. RemoveAt(0) takes items from the front, so
			// queued rates are written in the order they were added.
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
			IOExtensions.WriteDateTime(dataWriter, item.DateEffective);
			dataWriter.Write(item.MaterialClasses.Count);
			for (int i = 0; i < (item.MaterialClasses.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClasses[i], dataWriter);
			}
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Process(item.Process, dataWriter);
			dataWriter.Write((Double)item.Value);
		}
	}
}
