/*
 * Restores the bench elevation of a MiningMethodWithElevation by asking the shared ValueReader for
 * one enum value, advancing the stream past it.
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
 namespace MineSched.Results.IO.V1.Types.MiningMethodTypes{using ImplType = MiningMethodWithElevation;
/// <summary>
/// Fills a MiningMethodWithElevation. Only the bench elevation enum is read here, and its encoding
/// is decided by the ValueReader.
/// </summary>
internal class MiningMethodWithElevationReader {

public void Read(MiningMethodWithElevation item, BinaryReader dataReader, ValueReader reader){
// No other field is read, so this record takes up exactly the bytes the ValueReader uses for the
// enum. If that width changed, the record after it would be shifted.
item.BenchElevation = reader.ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(dataReader);
}

}
}
