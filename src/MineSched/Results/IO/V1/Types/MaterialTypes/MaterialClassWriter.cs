/*
 * Serializes a MaterialClass as four fields in order: CalculateGrades, Name, its MaterialTable
 * through the ValueWriter, and MaterialTableIndex. Write queues each class, and only the outermost
 * call drains the queue front to back, so a Write that re-enters this instance comes out after the
 * current record. dataWriter must be assigned before use.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Materials;
using MineSched.Results.Types.GeologicalModelTypes;

using System.IO;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
    class MaterialClassWriter
    {
        public BinaryWriter dataWriter;

        List<MaterialClass> itemsToWrite = new List<MaterialClass>();

        /// <summary>
        /// Only depth 1 drains itemsToWrite.
        /// </summary>
        int writeNestCount;

        public void Write(MaterialClass item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    MaterialClass itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(MaterialClass item,  ValueWriter writer)
        {
            // The BinaryWriter overload, and so the byte count, follows this property's declared
            // type.
            dataWriter.Write(item.CalculateGrades);
            dataWriter.WriteStringWithNullFlag(item.Name);
            // The whole material table is written inline here, between the name and the index, so
            // a reader must parse it before reading the index.
            writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
            dataWriter.Write(item.MaterialTableIndex);
        }
    }
}
