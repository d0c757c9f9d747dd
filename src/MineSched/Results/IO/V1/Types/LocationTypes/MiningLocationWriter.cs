/*
 * Serializes a MiningLocation as its spatial description, encoded by the shared ValueWriter,
 * followed by its name. Write defers re-entrant calls for this type to a queue drained by the
 * outermost call.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	internal class MiningLocationWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningLocation> itemsToWrite = new List<MiningLocation>();
		

		public void Write(MiningLocation item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningLocation itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningLocation item, ValueWriter writer) 
		{    


			writer.WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(item.Description, dataWriter);
			// The name follows the description and is handed to WriteStringWithNullFlag, so null
			// is not rejected here.
			dataWriter.WriteStringWithNullFlag(item.Name);
		}
}
}
