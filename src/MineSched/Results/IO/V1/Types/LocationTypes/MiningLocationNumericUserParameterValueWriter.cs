/*
 * Serializes a MiningLocationNumericUserParameterValue as effective date, mining location,
 * parameter definition and value, with the references encoded by the shared ValueWriter. Write's
 * queue and nesting counter defer any re-entrant write of this type until the current one has
 * finished.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Types.LocationTypes
{
	internal class MiningLocationNumericUserParameterValueWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MiningLocationNumericUserParameterValue> itemsToWrite = new List<MiningLocationNumericUserParameterValue>();
		

		public void Write(MiningLocationNumericUserParameterValue item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MiningLocationNumericUserParameterValue itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MiningLocationNumericUserParameterValue item, ValueWriter writer) 
		{    


			dataWriter.WriteDateTime(item.DateEffective);
			writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.MiningLocation, dataWriter);
			writer.WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(item.NumericUserParameter, dataWriter);
			// The value comes last and is cast so it is always written as an eight-byte double.
			dataWriter.Write((double) item.Value);
		}
}
}
