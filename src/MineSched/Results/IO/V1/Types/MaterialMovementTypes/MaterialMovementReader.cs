/*
 * Reads a MaterialMovement from a binary stream in this order: the destination block and location,
 * haulage route, material class and period references, an optional array of quantities, then the
 * resource, source block and source location, and finally a swell factor double. Each reference is
 * decoded through ValueReader from the shared BinaryReader.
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
 namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes{using ImplType = MaterialMovement;
internal class MaterialMovementReader {

public void Read(MaterialMovement item, BinaryReader dataReader, ValueReader reader){
// The destination block is read as a FillBlock and the source block below as a MiningBlock, so the
// two block references use different record decoders.
item.DestinationBlock = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(dataReader);
item.DestinationLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
item.HaulageRouteExpression = reader.ReadClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(dataReader);
item.MaterialClass = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader);
item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
// Quantities are optional. A false flag sets the field to null after one byte, while a true flag
// is followed by an Int32 count, so true, 3 and three Quantity records give a three-element array.
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new Quantity[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Helpers_Material_Quantity(dataReader);}
item.Quantities = array;}
else {item.Quantities = null;}
item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
item.SourceBlock = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(dataReader);
item.SourceLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
item.SwellFactor = dataReader.ReadDouble();
}

}
}
