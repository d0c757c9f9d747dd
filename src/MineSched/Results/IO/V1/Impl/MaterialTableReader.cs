/*
 * Fills a MaterialTable from a binary stream with eight count-prefixed lists, six optional arrays
 * and one boolean flag, all read in a single fixed sequence. Lists use an unsigned 32-bit count
 * and are never null after reading. Each array is preceded by a presence boolean and a signed
 * 32-bit length, and an absent array is stored as null. Six arrays are read straight after the
 * list of the same element type, yet each array's records come from their own bytes in the stream
 * rather than being built from the list. Every record is decoded through ValueReader on the shared
 * BinaryReader.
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
 namespace MineSched.Results.IO.V1.Impl{using ImplType = MaterialTable;
internal class MaterialTableReader {

public void Read(MaterialTable item, BinaryReader dataReader, ValueReader reader){
{var length = dataReader.ReadUInt32();
// Fields are read in alphabetical order of their names, with each array directly after its list,
// so the stream must hold them in this same order.
var array = new List<AncillaryActivityMeasure>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure(dataReader));}
item.ancillaryActivityMeasures = array;}
{var length = dataReader.ReadUInt32();
var array = new List<MaterialClass>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader));}
item.materialClasses = array;}
// Optional array layout: a boolean, then, if it is true, an Int32 length followed by that many
// records. For example, true, 2, record, record gives a two-element array, while false alone
// consumes one byte and sets the field to null. A negative length makes the array allocation throw
// OverflowException.
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new MaterialClass[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader);}
item.materialClassesArray = array;}
else {item.materialClassesArray = null;}
{var length = dataReader.ReadUInt32();
var array = new List<MaterialMeasure>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(dataReader));}
item.materialMeasures = array;}
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new MaterialMeasure[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(dataReader);}
item.materialMeasuresArray = array;}
else {item.materialMeasuresArray = null;}
{var length = dataReader.ReadUInt32();
var array = new List<Measure>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader));}
item.measures = array;}
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new Measure[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);}
item.measuresArray = array;}
else {item.measuresArray = null;}
{var length = dataReader.ReadUInt32();
// nonStandardMeasures reuses the MaterialMeasure record type and is read the same way as
// materialMeasures above, only from its own position in the stream.
var array = new List<MaterialMeasure>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(dataReader));}
item.nonStandardMeasures = array;}
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new MaterialMeasure[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(dataReader);}
item.nonStandardMeasuresArray = array;}
else {item.nonStandardMeasuresArray = null;}
{var length = dataReader.ReadUInt32();
var array = new List<NumericUserParameter>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(dataReader));}
item.numericUserParameters = array;}
{var length = dataReader.ReadUInt32();
var array = new List<Quality>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_Quality(dataReader));}
item.qualities = array;}
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new Quality[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Quality(dataReader);}
item.qualitiesArray = array;}
else {item.qualitiesArray = null;}
{var length = dataReader.ReadUInt32();
var array = new List<StandardMeasure>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(dataReader));}
item.standardMeasures = array;}
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new StandardMeasure[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(dataReader);}
item.standardMeasuresArray = array;}
else {item.standardMeasuresArray = null;}
// A single boolean sits between the standard measures array and the text user parameters. It takes
// one byte, and leaving it out would misalign both remaining lists.
item.storeCreated = dataReader.ReadBoolean();
{var length = dataReader.ReadUInt32();
var array = new List<TextUserParameter>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(dataReader));}
item.textUserParameters = array;}
{var length = dataReader.ReadUInt32();
var array = new List<UserCalculation>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_UserCalculation(dataReader));}
// Each field is assigned after its loop completes, so an exception partway through a block leaves
// that field with its prior value.
item.userCalculations = array;}
}

}
}
