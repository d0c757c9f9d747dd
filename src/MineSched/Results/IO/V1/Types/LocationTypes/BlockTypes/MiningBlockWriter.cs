/*
 * Serializes a MiningBlock as its number, then its subset through the shared ValueWriter, then its
 * volume and the centre and size on each axis. Write defers re-entrant calls for this type to a
 * queue drained by the outermost call.
 */
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes
{
	internal class MiningBlockWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningBlock> itemsToWrite = new List<MiningBlock>();
		

		public void Write(MiningBlock item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningBlock itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningBlock item, ValueWriter writer) 
		{    


			dataWriter.Write(item.Number);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(item.Subset, dataWriter);
			// Each double cast fixes eight bytes per value. The order is volume, then X, Y and Z,
			// each with centre before size.
			dataWriter.Write((double) item.Volume);
			dataWriter.Write((double) item.XCentre);
			dataWriter.Write((double) item.XSize);
			dataWriter.Write((double) item.YCentre);
			dataWriter.Write((double) item.YSize);
			dataWriter.Write((double) item.ZCentre);
			dataWriter.Write((double) item.ZSize);

		}
}
}
