/*
 * Reads a MiningLocationNumericUserParameterValue from a binary stream: the effective date through
 * IOExtensions.ReadDateTime, then the mining location and numeric user parameter through
 * ValueReader, and finally the value as a double.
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
 namespace MineSched.Results.IO.V1.Types.LocationTypes{using ImplType = MiningLocationNumericUserParameterValue;
internal class MiningLocationNumericUserParameterValueReader {

public void Read(MiningLocationNumericUserParameterValue item, BinaryReader dataReader, ValueReader reader){
// The date is decoded by IOExtensions rather than ValueReader and comes first, so the number of
// bytes it consumes determines where the location reference starts.
item.DateEffective = IOExtensions.ReadDateTime(dataReader);
item.MiningLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
item.NumericUserParameter = reader.ReadClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(dataReader);
item.Value = dataReader.ReadDouble();
}

}
}
