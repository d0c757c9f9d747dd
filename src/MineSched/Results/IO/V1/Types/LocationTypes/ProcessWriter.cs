/*
 * Writes a process as its name, through IOExtensions.WriteStringWithNullFlag, followed by its X, Y
 * and Z coordinates as doubles.
 */
namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.LocationTypes.Process;

	internal class ProcessWriter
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
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
			// Coordinates are cast to Double so each takes 8 bytes. The order X, Y, Z is part of
			// the layout.
			dataWriter.Write((Double)item.X);
			dataWriter.Write((Double)item.Y);
			dataWriter.Write((Double)item.Z);
		}
	}
}
