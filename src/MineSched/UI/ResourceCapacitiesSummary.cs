/*
 * Lists the current schedule's resource capacity rules in an editable grid, with a read-only
 * spreadsheet tab that the advanced-mode controller can switch to. Connecting a scenario binds the
 * grid to the rule list and gives the wildcard editors fetchers for materials, resources and
 * activities; disconnecting puts the binding back to the rule type and clears the fetchers.
 * Virtual properties supply the rule list, resources, activities, fixed columns and spreadsheet
 * category, so a subclass can point the same layout at other data. Layout is saved and loaded as
 * XML under GridLayoutKey, which must be set before settings are read or written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Validation;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.UI.Properties;
using DevExpress.XtraGrid;

namespace MineSched.UI
{
	[ToolboxItem(true)]
	public partial class ResourceCapacitiesSummary : ScenarioAwareControl
	{
		#region Construction

		/// <summary>
		/// Setting the two flags after InitializeComponent runs AdjustColumnVisibleIndexes against
		/// the designer's columns, so the activities column starts hidden and units sits after
		/// capacity.
		/// </summary>
		public ResourceCapacitiesSummary()
		{
			InitializeComponent();

			ShowUnitsColumn = true;
			ShowActivitiesColumn = false;

			// Index 1 is the second of the two buttons the designer adds to DateEventEdit.
			DateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => MineSched.UI.Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));
			gridView1.CustomColumnSort += delegate(object s, CustomColumnSortEventArgs e)
			    {
			        GridHelper.OptionalNumericSortCallback(s, e, colUserOrder);
			    };
			// Custom sort mode is what makes the grid raise CustomColumnSort for this column,
			// which the handler above passes to GridHelper.OptionalNumericSortCallback.
			colUserOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

		}
		#endregion

		#region Properties

		/// <summary>
		/// Backing field for GridLayoutKey; it stays null until a consumer sets it.
		/// </summary>
		private string gridLayoutKey;

		private bool showUnitsColumn = true;

		/// <summary>
		/// When true the production unit column is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowUnitsColumn
		{
			get { return showUnitsColumn; }
			set
			{
				showUnitsColumn = value;
				AdjustColumnVisibleIndexes();
			}
		}

		/// <summary>
		/// When true the activities column is shown.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowActivitiesColumn
		{
			get { return showActivitiesColumn; }
			set
			{
				showActivitiesColumn = value;
				AdjustColumnVisibleIndexes();
			}
		}

		private bool showActivitiesColumn;

		private bool showMaterialColumn = true;

		/// <summary>
		/// When True show the Materials Wildcard Column
		/// </summary>
		[DefaultValue(true)]
		public bool ShowMaterialColumn
		{
			get
			{
				return showMaterialColumn;
			}
			set
			{
				showMaterialColumn = value;
				AdjustColumnVisibleIndexes();
			}
		}

		/// <summary>
		/// Getter for the FixedColumns of this grid. All consumers of this controls
		/// should be using this property rather than the GridColumn.Fixed property
		/// of each column. This ensures consistency across all consumers.
		/// </summary>
		protected virtual GridColumn[] FixedColumns
		{
			get
			{
				return new[] {colActive, colResourcesWildcard};
			}
		}

		/// <summary>
		/// Order matters: materials is placed after units, so units must be moved first; if units
		/// is hidden, materials falls back to following capacity.
		/// </summary>
		private void AdjustColumnVisibleIndexes()
		{
			MoveColumn(colActivities, showActivitiesColumn, colResourcesWildcard);
			MoveColumn(colProductionUnit, showUnitsColumn, colCapacity);
			MoveColumn(colProductionMaterialsWildcard, showMaterialColumn, colProductionUnit, colCapacity);
		}

		/// <summary>
		/// Takes the first anchor that is visible with a non-negative index. If the column should
		/// show and is not already right after it, it moves to anchor index + 1 and returns;
		/// otherwise, or with no visible anchor, only Visible is set. Example: capacity at index 2
		/// gives units 3, then materials 4.
		/// </summary>
		private void MoveColumn(GridColumn columnToMove,
			bool visible, params GridColumn[] afterColumns)
		{
			GridColumn afterColumn = afterColumns.FirstOrDefault(c => c.Visible && c.VisibleIndex >= 0);

			if ( afterColumn != null )
			{
				if ( visible && (columnToMove.VisibleIndex != (afterColumn.VisibleIndex + 1)) )
				{
					columnToMove.VisibleIndex = afterColumn.VisibleIndex + 1;
					return;
				}
			}
			columnToMove.Visible = visible;
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// The spreadsheet takes its category from the virtual SpreadsheetCategory, so a subclass
		/// overriding it changes what this tab shows.
		/// </summary>
		protected override void OnConnectScenarioReference()
		{
			mineSchedSpreadsheet1.Category = SpreadsheetCategory;
			mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
		}

		protected override void OnConnectScenario()
		{
			MaterialsWildcardEdit.DataSourceFetcher = () => CurrentSchedule.MaterialClasses;

			// The grid is bound to the live rule list, so edits in the grid change the schedule's
			// rules directly.
			resourceCapacityRuleBindingSource.DataSource = ResourceCapacityRules;
			ResourceWildcardEdit.DataSourceFetcher = () => AvailableResources;
			activitiesWildcardEdit.DataSourceFetcher = () => AvailableActivities;

			// Routes list changes to ResourceCapacityRules_ListChanged so a newly added rule ends
			// up focused and selected.
			AddVisibleScenarioListChanged(ResourceCapacityRules, ResourceCapacityRules_ListChanged);

			UpdateView();

			// Best-fit measures at most 200 rows; pinning and the width floors come after it so
			// best-fit cannot shrink resources below 120 or units below 60.
			gridView1.BestFitMaxRowCount = 200;
			gridView1.BestFitColumns();

			foreach ( var fixedColumn in FixedColumns )
			{
				fixedColumn.Fixed = FixedStyle.Left;
			}
			colResourcesWildcard.Width = Math.Max(colResourcesWildcard.Width, 120);
			colResourcesWildcard.MinWidth = 60;
			colProductionUnit.Width = Math.Max(colProductionUnit.Width, 60);
		}

		protected virtual Resource[] AvailableResources
		{
			get
			{
				return CurrentSchedule.MiningResources.Cast<Resource>().ToArray();
			}
		}

		protected virtual MineSched.Model.Activities.Activity[] AvailableActivities
		{
			get { return CurrentSchedule.ActivitySetup.Activities.ToArray(); }
		}

		protected virtual FixedBindingList<ResourceCapacityRule> ResourceCapacityRules
		{
			get { return CurrentSchedule.ResourceCapacityRules; }
		}

		protected virtual MineSched.Model.AdvancedSettings.Category? SpreadsheetCategory
		{
			get { return MineSched.Model.AdvancedSettings.Category.ResourceCapacities; }
		}

		protected override void OnDisconnectScenario()
		{
			// Setting the type rather than null keeps the column schema while dropping the
			// scenario's list.
			resourceCapacityRuleBindingSource.DataSource = typeof(ResourceCapacityRule);
			MaterialsWildcardEdit.DataSourceFetcher = null;
			ResourceWildcardEdit.DataSourceFetcher = null;
			activitiesWildcardEdit.DataSourceFetcher = null;
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			// Reading GridLayoutKey throws if it was never set; a stored element with no children
			// leaves the designer layout in place.
			var layout = settings[GridLayoutKey];
			if ( layout.HasElements )
			{
				commonListControls1.SetLayoutXML(layout.Element("commonListControls"));
				gridView1.SetLayoutXML(layout.Element("grid"));
			}
		}

		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			// Writes the same grid and commonListControls children that OnLoadSettings reads back.
			settings.Set(new XElement(GridLayoutKey,
				new XElement("grid", gridView1.GetLayoutXML()),
				new XElement("commonListControls", commonListControls1.GetLayoutXML())
				));
		}

		#endregion Overrides 

		#region Public Properties

		/// <summary>
		/// Grid Layout Key property. This is used when the local
		/// grid layout settings file is saved.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GridLayoutKey
		{
			get
			{
				// A null or empty key throws instead of saving under an empty element name.
				if ( String.IsNullOrEmpty(gridLayoutKey) )
				{
					throw new Exception("GridLayoutKey has not been initialised.");
				}
				return gridLayoutKey;
			}
			set { gridLayoutKey = value; }
		}

		#endregion

		#region Private Methods

		private void UpdateView()
		{
			advancedModeController1.UpdateActiveTab();
		}

		private void ResourceCapacityRules_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Only additions react: selection is cleared, then the row at e.NewIndex is focused
			// and selected, leaving the new rule as the single selection.
			if ( e.ListChangedType == ListChangedType.ItemAdded )
			{
				gridView1.ClearSelection();
				gridView1.FocusedRowHandle = e.NewIndex;
				gridView1.SelectRow(gridView1.FocusedRowHandle);
			}
		}

		#endregion Private Methods

		private void ItemComboBoxUnits_QueryPopUp(object sender, CancelEventArgs e)
		{
			var itemComboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
			// The units list is rebuilt on every popup so it follows the current schedule.
			itemComboBox.Properties.Items.Clear();
			itemComboBox.Properties.Items.AddRange(
				MiningResourceHelper.GetResourceCapacityUnitsList(CurrentSchedule, true));
		}

		private ResourceCapacityRule CurrentResourceRateRule
		{
			get
			{
				return gridView1.GetRow(gridView1.FocusedRowHandle) as ResourceCapacityRule;
			}
		}

		private void DateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
		{
			// The editor is only built when a rule row is focused; it then receives the current
			// scenario.
			if ( CurrentResourceRateRule != null )
			{
				e.Scenario = CurrentScenario;
			}
			else
			{
				//Must be no item selected! Don't build the editor.
				e.Cancel = true;
			}
		}

		internal void RefreshGrid()
		{
			// The pending editor value is posted first so the binding reset does not discard an
			// edit in progress.
			gridView1.PostEditor();
			resourceCapacityRuleBindingSource.ResetBindings(false);
			gridView1.RefreshData();
		}

		internal void EditCapacity(ResourceCapacityRule res)
		{
			// Maps each list position to a row handle and compares rows by reference; on a match
			// the capacity cell is focused and its editor opened, and a balloon tip naming the
			// rule's resources wildcard is shown on that editor.
			for ( var i = 0; i < ResourceCapacityRules.Count; i++ )
			{
				var rowHandle = gridView1.GetRowHandle(i);

				var gridRow = gridView1.GetRow(rowHandle) as ResourceCapacityRule;

				if ( ReferenceEquals(res, gridRow) )
				{
					gridView1.FocusedColumn = colCapacity;
					gridView1.FocusedRowHandle = rowHandle;
					gridView1.Focus();
					gridView1.ShowEditor();
					if ( gridView1.ActiveEditor != null )
					{
						//Show balloon tip on control's native edit textbox to draw attention to with message
						TextEditorsHelper.ShowBalloonTip(Localizer.Format(() => MineSched.UI.Properties.Resources.
							EditInitialResourceCapacity_Text, res.ResourcesWildcard.ToString()),
							gridView1.ActiveEditor,
							ToolTipIconType.Information,
							toolTipController);
						//Handle lost focus to remove balloon tip
						gridView1.ActiveEditor.LostFocus += ActiveEditor_LostFocus;
					}

					//Stop the tooltip appearing over the grid cell for 3 s showing the number being displayed
					DefaultToolTipControllerSetup.DontAllowTooltipsUntilAfter = DateTime.Now.AddSeconds(3);
				}
			}
		}

		/// <summary>
		/// Unsubscribes itself, hides the balloon and ends the tooltip suppression at once instead
		/// of waiting out the 3 s.
		/// </summary>
		private void ActiveEditor_LostFocus(object sender, EventArgs e)
		{
			var baseEdit = sender as DevExpress.XtraEditors.BaseEdit;
			if ( baseEdit != null )
			{
				baseEdit.LostFocus -= ActiveEditor_LostFocus;
				toolTipController.HideHint();
				DefaultToolTipControllerSetup.DontAllowTooltipsUntilAfter = DateTime.Now;
			}
		}

		private void CommonListControls1_ActionRemove(object sender, EventArgs e)
		{
			// With an empty list nothing happens. Removals run inside UpdateBlock(true);
			// GetSelectedListObjects also fills nextFocus with the row handle to focus once the
			// selected rules are gone.
			if ( ResourceCapacityRules.Any() )
			{
				int nextFocus;
				using ( ResourceCapacityRules.UpdateBlock(true) )
				{
					nextFocus = 0;
					var rowsToDelete = gridView1.GetSelectedListObjects<ResourceCapacityRule>(
						ref nextFocus);
					foreach ( var row in rowsToDelete )
					{
						ResourceCapacityRules.Remove(row);
					}
					// If rules remain, the row at nextFocus is focused, redrawn and selected so
					// the user keeps a selection after deleting.
					if ( ResourceCapacityRules.Any() )
					{
						gridView1.FocusedRowHandle = nextFocus;
						gridView1.RefreshRow(nextFocus);

						gridView1.SelectRow(gridView1.FocusedRowHandle);
					}
				}
			}
		}
	}
}
