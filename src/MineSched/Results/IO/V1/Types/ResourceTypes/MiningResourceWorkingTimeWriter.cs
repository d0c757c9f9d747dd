/*
 * Writes a mining resource working time as its mining location, mining resource and period, each
 * through the ValueWriter, followed by the time in days as a double.
 */
namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime;

	internal class MiningResourceWorkingTimeWriter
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
					// DoWrite runs for one item at a time. Anything enqueued while it runs is
					// picked up on the next pass of the loop.
					DoWrite(itemToWrite, writer);
				}	
			}

			--writeNestCount;
		}

		public void DoWrite (Master item, ValueWriter writer)
		{
			writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.MiningLocation, dataWriter);
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResource(item.MiningResource, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			dataWriter.Write((Double)item.TimeInDays);
		}
	}
}
