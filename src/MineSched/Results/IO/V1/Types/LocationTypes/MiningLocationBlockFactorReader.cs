/*
 * Reads a MiningLocationBlockFactor from a binary stream: a double factor first, then the material
 * class, mining location and period references, each decoded by ValueReader from the same
 * BinaryReader.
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
 namespace MineSched.Results.IO.V1.Types.LocationTypes{using ImplType = MiningLocationBlockFactor;
internal class MiningLocationBlockFactorReader {

public void Read(MiningLocationBlockFactor item, BinaryReader dataReader, ValueReader reader){
// The factor comes before all the references here, whereas other readers place their double after
// the references. The byte layout, not the field list, fixes this position.
item.Factor = dataReader.ReadDouble();
item.MaterialClass = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader);
item.MiningLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
}

}
}
