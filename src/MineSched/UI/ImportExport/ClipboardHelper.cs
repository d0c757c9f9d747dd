/*
 * Copies scheduling objects (dashboard charts, report code groups, custom reports, dashboard
 * settings and dashboard reports) into Windows Forms data objects as XML text under a custom "xml"
 * format, reads them back, and copies data tables as CSV, tab-separated text and HTML. Most object
 * kinds have a static Set form that builds a new DataObject and places it on the clipboard, and an
 * extension form that only fills a given data object. Every Get method parses through GetXml,
 * which yields null on any failure, then checks the root element name to tell whether the payload
 * is its kind. Readers are given the schedule's lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.IO.XML;
using MineSched.Util;
using MineSched.Util.IO;

namespace MineSched.UI.ImportExport
{
	public static class ClipboardHelper
	{
		/// <summary>
		/// Runs lazily: nothing is parsed until the result is enumerated. A root other than
		/// "dashboardcharts" gives an empty sequence.
		/// </summary>
		public static IEnumerable<ChartDefinition> GetCharts(this IDataObject data, ScheduleDefinition schedule)
		{
			XDocument xml = GetXml(data);
			if (xml != null && xml.Root.Name.LocalName == "dashboardcharts")
			{
				foreach (XElement chartElement in xml.Root.Elements("chart"))
				{
					ChartDefinition chart = null;
					// A chart element that fails to read is skipped, so the others still paste.
					try
					{
						chart = ScenarioReader.ReadDashboardChart(chartElement, schedule.MaterialHoldersLookup, schedule.DevelopmentSetup.Design.HeadingsLookup,
							schedule.MaterialClassesLookup, schedule.MiningResourcesLookup);
					}
					catch (Exception)
					{
					}
					if (chart != null)
						yield return chart;
				}
			}
		}

		/// <summary>
		/// Builds a fresh data object holding only this payload and replaces the clipboard contents
		/// with it.
		/// </summary>
		public static void SetCharts(IEnumerable<ChartDefinition> charts)
		{
			var dataObject = new DataObject();
			SetCharts(dataObject, charts);
			Clipboard.SetDataObject(dataObject);
		}

		/// <summary>
		/// Fills the given data object without touching the clipboard, so one object can carry
		/// several formats. Each chart becomes a "chart" child of a "dashboardcharts" root, which
		/// GetCharts matches by name.
		/// </summary>
		public static void SetCharts(this IDataObject data, IEnumerable<ChartDefinition> charts)
		{
			var doc = new XDocument(
				new XElement("dashboardcharts",
					(from chart in charts
					 select new XElement("chart", ScenarioWriter.WriteDashboardChart(chart))))
				);
			SetXml(data, doc);
		}

		/// <summary>
		/// Returns every path unchanged, so report paths go to and from the clipboard exactly as
		/// stored.
		/// </summary>
		private class DoNothingPathResolver : IPathResolver
		{
			public string ResolvePath(string path)
			{
				return path;
			}
		}

		/// <summary>
		/// Returns null when the object is null, has no "xml" format, or holds content that does
		/// not parse.
		/// </summary>
		static XDocument GetXml(IDataObject data)
		{
			// Mono's Clipboard.GetDataObject gives null, not an empty data object, for an empty clipboard.
			if (data != null && data.GetDataPresent("xml"))
			{
				try
				{
					// DTDs are rejected and no external resources are resolved, so clipboard text
					// cannot pull in other content.
					var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
					// A non-string payload fails the cast and a null one fails in StringReader;
					// both land in the catch below and give null.
					using (var reader = XmlReader.Create(new StringReader((string)data.GetData("xml")), settings))
					{
						return XDocument.Load(reader);
					}
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		static void SetXml(IDataObject data, XDocument doc)
		{
			// The serialised document is stored as plain text under the custom format name "xml",
			// the name GetXml looks for.
			data.SetData("xml", doc.ToString());
		}

		public static void SetCodeGroups(IEnumerable<CustomReportCodeGroup> codeGroups)
		{
			var dataObject = new DataObject();
			SetCodeGroups(dataObject, codeGroups);
			Clipboard.SetDataObject(dataObject);
		}

		/// <summary>
		/// Each group becomes a "codegroup" child of a "codegroups" root.
		/// </summary>
		public static void SetCodeGroups(this IDataObject data, IEnumerable<CustomReportCodeGroup> codeGroups)
		{
			var doc = new XDocument(
				new XElement("codegroups",
					(from codeGroup in codeGroups
					 select new XElement("codegroup", ScenarioWriter.WriteReportCodeGroup(codeGroup))))
				);
			SetXml(data, doc);
		}

		public static IEnumerable<CustomReportCodeGroup> GetCodeGroups(this IDataObject data, ScheduleDefinition schedule)
		{
			XDocument xml = GetXml(data);
			if (xml != null && xml.Root.Name.LocalName == "codegroups")
			{
				// Unlike charts, there is no catch here, so a read failure propagates to whoever
				// enumerates.
				foreach (XElement reportElement in xml.Root.Elements("codegroup"))
				{
					// The resource and parameter dictionaries are rebuilt for each element.
					CustomReportCodeGroup report = ScenarioReader.ReadReportCodeGroup(reportElement, schedule.MaterialHoldersLookup, schedule.DevelopmentSetup.Design.HeadingsLookup,
						schedule.MaterialClassesLookup, schedule.AllResources.ToDictionary(), schedule.UserDefinedParameters.ToDictionary());
					yield return report;
				}
			}
		}

		public static void SetCustomReports(IEnumerable<CustomReportDefinition> reports)
		{
			var dataObject = new DataObject();
			SetCustomReports(dataObject, reports);
			Clipboard.SetDataObject(dataObject);
		}

		/// <summary>
		/// Each report becomes a "report" child of a "customreports" root, written with the
		/// pass-through resolver.
		/// </summary>
		public static void SetCustomReports(this IDataObject data, IEnumerable<CustomReportDefinition> reports)
		{
			var doc = new XDocument(
				new XElement("customreports",
					(from report in reports
					 select new XElement("report", ScenarioWriter.WriteReport(report, new DoNothingPathResolver()))))
				);
			SetXml(data, doc);
		}

		public static IEnumerable<CustomReportDefinition> GetCustomReports(this IDataObject data, ScheduleDefinition schedule)
		{
			XDocument xml = GetXml(data);
			if (xml != null && xml.Root.Name.LocalName == "customreports")
			{
				foreach (XElement reportElement in xml.Root.Elements("report"))
				{
					// Read failures propagate to the enumerating caller.
					CustomReportDefinition report = ScenarioReader.ReadReport(reportElement, new DoNothingPathResolver(), 
						schedule.MaterialHoldersLookup, schedule.DevelopmentSetup.Design.HeadingsLookup, schedule.MaterialClassesLookup, 
						schedule.AllResources.ToDictionary(), schedule.UserDefinedParameters.ToDictionary());
					yield return report;
				}
			}
		}

		public static void SetDashboard(DashboardSettings dashboard)
		{
			var dataObject = new DataObject();
			SetDashboard(dataObject, dashboard);
			Clipboard.SetDataObject(dataObject);
		}

		/// <summary>
		/// The settings are written straight under a "minescheddashboard" root, with no per-item
		/// wrapper.
		/// </summary>
		public static void SetDashboard(this IDataObject data, DashboardSettings dashboard)
		{
			var doc = new XDocument(
				new XElement("minescheddashboard", ScenarioWriter.WriteDashboardSettings(dashboard))
				);
			SetXml(data, doc);
		}

		/// <summary>
		/// Returns null when the root does not match. Otherwise the root element itself is handed
		/// to the reader, which fills a new settings object; read errors propagate.
		/// </summary>
		public static DashboardSettings GetDashboard(this IDataObject data, ScheduleDefinition schedule)
		{
			XDocument xml = GetXml(data);
			if (xml != null && xml.Root.Name.LocalName == "minescheddashboard")
			{
				DashboardSettings ds = new DashboardSettings();
				ScenarioReader.ReadDashboardSettings(xml.Root, ds, schedule.MaterialHoldersLookup, schedule.DevelopmentSetup.Design.HeadingsLookup,
					schedule.MaterialClassesLookup, schedule.MiningResourcesLookup);
				return ds;
			}
			return null;
		}

		/// <summary>
		/// Exports every column of the table, in the table's column order.
		/// </summary>
		public static void SetCSV(this IDataObject data, DataTable values)
		{
			SetCSV(data, values, values.Columns.OfType<DataColumn>());
		}

		public static void SetCSV(this IDataObject data, DataTable values, IEnumerable<DataColumn> columns)
		{
			string csv = CSVTools.TableToCSV(values, columns, CSVTools.CSVOptions.QuoteOnlyWhenNeeded);

			// Add CSV to clipboard. Although MS text claim the format to be Csv or CSV. In reality it's CSV in MS Excel.
			data.SetData("CSV", new MemoryStream(Encoding.UTF8.GetBytes(csv)));
			data.SetData("Csv", new MemoryStream(Encoding.UTF8.GetBytes(csv)));

			// Add text to clipboard for software that does not support CSV format.
			// (Using \t as delimiter because many programs (e.g. the spreadsheet) will paste all the fields into one cell).
			string text = CSVTools.TableToText(values, columns, "\t").ToString();
			data.SetData(DataFormats.Text, text);
			// Also stored under the "System.String" format name.
			data.SetData(typeof(string).FullName, text);

			// Add HTML to the clipboard for software that supports HTML.
			object html = XMLHelper.DataTableToHTML(values, columns);
			// Builds the CF_HTML header. Each offset is an eight-character placeholder later
			// replaced by an eight-digit "D8" number, so substituting does not shift any position;
			// for example "<<<<<<<1" may become "00000105".
			string htmlFragment = "Version:0.9" + "\r\n" +
				"StartHTML:<<<<<<<1" + "\r\n" +
				"EndHTML:<<<<<<<2" + "\r\n" +
				"StartFragment:<<<<<<<3" + "\r\n" +
				"EndFragment:<<<<<<<4" + "\r\n" +
				"StartSelection:<<<<<<<3" + "\r\n" +
				"EndSelection:<<<<<<<4" + "\r\n" + html;
			// The UTF-8 bytes are decoded with the default code page; where that code page maps
			// one byte to one character, string indices below equal byte offsets, as the header
			// requires.
			string htmlFragmentDefaultEncoding = Encoding.GetEncoding(0).GetString(Encoding.UTF8.GetBytes(htmlFragment));
			StringBuilder sb = new StringBuilder();
			sb.Append(htmlFragmentDefaultEncoding);
			// StartHTML is the offset just past the "<HTML>" tag. This and the other offsets
			// assume the generated HTML contains "<HTML>", "</HTML>" and the fragment comments; a
			// missing marker makes IndexOf return -1.
			sb.Replace("<<<<<<<1", (htmlFragmentDefaultEncoding.IndexOf("<HTML>",
				StringComparison.InvariantCultureIgnoreCase) + "<HTML>".Length).ToString("D8"));
			sb.Replace("<<<<<<<2", htmlFragmentDefaultEncoding.IndexOf("</HTML>",
				StringComparison.InvariantCultureIgnoreCase).ToString("D8"));
			// StartFragment (and StartSelection, sharing placeholder 3) points just after the
			// start comment; EndFragment and EndSelection point at the end comment.
			sb.Replace("<<<<<<<3", (htmlFragmentDefaultEncoding.IndexOf("<!--StartFragment-->",
				StringComparison.InvariantCultureIgnoreCase) +
				"<!--StartFragment-->".Length).ToString("D8"));
			sb.Replace("<<<<<<<4", htmlFragmentDefaultEncoding.IndexOf("<!--EndFragment-->",
				StringComparison.InvariantCultureIgnoreCase).ToString("D8"));
			string htmlFinal = sb.ToString();

			data.SetData(DataFormats.Html, htmlFinal);
		}

        /// <summary>
        /// Maps each code-group column to one series, so the report has as many series as the group
        /// has columns.
        /// </summary>
        private static DashboardReport CodeGroupToDashboardReport(ScheduleDefinition schedule, CustomReportCodeGroup codeGroup, CustomReportPeriodOrder order)
        {
            DashboardReport report = new DashboardReport();
            report.Title = Path.GetFileNameWithoutExtension("Report");
            report.PeriodOrder = order;
            foreach (CustomReportColumnDefinition column in codeGroup.Columns)
            {
                report.Series.Add(new SeriesDefinition
                {
                    ChartedQuality = column.Code,
                    ProductionStockpileAndFillLocations = column.ProductionStockpileAndFillLocationFilter,
                    DevelopmentLocations = column.DevelopmentLocationFilter,
                    Materials = column.Materials,
                    Movement = column.MaterialMovement,
                    Resources = column.Resources,
                    TextParameters = column.TextParameters
                });
            }
            return report;
        }

        /// <summary>
        /// Custom reports expand to one dashboard report per code group, keeping the report's
        /// display period order; bare code groups use SeriesPeriodTotals. The two root names
        /// differ, so for a given data object at most one loop yields anything.
        /// </summary>
        public static IEnumerable<DashboardReport> GetCustomReportsAsDashboardReports(IDataObject data, ScheduleDefinition schedule)
        {
            foreach (var report in GetCustomReports(data, schedule))
            {
                foreach (var codeGroup in report.CodeGroups)
                {
                    yield return CodeGroupToDashboardReport(schedule, codeGroup, report.DisplayPeriodOrder);
                }
            }
            foreach (var codeGroup in GetCodeGroups(data, schedule))
            {
                yield return CodeGroupToDashboardReport(schedule, codeGroup, CustomReportPeriodOrder.SeriesPeriodTotals);                   
            }
        }

		/// <summary>
		/// Takes a concrete DataObject; each report becomes a "report" child of a
		/// "dashboardreports" root.
		/// </summary>
		internal static void SetDashboardReports(DataObject data, IEnumerable<DashboardReport> reports)
		{
			var doc = new XDocument(
				new XElement("dashboardreports",
					(from r in reports
					 select new XElement("report",
						 ScenarioWriter.WriteDashboardReport(r))))
				);
			SetXml(data, doc);	
		}

		/// <summary>
		/// Lazy like GetCharts; a report element that fails to read is skipped rather than ending
		/// the paste.
		/// </summary>
		internal static IEnumerable<DashboardReport> GetDashboardReports(IDataObject data, ScheduleDefinition schedule)
		{
			XDocument xml = GetXml(data);
			if (xml != null && xml.Root.Name.LocalName == "dashboardreports")
			{
				foreach (XElement reportElement in xml.Root.Elements("report"))
				{
					DashboardReport report = null;
					try
					{
						report = ScenarioReader.ReadDashboardReport(reportElement, schedule.MaterialHoldersLookup, 
							schedule.DevelopmentSetup.Design.HeadingsLookup, schedule.MaterialClassesLookup, 
							schedule.MiningResourcesLookup);
					}
					catch (Exception)
					{
					}
					if (report != null)
						yield return report;
				}
			}
		}
	}
}
