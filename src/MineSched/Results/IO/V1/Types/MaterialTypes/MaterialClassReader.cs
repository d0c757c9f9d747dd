/*
 * Reads a MaterialClass: a grade-calculation flag, its name via
 * IOExtensions.ReadStringWithNullFlag, the owning MaterialTable reference and an Int32 index
 * within that table.
 */
using System.Diagnostics.Contracts;
using System.IO;
using MineSched.Results.Helpers.Material;
using MineSched.Results.IO;
using MineSched.Results.IO.V1;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
 namespace MineSched.Results.IO.V1.Types.MaterialTypes{using ImplType = MaterialClass;
internal class MaterialClassReader {

public void Read(MaterialClass item, BinaryReader dataReader, ValueReader reader){
item.CalculateGrades = dataReader.ReadBoolean();
item.Name = IOExtensions.ReadStringWithNullFlag(dataReader);
// MaterialTableReader itself reads lists of MaterialClass, so through this reference the two
// decoders call back into each other via ValueReader.
item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
item.MaterialTableIndex = dataReader.ReadInt32();
}

}
}
