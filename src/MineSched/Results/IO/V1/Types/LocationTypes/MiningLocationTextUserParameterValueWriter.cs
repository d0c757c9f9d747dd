/*
 * Serializes a MiningLocationTextUserParameterValue as mining location, text parameter definition
 * and string value, the first two encoded by the shared ValueWriter. Write queues items and only
 * its outermost call writes, so nested calls for this type are deferred.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	internal class MiningLocationTextUserParameterValueWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningLocationTextUserParameterValue> itemsToWrite = new List<MiningLocationTextUserParameterValue>();
		

		public void Write(MiningLocationTextUserParameterValue item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningLocationTextUserParameterValue itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningLocationTextUserParameterValue item, ValueWriter writer) 
		{    


			writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.MiningLocation, dataWriter);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(item.TextUserParameter, dataWriter);
			// The value goes through WriteStringWithNullFlag, so a null value is passed on as it
			// is rather than rejected here.
			dataWriter.WriteStringWithNullFlag(item.Value);
		}
}
}
