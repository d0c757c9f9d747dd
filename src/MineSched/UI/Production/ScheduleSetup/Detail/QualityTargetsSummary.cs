/*
 * Shows the current schedule's quality target rules in an editable banded grid and links that grid
 * to a schema diagram. Connecting a scenario binds the grid to the schedule's rules, supplies
 * material classes to the wildcard editor and fills the destination lookup with holders that are
 * not mining locations, development definitions or location collections. A list-changed handler
 * rebuilds that lookup when the holders change. SetSchema wires a schema panel whose selection
 * drives the filter-mode controller and a synchroniser that matches rows to diagram elements by
 * destination name. Row selection sync is on only in the default filter mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diagram;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.Visualisation;
using MineSched.Util;
using MineSched.Util.Localization;
using System.Collections.Generic;
using System.Xml.Linq;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	public partial class QualityTargetsSummary : ScenarioAwareControl
	{
		private QualityTargetsGridFilterModeController modeController;

		public QualityTargetsSummary()
		{
			InitializeComponent();
			// Built after InitializeComponent because it needs gridView1 and commonListControls1
			// to exist; its mode changes re-evaluate whether schema selection may select rows.
			modeController = new QualityTargetsGridFilterModeController(gridView1, commonListControls1);
			modeController.FilterModeChanged += modeController_FilterModeChanged;

			// Index 1 is the second of the two buttons DateEventEdit gets in InitializeComponent,
			// so reordering those buttons moves this tooltip.
			DateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.DateEventEdit_ButtonEdit_Tooltip));


		}

		public QualityTargetRule CurrentQualityTarget 
		{ 
			get
			{
				// Null when the focused row is not a QualityTargetRule, which callers such as
				// DateEventEdit_BuildingEvent check for.
				return gridView1.GetRow(this.gridView1.FocusedRowHandle) as QualityTargetRule;
			}
		}



		protected override void OnConnectScenario()
		{
			qualityTargetRuleBindingSource.DataSource = CurrentSchedule.QualityTargetRules;
			MaterialsWildcardEdit.DataSourceFetcher = () =>
			{
				return CurrentSchedule.MaterialClasses;
			};
			// The cast throws if MaterialHolders is not an IBindingList.
			AddVisibleScenarioListChanged((IBindingList)CurrentSchedule.MaterialHolders, MaterialHolders_ListChanged);
			RefreshLocationsLookupEditDataSource();
		}

		protected override void OnDisconnectScenario()
		{
			// Binding back to the type keeps the grid's column schema while dropping the
			// disconnected schedule's rows.
			qualityTargetRuleBindingSource.DataSource = typeof(QualityTargetRule);
			MaterialsWildcardEdit.DataSourceFetcher = null;
		}

		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			// The element names written here are the ones OnLoadSettings reads back.
			settings.Set(new XElement("QualityTargetsSummary",
				new XElement("grid", DX.Grids.GridLayoutHelper.GetLayoutXML(gridView1)),
				new XElement("commonListControls", commonListControls1.GetLayoutXML())));
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			XElement store = settings["QualityTargetsSummary"];
			commonListControls1.SetLayoutXML(store.Element("commonListControls"));
			DX.Grids.GridLayoutHelper.SetLayoutXML(gridView1, store.Element("grid"));

		}
		private void MaterialHolders_ListChanged(object sender, ListChangedEventArgs e)
		{
			RefreshLocationsLookupEditDataSource();
			// Redraws rows so destination cells pick up the rebuilt lookup list.
			gridView1.RefreshData();
		}

		private void RefreshLocationsLookupEditDataSource()
		{
			//Initialise the DataSource of the locations customized control with a list of IMaterialHolder sort alphabetically by name
			var sourceIMaterialHolders = CurrentSchedule.MaterialHolders.Where(h => !(h.IsMiningLocation()) && !(h.IsDevelopmentDefinition()) && !(h.IsMiningLocationsCollection()));
			// ToList takes a snapshot, so the lookup only changes when this method runs again.
			iMaterialHolderBindingSource.DataSource = sourceIMaterialHolders.OrderBy(l => l.Name,new NaturalComparer()).ToList();
		}

		private void DateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
		{
			if (CurrentQualityTarget != null)
			{
				e.Scenario = CurrentScenario;
				// The rule's destination is read as a wildcard over the schedule's locations, and
				// an empty wildcard selects every location; e.Locations is then the holders
				// passing that filter.
				e.LocationFilter = FilterHelper.WildcardToFilter<INamedObject>(CurrentQualityTarget.DestinationLocationName, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, CurrentSchedule.LocationsLookup, true);
				e.Locations = FilterHelper.Filter<IMaterialHolder>(CurrentSchedule.MaterialHolders, e.LocationFilter).OfType<INamedObject>();
			}
			else
			{
				// With no focused rule there is nothing to scope the event to, so building is
				// cancelled.
				e.Cancel = true;
			}
		}

		private SchemaPanel _Schema = null;
		private GridSchemaSelectionSyncronizer gridSchemaSync = null;

		public void SetSchema(SchemaPanel schema)
		{
			// Unregister from existing schema panel
			if (schema != _Schema)
			{
				// Register with new schema panel
				if (schema != null)
				{
					// Subscribes to the new panel, builds a fresh synchroniser for it and applies
					// the current filter mode's row-selection setting.
					schema.SelectedObjectChanged += new EventHandler(SchemaSelectedObjectChangedHandler);
					gridSchemaSync = new QualityTargetsSelectionSyncronizer(schema, gridView1);
					UpdateSelectionSyncSettings();
				}
				else
				{
					// Clearing the panel drops the synchroniser and unsubscribes from the previous
					// panel.
					gridSchemaSync = null;
					if (_Schema != null)
					{
						_Schema.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
					}
				}
				// Set local variable
				_Schema = schema;
			}
		}

		protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
		{
			// The controller uses these objects to decide row visibility through
			// ShouldObjectBeVisible.
			modeController.FilteredObjects = _Schema.SelectedObjects.OfType<INamedObject>().ToArray();
		}

		private void modeController_FilterModeChanged(object sender, EventArgs e)
		{
			UpdateSelectionSyncSettings();
		}

		private void UpdateSelectionSyncSettings()
		{
			if (gridSchemaSync != null)
			{
				// Schema selection can select grid rows only in the default mode; in other modes
				// the grid is filtered rather than selected.
				gridSchemaSync.AllowRowSelection = modeController.FilterMode == GridFilterModeController<QualityTargetRule>.FilterType.Default;
			}
		}

		private class QualityTargetsSelectionSyncronizer : GridSchemaSelectionSyncronizer
		{
			public QualityTargetsSelectionSyncronizer(SchemaPanel schema, DevExpress.XtraGrid.Views.Grid.GridView grid) : base(schema, grid) { }

			/// <summary>
			/// Only material holders map to rows; any other diagram object, or null, yields an
			/// empty list.
			/// </summary>
			protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
			{
				List<int> rows = new List<int>();
				if (elem != null)
				{
					if (elem.UserObject is IMaterialHolder)
					{
						rows.AddRange(GetMaterialHolderRows(elem.UserObject as IMaterialHolder));
					}
				}
				return rows;
			}

			protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
			{
				QualityTargetRule rule = Grid.GetRow(row) as QualityTargetRule;
				if (rule != null)
				{
					var doc = Schema.CurrentSchedule;
					// Matches the holder by exact name; if none matches, null is passed on to
					// GetElementsWithUserObject.
					var iMaterialHolder = doc.MaterialHolders.FirstOrDefault(h => h.Name == rule.DestinationLocationName);
					return Schema.GetElementsWithUserObject(iMaterialHolder);
				}
				else return new IDiagramElement[0];
			}

			private IList<int> GetMaterialHolderRows(IMaterialHolder holder)
			{
				List<int> rows = new List<int>();
				if (holder != null)
				{
					// Scans row handles 0 to RowCount - 1, comparing each rule's destination to
					// the holder's name and skipping empty destinations.
					for (int i = 0; i < Grid.RowCount; i++)
					{
						QualityTargetRule quality = Grid.GetRow(i) as QualityTargetRule;
						if (quality != null && !string.IsNullOrEmpty(quality.DestinationLocationName) && holder.Name == quality.DestinationLocationName)
						{
							rows.Add(i);
						}
					}
				}
				return rows;
			}

		}
		private class QualityTargetsGridFilterModeController : GridFilterModeController<QualityTargetRule>
		{
			/// <summary>
			/// Starts in the default filter mode with grouping allowed.
			/// </summary>
			public QualityTargetsGridFilterModeController(DevExpress.XtraGrid.Views.Grid.GridView gridView, CommonListControls listControls)
				: base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilterModeController<QualityTargetRule>.FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
			{
			}

			protected override bool ShouldObjectBeVisible(QualityTargetRule r, System.Collections.Generic.IDictionary<object, bool> selectedObjects)
			{
				// A rule stays visible when its destination equals the name of any selected named
				// object; the comparison is an exact string match.
				return selectedObjects.Keys.OfType<INamedObject>().Any(s => r.DestinationLocationName == s.Name);
			}


			protected override void InitNewFilterModeRow(QualityTargetRule rule)
			{
				// Add the selected location in the schema pane as the destination.
				IMaterialHolder h = FilteredObjects.FirstOrDefault() as IMaterialHolder;
				if (h != null)
				{
					rule.DestinationLocationName = h.Name;
				}
			}
		}

		private void TargetCodeButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			ContextMenuGrid menu = new ContextMenuGrid();

			DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
			// Writes the menu choice into the clicked editor as its value.
			Action<string> OnSelectColumn = t => { (sender as DevExpress.XtraEditors.ButtonEdit).EditValue = t; };
			ContextMenuGridHelper.AddMaterialQualitiesByReportingType(menu, ValueAggregation.Insitu, CurrentSchedule, OnSelectColumn);
			ContextMenuGridHelper.AddNumericUserParameters(menu, CurrentSchedule, OnSelectColumn);
			ContextMenuGridHelper.AddUserCalculations(menu, CurrentSchedule, OnSelectColumn, null);

			// Opens the menu at the editor's bottom-right corner.
			menu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);

		}

		private void DestLocationLookUpEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			// When the lookup yields no text for a non-null stored value, for example a name not
			// in the holder list, the raw value is shown instead of a blank cell.
			if(string.IsNullOrEmpty(e.DisplayText) && e.Value != null)
			{
				e.DisplayText = e.Value.ToString();
			}
		}

	}
}
