/*
 * Reads a Point as three consecutive doubles, X, Y and Z, 24 bytes in all.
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
 namespace MineSched.Results.IO.V1.Types.SpatialTypes{using ImplType = Point;
internal class PointReader {

public void Read(Point item, BinaryReader dataReader, ValueReader reader){
// BinaryReader.ReadDouble takes eight little-endian bytes for each value, so a point at (1, 2, 3)
// is read back as those three values in exactly this order. Changing the order would swap
// coordinates.
item.X = dataReader.ReadDouble();
item.Y = dataReader.ReadDouble();
item.Z = dataReader.ReadDouble();
}

}
}
