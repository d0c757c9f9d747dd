/*
 * Writes a polygon subset in this order: azimuth as a double, containing location, legacy name,
 * name, solid shape, an Int32-counted block list, and finally the polygon string. Strings go
 * through IOExtensions.WriteStringWithNullFlag and nested objects through the ValueWriter.
 */
namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset;

	internal class PolygonSubsetWriter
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
			dataWriter.Write((Double)item.Azimuth);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.ContainingLocation, dataWriter);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.LegacyName);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
			writer.WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(item.Shape, dataWriter);
			// The block count comes before the blocks, so their number is known before they are
			// read. Zero blocks leaves only the count.
			dataWriter.Write(item.blocks.Count);
			for (int i = 0; i < (item.blocks.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.blocks[i], dataWriter);
			}
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.polygon);
		}
	}
}
