/*
 * Reads a NumericUserParameter: an aggregation enum, a background value double, the name, a
 * weighting enum, the owning MaterialTable reference and an Int32 table index.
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
 namespace MineSched.Results.IO.V1.Types.MaterialTypes{using ImplType = NumericUserParameter;
internal class NumericUserParameterReader {

public void Read(NumericUserParameter item, BinaryReader dataReader, ValueReader reader){
item.Aggregation = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(dataReader);
// Compared with MeasureReader, the only layout difference is this eight-byte double placed between
// the aggregation and the name. Reading past it would parse the name from the wrong bytes.
item.BackgroundValue = dataReader.ReadDouble();
item.Name = IOExtensions.ReadStringWithNullFlag(dataReader);
item.WeightBy = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(dataReader);
item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
// The index is read as a signed four-byte integer with no bounds check against the table.
item.MaterialTableIndex = dataReader.ReadInt32();
}

}
}
