/*
 * Shows and edits per-location user-defined parameter values for the current development design in
 * a DevExpress grid, and lets them round-trip through a spreadsheet. The panel binds its grid to
 * the design's location parameter list and rebuilds that binding whenever the schedule's location
 * list gains or loses items. It also regenerates the user parameter columns from the schedule's
 * definitions. Once a canvas connects, a filter mode controller limits rows to locations that the
 * canvas filter or selection accepts, and a synchronizer maps grid rows to canvas objects through
 * each parameter's location. The worksheet reader/writer exports the visible rows and reads edits
 * back by row position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.DynamicProperties;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using System.Linq.Expressions;
using System.Xml.Linq;
using SpreadsheetGear;

namespace MineSched.UI.SetupSchedule.Detail
{
	[ToolboxItem(true)]
	public class LocationParametersPanel : DevelopmentPanel
	{
		public LocationParametersPanel()
		{
			InitializeComponent();
			// Wraps the view's BeginUpdate/EndUpdate so that SetParametersBindingSource and
			// RefreshColumns can suppress repainting for a whole block of changes.
			gridUpdater = new BeginEndUpdater(gridViewParameters.BeginUpdate, gridViewParameters.EndUpdate);
			// Created here rather than on connect, because OnConnectScenarioReference and
			// OnConnectCanvas assign into it and may run before any scenario exists.
			sheetEditingController = new LocationParametersSheetEditingController(this);
		}

		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Model.LocationParameter FocusedParameter
		{
			// Returns null when the focused row is not a LocationParameter, for example a group
			// row or an invalid handle.
			get { return gridViewParameters.GetRow(gridViewParameters.FocusedRowHandle) as Model.LocationParameter; }
		}

		public LocationParametersBindingList CurrentParameters
		{
			get
			{
				// With no development or design, callers get a fresh, unattached empty list, so
				// they need no null checks; anything added to it is not kept.
				if (CurrentDevelopment == null || CurrentDevelopment.Design == null) return new LocationParametersBindingList();
				return CurrentDevelopment.Design.LocationParameters;
			}
		}

		#endregion

		#region Private Fields

		private CanvasSelectionFilterModeController<LocationParameter> modeController;
		private CanvasSelectionSyncronizer syncronizer;
		private LocationParametersSheetEditingController sheetEditingController;
		private BeginEndUpdater gridUpdater;

		#endregion

		#region Overrides

		protected override void OnConnectScenarioReference()
		{
			sheetEditingController.ScenarioReference = ScenarioReference;
		}

		protected override void OnConnectScenario()
		{
			commonListControls.Caption = GetLocalisedCaption();
			gridParameters.ForceInitialize();
			// Paired with the unsubscribe in OnDisconnectScenario; connecting twice without
			// disconnecting would attach the handler twice and queue duplicate rebuilds.
			CurrentSchedule.Locations.ListChanged += Locations_ListChanged;
			SetParametersBindingSource();
		}

		protected override void OnInitialized()
		{
			SetParametersBindingSource();
			// Loading settings dereferences modeController, so OnConnectCanvas must have run
			// before initialization completes.
			OnLoadSettings(CurrentScenario.ApplicationSettings);
		}

		protected override void OnDisconnectScenario()
		{
			CurrentSchedule.Locations.ListChanged -= Locations_ListChanged;
			// Binding to the type keeps the grid's column schema but drops every row from the
			// disconnected scenario.
			bindingSourceLocationParameters.DataSource = typeof(LocationParameter);
		}

		protected override void OnConnectCanvas()
		{
			modeController = new LocationParametersFilterModeController(Canvas, gridViewParameters, commonListControls);
			sheetEditingController.FilterModeController = modeController;

			// Show User Parameters
			BarButtonItem showUserParametersItem = new BarButtonItem();
			// Shown as an icon only; the localized text appears in the super tip instead.
			showUserParametersItem.Caption = string.Empty;
			showUserParametersItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			showUserParametersItem.Visibility = BarItemVisibility.Always;
			showUserParametersItem.Glyph = Resources.settings16;
			showUserParametersItem.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.Development_ParametersPanel_EditUserDefinedParameters_Caption));
			// Inserted at the current item count, so the button lands after every item already in
			// the list controls.
			commonListControls.AddCustomItem("EditUserDefinedParameters", showUserParametersItem, (s, e) => ShowUserParametersDialog(),
				commonListControls.ItemCount, false, false);

			syncronizer = new LocationsCanvasSelectionSyncronizer(this, Canvas, gridViewParameters, modeController);
		}

		protected override void OnDisconnectCanvas()
		{
			syncronizer.Dispose();
			syncronizer = null;
			// Kept after disposal: the locations panel lets go of this panel's canvas before this
			// panel saves its settings, which read the filter mode from it.
			modeController.Dispose();
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			XElement panelSettings = settings["LocationParametersPanelGrid"];
			commonListControls.SetLayoutXML(panelSettings.Element("commonListControls"));
			gridViewParameters.SetLayoutXML(panelSettings.Element("grid"));
			modeController.LoadSettings(panelSettings.Element("autofilter"));
		}

		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			// Element names must match those read in OnLoadSettings, or saved layouts will not be
			// restored.
			settings.Set(new XElement("LocationParametersPanelGrid",
				new XElement("grid", gridViewParameters.GetLayoutXML()),
				new XElement("autofilter", modeController.SaveSettings()),
				new XElement("commonListControls", commonListControls.GetLayoutXML())));
		}

		protected override void OnCanvasSelectionChanged()
		{
			// Rows are filtered by the whole canvas selection, but focus follows only the first
			// selected object, and only when that object is itself a LocationParameter.
			modeController.FilteredObjects = Canvas.Selection.SelectedObjects;
			MineSched.Model.LocationParameter selectObj =
				Selection.SelectedObjects.FirstOrDefault() as MineSched.Model.LocationParameter;
			if (selectObj != null)
			{
				// The list index is turned into a row handle so that the correct row is found even
				// when the view is grouped or sorted.
				int rowView = gridViewParameters.GetRowHandle(CurrentParameters.IndexOf(selectObj));
				// Clearing first leaves the matched row as the only selected row in the
				// multi-select view.
				gridViewParameters.ClearSelection();
				gridViewParameters.FocusedRowHandle = rowView;
				gridViewParameters.SelectRow(rowView);
			}
		}

		#endregion

		#region Public Methods

		protected void SetParametersBindingSource()
		{
			// Everything inside this block, including the column rebuild in
			// UpdateLocationParameters, is applied with a single repaint when the block ends.
			using (gridUpdater.UpdateBlock())
			{
				if (IsInitialized && CurrentScenario != null)
				{
					bindingSourceLocationParameters.DataSource = UpdateLocationParameters();
				}
				else
				{
					// Without an initialized scenario, the grid is bound to the type alone, so it
					// shows columns but no rows.
					bindingSourceLocationParameters.DataSource = typeof(Model.LocationParameter);
				}

				gridParameters.DataSource = bindingSourceLocationParameters;
			}
		}

		#endregion

		#region Filter Mode Controller

		private class LocationParametersFilterModeController : CanvasSelectionFilterModeController<LocationParameter>
		{
			public LocationParametersFilterModeController(DevelopmentCanvas canvas, GridView gridView,
				CommonListControls listControls)
				: base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
			{
			}

			/// <summary>
			/// Rows without a location are never shown; the rest must also pass the canvas's
			/// current schedule filter.
			/// </summary>
			protected override bool CanObjectBeVisible(LocationParameter row)
			{
				return (row.LocationDefinition != null) &&
				       Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(row.LocationDefinition);
			}

			protected override bool ShouldObjectBeVisible(LocationParameter row, IDictionary<object, bool> selectedObjects)
			{
				// In selection mode a row is shown only when its location is one of the selected
				// canvas objects.
				return (row.LocationDefinition != null) && selectedObjects.ContainsKey(row.LocationDefinition);
			}

			protected override void InitNewFilterModeRow(LocationParameter row)
			{
			}
		}
		#endregion

		#region Selection Synchronizer

		private class LocationsCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
		{
			private LocationParametersPanel panel;

			/// <summary>Initializes a new instance of the <see cref="LocationsCanvasSelectionSyncronizer"/> class.</summary>
			/// <param name="panel">The owning panel.</param>
			/// <param name="canvas">The canvas.</param>
			/// <param name="grid">The grid.</param>
			/// <param name="filterController">The filter mode controller.</param>
			public LocationsCanvasSelectionSyncronizer(LocationParametersPanel panel, DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
				: base(canvas, grid, filterController)
			{
				this.panel = panel;
			}

			protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
			{
				// Only the hovered row's location is highlighted on the canvas.
				Model.LocationParameter locationParameter = Grid.GetRow(hoverRowHandle) as LocationParameter;
				if (locationParameter != null && locationParameter.LocationDefinition != null)
				{
					objects[locationParameter.LocationDefinition] = true;
				}
			}

			protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
			{
				// Builds one set of locations from both kinds of selected object: locations
				// themselves and parameters, which count through their location.
				Dictionary<LocationDefinition, bool> selectedLocations = new Dictionary<LocationDefinition, bool>();
				foreach (LocationDefinition location in selected.Keys.OfType<LocationDefinition>())
				{
					selectedLocations[location] = true;
				}
				foreach (LocationParameter parameter in selected.Keys.OfType<LocationParameter>())
				{
					if (parameter.LocationDefinition != null)
					{
						selectedLocations[parameter.LocationDefinition] = true;
					}
				}

				LocationParametersBindingList parameters = panel.CurrentParameters;
				foreach (int index in Grid.GetVisibleRowIndexes())
				{
					// Skips any visible index past the end of the parameter list, so that
					// parameters[index] stays in range.
					if (index >= parameters.Count) continue;
					int rowHandle = Grid.GetRowHandle(index);
					LocationParameter parameter = parameters[index];
					if (parameter.LocationDefinition != null && selectedLocations.ContainsKey(parameter.LocationDefinition))
					{
						rows[rowHandle] = true;
					}
				}
			}
		}
		#endregion Selection Synchronizer

		#region Workbook

		private class LocationParametersSheetEditingController : DataSheetEditingController
		{
			private readonly LocationParametersPanel panel;

			public LocationParametersSheetEditingController(LocationParametersPanel panel)
				: base(panel.commonListControls, -1)
			{
				this.panel = panel;
			}

			protected override IWorksheetReaderWriter CreateReadWriter()
			{
				// A new reader/writer is built on each request, bound to whatever list
				// CurrentParameters returns at that moment.
				return new LocationParametersReadWriter(this, panel.Canvas, panel.CurrentParameters);
			}

			protected override void OnGridDataModified()
			{
				// The grid is refreshed before the base handler runs, so that values read from the
				// sheet are already shown.
				panel.gridViewParameters.RefreshData();
				base.OnGridDataModified();
			}
		}

		private class LocationParametersReadWriter : IWorksheetReaderWriter
		{
			private DevelopmentCanvas Canvas { get; set; }

			private BindingListWithDynamicProperties<LocationParameter, UserDefinedParameterDefinition> parameters;
			
			private LocationParametersSheetEditingController controller;

			private ScheduleDefinition CurrentSchedule
			{
				get { return Canvas == null ? null : Canvas.CurrentSchedule; }
			}

			/// <summary>
			/// Filled only by WriteColumnTitlesAndFormatting; if ProtectColumns runs before it, the
			/// list is empty and no column is locked.
			/// </summary>
			private List<int> readonlyColumns = new List<int>();

			public LocationParametersReadWriter(LocationParametersSheetEditingController controller, DevelopmentCanvas canvas,
				BindingListWithDynamicProperties<LocationParameter, UserDefinedParameterDefinition> parameters)
			{
				this.controller = controller;
				this.Canvas = canvas;
				this.parameters = parameters;
			}

			public void WriteColumnTitlesAndFormatting(IRange range)
			{
				int currentColumn = 0;
				readonlyColumns.Clear();
				// Only the Location column (index 0) is read-only, since it names the row rather
				// than holding editable data.
				readonlyColumns.Add(currentColumn);

				range[0, currentColumn++].Value = "Location";

				// Definitions with an empty Code get no column; WriteRows and ReadSheet skip the
				// same ones, which keeps columns aligned. For example, codes A, empty and B give
				// Location=0, A=1, B=2, Comments=3.
				foreach (var parameterDefinition in CurrentSchedule.UserDefinedParameters)
				{
					if (!string.IsNullOrEmpty(parameterDefinition.Code))
					{
						range[0, currentColumn++].Value = parameterDefinition.Code;
					}
				}

				range[0, currentColumn++].Value = "Comments";

				foreach (int columnIndex in readonlyColumns)
				{
					IRange column = range[1, columnIndex].EntireColumn;
					column.Interior.Color = WorkbookHelper.ReadOnlyCellBackColor;
				}

				IRange header = range[0, 0].EntireRow;
				header.Font.Size = 12;
				header.Interior.Color = WorkbookHelper.TitleCellBackColor;

				// Freeze the header and first column
				range[1, 1].SetFrozenCell();
			}

			/// <summary>Returns an array of visible parameters</summary>
			private LocationParameter[] GetVisibleParameters()
			{
				// Any row in the filtered view that passes the filter mode
				// Any row that appears in the scheduling locations list
				IEnumerable<LocationParameter> values;
				// The filter mode controller takes precedence once a canvas is connected;
				// otherwise only the canvas's schedule filter applies.
				if (controller.FilterModeController != null)
				{
					values = parameters.Where(p => controller.FilterModeController.AcceptItem(p));
				}
				else
				{
					IScheduleItemFilter filter = Canvas.FilteredScheduleSetup.CurrentFilter;
					values = parameters.Where(p => filter.AcceptItem(p.LocationDefinition));
				}

				return values.ToArray();
			}

			public void WriteRows(IRange range, ITaskHost host)
			{
				LocationParameter[] visibleParameters = GetVisibleParameters();

				host.Progress.SetProgressRange(0, visibleParameters.Length);

				for (int i = 0; i < visibleParameters.Length; i++)
				{
					LocationParameter parameter = visibleParameters[i];
					int currentColumn = 0;
					// Row 0 holds the titles, so parameter i is written to sheet row i+1.
					int row = i + 1;

					range[row, currentColumn++].Value = parameter.LocationDefinition != null ? parameter.LocationDefinition.Name : string.Empty;

					foreach (UserDefinedParameterDefinition userDefn in CurrentSchedule.UserDefinedParameters)
					{
						if (string.IsNullOrEmpty(userDefn.Code)) continue;

						object value = parameter[userDefn];
						// A null value is written as empty text, so it reads back as a blank cell.
						range[row, currentColumn].Value = value != null ? value.ToString() : string.Empty;
						currentColumn++;
					}

					range[row, currentColumn++].Value = parameter.Comments;

					// Progress is reported every 100 rows (rows 1, 101, 201 and so on) and set to
					// the full count after the loop.
					if (i % 100 == 0) host.Progress.Progress = row;
				}

				host.Progress.Progress = visibleParameters.Length;
			}

			public WorksheetValidationResult ReadSheet(ITaskHost host, IRange range)
			{
				const int AllowedBlanks = 50;
				WorksheetValidationResult result = new WorksheetValidationResult();
				int ignored = 0;

				// Rows are matched to parameters by position only, so the sheet must keep the row
				// order that WriteRows produced under the same filter.
				LocationParameter[] visibleParameters = GetVisibleParameters();
				int parameterCount = visibleParameters.Length;

				try
				{
					host.Progress.SetProgressRange(0, parameterCount);

					for (int i = 0; i < parameterCount; i++)
					{
						int row = i + 1;
						LocationParameter parameter = visibleParameters[i];
						// Starts at column 1 because column 0 holds the read-only location name,
						// which is never read back.
						int currentColumn = 1;
						// A parameter with a location always counts as having data, so only
						// location-less rows can be removed below.
						bool hasSomeData = parameter.LocationDefinition != null;

						foreach (UserDefinedParameterDefinition userDefn in CurrentSchedule.UserDefinedParameters)
						{
							if (string.IsNullOrEmpty(userDefn.Code)) continue;

							string text = range[row, currentColumn].Text;
							if (userDefn.Type == UserDefinedParameterType.Numeric)
							{
								decimal value;
								if (Decimal.TryParse(text, out value))
								{
									parameter[userDefn] = value;
									hasSomeData = true;
								}
								else
								{
									// Text that cannot be parsed as a decimal, including a blank
									// cell, clears the value rather than keeping the old one.
									parameter[userDefn] = null;
								}
							}
							else
							{
								parameter[userDefn] = text;
								hasSomeData = hasSomeData || !string.IsNullOrEmpty(text);
							}
							currentColumn++;
						}

						parameter.Comments = range[row, currentColumn++].Text;
						hasSomeData = hasSomeData || !string.IsNullOrEmpty(parameter.Comments);

						if (hasSomeData)
						{
							ignored = 0;
						}
						else
						{
							// Removing from the list does not disturb the loop, because it
							// iterates the array snapshot taken above.
							parameters.Remove(parameter);
							++ignored;
							// Stops after more than 50 consecutive blank rows; any row with data
							// resets the count, so the 51st blank in a row ends the read.
							if (ignored > AllowedBlanks)
							{
								break;
							}
						}

						if (i % 100 == 0) host.Progress.Progress = row;
					}
				}
				finally
				{
					// Runs even when reading throws, so the progress display is always completed.
					host.Progress.Progress = parameterCount;
				}

				result.Valid = true;
				return result;
			}

			public void ProtectColumns(IRange range)
			{
				// Unlocks the whole range first, so only the columns listed in readonlyColumns end
				// up locked.
				range.Locked = false; // Set all columns to be unlocked
				
				foreach (int index in readonlyColumns)
				{
					// Covers every row of the column, the header included.
					IRange column = range[0, index, range.RowCount - 1, index];
					column.Locked = true;
				}
			}

			public void SizeColumns(IRange range)
			{
				range.Columns.AutoFit();
			}
		}

		#endregion
		private void ShowUserParametersDialog()
		{
			// Columns are rebuilt only when the dialog reports a change.
			if (EditUserDefinedParametersForm.ShowDialog(this, ScenarioReference))
			{
				RefreshColumns();
			}
		}

		// react to changes in the locations list
		private void Locations_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Only additions and deletions change which locations have a parameter row; other
			// change types are ignored.
			if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
			{
				// Deferred through ActionQueue instead of rebinding inside the list change
				// notification.
				ActionQueue.Add(SetParametersBindingSource);
			}
		}

		private LocationParametersBindingList UpdateLocationParameters()
		{
			// Brings the design's parameter list in line with the schedule's locations before the
			// columns are rebuilt for it.
			CurrentDevelopment.Design.UpdateLocationParametersFromSchedule(CurrentSchedule);
			RefreshColumns();
			return CurrentParameters;
		}

		private void RefreshColumns()
		{
			if (CurrentSchedule != null)
			{
				// Captures widths by field name before the rebuild; ToDictionary throws if two
				// columns share a field name.
				Dictionary<string, int> widths = gridViewParameters.Columns.OfType<GridColumn>().ToDictionary(c =>c.FieldName, c =>c.Width);

				// Refreshes the list's virtual properties from the schedule's definitions, then
				// resets the bindings so the grid reads the new property set.
				CurrentParameters.SetVirtualProperties(CurrentSchedule.UserDefinedParameters);
				bindingSourceLocationParameters.ResetBindings(true);
				
				gridViewParameters.RefreshUserParameterColumns(CurrentParameters, gridUpdater, CurrentSchedule,
					true, true, true, true);

				// Comments stay hidden unless the comments button is down, in which case the
				// special columns are reordered after the column is shown.
				colComments.Visible = false;
				if (commonListControls.IsCommentsButtonDown)
				{
					colComments.Visible = true;
					gridViewParameters.UpdateSpecialColumnOrder();
				}

				foreach (GridColumn column in gridViewParameters.Columns.OfType<GridColumn>())
				{
					int bestFitWidth = column.GetBestWidth();
					// Keeps the wider of the remembered width and the best fit, and uses the best
					// fit for new columns. For example, 80 remembered against 120 best gives 120,
					// while 200 remembered gives 200.
					column.Width = !widths.ContainsKey(column.FieldName) || widths[column.FieldName] < bestFitWidth ? bestFitWidth : widths[column.FieldName];
				}
			}
		}

		private void gridViewParameters_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// A missing value is shown as the definition's background value, so the cell shows
			// what applies by default.
			if (e.Column.Tag is UserDefinedParameterDefinition && e.Value == null)
			{
				UserDefinedParameterDefinition parameterDefinition = (UserDefinedParameterDefinition)e.Column.Tag;
				e.DisplayText = parameterDefinition.BackgroundValue.ToString();
			}
		}

		private void gridViewParameters_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			UserDefinedParameterDefinition parameterDefinition = e.Column.Tag as UserDefinedParameterDefinition;
			if (parameterDefinition != null)
			{
				int dataSourceRowIndex = gridViewParameters.GetDataSourceRowIndex(e.RowHandle);
				if (gridViewParameters.IsValidRowHandle(dataSourceRowIndex))
				{
					var parameter = CurrentParameters[dataSourceRowIndex];
					object value = parameter.Properties.GetValue(parameterDefinition, parameter);
					// Empty values get the default-value appearance, which sets them apart from
					// values entered by the user.
					if (value == null || value.ToString() == string.Empty)
					{
						e.Appearance.Assign(MineSchedGridConstants.DefaultCellValueDefaultAppearance);
					}
				}
			}
		}

		private void gridViewParameters_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			// Sort locations list alphabetically
			if (e.Column == colName)
			{
				LocationDefinition locationDefinition1 = e.Value1 as LocationDefinition;
				LocationDefinition locationDefinition2 = e.Value2 as LocationDefinition;

				// A row with no location sorts before one with a location.
				if (locationDefinition1 == null && locationDefinition2 != null)
				{
					e.Result = -1;
				}
				else if (locationDefinition1 != null && locationDefinition2 == null)
				{
					e.Result = 1;
				}
				else if (ReferenceEquals(locationDefinition1, locationDefinition2))
				{
					e.Result = 0;
				}
				else
				{
					// Both locations are non-null here, so comparing their names is safe.
					e.Result = NaturalComparer.CurrentCultureIgnoreCase.Compare(locationDefinition1.Name, locationDefinition2.Name);
				}

				e.Handled = true;
			}
		}

		#region Designer

		/// <summary>
		/// Container for designer components such as the binding source and bar manager; disposed
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MineSchedGridControl gridParameters;
		private MineSchedGridView gridViewParameters;
		private BindingSource bindingSourceLocationParameters;
		private GridColumn colName;
		private RepositoryItemTextEdit repositoryItemTextEditDecimal;
		private BarManager barManager1;
		private BarButtonItem butAdd;
		private BarButtonItem butRemove;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private CommonListControls commonListControls;
		private GridColumn colComments;
		private RepositoryItemMemoExEdit repositoryItemCommentsEdit;
		private GridColumn colProfileName;
		private RepositoryItemComboBox repositoryItemComboBoxLocations;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout: it binds the grid to the binding source, adds the Name and
		/// Comments columns, turns off user filtering and sorting, and wires the row style, custom
		/// sort and display text handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LocationParametersPanel));
			AppearanceObjectEx appearanceObjectEx1 = new AppearanceObjectEx();
			AppearanceObjectEx appearanceObjectEx2 = new AppearanceObjectEx();
			AppearanceObjectEx appearanceObjectEx3 = new AppearanceObjectEx();
			gridParameters = new MineSchedGridControl();
			bindingSourceLocationParameters = new BindingSource(components);
			gridViewParameters = new MineSchedGridView();
			colName = new GridColumn();
			repositoryItemComboBoxLocations = new RepositoryItemComboBox();
			colComments = new GridColumn();
			repositoryItemCommentsEdit = new RepositoryItemMemoExEdit();
			commonListControls = new CommonListControls();
			repositoryItemTextEditDecimal = new RepositoryItemTextEdit();
			colProfileName = new GridColumn();
			barManager1 = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			butAdd = new BarButtonItem();
			butRemove = new BarButtonItem();
			((ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
			((ISupportInitialize)gridParameters).BeginInit();
			((ISupportInitialize)bindingSourceLocationParameters).BeginInit();
			((ISupportInitialize)gridViewParameters).BeginInit();
			((ISupportInitialize)repositoryItemComboBoxLocations).BeginInit();
			((ISupportInitialize)repositoryItemCommentsEdit).BeginInit();
			((ISupportInitialize)repositoryItemTextEditDecimal).BeginInit();
			((ISupportInitialize)barManager1).BeginInit();
			SuspendLayout();
			// 
			// gridParameters
			// 
			gridParameters.DataSource = bindingSourceLocationParameters;
			resources.ApplyResources(gridParameters, "gridParameters");
			gridParameters.MainView = gridViewParameters;
			gridParameters.Name = "gridParameters";
			gridParameters.RepositoryItems.AddRange(new RepositoryItem[] {
				repositoryItemTextEditDecimal,
				repositoryItemCommentsEdit,
				repositoryItemComboBoxLocations});
			gridParameters.ViewCollection.AddRange(new BaseView[] {
				gridViewParameters});
			// 
			// bindingSourceLocationParameters
			// 
			bindingSourceLocationParameters.DataSource = typeof(LocationParameter);
			// 
			// gridViewParameters
			// 
			gridViewParameters.ActiveColumnStyleAppearance = appearanceObjectEx1;
			gridViewParameters.AllowGroupingBehaviour = true;
			gridViewParameters.AllowNewRowWithTab = false;
			gridViewParameters.Appearance.Empty.BackColor = (Color)resources.GetObject("gridViewParameters.Appearance.Empty.BackColor");
			gridViewParameters.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gridViewParameters.Appearance.Empty.BackColor2");
			gridViewParameters.Appearance.Empty.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridViewParameters.Appearance.Empty.GradientMode");
			gridViewParameters.Appearance.Empty.Options.UseBackColor = true;
			gridViewParameters.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gridViewParameters.Appearance.FocusedRow.BackColor");
			gridViewParameters.Appearance.FocusedRow.Options.UseBackColor = true;
			gridViewParameters.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gridViewParameters.Appearance.HideSelectionRow.BackColor");
			gridViewParameters.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gridViewParameters.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gridViewParameters.Appearance.SelectedRow.BackColor");
			gridViewParameters.Appearance.SelectedRow.Options.UseBackColor = true;
			resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
			appearanceObjectEx2.Options.UseForeColor = true;
			gridViewParameters.CellValueDefaultAppearance = appearanceObjectEx2;
			gridViewParameters.Columns.AddRange(new GridColumn[] {
				colName,
				colComments});
			gridViewParameters.CommonControls = commonListControls;
			gridViewParameters.GridControl = gridParameters;
			resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			gridViewParameters.InactiveColumnStyleAppearance = appearanceObjectEx3;
			gridViewParameters.IndicatorWidth = 30;
			gridViewParameters.Name = "gridViewParameters";
			gridViewParameters.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
			gridViewParameters.OptionsCustomization.AllowFilter = false;
			gridViewParameters.OptionsCustomization.AllowQuickHideColumns = false;
			gridViewParameters.OptionsCustomization.AllowSort = false;
			gridViewParameters.OptionsDetail.EnableMasterViewMode = false;
			gridViewParameters.OptionsNavigation.AutoFocusNewRow = true;
			gridViewParameters.OptionsSelection.EnableAppearanceHideSelection = false;
			gridViewParameters.OptionsSelection.MultiSelect = true;
			gridViewParameters.OptionsView.ColumnAutoWidth = false;
			gridViewParameters.OptionsView.ShowDetailButtons = false;
			gridViewParameters.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			gridViewParameters.RowCellStyle += gridViewParameters_RowCellStyle;
			gridViewParameters.CustomColumnSort += gridViewParameters_CustomColumnSort;
			gridViewParameters.CustomColumnDisplayText += gridViewParameters_CustomColumnDisplayText;
			// 
			// colName
			// 
			resources.ApplyResources(colName, "colName");
			colName.ColumnEdit = repositoryItemComboBoxLocations;
			colName.FieldName = "LocationDefinition";
			colName.Name = "colName";
			colName.OptionsColumn.AllowEdit = false;
			colName.OptionsColumn.ReadOnly = true;
			colName.SortMode = ColumnSortMode.Custom;
			// 
			// repositoryItemComboBoxLocations
			// 
			resources.ApplyResources(repositoryItemComboBoxLocations, "repositoryItemComboBoxLocations");
			repositoryItemComboBoxLocations.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemComboBoxLocations.Buttons"))});
			repositoryItemComboBoxLocations.DropDownRows = 15;
			repositoryItemComboBoxLocations.Name = "repositoryItemComboBoxLocations";
			// 
			// colComments
			// 
			resources.ApplyResources(colComments, "colComments");
			colComments.ColumnEdit = repositoryItemCommentsEdit;
			colComments.FieldName = "Comments";
			colComments.Name = "colComments";
			colComments.OptionsColumn.AllowGroup = DefaultBoolean.True;
			colComments.OptionsColumn.AllowSort = DefaultBoolean.True;
			// 
			// repositoryItemCommentsEdit
			// 
			resources.ApplyResources(repositoryItemCommentsEdit, "repositoryItemCommentsEdit");
			repositoryItemCommentsEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemCommentsEdit.Buttons"))});
			repositoryItemCommentsEdit.Name = "repositoryItemCommentsEdit";
			repositoryItemCommentsEdit.ShowIcon = false;
			// 
			// commonListControls
			// 
			commonListControls.AddButtonCaption = "Insert";
			resources.ApplyResources(commonListControls, "commonListControls");
			commonListControls.Caption = "User parameters";
			commonListControls.Name = "commonListControls";
			commonListControls.RemoveButtonCaption = "Delete";
			commonListControls.ShowAddButton = false;
			commonListControls.ShowCopyButton = false;
			helpProviderComponent.SetShowHelp(commonListControls, (bool)resources.GetObject("commonListControls.ShowHelp"));
			commonListControls.ShowMoveDownButton = false;
			commonListControls.ShowMoveUpButton = false;
			commonListControls.ShowRemoveButton = false;
			// 
			// repositoryItemTextEditDecimal
			// 
			resources.ApplyResources(repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
			repositoryItemTextEditDecimal.DisplayFormat.FormatString = "#0.###";
			repositoryItemTextEditDecimal.DisplayFormat.FormatType = FormatType.Numeric;
			repositoryItemTextEditDecimal.EditFormat.FormatString = "#0.###";
			repositoryItemTextEditDecimal.EditFormat.FormatType = FormatType.Numeric;
			repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
			repositoryItemTextEditDecimal.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("repositoryItemTextEditDecimal.Mask.MaskType");
			repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
			// 
			// colProfileName
			// 
			colProfileName.FieldName = "Name";
			colProfileName.Name = "colProfileName";
			resources.ApplyResources(colProfileName, "colProfileName");
			// 
			// barManager1
			// 
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[] {
				butAdd,
				butRemove});
			barManager1.MaxItemId = 2;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			// 
			// butAdd
			// 
			resources.ApplyResources(butAdd, "butAdd");
			butAdd.Glyph = Resources.add;
			butAdd.Id = 0;
			butAdd.Name = "butAdd";
			// 
			// butRemove
			// 
			resources.ApplyResources(butRemove, "butRemove");
			butRemove.Glyph = Resources.delete;
			butRemove.Id = 1;
			butRemove.Name = "butRemove";
			// 
			// LocationParametersPanel
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridParameters);
			Controls.Add(commonListControls);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "LocationParametersPanel";
			((ISupportInitialize)runTimeCustomisationComponent1).EndInit();
			((ISupportInitialize)gridParameters).EndInit();
			((ISupportInitialize)bindingSourceLocationParameters).EndInit();
			((ISupportInitialize)gridViewParameters).EndInit();
			((ISupportInitialize)repositoryItemComboBoxLocations).EndInit();
			((ISupportInitialize)repositoryItemCommentsEdit).EndInit();
			((ISupportInitialize)repositoryItemTextEditDecimal).EndInit();
			((ISupportInitialize)barManager1).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
