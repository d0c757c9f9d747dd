/*
 * Reads a MaterialMeasure: an aggregation enum and a weighting enum read through ValueReader, with
 * a name read by IOExtensions between them, then the owning MaterialTable reference and an Int32
 * index.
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
 namespace MineSched.Results.IO.V1.Types.MaterialTypes{using ImplType = MaterialMeasure;


internal class MaterialMeasureReader {

public void Read(MaterialMeasure item, BinaryReader dataReader, ValueReader reader){
// The layout matches MeasureReader field for field, so both record types occupy bytes the same
// way. The stream alone does not say which type a record is; the ValueReader method the caller
// picks decides that.
item.Aggregation = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(dataReader);
item.Name = IOExtensions.ReadStringWithNullFlag(dataReader);
item.WeightBy = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(dataReader);
item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
item.MaterialTableIndex = dataReader.ReadInt32();
}

}
}
