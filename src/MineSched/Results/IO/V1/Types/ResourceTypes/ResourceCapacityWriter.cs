/*
 * Writes a resource capacity as its effective date, measure, resource and value, with the value
 * cast to an 8-byte double.
 */
namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.ResourceTypes.ResourceCapacity;

	internal class ResourceCapacityWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			// The item is added before the depth check, so even the outermost item goes through
			// the queue.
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
			// The date goes through IOExtensions.WriteDateTime rather than straight to the
			// BinaryWriter, so its encoding is decided there.
			IOExtensions.WriteDateTime(dataWriter, item.DateEffective);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
			dataWriter.Write((Double)item.Value);
		}
	}
}
