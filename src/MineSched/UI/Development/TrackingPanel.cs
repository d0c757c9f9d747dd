/*
 * A WinForms panel for editing a development's tracked actuals in a grid with heading, length
 * along, percent complete, date reached and comment columns, plus a tracking check box and end
 * date bound to the development itself. Connecting a scenario binds the grid to the current
 * development's lists and hooks list-change and sort events. Connecting a canvas creates a filter
 * controller and a selection synchronizer, which tie visible and highlighted grid rows to the
 * canvas selection. Canvas selection changes, newly added rows and sort completion all go through
 * SelectRow, which records the row in SelectedRecord so a sort can restore it. Settings load and
 * save rely on modeController, so they need a canvas to be connected first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.Spreadsheet;
using MineSched.Logic.ScheduleSetup;
using DevExpress.XtraTab;

namespace MineSched.UI.Development
{
    /// <summary>
    /// The ToolboxItem attribute makes the panel available in the designer toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class TrackingPanel : DevelopmentPanel
    {
        public TrackingPanel()
        {
            InitializeComponent();
            // Matches the date editor to the check box's starting state, since CheckedChanged only
            // fires on a later change.
            currentTrackingDateDateEdit.Enabled = enableTrackingCheckEdit.Checked;
        }

        /// <summary>
        /// Redraws only the grid row of the first TrackedActual in the canvas selection and does
        /// nothing when no TrackedActual is selected.
        /// </summary>
        public void RefreshRow( TrackedActual ta )
        {
            var row = Selection.SelectedObjects.OfType<TrackedActual>().FirstOrDefault();
            if ( row != null )
            {
                // The list index is converted to a row handle because sorting and filtering make
                // grid handles differ from positions in TrackedActuals. The row refreshed is the
                // first selected TrackedActual, not the argument.
                var handle = gridViewActuals.GetRowHandle(CurrentDevelopment.TrackedActuals.IndexOf(row));
                gridViewActuals.RefreshRow(handle);
            }
        }

        #region Code

        #region Scenario Handling

        /// <summary>
        /// Binds the three binding sources to the current development. The actuals list feeds the
        /// grid, the sorted headings feed the heading lookup column, and the development itself
        /// feeds the tracking check box and date editor.
        /// </summary>
        protected override void OnConnectScenario()
        {
            bindingSourceActuals.DataSource = CurrentDevelopment.TrackedActuals;
            bindingSourceHeadings.DataSource = CurrentDevelopment.Design.HeadingsSortedByName;
            bindingSourceDevelopment.DataSource = CurrentDevelopment;

            // Each subscription here is removed one for one in OnDisconnectScenario. A handler
            // added here but not removed there would stay attached to the old scenario's list.
            CurrentDevelopment.TrackedActuals.ListChanged += TrackedActualsChanged;
            gridViewActuals.StartSorting += gridViewActuals_StartSorting;
            gridViewActuals.EndSorting += gridViewActuals_EndSorting;

            // The read-only spreadsheet on the second tab page is pointed at the same scenario
            // under the Tracking category.
            mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
            mineSchedSpreadsheet1.Category = Category.Tracking;

            // The grid must build its columns before best-fit and sort settings can apply to them.
            mineschedGridControl.ForceInitialize();

            // Best-fit measures at most 100 rows to bound the cost on long lists.
            gridViewActuals.BestFitMaxRowCount = 100;
            gridViewActuals.BestFitColumns();

            // Clearing first keeps the sort to heading then length along, whatever a loaded layout
            // or the designer added, so each heading's actuals read in driving order.
            gridViewActuals.SortInfo.Clear();
            gridViewActuals.SortInfo.AddRange( new[]
                    {new GridColumnSortInfo(colHeading, ColumnSortOrder.Ascending), new GridColumnSortInfo(colLengthAlong, ColumnSortOrder.Ascending)} );
        }

        protected override void OnConnectCanvas()
        {
            // The synchronizer is given the filter controller, so the controller must exist before
            // it. Both keep the canvas and grid until OnDisconnectCanvas disposes them.
            modeController = new TrackingPanelFilterModeController( Canvas, gridViewActuals, commonListControls );
            syncronizer = new TrackingPanelCanvasSelectionSyncronizer( Canvas, gridViewActuals, modeController );
            // Removed again in OnDisconnectCanvas.
            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
        }

        /// <summary>
        /// Undoes OnConnectScenario. CurrentDevelopment must still be the development that was
        /// connected, or ListChanged is unhooked from a different list.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            CurrentDevelopment.TrackedActuals.ListChanged -= TrackedActualsChanged;
            gridViewActuals.StartSorting -= gridViewActuals_StartSorting;
            gridViewActuals.EndSorting -= gridViewActuals_EndSorting;
            // Resetting to the item types keeps the column schema bound while dropping references
            // to the old scenario's objects.
            bindingSourceActuals.DataSource = typeof ( TrackedActual );
            bindingSourceHeadings.DataSource = typeof ( Heading );
            bindingSourceDevelopment.DataSource = typeof ( DevelopmentSetup );
        }

        /// <summary>
        /// Other list changes, such as deletions or edits to an item, leave the grid selection as
        /// it is.
        /// </summary>
        private void TrackedActualsChanged( object sender, ListChangedEventArgs e )
        {
            // Added or moved a TrackedActual?
            if ( CurrentDevelopment != null &&
                ( e.ListChangedType == ListChangedType.ItemAdded ||
                  e.ListChangedType == ListChangedType.ItemMoved ) )
            {
                // NewIndex is the position in the underlying list, so SelectRow maps it back to a
                // grid handle; a newly added or moved row becomes the only selection.
                SelectRow( CurrentDevelopment.TrackedActuals[e.NewIndex] );
            }
        }

        /// <summary>
        /// Selection is cleared before the grid reorders; otherwise the selected handles would
        /// point at whatever rows land in those positions after sorting.
        /// </summary>
        private void gridViewActuals_StartSorting( object sender, EventArgs e )
        {
            gridViewActuals.ClearSelection();
        }

        /// <summary>
        /// When nothing was selected before the sort, SelectedRecord is null, so SelectRow only
        /// records null and selects nothing.
        /// </summary>
        private void gridViewActuals_EndSorting( object sender, EventArgs e )
        {
            // The stored record is consumed once: SelectRow sets it again, then it is cleared so a
            // later sort does not reselect a row the user has since left.
            SelectRow( SelectedRecord );
            SelectedRecord = null;
        }


        protected override void OnDisconnectCanvas()
        {
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;

            // Both helpers are created per canvas connection and disposed here, so a reconnect
            // never leaves two sets of handlers live.
            modeController.Dispose();
            modeController = null;

            syncronizer.Dispose();
            syncronizer = null;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Child elements are looked up by the same names that OnSaveSettings writes, so renaming
        /// one in either method loses the saved layout for that part.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var element = settings["TrackingPanelGrid"];
            commonListControls.SetLayoutXML(element.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(gridViewActuals, element.Element("grid"));
            // modeController is created in OnConnectCanvas, so settings can only be loaded once a
            // canvas is connected.
            modeController.LoadSettings(element.Element("autofilter"));
        }

        /// <summary>
        /// Writes the whole TrackingPanelGrid element in one Set call, with the grid layout,
        /// auto-filter state and list-control layout as its children.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("TrackingPanelGrid",
                new XElement("grid", GridLayoutHelper.GetLayoutXML(gridViewActuals)),
                new XElement("autofilter", modeController.SaveSettings()),
                new XElement("commonListControls", commonListControls.GetLayoutXML() )));
        }
        #endregion
        #region tracking
        private void UpdateTrackingEnabled(bool enabled)
        {
            currentTrackingDateDateEdit.Enabled = enabled;
        }

        /// <summary>
        /// Only the date editor depends on the check box. Turning tracking off disables the editor
        /// but leaves the bound TrackingEndDate value unchanged.
        /// </summary>
        private void enableTrackingCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTrackingEnabled(enableTrackingCheckEdit.Checked);
        }
        #endregion

        /// <summary>
        /// The Canvas check skips all the work while no canvas is connected, which is also the time
        /// when modeController is null.
        /// </summary>
        private void Selection_SelectionChanged( object sender, EventArgs e )
        {
            if ( Canvas != null )
            {
                // Filtering follows the whole canvas selection; only the first selected
                // TrackedActual is given a grid row selection.
                modeController.FilteredObjects = Selection.SelectedObjects;
                var selectedTa = Selection.SelectedObjects.OfType<TrackedActual>().FirstOrDefault();
                if ( selectedTa != null )
                {
                    SelectRow( selectedTa );
                }
            }
        }

        /// <summary>
        /// Filters grid rows to the canvas selection: a row shows if its own record or its heading
        /// is selected, or if a selected record shares its heading.
        /// </summary>
        private class TrackingPanelFilterModeController : CanvasSelectionFilterModeController<TrackedActual>
        {
            /// <summary>
            /// The base class receives the canvas, grid and list controls, and the overrides below
            /// supply this panel's visibility rules and its new-row defaults.
            /// </summary>
            public TrackingPanelFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }
            /// <summary>
            /// A row that has a heading shows only when the canvas's current schedule filter
            /// accepts that heading.
            /// </summary>
            protected override bool CanObjectBeVisible(TrackedActual ta)
            {
                // Rows with no heading are never hidden by the schedule filter, so a new row stays
                // visible until a heading is chosen.
                return ta.Heading == null ||
                    Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(ta.Heading);
            }

            /// <summary>
            /// Example: with heading H1 selected, every row on H1 shows. With only actual A on H2
            /// selected, A and every other row on H2 show. If the first selected actual has no
            /// heading, the last check also matches every row without a heading.
            /// </summary>
            protected override bool ShouldObjectBeVisible(TrackedActual ta, IDictionary<object, bool> selectedObjects)
            {
                // Always show this row in the grid   
                if (( ta.Heading != null && selectedObjects.ContainsKey(ta.Heading)) ||
                    selectedObjects.ContainsKey(ta))
                {
                    return true;
                }

                // Or if a TrackedActual is selected that is linked to the same 
                // heading.
                var selectedTa = selectedObjects.Keys.OfType<TrackedActual>().FirstOrDefault();
                // Only the first selected TrackedActual is compared, so with several selected,
                // rows sharing another one's heading are shown only by the earlier checks.
                if ( selectedTa != null && selectedTa.Heading == ta.Heading )
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// A row inserted while filtering takes the first selected heading, so it stays visible
            /// under the current filter; with no heading selected it is left blank.
            /// </summary>
            protected override void InitNewFilterModeRow(TrackedActual ta)
            {
                var heading = FilteredObjects.OfType<Heading>().FirstOrDefault();
                if ( heading != null )
                {
                    ta.Heading = heading;
                }
            }
        }

        private class TrackingPanelCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            /// <summary>
            /// All the selection plumbing lives in the base class; this subclass only decides which
            /// objects and rows correspond to each other.
            /// </summary>
            public TrackingPanelCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
            }

            /// <summary>
            /// Only the hovered row is highlighted on the canvas, together with its heading; rows
            /// with no heading highlight nothing. selectedRowHandles is not used.
            /// </summary>
            protected override void GetObjectsToHighlight( int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects )
            {
                // The as cast leaves ta null for any row object that is not a TrackedActual, and
                // then nothing is highlighted.
                var ta = Grid.GetRow( hoverRowHandle ) as TrackedActual;
                if ( ta != null && ta.Heading != null )
                {
                    objects[ta] = true;
                    objects[ta.Heading] = true;
                }
            }

            /// <summary>
            /// A visible row is marked when its heading is selected directly or is the heading of
            /// any selected TrackedActual, so every actual on that heading is marked. Rows without
            /// a heading are never marked.
            /// </summary>
            protected override void GetRowsForObjects(IDictionary<object, bool> selected,
                                                        Dictionary<int, bool> rows)
            {

                // With an empty selection, rows is left untouched, so no row is marked.
                if (selected.Any())
                {
                    // The headings of the selected actuals are gathered once, before the loop. For
                    // example, selecting actuals on H1 and H2 gives [H1, H2], and every visible
                    // row on either heading is then marked.
                    var selectedHeadingList =
                        selected.Keys.OfType<TrackedActual>()
                        .Where(selectedTa => selectedTa.Heading != null)
                        .Select(
                        selectedTa => selectedTa.Heading).ToList();

                    // Only visible rows are checked, so a row hidden by the filter is never
                    // marked. Each key is used as the row handle in rows.
                    foreach ( var visibleRow in GetVisibleRows<TrackedActual>() )
                    {
                        var heading = visibleRow.Value.Heading;
                        if ( heading != null )
                        {
                            if ( selected.Keys.Contains( heading ) || selectedHeadingList.Contains(heading) )
                            {
                                rows[visibleRow.Key] = true;
                            }
                        }
                    }
                }
            }
        }

        private void CurrentTrackingDateDateEdit_EditValueChanged( object sender, EventArgs e )
        {
            // An invalid date only raises a warning; the bound value is still written to
            // TrackingEndDate.
            if ( TrackedActual.IsInvalidDate( currentTrackingDateDateEdit.DateTime ) )
            {
                dxErrorProvider1.SetError( currentTrackingDateDateEdit, MineSched.Model.Properties.Resources.InvalidGridRow_InvalidDateValue, ErrorType.Warning );
            }
            else
            {
                // Setting the error type to None removes the warning that the branch above showed,
                // once the date is valid again.
                dxErrorProvider1.SetErrorType(currentTrackingDateDateEdit, ErrorType.None);
            }
        }

        /// <summary>
        /// Picking a day from the drop-down drops the time part, e.g. 14 March 15:30 becomes 14
        /// March 00:00; typed values keep their time.
        /// </summary>
        private void DateEdit_CloseUp( object sender, CloseUpEventArgs e )
        {
            // The same handler serves both the DateReached grid editor and the current tracking
            // date editor. A null value passes through unchanged. The rebuilt value always has
            // DateTimeKind.Unspecified, whatever kind the picked value had.
            if ( e.Value != null )
            {
                var date = (DateTime) e.Value;
                e.Value = new DateTime( date.Year, date.Month, date.Day, 0, 0, 0 );
            }
        }

        #region Appearance

        /// <summary>
        /// Disposes the components container when there is one, then lets the base class release
        /// the rest. modeController and syncronizer are disposed in OnDisconnectCanvas instead.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds a top panel holding the tracking check box and date editor, bound to
        /// TrackingEnabled and TrackingEndDate, and a tab control with hidden headers. Its first
        /// page holds the grid and list controls, and its second holds the read-only spreadsheet.
        /// Rows whose Active value is false are drawn grey through a row format condition. User
        /// sorting, filtering, grouping and column moving are switched off. The designer sort set
        /// here is cleared and set again in OnConnectScenario.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            AppearanceObjectEx appearanceObjectEx5 = new AppearanceObjectEx();
            AppearanceObjectEx appearanceObjectEx6 = new AppearanceObjectEx();
            StyleFormatCondition styleFormatCondition2 = new StyleFormatCondition();
            StyleFormatCondition styleFormatCondition3 = new StyleFormatCondition();
            AppearanceObjectEx appearanceObjectEx7 = new AppearanceObjectEx();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingPanel));
            DevExpress.Utils.SerializableAppearanceObject sao1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject sao2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new GridColumn();
            this.commonListControls = new CommonListControls();
            this.mineschedGridControl = new MineSchedGridControl();
            this.bindingSourceActuals = new System.Windows.Forms.BindingSource();
            this.gridViewActuals = new MineSchedGridView();
            this.colHeading = new GridColumn();
            this.repositoryItemHeadings = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colLengthAlong = new GridColumn();
            this.colPercent = new GridColumn();
            this.repositoryItemPercent = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDateReached = new GridColumn();
            this.repositoryItemDateReached = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colComment = new GridColumn();
            this.repositoryItemComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
            this.bindingSourceHeadings = new System.Windows.Forms.BindingSource();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.currentTrackingDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.bindingSourceDevelopment = new System.Windows.Forms.BindingSource();
            this.currentTrackingDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.enableTrackingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSchedSpreadsheet();
            this.advancedModeController1 = new AdvancedModeController();
            this.dateEditModifier1 = new MineSched.UI.DX.DateEditModifier();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineschedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActuals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActuals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateReached)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateReached.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentTrackingDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentTrackingDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDevelopment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableTrackingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            this.colActive.Caption = "Active";
            this.colActive.FieldName = "Active";
            this.colActive.ImageIndex = 0;
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowMove = false;
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 0;
            this.colActive.Width = 32;
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls.Caption = "Tracking";
            this.commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls.Location = new System.Drawing.Point(0, 0);
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.Size = new System.Drawing.Size(394, 24);
            this.commonListControls.TabIndex = 0;
            // 
            // mineschedGridControl
            // 
            this.mineschedGridControl.DataSource = this.bindingSourceActuals;
            this.mineschedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mineschedGridControl.Location = new System.Drawing.Point(0, 24);
            this.mineschedGridControl.MainView = this.gridViewActuals;
            this.mineschedGridControl.Name = "mineschedGridControl";
            this.mineschedGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPercent,
            this.repositoryItemComments,
            this.repositoryItemDateReached,
            this.repositoryItemHeadings});
            this.mineschedGridControl.Size = new System.Drawing.Size(394, 410);
            this.mineschedGridControl.TabIndex = 1;
            this.mineschedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewActuals});
            // 
            // bindingSourceActuals
            // 
            this.bindingSourceActuals.DataSource = typeof(TrackedActual);
            // 
            // gridViewActuals
            // 
            this.gridViewActuals.ActiveColumnStyleAppearance = appearanceObjectEx5;
            this.gridViewActuals.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewActuals.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewActuals.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewActuals.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewActuals.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewActuals.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewActuals.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewActuals.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewActuals.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewActuals.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx6.Options.UseForeColor = true;
            this.gridViewActuals.CellValueDefaultAppearance = appearanceObjectEx6;
            this.gridViewActuals.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colHeading,
            this.colLengthAlong,
            this.colPercent,
            this.colDateReached,
            this.colComment});
            this.gridViewActuals.CommonControls = this.commonListControls;
            this.gridViewActuals.DisableMouseWheelInEditors = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = true;
            styleFormatCondition3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            styleFormatCondition3.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition3.Appearance.Options.UseBackColor = true;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.ApplyToRow = true;
            styleFormatCondition3.Column = this.colActive;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = false;
            this.gridViewActuals.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition2,
            styleFormatCondition3});
            this.gridViewActuals.GridControl = this.mineschedGridControl;
            this.gridViewActuals.Images = this.imageListHeaderIcons;
            appearanceObjectEx7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx7.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx7.Options.UseBackColor = true;
            appearanceObjectEx7.Options.UseForeColor = true;
            this.gridViewActuals.InactiveColumnStyleAppearance = appearanceObjectEx7;
            this.gridViewActuals.IndicatorWidth = 30;
            this.gridViewActuals.Name = "gridViewActuals";
            this.gridViewActuals.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewActuals.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewActuals.OptionsCustomization.AllowFilter = false;
            this.gridViewActuals.OptionsCustomization.AllowGroup = false;
            this.gridViewActuals.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewActuals.OptionsCustomization.AllowSort = false;
            this.gridViewActuals.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewActuals.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewActuals.OptionsSelection.MultiSelect = true;
            this.gridViewActuals.OptionsView.ColumnAutoWidth = false;
            this.gridViewActuals.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewActuals.OptionsView.ShowGroupPanel = false;
            this.gridViewActuals.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colHeading, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLengthAlong, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colHeading
            // 
            this.colHeading.ColumnEdit = this.repositoryItemHeadings;
            this.colHeading.FieldName = "Heading";
            this.colHeading.Name = "colHeading";
            this.colHeading.Visible = true;
            this.colHeading.VisibleIndex = 1;
            this.colHeading.Width = 74;
            // 
            // repositoryItemHeadings
            // 
            this.repositoryItemHeadings.AutoHeight = false;
            this.repositoryItemHeadings.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemHeadings.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.repositoryItemHeadings.DataSource = this.bindingSourceHeadings;
            this.repositoryItemHeadings.DisplayMember = "Name";
            this.repositoryItemHeadings.Name = "repositoryItemHeadings";
            this.repositoryItemHeadings.NullText = "";
            this.repositoryItemHeadings.ShowFooter = false;
            this.repositoryItemHeadings.ShowHeader = false;
            this.repositoryItemHeadings.ShowLines = false;
            this.repositoryItemHeadings.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // colLengthAlong
            // 
            this.colLengthAlong.Caption = "Length";
            this.colLengthAlong.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLengthAlong.FieldName = "LengthAlong";
            this.colLengthAlong.Name = "colLengthAlong";
            this.colLengthAlong.Visible = true;
            this.colLengthAlong.VisibleIndex = 2;
            this.colLengthAlong.Width = 68;
            // 
            // colPercent
            // 
            this.colPercent.Caption = "% Complete";
            this.colPercent.ColumnEdit = this.repositoryItemPercent;
            this.colPercent.FieldName = "Percent";
            this.colPercent.Name = "colPercent";
            this.colPercent.Visible = true;
            this.colPercent.VisibleIndex = 3;
            this.colPercent.Width = 81;
            // 
            // repositoryItemPercent
            // 
            this.repositoryItemPercent.AutoHeight = false;
            this.repositoryItemPercent.DisplayFormat.FormatString = "p1";
            this.repositoryItemPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemPercent.EditFormat.FormatString = "p1";
            this.repositoryItemPercent.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemPercent.Mask.EditMask = "p";
            this.repositoryItemPercent.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemPercent.Name = "repositoryItemPercent";
            // 
            // colDateReached
            // 
            this.colDateReached.Caption = "Date";
            this.colDateReached.ColumnEdit = this.repositoryItemDateReached;
            this.colDateReached.FieldName = "DateReached";
            this.colDateReached.MinWidth = 140;
            this.colDateReached.Name = "colDateReached";
            this.colDateReached.Visible = true;
            this.colDateReached.VisibleIndex = 4;
            this.colDateReached.Width = 140;
            // 
            // repositoryItemDateReached
            // 
            this.repositoryItemDateReached.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dateEditModifier1.SetAllowTime(this.repositoryItemDateReached, true);
            this.repositoryItemDateReached.AutoHeight = false;
            this.repositoryItemDateReached.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("repositoryItemDateReached.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), sao1, "", null, null, true)});
            this.repositoryItemDateReached.Mask.EditMask = "";
            this.repositoryItemDateReached.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.repositoryItemDateReached.Name = "repositoryItemDateReached";
            this.repositoryItemDateReached.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateReached.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.DateEdit_CloseUp);
            // 
            // colComment
            // 
            this.colComment.ColumnEdit = this.repositoryItemComments;
            this.colComment.FieldName = "Comments";
            this.colComment.Name = "colComment";
            this.colComment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemComments
            // 
            this.repositoryItemComments.AutoHeight = false;
            this.repositoryItemComments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComments.Name = "repositoryItemComments";
            this.repositoryItemComments.ShowIcon = false;
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // bindingSourceHeadings
            // 
            this.bindingSourceHeadings.DataSource = typeof(Heading);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.currentTrackingDateDateEdit);
            this.panelControl1.Controls.Add(this.currentTrackingDateLabel);
            this.panelControl1.Controls.Add(this.enableTrackingCheckEdit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.MinimumSize = new System.Drawing.Size(20, 20);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(400, 27);
            this.panelControl1.TabIndex = 2;
            // 
            // currentTrackingDateDateEdit
            // 
            this.dateEditModifier1.SetAllowTime(this.currentTrackingDateDateEdit, true);
            this.currentTrackingDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "TrackingEndDate", true));
            this.currentTrackingDateDateEdit.EditValue = null;
            this.currentTrackingDateDateEdit.Location = new System.Drawing.Point(190, 3);
            this.currentTrackingDateDateEdit.Name = "currentTrackingDateDateEdit";
            this.currentTrackingDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("currentTrackingDateDateEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), sao2, "", null, null, true)});
            this.currentTrackingDateDateEdit.Properties.Mask.EditMask = "g";
            this.currentTrackingDateDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.currentTrackingDateDateEdit.Properties.ValidateOnEnterKey = true;
            this.currentTrackingDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.currentTrackingDateDateEdit.Size = new System.Drawing.Size(146, 22);
            this.currentTrackingDateDateEdit.TabIndex = 7;
            this.currentTrackingDateDateEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.DateEdit_CloseUp);
            this.currentTrackingDateDateEdit.EditValueChanged += new System.EventHandler(this.CurrentTrackingDateDateEdit_EditValueChanged);
            // 
            // bindingSourceDevelopment
            // 
            this.bindingSourceDevelopment.DataSource = typeof(DevelopmentSetup);
            // 
            // currentTrackingDateLabel
            // 
            this.currentTrackingDateLabel.Location = new System.Drawing.Point(121, 7);
            this.currentTrackingDateLabel.Name = "currentTrackingDateLabel";
            this.currentTrackingDateLabel.Size = new System.Drawing.Size(62, 13);
            this.currentTrackingDateLabel.TabIndex = 6;
            this.currentTrackingDateLabel.Text = "Current date";
            // 
            // enableTrackingCheckEdit
            // 
            this.enableTrackingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "TrackingEnabled", true));
            this.enableTrackingCheckEdit.Location = new System.Drawing.Point(5, 4);
            this.enableTrackingCheckEdit.Name = "enableTrackingCheckEdit";
            this.enableTrackingCheckEdit.Properties.Caption = "Enable Tracking";
            this.enableTrackingCheckEdit.Size = new System.Drawing.Size(110, 19);
            this.enableTrackingCheckEdit.TabIndex = 0;
            this.enableTrackingCheckEdit.CheckedChanged += new System.EventHandler(this.enableTrackingCheckEdit_CheckedChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 27);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(400, 440);
            this.xtraTabControl1.TabIndex = 3;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.mineschedGridControl);
            this.xtraTabPage1.Controls.Add(this.commonListControls);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(394, 434);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.mineSchedSpreadsheet1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(394, 434);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // mineSchedSpreadsheet1
            // 
            this.mineSchedSpreadsheet1.Category = null;
            this.mineSchedSpreadsheet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mineSchedSpreadsheet1.Location = new System.Drawing.Point(0, 0);
            this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
            this.mineSchedSpreadsheet1.ReadOnly = true;
            this.mineSchedSpreadsheet1.Size = new System.Drawing.Size(394, 434);
            this.mineSchedSpreadsheet1.TabIndex = 0;
            this.mineSchedSpreadsheet1.Title = "";
            this.mineSchedSpreadsheet1.ViewRange = null;
            // 
            // advancedModeController1
            // 
            this.advancedModeController1.AdvancedPage = this.xtraTabPage2;
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.Tracking;
            this.advancedModeController1.NormalPage = this.xtraTabPage1;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // TrackingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "TrackingPanel";
            this.Size = new System.Drawing.Size(400, 467);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineschedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActuals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActuals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateReached.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateReached)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentTrackingDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentTrackingDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDevelopment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableTrackingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables
        /// <summary>
        /// Replaces any existing grid selection, including a multi-selection, with the single row
        /// for the given actual. A null actual, or no connected development, changes only
        /// SelectedRecord.
        /// </summary>
        public void SelectRow( TrackedActual selectedTrackedActual )
        {
            // Recorded even when no row can be selected, so the end of a sort can restore it.
            SelectedRecord = selectedTrackedActual;
            if ( CurrentDevelopment != null && selectedTrackedActual != null )
            {
                gridViewActuals.ClearSelection();
                // Row handles follow the current sort and filter, so the list index must go
                // through GetRowHandle. An object not in the list gives an index of -1.
                var handle = gridViewActuals.GetRowHandle( CurrentDevelopment.TrackedActuals.IndexOf( selectedTrackedActual ) );
                gridViewActuals.SelectRow( handle );
            }
        }

        private IContainer components;
        private CommonListControls commonListControls;
        private MineSchedGridControl mineschedGridControl;
        private MineSchedGridView gridViewActuals;
        private BindingSource bindingSourceActuals;
        private GridColumn colHeading;
        private GridColumn colLengthAlong;
        private GridColumn colPercent;
        private GridColumn colDateReached;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemPercent;
        private BindingSource bindingSourceHeadings;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemComments;
        private GridColumn colComment;
        private GridColumn colActive;
        /// <summary>
        /// Created in OnConnectCanvas and set back to null in OnDisconnectCanvas. OnLoadSettings,
        /// OnSaveSettings and Selection_SelectionChanged use it, so those calls need a connected
        /// canvas.
        /// </summary>
        private TrackingPanel.TrackingPanelFilterModeController modeController;
        /// <summary>
        /// Held as the base type. It is created and cleared together with modeController.
        /// </summary>
        private MineSched.UI.SetupSchedule.Detail.CanvasSelectionSyncronizer syncronizer;
        /// <summary>
        /// The actual most recently passed to SelectRow. It survives a sort and is cleared in
        /// gridViewActuals_EndSorting.
        /// </summary>
        private TrackedActual SelectedRecord;
        /// <summary>
        /// Images are keyed Active16.png at index 0 and Comment16.png at index 1, and colActive's
        /// header uses index 0.
        /// </summary>
        private ImageList imageListHeaderIcons;
        private PanelControl panelControl1;
        private CheckEdit enableTrackingCheckEdit;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private MineSchedSpreadsheet mineSchedSpreadsheet1;
        private AdvancedModeController advancedModeController1;
        private LabelControl currentTrackingDateLabel;
        private DevExpress.XtraEditors.DateEdit currentTrackingDateDateEdit;
        private BindingSource bindingSourceDevelopment;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateReached;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemHeadings;
        private MineSched.UI.DX.DateEditModifier dateEditModifier1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

        #endregion

        #endregion
    }
}
