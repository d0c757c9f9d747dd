/*
 * Reads a MiningBlock from a binary stream: a 32-bit block number, its subset through ValueReader,
 * then the volume and the centre and size on each of the X, Y and Z axes as doubles.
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
 namespace MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes{using ImplType = MiningBlock;
internal class MiningBlockReader {

public void Read(MiningBlock item, BinaryReader dataReader, ValueReader reader){
item.Number = dataReader.ReadInt32();
item.Subset = reader.ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(dataReader);
item.Volume = dataReader.ReadDouble();
// Centres and sizes alternate per axis (X centre, X size, Y centre and so on), so after the volume
// these six doubles take 48 bytes. Swapping their order would silently mix centres with sizes.
item.XCentre = dataReader.ReadDouble();
item.XSize = dataReader.ReadDouble();
item.YCentre = dataReader.ReadDouble();
item.YSize = dataReader.ReadDouble();
item.ZCentre = dataReader.ReadDouble();
item.ZSize = dataReader.ReadDouble();
}

}
}
