/*
 * Serializes a MiningMethodWithElevation as its bench elevation alone, encoded by the shared
 * ValueWriter's enum method. DoWrite writes no other member of the item. Write queues items and
 * only the outermost call drains them, so nested writes of this type follow the current item
 * instead of recursing.
 */
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
	internal class MiningMethodWithElevationWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningMethodWithElevation> itemsToWrite = new List<MiningMethodWithElevation>();
		

		public void Write(MiningMethodWithElevation item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningMethodWithElevation itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningMethodWithElevation item, ValueWriter writer) 
		{    


			writer.WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(item.BenchElevation, dataWriter);
		}
}
}
