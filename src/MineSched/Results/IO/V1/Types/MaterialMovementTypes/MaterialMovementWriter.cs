/*
 * Serializes a MaterialMovement as destination block and location, haulage route, material class,
 * period, quantities, resource, source block and location, then swell factor. References go to the
 * shared ValueWriter. Only the quantities array is framed here, and only the swell factor is
 * written as a raw number. Write's queue makes only the outermost call write, deferring nested
 * calls for this type.
 */
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes
{
	internal class MaterialMovementWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MaterialMovement> itemsToWrite = new List<MaterialMovement>();
		

		public void Write(MaterialMovement item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MaterialMovement itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MaterialMovement item, ValueWriter writer) 
		{    


			writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(item.DestinationBlock, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.DestinationLocation, dataWriter);
			writer.WriteClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(item.HaulageRouteExpression, dataWriter);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClass, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			// Quantities is an optional array. Null writes the byte false alone; otherwise the
			// code writes true, the Int32 length and each quantity, so an empty array becomes true
			// followed by 0.
			if (item.Quantities == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.Quantities.Length);
				for(int i=0; i<item.Quantities.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Helpers_Material_Quantity(item.Quantities[i], dataWriter);
				}
			}
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(item.SourceBlock, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.SourceLocation, dataWriter);
			// The swell factor closes the record as an eight-byte double.
			dataWriter.Write((double) item.SwellFactor);

		}
}
}
