/*
 * Writes a point as its X, Y and Z coordinates, straight to dataWriter.
 */
namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.SpatialTypes.Point;

	internal class PointWriter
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
			// No Double cast is applied, so each coordinate's byte width comes from the
			// BinaryWriter.Write overload chosen for its declared type.
			dataWriter.Write(item.X);
			dataWriter.Write(item.Y);
			dataWriter.Write(item.Z);
		}
	}
}
