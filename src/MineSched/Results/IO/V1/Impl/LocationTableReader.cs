/*
 * Fills a LocationTable from a binary stream by reading twelve collections in a fixed sequence,
 * each stored as an unsigned 32-bit count followed by that many records. Each record is decoded by
 * the matching ReadClass method of the passed ValueReader on the same BinaryReader, so the stream
 * position advances through all twelve blocks in turn. The caller supplies an already created
 * table and must position the reader at the start of the table's data. Every list field is
 * replaced, not appended to.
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
 namespace MineSched.Results.IO.V1.Impl{using ImplType = LocationTable;
internal class LocationTableReader {

/// <summary>
/// Blocks are read in alphabetical order of the field names, and this order must match the byte
/// layout exactly. Moving or dropping one block shifts every later read onto the wrong bytes.
/// </summary>
public void Read(LocationTable item, BinaryReader dataReader, ValueReader reader){
{var length = dataReader.ReadUInt32();
// The list starts empty and grows as records arrive, so a count of 0 yields an empty list rather
// than null. For example, a count of 3 followed by three encoded subsets gives blockSubsets three
// entries.
var array = new List<BlockSubset>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(dataReader));}
// The field is assigned only after the whole block has been read. If a record read throws, this
// field keeps its previous value, while the earlier fields have already been replaced.
item.blockSubsets = array;}
{var length = dataReader.ReadUInt32();
var array = new List<DevelopmentLocation>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(dataReader));}
item.developmentLocations = array;}
{var length = dataReader.ReadUInt32();
var array = new List<FillBlock>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(dataReader));}
item.fillBlocks = array;}
{var length = dataReader.ReadUInt32();
var array = new List<FillLocation>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_FillLocation(dataReader));}
item.fillLocations = array;}
{var length = dataReader.ReadUInt32();
var array = new List<MiningBlock>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(dataReader));}
item.miningBlocks = array;}
{var length = dataReader.ReadUInt32();
var array = new List<MiningLocationBlockFactor>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(dataReader));}
item.miningLocationBlockFactors = array;}
{var length = dataReader.ReadUInt32();
var array = new List<MiningLocationTextUserParameterValue>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(dataReader));}
item.miningLocationTextUserParameters = array;}
{var length = dataReader.ReadUInt32();
var array = new List<ProcessFactor>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_ProcessFactor(dataReader));}
item.processFactors = array;}
{var length = dataReader.ReadUInt32();
var array = new List<Process>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_Process(dataReader));}
item.processLocations = array;}
{var length = dataReader.ReadUInt32();
var array = new List<ProcessMaximumRate>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRate(dataReader));}
item.processMaximumRates = array;}
{var length = dataReader.ReadUInt32();
var array = new List<ProductionLocation>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_ProductionLocation(dataReader));}
item.productionLocations = array;}
{var length = dataReader.ReadUInt32();
var array = new List<Stockpile>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_Stockpile(dataReader));}
// Stockpile records are the last block, so whatever follows in the stream belongs to the caller's
// next read.
item.stockpileLocations = array;}
}

}
}
