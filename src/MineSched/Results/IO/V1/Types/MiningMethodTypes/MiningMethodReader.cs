/*
 * Reads a MiningMethod by consuming a single byte and discarding it, leaving every field of the
 * item untouched.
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
 namespace MineSched.Results.IO.V1.Types.MiningMethodTypes{using ImplType = MiningMethod;
internal class MiningMethodReader {

public void Read(MiningMethod item, BinaryReader dataReader, ValueReader reader){
// The byte is read only to keep the stream position aligned. Without it, the next record would
// start one byte early.
dataReader.ReadByte();
}

}
}
