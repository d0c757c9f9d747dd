/*
 * Reads a MiningResourceWorkingTime: the mining location, mining resource and period references
 * through ValueReader, then the working time in days as a double.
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
 namespace MineSched.Results.IO.V1.Types.ResourceTypes{using ImplType = MiningResourceWorkingTime;
internal class MiningResourceWorkingTimeReader {

public void Read(MiningResourceWorkingTime item, BinaryReader dataReader, ValueReader reader){
item.MiningLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
item.MiningResource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResource(dataReader);
item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
// The days value is a raw double read after the three references, with no range check, so a
// fractional value such as 2.5 is kept as is.
item.TimeInDays = dataReader.ReadDouble();
}

}
}
