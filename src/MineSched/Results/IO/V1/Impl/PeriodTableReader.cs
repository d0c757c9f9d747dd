/*
 * Fills a PeriodTable from a binary stream with a list of periods and then an optional array of
 * periods, both decoded through ValueReader in that order.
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
 namespace MineSched.Results.IO.V1.Impl{using ImplType = PeriodTable;
internal class PeriodTableReader {

public void Read(PeriodTable item, BinaryReader dataReader, ValueReader reader){
{var length = dataReader.ReadUInt32();
// The list count is unsigned, and a count of 0 gives an empty list.
var array = new List<Period>();
for(var loopVariable = 0; loopVariable < length; loopVariable++) {array.Add(reader.ReadClass_MineSched_Results_Types_Period(dataReader));}
item.periods = array;}
// A false flag sets periodsArray to null after one byte has been read. A true flag is followed by
// a signed length and that many period records, which are read independently of the list above.
if(dataReader.ReadBoolean()) {var length = dataReader.ReadInt32();
var array = new Period[length];
for(var i = 0; i < array.Length; i++) {
array[i] = reader.ReadClass_MineSched_Results_Types_Period(dataReader);}
item.periodsArray = array;}
else {item.periodsArray = null;}
}

}
}
