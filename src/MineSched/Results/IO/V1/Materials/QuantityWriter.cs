/*
 * Writes a material quantity as its units measure, handed to the ValueWriter, followed by the
 * weight and the weighted value as doubles.
 */
namespace MineSched.Results.IO.V1.Materials
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Helpers.Material.Quantity;

	internal class QuantityWriter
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
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Units, dataWriter);
			// The Double casts select the Double overload of BinaryWriter.Write, so each value
			// takes 8 bytes whatever numeric type the property has.
			dataWriter.Write((Double)item.Weight);
			dataWriter.Write((Double)item.WeightedValue);
		}
	}
}
