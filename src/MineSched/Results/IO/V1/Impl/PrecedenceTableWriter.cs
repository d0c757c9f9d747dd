/*
 * Writes a precedence table as an Int32 count followed by each activity precedence, serialized
 * through the ValueWriter. dataWriter has to be assigned before Write is first called.
 */
namespace MineSched.Results.IO.V1.Impl
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Tables.Implementation.PrecedenceTable;

	internal class PrecedenceTableWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			itemsToWrite.Add(item);
			
			// writeNestCount is 1 only at the outermost call, and only that call empties the
			// queue. Nested calls just enqueue and return.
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
			dataWriter.Write(item.activityPrecedences.Count);
			for (int i = 0; i < (item.activityPrecedences.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence(item.activityPrecedences[i], dataWriter);
			}
		}
	}
}
