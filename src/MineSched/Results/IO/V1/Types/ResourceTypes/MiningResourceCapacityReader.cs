/*
 * Reads a MiningResourceCapacity: the effective date, a count-prefixed list of material classes,
 * the measure and resource references, then a double value, all from the same BinaryReader.
 */
using System.Collections.Generic;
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
 namespace MineSched.Results.IO.V1.Types.ResourceTypes{using ImplType = MiningResourceCapacity;
internal class MiningResourceCapacityReader {

public void Read(MiningResourceCapacity item, BinaryReader dataReader, ValueReader reader){
item.DateEffective = IOExtensions.ReadDateTime(dataReader);
{var length = dataReader.ReadUInt32();
// The list count is an unsigned Int32. A count of zero gives an empty MaterialClasses list, never
// null, and each class is decoded through ValueReader.
var array = new List<MaterialClass>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader));}
item.MaterialClasses = array;}
item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
// The value double comes last, after all the references, so it is read only once every nested
// record has been consumed.
item.Value = dataReader.ReadDouble();
}

}
}
