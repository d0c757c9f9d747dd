/*
 * Writes a polygon mining method as its bench elevation enum, through the ValueWriter, then its
 * string file name and ID range through IOExtensions.WriteStringWithNullFlag.
 */
namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod;

	internal class PolygonMiningMethodWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// Only the outer call loops over the queue. Inner calls rely on that loop to pick up what
		/// they enqueue.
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
			writer.WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(item.BenchElevation, dataWriter);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.StringFilename);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.StringIDRange);
		}
	}
}
