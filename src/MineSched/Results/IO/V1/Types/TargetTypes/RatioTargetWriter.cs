/*
 * Writes a ratio target in this order: the from location collection and from material class
 * compound strings, measure, period, priority, the to location collection and to material class
 * compound strings, then value.
 */
namespace MineSched.Results.IO.V1.Types.TargetTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.TargetTypes.RatioTarget;

	internal class RatioTargetWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// Only the call at depth 1 loops over the queue.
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
			// The from strings and the to strings sit on either side of measure, period and
			// priority, so the order has to be matched exactly when reading.
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.FromLocationCollection);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.FromMaterialClassCompound);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			dataWriter.Write((Double)item.Priority);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.ToLocationCollection);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.ToMaterialClassCompound);
			dataWriter.Write((Double)item.Value);
		}
	}
}
