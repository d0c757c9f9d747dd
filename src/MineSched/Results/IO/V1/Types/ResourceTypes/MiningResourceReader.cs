/*
 * Reads a MiningResource, whose only stored field is its name, read through
 * IOExtensions.ReadStringWithNullFlag.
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
 namespace MineSched.Results.IO.V1.Types.ResourceTypes{using ImplType = MiningResource;
internal class MiningResourceReader {

public void Read(MiningResource item, BinaryReader dataReader, ValueReader reader){
// No other bytes belong to this record, so the next read on dataReader begins the following
// record. Any field added to this layout must be read here, in order.
item.Name = IOExtensions.ReadStringWithNullFlag(dataReader);
}

}
}
