/*
 * Writes a production location as its spatial location description, serialized by the ValueWriter,
 * followed by its name through IOExtensions.WriteStringWithNullFlag.
 */
namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.LocationTypes.ProductionLocation;

	internal class ProductionLocationWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		/// <summary>
		/// Must be called with dataWriter already set, because DoWrite passes it to both the
		/// ValueWriter and IOExtensions.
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
			writer.WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(item.Description, dataWriter);
			IOExtensions.WriteStringWithNullFlag(dataWriter, item.Name);
		}
	}
}
