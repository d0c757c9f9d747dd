/*
 * A grid panel lists the development design's headings and lets the user edit their names. Every
 * other column is read-only. On scenario connect it caches each heading's text user-defined
 * parameter values, binds the filtered headings and adds one unbound read-only column per text
 * parameter. On canvas connect it builds the filter-mode controller and the selection
 * synchroniser, and it disposes them again on canvas disconnect. Name edits, typed in the grid or
 * imported from a sheet, are broadcast to the design, and then the design's heading lookup is
 * invalidated. A nested read/writer exports the grid to a spreadsheet and reads names back by
 * matching each row's string and segment ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.Development;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.WinForms;
using SpreadsheetGear;

namespace MineSched.UI.Development
{
	[ToolboxItem(true)]
	public partial class HeadingNamesAssignmentPanel : DevelopmentPanel
	{
		/// <summary>
		/// Only the columns added by AddColumn are tracked here, so RefreshColumns can remove
		/// exactly these and leave the designer-built columns in place.
		/// </summary>
		private List<GridColumn> extraColumns = new List<GridColumn>();
        /// <summary>
        /// Maps each added column to its parameter; CustomUnboundColumnData uses membership here to
        /// tell parameter columns apart from the other unbound column. It is cleared and rebuilt
        /// together with extraColumns.
        /// </summary>
        private Dictionary<GridColumn, UserDefinedParameterDefinition> columnToParameters = new Dictionary<GridColumn, UserDefinedParameterDefinition>();
		/// <summary>
		/// Null until OnConnectCanvas and again after OnDisconnectCanvas; settings load and save
		/// dereference it without a check.
		/// </summary>
		private HeadingNamesFilterModeController modeController;
		private HeadingNamesSheetEditingController sheetEditingController;
        /// <summary>
        /// Built from the canvas, the grid and modeController, so it lives for exactly one canvas
        /// connection.
        /// </summary>
        private CanvasSelectionSyncronizer syncronizer;
        /// <summary>
        /// Per parameter, the text value of each heading, filled only by GetUserTextValues on
        /// scenario connect; the ContainsKey checks in CustomUnboundColumnData cover parameters
        /// that have no entry.
        /// </summary>
        private Dictionary<UserDefinedParameterDefinition, Dictionary<Heading, string>> userDefinedValues;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The grid's data source: bound to FilteredHeadings while a scenario is connected, and to
		/// the Heading type otherwise.
		/// </summary>
		private System.Windows.Forms.BindingSource headingBindingSource;
		private System.Windows.Forms.ImageList imageListHeaderIcons;
		private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colDratatoStringID;
		private DevExpress.XtraGrid.Columns.GridColumn colDratatoSegmentID;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private MineSched.UI.DX.Editors.RepositoryItemNameEdit repositoryItemNameEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colFirstPointX;
		private DevExpress.XtraGrid.Columns.GridColumn colFirstPointY;
		private DevExpress.XtraGrid.Columns.GridColumn colFirstPointZ;
		private DevExpress.XtraGrid.Columns.GridColumn colLength;
		private DevExpress.XtraGrid.Columns.GridColumn colPointCount;
		private MineSched.UI.DX.CommonListControls commonListControls1;
		private DevExpress.XtraGrid.Columns.GridColumn colGeneralDirection;
		private MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;

		public HeadingNamesAssignmentPanel()
		{
            InMassUpdate = false;
			InitializeComponent ();
			// The controller needs the designer-built grid and columns, so it is created after
			// InitializeComponent; new rows are turned off because headings come from the design,
			// not from this panel.
			sheetEditingController = new HeadingNamesSheetEditingController (gridView1, colName, colDratatoStringID, colDratatoSegmentID, commonListControls1, this);
			sheetEditingController.AllowNewRows = false;
			// ForceInitialize builds the view now, so columns exist before a scenario is
			// connected.
			gridControl1.ForceInitialize();
		}

        /// <summary>
        /// Set true by the sheet read/writer for the length of an import, so the per-edit refresh
        /// in SheetEditingController_GridDataModified is skipped until it ends.
        /// </summary>
        public bool InMassUpdate { get; set; }

		/// <summary>
		/// Yields null when the focused row is not a Heading.
		/// </summary>
		public Heading FocusedHeading
		{
			get
			{
				return gridView1.GetRow (gridView1.FocusedRowHandle) as Heading;
			}
		}

		/// <summary>
		/// The handler added here is removed in OnDisconnectScenario, so the two calls must stay
		/// paired or the handler would run once for each unpaired connect.
		/// </summary>
		protected override void OnConnectScenarioReference ()
		{
			sheetEditingController.ScenarioReference = this.ScenarioReference;
			sheetEditingController.GridDataModified += SheetEditingController_GridDataModified;
		}

        /// <summary>
        /// Values are cached before the data is bound, so the unbound parameter cells already find
        /// them when the grid first asks for cell data.
        /// </summary>
        protected override void OnConnectScenario()
        {
            this.GetUserTextValues();

            CurrentSchedule.UserDefinedParameters.ListChanged += UserDefinedTextParameters_ListChanged;

            // Rebinding keeps the user's grid layout, and columns are refreshed after the data is
            // bound.
            GridHelper.MaintainLayoutDuringAction (gridView1, RefreshHeadings);
            RefreshColumns ();
            // Best fit measures at most 200 rows, which bounds its cost on designs with many
            // headings.
            gridView1.BestFitMaxRowCount = 200;
            gridView1.BestFitColumns ();
            colName.Fixed = FixedStyle.Left;
            // Best fit can make the name column narrow when names are short or blank; it is kept
            // at least 120 pixels wide and pinned left so it stays visible while scrolling.
            colName.Width = Math.Max (colName.Width, 120);
        }

        /// <summary>
        /// Replaces the whole cache on each call and reads every heading of the design, not only
        /// the filtered ones, so a later filter change needs no reload.
        /// </summary>
        private void GetUserTextValues()
        {
            this.userDefinedValues = new Dictionary<UserDefinedParameterDefinition, Dictionary<Heading, string>>();
            foreach (var udtParam in CurrentSchedule.UserDefinedParameters)
            {
                var headingUDA = new Dictionary<Heading, string>();

                // Non-text parameters still get an empty map, so every parameter has an entry and
                // lookups by parameter never miss.
                if (udtParam.Type == UserDefinedParameterType.Text)
                {
                    foreach (var heading in CurrentDevelopment.Design.Headings)
                    {
                        // A null parameter value is stored as an empty string so the grid never
                        // shows null for a text parameter.
                        var localDtStr = (heading.InitialParameters[udtParam] ?? string.Empty).ToString();
                        headingUDA[heading] = localDtStr;
                    }
                }                
                this.userDefinedValues[udtParam] = headingUDA;
            }
        }

		/// <summary>
		/// Mirrors the subscriptions made in OnConnectScenario and OnConnectScenarioReference.
		/// </summary>
		protected override void OnDisconnectScenario ()
		{
			CurrentSchedule.UserDefinedParameters.ListChanged -= UserDefinedTextParameters_ListChanged;
            sheetEditingController.GridDataModified -= this.SheetEditingController_GridDataModified;
			// Binding back to the type clears the rows but keeps the column schema while no
			// scenario is connected.
			headingBindingSource.DataSource = typeof(Heading);
		}

		/// <summary>
		/// The mode controller is created first because both the sheet controller and the
		/// synchroniser take it; the filter subscription is undone in OnDisconnectCanvas.
		/// </summary>
		protected override void OnConnectCanvas ()
		{
            FilteredScheduleSetup.FilterChanged += OnFilteredHeadingsChanged;
			modeController = new HeadingNamesFilterModeController (Canvas, gridView1, commonListControls1);
			sheetEditingController.FilterModeController = modeController;
			syncronizer = new CanvasSelectionSyncronizer (Canvas, gridView1, modeController);
		}

		protected override void OnDisconnectCanvas ()
		{
            FilteredScheduleSetup.FilterChanged -= OnFilteredHeadingsChanged;
			// The controller and synchroniser are rebuilt on every canvas connect, so they are
			// disposed and cleared here to drop their canvas hooks.
			modeController.Dispose ();
			modeController = null;
			syncronizer.Dispose ();
			syncronizer = null;
		}

        /// <summary>
        /// Any change to the schedule filter rebinds the rows while keeping the user's column
        /// layout.
        /// </summary>
        private void OnFilteredHeadingsChanged (object sender, EventArgs e)
        {
            GridHelper.MaintainLayoutDuringAction (gridView1, RefreshHeadings);
        }

		protected override void OnLoadSettings (ApplicationSettings settings)
		{
			var xml = settings["HeadingNamesGrid"];
			GridLayoutHelper.SetLayoutXML (gridView1, xml.Element ("grid"));
			// This relies on the canvas being connected first, since modeController is created
			// only in OnConnectCanvas.
			modeController.LoadSettings (xml.Element ("autofilter"));
		}

		/// <summary>
		/// Writes the same element names, grid and autofilter under HeadingNamesGrid, that
		/// OnLoadSettings reads back.
		/// </summary>
		protected override void OnSaveSettings (ApplicationSettings settings)
		{
			settings.Set(new XElement("HeadingNamesGrid",
			    new XElement("grid", GridLayoutHelper.GetLayoutXML (gridView1)),
			    new XElement ("autofilter", modeController.SaveSettings ())));
		}

		private void SheetEditingController_GridDataModified (object sender, EventArgs e)
		{
            // During a sheet import this is skipped; the import refreshes the view once when it
            // finishes.
            if (!InMassUpdate)
            {
                gridView1.RefreshData();
                this.RefreshHeadingNames(this.FilteredHeadings);
                // The lookup is invalidated after the broadcast so later lookups by name see the
                // renamed headings.
                CurrentDevelopment.Design.InvalidateHeadingsLookup();
            }
		}

		/// <summary>
		/// Setting DataSource again is what makes the grid pick up the current filtered set;
		/// callers wrap it in MaintainLayoutDuringAction.
		/// </summary>
		private void RefreshHeadings ()
		{
			headingBindingSource.DataSource = FilteredHeadings;
		}

		/// <summary>
		/// Listeners of the design are told about the changed headings, with this panel as the
		/// sender.
		/// </summary>
		private void RefreshHeadingNames (IEnumerable<Heading> headings)
		{
			CurrentDevelopment.Design.BroadcastHeadingsChanged (this, headings);
		}

		private void AddColumn (string fieldName, string caption)
		{
			GridColumn col = new GridColumn();
			col.FieldName = fieldName;
			// Added columns are unbound strings filled in by CustomUnboundColumnData; they are
			// read-only.
			col.UnboundType = DevExpress.Data.UnboundColumnType.String;
			col.Caption = caption;
			col.Visible = true;
			// The visible index equals the current column count, so each new column is placed
			// after all existing ones, in the order RefreshColumns adds them.
			col.VisibleIndex = gridView1.Columns.Count;
			col.OptionsColumn.AllowEdit = false;
			col.OptionsColumn.ReadOnly = true;
			// The column is recorded before it joins the view, so RefreshColumns can find it by
			// its position in extraColumns straight away.
			extraColumns.Add(col);
			gridView1.Columns.Add(col);
		}

		/// <summary>
		/// Rebuilds the extra columns: one per text user-defined parameter of the schedule.
		/// </summary>
		private void RefreshColumns ()
		{
			// Only the tracked columns are removed from the view; both lists are then cleared, so
			// a rebuild never leaves stale mappings.
			foreach (var col in extraColumns)
			{
				gridView1.Columns.Remove(col);
			}
			extraColumns.Clear();
			columnToParameters.Clear();

			// Only text parameters get a column; the field name is built from the parameter code
			// and the caption from its name.
			foreach (var udtParam in CurrentSchedule.UserDefinedParameters.Where(p => p.Type == UserDefinedParameterType.Text))
			{
				AddColumn("UDP_" + udtParam.Code, udtParam.Name);
				// AddColumn has just appended the new column, so the last entry of extraColumns is
				// the one to map to this parameter.
				columnToParameters[extraColumns[extraColumns.Count - 1]] = udtParam;
			}
		}
        
        /// <summary>
        /// Any change to the parameter list, of any type, rebuilds the columns; the cached values
        /// are left as they are.
        /// </summary>
        private void UserDefinedTextParameters_ListChanged (object sender, EventArgs e)
        {
            RefreshColumns();
        }

		private Heading[] GetSelectedRows()
		{
			// Selected handles that are not Heading rows are dropped.
			return gridView1.GetSelectedRows().Select(i => new { i, heading = gridView1.GetRow(i) as Heading }).Where(a => a.heading != null).Select(a => a.heading).ToArray();
		}

		private void GridView1_CustomApplyName (object sender, CustomApplyCellValueEventArgs e)
		{
            // Applying one typed value to several selected rows gives each a numbered name in
            // row-handle order: "Drive" over three rows yields Drive_1, Drive_2 and Drive_3.
            if (e.Column == colName && !e.Handled)
			{
				string prefix = e.Value.ToString();                
				// RowHandles and NewValues line up by index, so index 0 gets suffix 1, index 1
				// gets suffix 2, and so on.
				for (int i = 0; i < e.RowHandles.Length; ++i)
				{
					e.NewValues[i] = string.Format ("{0}_{1}", prefix, i + 1);
				}
				// Marking the event handled lets later handlers that test Handled, as the check
				// above does, leave these names alone.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Only value requests are answered; set requests are ignored, which is consistent with
		/// both kinds of unbound column being read-only.
		/// </summary>
		private void gridView1_CustomUnboundColumnData (object sender, CustomColumnDataEventArgs e)
		{
			if(e.IsGetData)
			{
				if (e.Column == colGeneralDirection)
				{
				    var heading = e.Row as Heading;
				    if (heading != null)
                    {
                        // The direction is worked out from the heading and shown as localised text
                        // for the current UI culture, using the app resources and the run-time
                        // customisation resources.
                        e.Value = EnumLocalizer.GetEnumDisplayValue(
                                DevelopmentHelper.GetGeneralDirection(heading),
                                Thread.CurrentThread.CurrentUICulture,
                                Resources.ResourceManager,
                                runTimeCustomisationComponent1.ResourceManager);
                    }
				}
                else if (this.columnToParameters.ContainsKey(e.Column))
				{
                    var udtParmDef = columnToParameters[e.Column];
                    var heading = e.Row as Heading;
                    // A column for a parameter that was not loaded, or a heading missing from its
                    // map, leaves the cell empty instead of throwing.
                    if (this.userDefinedValues != null && this.userDefinedValues.ContainsKey(udtParmDef))
                    {
                        var headingDatas = this.userDefinedValues[udtParmDef];
                        if (headingDatas.ContainsKey(heading))
                        {
                            e.Value = headingDatas[heading];
                        }
                    }
				}				
			}
		}

		void gridView1_CellValueChanged (object sender, CellValueChangedEventArgs e)
		{
            // If we are updating the grid don't do anything
            if (!sheetEditingController.IsUpdatingGridView)
            {
                // Only name edits matter here; the single renamed heading is broadcast before the
                // lookup is invalidated, the same order used after sheet edits.
                if (e.Column == colName)
                {
                    var heading = gridView1.GetRow(e.RowHandle) as Heading;
                    if (heading != null)
                    {
                        this.RefreshHeadingNames(new[] { heading });
                        CurrentDevelopment.Design.InvalidateHeadingsLookup();
                    }
                }
            }
		}

		protected override void Dispose (bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }

			base.Dispose (disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadingNamesAssignmentPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.headingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colDratatoStringID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDratatoSegmentID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNameEdit1 = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
            this.colFirstPointX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstPointY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstPointZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPointCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGeneralDirection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // headingBindingSource
            // 
            this.headingBindingSource.DataSource = typeof(MineSched.Model.Development.Heading);
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.headingBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemNameEdit1});
            this.helpProviderComponent.SetShowHelp(this.gridControl1, ((bool)(resources.GetObject("gridControl1.ShowHelp"))));
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx;
            this.gridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDratatoStringID,
            this.colDratatoSegmentID,
            this.colName,
            this.colFirstPointX,
            this.colFirstPointY,
            this.colFirstPointZ,
            this.colLength,
            this.colPointCount,
            this.colGeneralDirection});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(1061, 323, 208, 191);
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.IndicatorWidth = 32;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.CustomApplyName += new System.EventHandler<MineSched.UI.DX.Grids.CustomApplyCellValueEventArgs>(this.GridView1_CustomApplyName);
            // 
            // colDratatoStringID
            // 
            resources.ApplyResources(this.colDratatoStringID, "colDratatoStringID");
            this.colDratatoStringID.FieldName = "DratatoStringId";
            this.colDratatoStringID.Name = "colDratatoStringID";
            this.colDratatoStringID.OptionsColumn.AllowEdit = false;
            this.colDratatoStringID.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDratatoStringID, true);
            // 
            // colDratatoSegmentID
            // 
            resources.ApplyResources(this.colDratatoSegmentID, "colDratatoSegmentID");
            this.colDratatoSegmentID.FieldName = "DratatoSegmentId";
            this.colDratatoSegmentID.Name = "colDratatoSegmentID";
            this.colDratatoSegmentID.OptionsColumn.AllowEdit = false;
            this.colDratatoSegmentID.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDratatoSegmentID, true);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.repositoryItemNameEdit1;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colName, true);
            // 
            // repositoryItemNameEdit1
            // 
            this.repositoryItemNameEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.repositoryItemNameEdit1, "repositoryItemNameEdit1");
            this.repositoryItemNameEdit1.Name = "repositoryItemNameEdit1";
            this.repositoryItemNameEdit1.ValidateOnEnterKey = true;
            // 
            // colFirstPointX
            // 
            resources.ApplyResources(this.colFirstPointX, "colFirstPointX");
            this.colFirstPointX.DisplayFormat.FormatString = "N0";
            this.colFirstPointX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFirstPointX.FieldName = "FirstPointX";
            this.colFirstPointX.Name = "colFirstPointX";
            this.colFirstPointX.OptionsColumn.AllowEdit = false;
            this.colFirstPointX.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colFirstPointX, false);
            // 
            // colFirstPointY
            // 
            resources.ApplyResources(this.colFirstPointY, "colFirstPointY");
            this.colFirstPointY.DisplayFormat.FormatString = "N0";
            this.colFirstPointY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFirstPointY.FieldName = "FirstPointY";
            this.colFirstPointY.Name = "colFirstPointY";
            this.colFirstPointY.OptionsColumn.AllowEdit = false;
            this.colFirstPointY.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colFirstPointY, false);
            // 
            // colFirstPointZ
            // 
            resources.ApplyResources(this.colFirstPointZ, "colFirstPointZ");
            this.colFirstPointZ.DisplayFormat.FormatString = "N0";
            this.colFirstPointZ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFirstPointZ.FieldName = "FirstPointZ";
            this.colFirstPointZ.Name = "colFirstPointZ";
            this.colFirstPointZ.OptionsColumn.AllowEdit = false;
            this.colFirstPointZ.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colFirstPointZ, false);
            // 
            // colLength
            // 
            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.DisplayFormat.FormatString = "N3";
            this.colLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.AllowEdit = false;
            this.colLength.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colLength, false);
            // 
            // colPointCount
            // 
            resources.ApplyResources(this.colPointCount, "colPointCount");
            this.colPointCount.FieldName = "PointCount";
            this.colPointCount.Name = "colPointCount";
            this.colPointCount.OptionsColumn.AllowEdit = false;
            this.colPointCount.OptionsColumn.ReadOnly = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPointCount, false);
            // 
            // colGeneralDirection
            // 
            resources.ApplyResources(this.colGeneralDirection, "colGeneralDirection");
            this.colGeneralDirection.FieldName = "GeneralDirection";
            this.colGeneralDirection.Name = "colGeneralDirection";
            this.colGeneralDirection.OptionsColumn.AllowEdit = false;
            this.colGeneralDirection.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colGeneralDirection, false);
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Heading Names";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.ShowAddButton = false;
            this.commonListControls1.ShowCopyButton = false;
            this.helpProviderComponent.SetShowHelp(this.commonListControls1, ((bool)(resources.GetObject("commonListControls1.ShowHelp"))));
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            this.commonListControls1.ShowRemoveButton = false;
            // 
            // HeadingNamesAssignmentPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "HeadingNamesAssignmentPanel";
            this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Title = "Heading names assignment";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        
		/// <summary>
		/// Bridges the grid and a spreadsheet. Export copies the grid's columns, and import writes
		/// back only the name column. It keeps the panel so it can read FilteredHeadings and switch
		/// InMassUpdate around an import.
		/// </summary>
		class HeadingNamesReadWriter : XtraGridSheetReadWriter
		{
			DevExpress.XtraGrid.Columns.GridColumn colName, colString, colSegment;
			HeadingNamesAssignmentPanel headingNamesAssignmentPanel;

			public HeadingNamesReadWriter (GridView view, GridColumn colName, GridColumn colString, GridColumn colSegment, HeadingNamesAssignmentPanel headingNamesAssignmentPanel) : base(view)
			{
				this.colName = colName;
				this.colString = colString;
				this.colSegment = colSegment;
				this.headingNamesAssignmentPanel = headingNamesAssignmentPanel;
			}

			public override void WriteColumnTitlesAndFormatting (IRange range)
			{
				base.WriteColumnTitlesAndFormatting (range);
				// Freezing at cell (1,1) keeps the title row and first column in view when
				// scrolling.
				range[1, 1].SetFrozenCell();
			}

			public override bool CanWriteRow (GridView view, int rowHandle)
			{
				// Only rows bound to a Heading are exported, so non-data rows are left out.
				return view.GetRow (rowHandle) is Heading;
			}

			public override void WriteRows (IRange range, ITaskHost host)
			{
				// Progress spans one unit per row handle, but the bulk copy below moves it from
				// zero to the full count in a single step.
				host.Progress.SetProgressRange(0, rowHandles.Length);

				string[] fieldNames = columns.Select(col => col.FieldName).ToArray();
				// All rows are copied in one DataTable, column by column in export order, instead
				// of cell by cell.
				DataTable data = ToDataTable(View, fieldNames);
				range.CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.None);

				host.Progress.Progress = rowHandles.Length;

                // Field names of the numeric columns that get decimal validation and right
                // alignment below.
                List<string> floatColumns = new List<string> { "FirstPointZ", "FirstPointX", "FirstPointY", "Length", "PointCount" };
                // Add the header names too
                for (int i = 0; i < columns.Length; i++)
                {
                    var column = columns[i];
                    // Set a data validation range, as I want to show error messages instead of just not allowing numerics
                    range[0, i].Value = column.Caption.Equals(string.Empty) ? column.FieldName : column.Caption;                    
                    if (floatColumns.Contains(column.FieldName))
                    {
                        var columnRange = range[1, i].EntireColumn;
                        // Numeric columns get a Stop alert for values outside plus or minus
                        // 9,999,999, so a non-numeric entry shows an error message.
                        columnRange.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Between, "-9999999", "9999999");
                        // Right alignment makes the validated numeric columns line up like numbers
                        // in the sheet.
                        columnRange.HorizontalAlignment = HAlign.Right;
                    }
                }
			}

		    public override WorksheetValidationResult ReadSheet(ITaskHost host, IRange range)
			{
				WorksheetValidationResult result = new WorksheetValidationResult ();
				if (range != null)
				{
					// The name column must be exported for the sheet to be read back; if it is
					// absent, nothing is applied and the result stays at its default.
					int colNameIndex = Array.IndexOf (columns, colName);
					// Indexes of the string and segment id columns in the exported column order,
					// used to rebuild each row's key.
					int colStrIndex = Array.IndexOf (columns, colString);
					int colSegIndex = Array.IndexOf (columns, colSegment);
					if (colNameIndex >= 0)
					{
						host.Progress.SetProgressRange (0, rowHandles.Length);
						// Headings are keyed by "string:segment" so a sheet row finds its heading
						// by identity, not by row position; a row whose pair matches no filtered
						// heading is skipped and its name is ignored.
						var strSegToHeading = headingNamesAssignmentPanel.FilteredHeadings.SafeToDictionary(heading => string.Format("{0}:{1}", heading.DratatoStringId, heading.DratatoSegmentId));
                        // Names are written on the UI thread because they change bound Heading
                        // objects and the grid refreshes afterwards.
                        host.RunOnUI(() =>
                        {
                            // The flag is set before any name is written so the controller's
                            // change handler does not refresh, broadcast and invalidate the lookup
                            // once per row; the single View.RefreshData after the loop brings the
                            // grid up to date.
                            headingNamesAssignmentPanel.InMassUpdate = true;
                            for (int i = 0; i < rowHandles.Length; ++i)
                            {
                                // Sheet row 0 holds the column titles, so data row i sits at sheet
                                // row i + 1.
                                int rowIx = i + 1;
                                if (View.IsDataRow(rowHandles[i]))
                                {
                                    // A blank cell becomes an empty name rather than null, so
                                    // clearing a name in the sheet clears it on the heading.
                                    string name = (range[rowIx, colNameIndex].Value ?? string.Empty).ToString();
                                    string str = (range[rowIx, colStrIndex].Value ?? string.Empty).ToString();
                                    string seg = (range[rowIx, colSegIndex].Value ?? string.Empty).ToString();
                                    // Same string:segment format as the dictionary keys, so a row
                                    // keeps its heading even if the user reorders rows in the
                                    // sheet.
                                    string sgs = string.Format("{0}:{1}", str, seg);
                                    if (strSegToHeading.ContainsKey(sgs))
                                    {
                                        strSegToHeading[sgs].Name = name;
                                    }
                                }
                                // Progress is reported every 100 rows to keep UI updates cheap;
                                // with 250 rows it is set at 100 and 200, and the final count is
                                // set after the loop.
                                if (rowIx % 100 == 0)
                                {
                                    host.Progress.Progress = rowIx;
                                }
                            }
                            headingNamesAssignmentPanel.InMassUpdate = false;
                            View.RefreshData();
                        });
					    // Progress is set to the full count once the UI work returns, so the bar
					    // ends at its maximum even when the row count is not a multiple of 100.
					    host.Progress.Progress = rowHandles.Length;
					}
					return result;
				}
				else
				{
					// A missing range marks the result invalid so nothing is applied.
					result.Valid = false;
                    return result;
				}
			}

			public override void SizeColumns (IRange range)
			{
				// Covers column 0 across every row of the range. It is taken before base sizing so
				// its width can be checked afterwards.
				IRange namesColumn = range[0, 0, range.RowCount - 1, 0];
				base.SizeColumns (range);
				// The first column is widened to at least 20 after auto sizing so names remain
				// readable when the data in it is short.
				if (namesColumn.ColumnWidth < 20)
				{
					namesColumn.ColumnWidth = 20;
				}
			}

			public override void ProtectColumns (IRange range)
			{
				base.ProtectColumns (range);
				// The column just past the exported columns is locked and hidden, so it cannot be
				// edited or seen.
				int colIx = range.Worksheet.UsedRange.EntireColumn.Column + columns.Length;
				IRange hidden = range[0, colIx].EntireColumn;
				hidden.Locked = true;
				hidden.Hidden = true;
			}
		}

		/// <summary>
		/// Created in the panel constructor; its scenario reference and filter mode controller are
		/// assigned later, on scenario and canvas connect.
		/// </summary>
		class HeadingNamesSheetEditingController : GridDataSheetEditingController
		{
			private GridColumn colName, colString, colSegment;
			private HeadingNamesAssignmentPanel headingNamesAssignmentPanel;

			public HeadingNamesSheetEditingController (GridView gridView, GridColumn colName, GridColumn colString, GridColumn colSegment, CommonListControls listControls, HeadingNamesAssignmentPanel headingNamesAssignmentPanel) :
				base (gridView, listControls, true)
			{
				this.colName = colName;
				this.colString = colString;
				this.colSegment = colSegment;
				this.headingNamesAssignmentPanel = headingNamesAssignmentPanel;
			}

			protected override XtraGridSheetReadWriter CreateGridReadWriter ()
			{
				// A fresh read/writer is built for each request, sharing the grid columns and the
				// panel passed to this controller.
				return new HeadingNamesReadWriter (GridView, colName, colString, colSegment, headingNamesAssignmentPanel);
			}
		}

		/// <summary>
		/// Filters the heading rows from the canvas selection and the current schedule filter,
		/// allowing grouping and hiding its button in new groups.
		/// </summary>
		class HeadingNamesFilterModeController : CanvasSelectionFilterModeController<Heading>
		{
			public HeadingNamesFilterModeController (DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls) : base (canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
			{
			}

			protected override bool CanObjectBeVisible(Heading heading)
			{
                // Headings with no name are always listed so they can be named; named ones are
                // listed only if the current schedule filter accepts them.
                return string.IsNullOrEmpty(heading.Name) || this.Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(heading);
			}

			/// <summary>
			/// In selection mode a heading stays listed only if it is among the selected objects;
			/// the boolean values in the map are not consulted.
			/// </summary>
			protected override bool ShouldObjectBeVisible (Heading heading, IDictionary<object, bool> selectedObjects)
			{
				return selectedObjects.ContainsKey (heading);
			}

			protected override void InitNewFilterModeRow (Heading heading)
			{
			}
		}
	}
}
