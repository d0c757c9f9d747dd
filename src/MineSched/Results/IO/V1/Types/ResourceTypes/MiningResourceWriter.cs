/*
 * Serializes a MiningResource as its name alone, through WriteStringWithNullFlag on dataWriter.
 * Write queues items and only the outermost call drains them, in arrival order, so a nested write
 * of this type is deferred rather than recursive.
 */
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
	internal class MiningResourceWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningResource> itemsToWrite = new List<MiningResource>();
		

		public void Write(MiningResource item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningResource itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningResource item, ValueWriter writer) 
		{    


			dataWriter.WriteStringWithNullFlag(item.Name);
		}
}
}
