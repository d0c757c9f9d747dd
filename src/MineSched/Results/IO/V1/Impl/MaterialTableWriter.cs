/*
 * Serializes a MaterialTable field by field to dataWriter, handing each element to the shared
 * ValueWriter for its own type. Lists are written as an Int32 count followed by their elements.
 * Each array that follows a list is written as a bool presence flag, then, only when present, its
 * length and elements. The field order here is the layout, so a reader must consume the fields in
 * exactly this order. Write and DoWrite share a FIFO queue and a nesting counter, so a
 * MaterialTable reached again while one is being written is appended and written afterwards
 * instead of recursively.
 */
using MineSched.Results.Tables.Implementation;
using MineSched.Results.IO.V1;
using System.IO;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Impl;


namespace MineSched.Results.IO.V1.Impl
{
	internal class MaterialTableWriter
	{
        /// <summary>
        /// Must be assigned before Write is called. DoWrite writes every field through it and also
        /// hands it to writer for nested values.
        /// </summary>
        public BinaryWriter dataWriter;
        /// <summary>
        /// Depth of active Write calls on this instance; only depth 1 drains the queue.
        /// </summary>
        private int writeNestCount = 0;
		private List<MaterialTable> itemsToWrite = new List<MaterialTable>();
		

		public void Write(MaterialTable item, ValueWriter writer) 
		{ 
			writeNestCount++;
			itemsToWrite.Add(item);
			
			// Only the outermost call drains the queue. A nested call, for example one reached
			// from DoWrite through writer, has already queued its item and returns, leaving that
			// item to this loop. Items drain in arrival order, so a table queued during DoWrite
			// follows the current table in the stream.
			if (writeNestCount == 1)
			{

			while (itemsToWrite.Count > 0)
			{
				MaterialTable itemToWrite = itemsToWrite[0];
				itemsToWrite.RemoveAt(0);
				
				DoWrite(itemToWrite, writer);
			}

			}
			
			writeNestCount--;
		}


		public void DoWrite(MaterialTable item, ValueWriter writer) 
		{    


			// List fields carry no null flag, so each must be non-null here. An empty list is
			// written as a count of 0 with no elements.
			dataWriter.Write(item.ancillaryActivityMeasures.Count);
			for(int i=0; i<item.ancillaryActivityMeasures.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure(item.ancillaryActivityMeasures[i], dataWriter);
			}
			dataWriter.Write(item.materialClasses.Count);
			for(int i=0; i<item.materialClasses.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.materialClasses[i], dataWriter);
			}
			// A null array and an empty one differ in the output: null gives the single byte
			// false, while empty gives true followed by a count of 0.
			if (item.materialClassesArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.materialClassesArray.Length);
				for(int i=0; i<item.materialClassesArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.materialClassesArray[i], dataWriter);
				}
			}
			dataWriter.Write(item.materialMeasures.Count);
			for(int i=0; i<item.materialMeasures.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(item.materialMeasures[i], dataWriter);
			}
			if (item.materialMeasuresArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.materialMeasuresArray.Length);
				for(int i=0; i<item.materialMeasuresArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(item.materialMeasuresArray[i], dataWriter);
				}
			}
			dataWriter.Write(item.measures.Count);
			for(int i=0; i<item.measures.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.measures[i], dataWriter);
			}
			if (item.measuresArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.measuresArray.Length);
				for(int i=0; i<item.measuresArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.measuresArray[i], dataWriter);
				}
			}
			dataWriter.Write(item.nonStandardMeasures.Count);
			for(int i=0; i<item.nonStandardMeasures.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(item.nonStandardMeasures[i], dataWriter);
			}
			if (item.nonStandardMeasuresArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.nonStandardMeasuresArray.Length);
				for(int i=0; i<item.nonStandardMeasuresArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(item.nonStandardMeasuresArray[i], dataWriter);
				}
			}
			dataWriter.Write(item.numericUserParameters.Count);
			for(int i=0; i<item.numericUserParameters.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(item.numericUserParameters[i], dataWriter);
			}
			dataWriter.Write(item.qualities.Count);
			for(int i=0; i<item.qualities.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_Quality(item.qualities[i], dataWriter);
			}
			if (item.qualitiesArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.qualitiesArray.Length);
				for(int i=0; i<item.qualitiesArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_Quality(item.qualitiesArray[i], dataWriter);
				}
			}
			dataWriter.Write(item.standardMeasures.Count);
			for(int i=0; i<item.standardMeasures.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(item.standardMeasures[i], dataWriter);
			}
			if (item.standardMeasuresArray == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				dataWriter.Write(true);
				dataWriter.Write(item.standardMeasuresArray.Length);
				for(int i=0; i<item.standardMeasuresArray.Length; i++)
				{
					writer.WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(item.standardMeasuresArray[i], dataWriter);
				}
			}
			// storeCreated sits between the standardMeasures array and textUserParameters. Its
			// written size depends on its declared type, which selects the BinaryWriter.Write
			// overload.
			dataWriter.Write(item.storeCreated);
			dataWriter.Write(item.textUserParameters.Count);
			for(int i=0; i<item.textUserParameters.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(item.textUserParameters[i], dataWriter);
			}
			dataWriter.Write(item.userCalculations.Count);
			for(int i=0; i<item.userCalculations.Count; i++)
			{
				writer.WriteClass_MineSched_Results_Types_MaterialTypes_UserCalculation(item.userCalculations[i], dataWriter);
			}
		}
}
}
