/*
 * Rebuilds one text user parameter value for a mining location. Two object references are read
 * through the shared ValueReader, and the text itself is read from the raw BinaryReader.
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
 namespace MineSched.Results.IO.V1.Types.LocationTypes{using ImplType = MiningLocationTextUserParameterValue;
/// <summary>
/// Fills a MiningLocationTextUserParameterValue: location, parameter, then the value. The value
/// string carries a null flag, so a null value survives being read back.
/// </summary>
internal class MiningLocationTextUserParameterValueReader {

public void Read(MiningLocationTextUserParameterValue item, BinaryReader dataReader, ValueReader reader){
// The two references must be read before the text, matching the order in the stream.
item.MiningLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
item.TextUserParameter = reader.ReadClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(dataReader);
// The text is read by the static IOExtensions helper directly from dataReader, so its layout does
// not depend on the ValueReader.
item.Value = IOExtensions.ReadStringWithNullFlag(dataReader);
}

}
}
