/*
 * Pairs a location definition with its settable polygon sequence string.
 */
using MineSched.Model;


namespace MineSched.UI.SetupSchedule.Detail
{
	internal interface ISequencableLocation
	{
		LocationDefinition Location { get; }
		string PolygonSequence { get; set; }
	}
}
