/*
 * Reads a Measure in this order: the aggregation enum, the name, the weighting enum, the owning
 * MaterialTable reference and its Int32 index within that table.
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
 namespace MineSched.Results.IO.V1.Types.MaterialTypes{using ImplType = Measure;
internal class MeasureReader {

public void Read(Measure item, BinaryReader dataReader, ValueReader reader){
item.Aggregation = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(dataReader);
item.Name = IOExtensions.ReadStringWithNullFlag(dataReader);
item.WeightBy = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(dataReader);
// The table reference is decoded by ValueReader, while MaterialTableReader itself reads Measure
// lists and arrays, so the two decoders recurse into each other. The index is read last as a plain
// four-byte integer.
item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
item.MaterialTableIndex = dataReader.ReadInt32();
}

}
}
