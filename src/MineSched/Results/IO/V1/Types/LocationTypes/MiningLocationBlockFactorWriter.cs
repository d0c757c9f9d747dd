/*
 * Serializes a MiningLocationBlockFactor as the factor followed by its material class, mining
 * location and period, the last three encoded by the shared ValueWriter. Write queues items and
 * only the outermost call drains them, in arrival order.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	internal class MiningLocationBlockFactorWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningLocationBlockFactor> itemsToWrite = new List<MiningLocationBlockFactor>();
		

		public void Write(MiningLocationBlockFactor item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningLocationBlockFactor itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningLocationBlockFactor item, ValueWriter writer) 
		{    


			// The factor goes first, as an eight-byte double whatever its declared type, before
			// any of the referenced objects.
			dataWriter.Write((double) item.Factor);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClass, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.MiningLocation, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
		}
}
}
