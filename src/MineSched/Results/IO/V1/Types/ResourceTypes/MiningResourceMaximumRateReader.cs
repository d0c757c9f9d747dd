/*
 * Reads a MiningResourceMaximumRate: the effective date, the measure and mining location
 * references, the resource, then a double value.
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
 namespace MineSched.Results.IO.V1.Types.ResourceTypes{using ImplType = MiningResourceMaximumRate;
internal class MiningResourceMaximumRateReader {

public void Read(MiningResourceMaximumRate item, BinaryReader dataReader, ValueReader reader){
// The date comes first and is decoded by IOExtensions, not ValueReader.
item.DateEffective = IOExtensions.ReadDateTime(dataReader);
item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
item.MiningLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
// The Resource field is filled by the MiningResource decoder, not the general Resource decoder
// used in other readers, so the stream must hold a MiningResource record at this point.
item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResource(dataReader);
item.Value = dataReader.ReadDouble();
}

}
}
