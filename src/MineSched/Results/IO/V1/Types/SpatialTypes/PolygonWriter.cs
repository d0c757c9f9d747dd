/*
 * Writes a polygon as a presence flag for its point array and, when present, the Int32 length and
 * each point through the ValueWriter.
 */
namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.SpatialTypes.Polygon;

	internal class PolygonWriter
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
			// Null points yields one false byte and nothing else. An empty array yields true plus
			// a zero length.
			if(item.points == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.points.Length);
				for (int i = 0; i < (item.points.Length); ++i)
				{
					writer.WriteClass_MineSched_Results_Types_SpatialTypes_Point(item.points[i], dataWriter);
				}
			}
		}
	}
}
