/*
 * Serializes a MiningResourceMaximumRate as effective date, measure, mining location, resource and
 * value, with the references encoded by the shared ValueWriter. Write queues items so that only
 * the outermost call writes them, in arrival order.
 */
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	internal class MiningResourceMaximumRateWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningResourceMaximumRate> itemsToWrite = new List<MiningResourceMaximumRate>();
		

		public void Write(MiningResourceMaximumRate item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningResourceMaximumRate itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningResourceMaximumRate item, ValueWriter writer) 
		{    


			dataWriter.WriteDateTime(item.DateEffective);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.MiningLocation, dataWriter);
			// Resource goes to the MiningResource method rather than the general Resource one used
			// by the capacity writer, so its encoding follows that type.
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResource(item.Resource, dataWriter);
			dataWriter.Write((double) item.Value);
		}
}
}
