/*
 * Serializes a MaterialMovementTable to dataWriter as three count-prefixed lists: haulage route
 * expressions, material movements and starting stockpile balances. Each element is handed to the
 * shared ValueWriter. Write queues items and only its outermost call drains the queue, so a
 * re-entrant call for this type writes its item after the current one finishes, not nested inside
 * it.
 */
using MineSched.Results.Tables.Implementation;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Impl
{
	internal class MaterialMovementTableWriter
	{
        public BinaryWriter dataWriter;
        private int writeNestCount = 0;
		private List<MaterialMovementTable> itemsToWrite = new List<MaterialMovementTable>();
		

		public void Write(MaterialMovementTable item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MaterialMovementTable itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MaterialMovementTable item, ValueWriter writer) 
		{    


			// The three lists are written with no null flag, so each must be non-null.
			dataWriter.Write(item.haulageRoutes.Count);
			for(int i=0; i<item.haulageRoutes.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(item.haulageRoutes[i], dataWriter);
			}
			dataWriter.Write(item.materialMovement.Count);
			for(int i=0; i<item.materialMovement.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement(item.materialMovement[i], dataWriter);
			}
			dataWriter.Write(item.startingStockpileBalances.Count);
			for(int i=0; i<item.startingStockpileBalances.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance(item.startingStockpileBalances[i], dataWriter);
			}
		}
}
}
