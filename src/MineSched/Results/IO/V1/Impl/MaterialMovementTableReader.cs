/*
 * Fills a MaterialMovementTable from a binary stream as three count-prefixed collections, read in
 * this order: haulage routes, material movements, then starting stockpile balances. Each count is
 * an unsigned 32-bit value, and each record is decoded by ValueReader from the same BinaryReader,
 * so the blocks must appear in exactly this order.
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
 namespace MineSched.Results.IO.V1.Impl{using ImplType = MaterialMovementTable;
internal class MaterialMovementTableReader {

public void Read(MaterialMovementTable item, BinaryReader dataReader, ValueReader reader){
{var length = dataReader.ReadUInt32();
var array = new List<HaulageRouteExpression>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(dataReader));}
item.haulageRoutes = array;}
{var length = dataReader.ReadUInt32();
var array = new List<MaterialMovement>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement(dataReader));}
// A count of 0 leaves an empty list, not null. The field is set only once every record in its
// block has been read.
item.materialMovement = array;}
{var length = dataReader.ReadUInt32();
// If the stream ends early, BinaryReader throws EndOfStreamException and this field keeps its
// earlier value.
var array = new List<StartingSockpileBalance>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance(dataReader));}
item.startingStockpileBalances = array;}
}

}
}
