/*
 * Serializes a MiningResourceCapacity as effective date, material classes, measure, resource and
 * value, with the references encoded by the shared ValueWriter. Write queues items, so re-entrant
 * calls for this type are written after the current one.
 */
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	internal class MiningResourceCapacityWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningResourceCapacity> itemsToWrite = new List<MiningResourceCapacity>();
		

		public void Write(MiningResourceCapacity item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningResourceCapacity itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningResourceCapacity item, ValueWriter writer) 
		{    


			dataWriter.WriteDateTime(item.DateEffective);
			// MaterialClasses is count-prefixed with no null flag, so it must be non-null. An
			// empty list writes only a count of 0.
			dataWriter.Write(item.MaterialClasses.Count);
			for(int i=0; i<item.MaterialClasses.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClasses[i], dataWriter);
			}
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
			dataWriter.Write((double) item.Value);
		}
}
}
