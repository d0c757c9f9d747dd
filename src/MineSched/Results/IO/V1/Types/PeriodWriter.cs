/*
 * Writes a period as its end date, number and start date. The end date comes before the start date
 * in the stream.
 */
namespace MineSched.Results.IO.V1.Types
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.Period;

	internal class PeriodWriter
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
					DoWrite(itemToWrite, writer);
				}	
			}

			--writeNestCount;
		}

		public void DoWrite (Master item, ValueWriter writer)
		{
			IOExtensions.WriteDateTime(dataWriter, item.EndDate);
			// Number is written with no cast, so its byte width follows the property's declared
			// type.
			dataWriter.Write(item.Number);
			IOExtensions.WriteDateTime(dataWriter, item.StartDate);
		}
	}
}
