/*
 * Reads a Period: the end date, then the Int32 period number, then the start date, with both dates
 * decoded by IOExtensions.ReadDateTime.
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
 namespace MineSched.Results.IO.V1.Types{using ImplType = Period;
internal class PeriodReader {

public void Read(Period item, BinaryReader dataReader, ValueReader reader){
// The end date precedes the start date in the stream. Swapping these two reads would invert each
// period.
item.EndDate = IOExtensions.ReadDateTime(dataReader);
item.Number = dataReader.ReadInt32();
item.StartDate = IOExtensions.ReadDateTime(dataReader);
}


}}
