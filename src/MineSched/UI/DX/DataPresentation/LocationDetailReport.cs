/*
 * Presents the location detail report grid. UpdateDetailReportData fills it through LocationHelper
 * when given a location provider, and GetColumnFormats resolves number formats for the location
 * columns. UpdateGridElements sets captions on the Location, Group and Bench columns, shows or
 * hides them, and orders them. Whether Bench is shown can depend on the report rows themselves,
 * through ShowElevationColumnForUGLocations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using MineSched.UI.Core.DX;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Model.Validation;

namespace MineSched.UI.DX.DataPresentation
{
	public class LocationDetailReport : DataProviderReport
	{
		public LocationDetailReport()
		{
		}
		public LocationDetailReportDefinition LocationReportDefinition
		{
			get { return ReportDefinition as LocationDetailReportDefinition; }
		}
		public override void UpdateDetailReportData(SummaryDataProvider provider)
		{
			// Any other provider type leaves the report data untouched and raises no error.
			LocationDataProvider lProvider = provider as LocationDataProvider;
			if (lProvider != null)
				LocationHelper.UpdateDetailReportData(CurrentScenario, lProvider, LocationReportDefinition);
		}
		/// <summary>
		/// Same as the headings report but also resolves Location, Bench and Group columns left at
		/// None.
		/// </summary>
		protected override IDictionary<GridColumn, ReportFormattingHelper.ColumnFormat> GetColumnFormats()
		{
			IDictionary<GridColumn, ReportFormattingHelper.ColumnFormat> cf = base.GetColumnFormats();
			string[] colNames = new string[] { "Location", "Bench", "Group", "Material" };
			foreach (GridColumn c in gridViewDataTable.Columns.OfType<GridColumn>().Where(c => colNames.Contains(c.FieldName)))
				if (cf[c] == ReportFormattingHelper.ColumnFormat.None)
					cf[c] = ReportFormattingHelper.ContainsIntDataValues(ReportDataTable, c.FieldName)
						? ReportFormattingHelper.ColumnFormat.Integer
						: ReportFormattingHelper.ColumnFormat.Real3DP;
			return cf;
		}
		protected override void VerifyReportDefinitionType(ReportDefinition def)
		{
			if ((def != null) && !(def is LocationDetailReportDefinition))
				throw new ArgumentException("Report must be of type LocationDetailReportDefinition.");
		}

		protected override void UpdateGridElements()
		{
			if ((ReportDataTable != null) && (LocationReportDefinition != null))
			{

				string[] columns = { "Location", "Group", "Bench" };
				Dictionary<string, bool> colStates = columns.ToDictionary(s => s, s => false);
				Dictionary<string, string> colCaptionMappings = new Dictionary<string, string>() { { "Location", Localizer.Format(() => Resources.LocationDetailReport_Location) }, { "Bench", Localizer.Format(() => Resources.LocationDetailReport_Elevation) }, { "Group", Localizer.Format(() => Resources.LocationDetailReport_Group) } };
				// Location shows only for two or more locations; with none or one it stays hidden.
				colStates["Location"] = (LocationReportDefinition.Locations.Count() > 1);
				IList<LocationDefinition> levelLocations;
				IList<LocationDefinition> ugLocations;
				// The locations are divided by whether their configuration is Surface. A non-empty
				// levelLocations shows Bench outright; otherwise the ugLocations are checked
				// against the data.
				ListTools.SplitByCondition(LocationReportDefinition.Locations, l => l.Configuration != LocationDefinition.LocationConfiguration.Surface, out levelLocations, out ugLocations);
				bool multipleLevelLocations = levelLocations.Count > 0;
				if (!multipleLevelLocations && ugLocations.Count > 0)
					multipleLevelLocations = ShowElevationColumnForUGLocations(ugLocations);
				// All is true for an empty list, so with no locations Group stays hidden. Group
				// shows once any location uses a method other than room-and-pillar or
				// board-pillar; Bench gets the same state in both branches.
				if (LocationReportDefinition.Locations.All(l => (l.MiningMethod == LocationDefinition.MiningMethods.RoomAndPillar) || (l.MiningMethod == LocationDefinition.MiningMethods.BoardPillar)))
					colStates["Bench"] = multipleLevelLocations;
				else
				{
					colStates["Group"] = true;
					colStates["Bench"] = multipleLevelLocations;
				}
				// Go through the Grid's columns and update the appropriate captions and Source column's captions
				foreach (GridColumn gc in gridViewDataTable.Columns.OfType<GridColumn>())
				{
					// Update the caption if specified
					if (colCaptionMappings.ContainsKey(gc.FieldName))
						gc.Caption = colCaptionMappings[gc.FieldName];

					// Update the Source data table column's caption as well.
					DataColumn dc = DataSource.Columns[gc.FieldName];
					// The data table column takes the grid caption, or its field name when the
					// caption is empty.
					if (dc != null)
						dc.Caption = String.IsNullOrEmpty(gc.Caption) ? gc.FieldName : gc.Caption;

				}

				// Walking Bench, Group, Location and moving each visible one to index 0 leaves
				// them at the left as Location, Group, Bench. For example, Bench goes to 0, Group
				// pushes it to 1, then Location pushes both on.
				foreach (string col in Enumerable.Reverse(columns))
				{
					GridColumn gc = gridViewDataTable.Columns[col];
					if (gc != null)
					{
						gc.Visible = colStates[gc.FieldName];
						if (gc.Visible)
						{
							gc.VisibleIndex = 0;
							gc.BestFit();
						}
					}
				}
			}

		}
		private bool ShowElevationColumnForUGLocations(IEnumerable<LocationDefinition> ugLocations)
		{
			// True only when some listed location uses a method other than underground longwall or
			// shortwall, the table has Location and Bench columns, and one listed location has two
			// distinct bench values.
			bool result = false;
			if ((ReportDataTable != null) && (ugLocations != null))
			{
				if (ugLocations.Any(l => !((l.MiningMethod == LocationDefinition.MiningMethods.UndergroundLongwall) || (l.MiningMethod == LocationDefinition.MiningMethods.UndergroundShortwall))))
				{
					DataColumn locationDC = ReportDataTable.Columns["Location"];
					DataColumn elevationDC = ReportDataTable.Columns["Bench"];

					if ((locationDC != null) && (elevationDC != null))
					{
						// Names are dictionary keys, so duplicate location names in the list
						// throw.
						Dictionary<string, LocationDefinition> ugLocDefs = ugLocations.ToDictionary(l => l.Name, l => l);
						Dictionary<string, Dictionary<string, bool>> ugLocElevs = ugLocations.ToDictionary(l => l.Name, l => new Dictionary<string, bool>());
						foreach (DataRow row in ReportDataTable.Rows.OfType<DataRow>())
						{
							// A row that cannot be read ends the scan and keeps the result so far.
							// Examples are a null location name or a DBNull bench.
							try
							{
								string looName = row.Field<string>(locationDC);
								if (ugLocDefs.ContainsKey(looName))
								{
									// Benches are compared as invariant three-decimal strings. So
									// 100.0 and 100.0004 both give 100.000 and count as one, while
									// 100.0 and 105.5 count as two.
									string levelString = row.Field<double>(elevationDC).ToString("n3", CultureInfo.InvariantCulture);
									ugLocElevs[looName][levelString] = true;
									if (ugLocElevs[looName].Count > 1)
									{
										result = true;
										break;
									}
								}
							}
							catch (Exception)
							{ break; }
						}
					}
				}
			}
			return result;
		}
	}
}
