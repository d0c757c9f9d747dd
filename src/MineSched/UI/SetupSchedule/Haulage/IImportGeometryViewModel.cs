/*
 * Turns a string file into haul lines for a scenario, keyed by string id and added to a
 * collection, and builds a collection name from a file name.
 */
using System.Collections.Generic;

using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	public interface IImportGeometryViewModel 
	{
		IList<HaulLine> ConvertStringFileToLine(Scenario scenario, string filePath, string stringId, HaulLineCollection collection);
		string CreateCollectionNameFromFilename(string filename);
	}
}
