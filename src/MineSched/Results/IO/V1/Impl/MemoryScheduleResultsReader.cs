/*
 * Builds a MemoryScheduleResults from the top of a V1 results stream by handing each table slot to
 * a matching ValueReader method. Each of those calls reads from the same BinaryReader, so each one
 * starts where the previous one stopped. The caller passes in an existing object, and Read only
 * assigns its nine table properties.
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
 namespace MineSched.Results.IO.V1.Impl{using ImplType = MemoryScheduleResults;
/// <summary>
/// Fills the top-level results object by reading nine tables one after another. The file holds no
/// table directory, so this sequence defines the layout. Inserting, dropping or reordering a table
/// misreads every table after it.
/// </summary>
internal class MemoryScheduleResultsReader {

public void Read(MemoryScheduleResults item, BinaryReader dataReader, ValueReader reader){
// ActivityTable is read first, so the BinaryReader must already sit at the start of the tables
// when Read is called.
item.ActivityTable = reader.ReadClass_MineSched_Results_Tables_Implementation_ActivityTable(dataReader);
item.GeologicalModelTable = reader.ReadClass_MineSched_Results_Tables_Implementation_GeologicalModelTable(dataReader);
item.LocationTable = reader.ReadClass_MineSched_Results_Tables_Implementation_LocationTable(dataReader);
item.MaterialMovementTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialMovementTable(dataReader);
// Element readers such as MaterialClassReader also ask the same ValueReader for a MaterialTable
// reference, so every such reference resolves through this one reader.
item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
item.PeriodTable = reader.ReadClass_MineSched_Results_Tables_Implementation_PeriodTable(dataReader);
item.PrecedenceTable = reader.ReadClass_MineSched_Results_Tables_Implementation_PrecedenceTable(dataReader);
item.ResourceTable = reader.ReadClass_MineSched_Results_Tables_Implementation_ResourceTable(dataReader);
// TargetTable is the last read here, and nothing follows it in this method.
item.TargetTable = reader.ReadClass_MineSched_Results_Tables_Implementation_TargetTable(dataReader);
}

}
}
