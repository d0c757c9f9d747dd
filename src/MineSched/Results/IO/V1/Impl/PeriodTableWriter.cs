/*
 * Writes a period table to dataWriter as an Int32-counted period list followed by a flagged,
 * optional period array, handing each period to the ValueWriter.
 */
namespace MineSched.Results.IO.V1.Impl
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Tables.Implementation.PeriodTable;

	internal class PeriodTableWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			itemsToWrite.Add(item);
			
			// Only the outermost call drains the queue. A table passed to Write during DoWrite is
			// queued and written afterwards, in arrival order, instead of being nested inside the
			// current one.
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
			dataWriter.Write(item.periods.Count);
			for (int i = 0; i < (item.periods.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_Period(item.periods[i], dataWriter);
			}
			
			// A null array becomes one false byte. Otherwise the code writes true, the Int32
			// length and the elements, so an empty array (true, 0) stays distinct from null.
			if(item.periodsArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.periodsArray.Length);
				for (int i = 0; i < (item.periodsArray.Length); ++i)
				{
					writer.WriteClass_MineSched_Results_Types_Period(item.periodsArray[i], dataWriter);
				}
			}
		}
	}
}
