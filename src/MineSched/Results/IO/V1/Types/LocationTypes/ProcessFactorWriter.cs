/*
 * Writes a process factor as its factor value as a double, then its material class, material
 * measure, period and process, each passed to the ValueWriter in that order.
 */
namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.LocationTypes.ProcessFactor;

	internal class ProcessFactorWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// Items wait in a FIFO list. With writeNestCount above 1 the call only enqueues, so a
		/// factor reached again during DoWrite is written after the current one.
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
			dataWriter.Write((Double)item.Factor);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClass, dataWriter);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Process(item.Process, dataWriter);
		}
	}
}
