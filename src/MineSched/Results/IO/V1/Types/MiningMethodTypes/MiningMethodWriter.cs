/*
 * Writes a MiningMethod as a fixed marker and reads nothing from the item. Write's queue still
 * makes only the outermost call write.
 */
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
	internal class MiningMethodWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningMethod> itemsToWrite = new List<MiningMethod>();
		

		public void Write(MiningMethod item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningMethod itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningMethod item, ValueWriter writer) 
		{    


			// Every MiningMethod therefore takes exactly one byte, with value 0, whatever its
			// contents.
			dataWriter.Write((byte) 0);
		}
}
}
