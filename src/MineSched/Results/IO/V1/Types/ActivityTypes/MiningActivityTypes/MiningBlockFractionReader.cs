/*
 * Reads a MiningBlockFraction from a binary stream as four class references and one double, in
 * this order: block, fraction complete, mining block, period and resource. Each reference is
 * decoded by ValueReader on the same BinaryReader.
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
 namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes{using ImplType = MiningBlockFraction;
internal class MiningBlockFractionReader {

public void Read(MiningBlockFraction item, BinaryReader dataReader, ValueReader reader){
item.Block = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader);
// The fraction is a raw eight-byte double read between the two block references. No range check is
// applied here, so any stored value, including NaN, is kept.
item.FractionComplete = dataReader.ReadDouble();
item.MiningBlock = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(dataReader);
item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
}

}
}
