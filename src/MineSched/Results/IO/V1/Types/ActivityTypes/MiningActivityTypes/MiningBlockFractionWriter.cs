/*
 * Serializes a MiningBlockFraction as block, completed fraction, mining block, period and
 * resource, passing the references to the shared ValueWriter. The queue in Write lets only the
 * outermost call write, so nested requests for this type are written after the current item.
 */
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
	internal class MiningBlockFractionWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningBlockFraction> itemsToWrite = new List<MiningBlockFraction>();
		

		public void Write(MiningBlockFraction item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningBlockFraction itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningBlockFraction item, ValueWriter writer) 
		{    


			writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.Block, dataWriter);
			// The cast selects BinaryWriter.Write(double), so the fraction always takes eight
			// bytes whatever its declared type.
			dataWriter.Write((double) item.FractionComplete);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(item.MiningBlock, dataWriter);
			writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
			writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);

		}
}
}
