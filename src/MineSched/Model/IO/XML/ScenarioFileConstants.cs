/*
 * Fixed names of the entries in a scenario file archive: the scenario and haulage XML, the
 * centre-line folder, and the workbook in both spreadsheet formats.
 */
namespace MineSched.Model.IO.XML
{
	/**
	 * The names of files in the scenario file archive.
	 */
	public class ScenarioFileConstants
	{
		public const string ScenarioXmlFileName = "scenario.xml";
		public const string HaulageXmlFileName = "haulage.xml";

		/**
		 * The folder for all the centre line files.
		 */
		public const string CenterLinesFileName = "centrelines";
		
		public const string WorkbookFileName = "workbook.xls";

		public const string WorkbookFileNameXLSX = "workbook.xlsx";

	}
}
