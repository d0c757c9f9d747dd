/*
 * Writes a resource as its name alone, through IOExtensions.WriteStringWithNullFlag.
 */
namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.ResourceTypes.Resource;

	internal class ResourceWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			// A nest counter guards the queue, so a resource reached during an outer Write is
			// written after it rather than inside it.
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
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
		}
	}
}
