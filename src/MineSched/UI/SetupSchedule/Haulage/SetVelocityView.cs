/*
 * Shows the velocity set along each segment of the current haul route in a DevExpress grid and
 * lets the user insert and edit those rows. The constructor builds the grid and an editing
 * controller. Deferred initialisation then creates the view model from the subclass's HaulPathType
 * and the connected provider, plus a synchronizer that maps rows to canvas haul lines. The view
 * model requests rebinding through a callback that queues UpdateBindingForHaulRoute; that swaps
 * the binding sources and queues UpdateEnabledControls. Grid events commit open edits and ask the
 * view model to recalculate the velocity list, and the small classes at the end fix HaulPathType
 * to Empty or Full.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using MineSched.Logic.Haulage;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Grids;
    using MineSched.UI.Development;
    using MineSched.UI.SetupSchedule.Detail;
    using MineSched.Util;
    using MineSched.Logic;

    /// <summary>
    /// Base panel listing the velocity used along each segment of the current haul route;
    /// subclasses must override HaulPathType, since the base getter throws.
    /// </summary>
    [ToolboxItem(true)]
    public class SetVelocityView : DevelopmentPanel
    {
        #region Fields

        /// <summary>
        /// Instance of a haulage provider.
        /// </summary>
        private IHaulageProvider haulageProvider;

        /// <summary>
        /// Created only in OnDeferredAfterInitialized, so handlers that run before then must check
        /// for null.
        /// </summary>
        private ISetVelocityViewModel viewModel;

        /// <summary>
        /// Reports data changes through GridDataModified and manages its own toolbar buttons; it
        /// gets the scenario reference only when OnConnectScenarioReference runs.
        /// </summary>
        private HaulRouteVelocityEditingController sheetEditingController;

        private System.ComponentModel.IContainer components;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colSegmentName;
        private DevExpress.XtraGrid.Columns.GridColumn colDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colVelocity;
        /// <summary>
        /// Insert/Delete toolbar above the grid; its enabled flags are recalculated in
        /// UpdateEnabledControls.
        /// </summary>
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDistance;
        /// <summary>
        /// Row source for the grid; rebinding switches it between the view model's velocity list
        /// and the bare HaulRouteVelocity type.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceVelocities;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit segmentLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colLookupSegmentName;
        /// <summary>
        /// Choices for the segment look-up editor; rebinding sets it to the view model's haul lines
        /// or to the HaulLine type alone.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit distanceEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit velocityEditor;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The editing controller is created after InitializeComponent so it sees the finished
        /// grid, and each change it reports refreshes the grid rows.
        /// </summary>
        public SetVelocityView()
        {
            InitializeComponent();
            sheetEditingController = new HaulRouteVelocityEditingController(this);
            sheetEditingController.GridDataModified += this.SheetEditingController_GridDataModified;
        }

        #endregion Constructors

        /// <summary>
        /// Created in OnDeferredAfterInitialized and disposed and cleared in OnDisconnectCanvas, so
        /// it is null outside that span.
        /// </summary>
        public HaulageViewCanvasSelectionSyncronizer Syncronizer { get; set; }

        internal CommonListControls CommonListControls
        {
            get
            {
                return this.commonListControls1;
            }
        }

        /// <summary>
        /// Gets the haulage provider, which provides a central point for accessing
        /// haulage information.
        /// </summary>
        internal IHaulageProvider HaulageProvider
        {
            get { return this.haulageProvider; }
        }

        public ISetVelocityViewModel ViewModel
        {
            get { return viewModel; }
        }

        #region Methods

        /// <summary>
        /// Connects the specified haulage provider to this view.
        /// </summary>
        /// <param name="provider">The provider.</param>
        internal void ConnectHaulageProvider( IHaulageProvider provider )
        {
            // Only stores the reference; the view model built in OnDeferredAfterInitialized takes
            // whatever provider is set at that moment, so a later call does not reach an existing
            // view model.
            this.haulageProvider = provider;
        }

        protected override void OnConnectScenarioReference()
        {
            // Keeps the editing controller on the same scenario as the panel each time a reference
            // is connected.
            sheetEditingController.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// The synchronizer receives the view model as its provider, so route and collection rows
        /// expand through the view model's helper, not through the haulageProvider field.
        /// </summary>
        protected override void OnDeferredAfterInitialized()
        {
            // The view model needs HaulPathType, so this runs after construction, when the
            // overriding subclass property is available.
            this.viewModel = new SetVelocityViewModel(HaulPathType, this.haulageProvider, QueueUpdateHaulRouteBinding);
            // The view model is cast to IHaulageProvider, so any ISetVelocityViewModel used here
            // must also implement that interface or the cast throws.
            this.Syncronizer = new HaulageViewCanvasSelectionSyncronizer(
                (IHaulageProvider) this.viewModel, this.Canvas, this.gridView);
            // Queues a first binding so the grid shows the current route as soon as the view model
            // exists, without waiting for the view model's first callback.
            this.QueueUpdateHaulRouteBinding();
        }

        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();

            // Assumes OnDeferredAfterInitialized ran first; otherwise Syncronizer is null here.
            this.Syncronizer.Dispose();
            this.Syncronizer = null;
        }

        /// <summary>
        /// Writes one element holding the grid layout and the toolbar layout; OnLoadSettings reads
        /// the same two child names back.
        /// </summary>
        protected override void OnSaveSettings( ApplicationSettings settings )
        {
            // Stored under the panel's Name, so two panels sharing a Name overwrite each other's
            // layout.
            settings.Set(
                new XElement(
                    this.Name,
                    new XElement( "grid", GridLayoutHelper.GetLayoutXML( this.gridView ) ),
                    new XElement( "commonListControls", commonListControls1.GetLayoutXML())));
        }

        protected override void OnLoadSettings( ApplicationSettings settings )
        {
            // Looks up the element saved under this panel's Name by OnSaveSettings.
            XElement element = settings[this.Name];
            // With no saved element the designer layout stays as it is.
            if (element != null)
            {
                commonListControls1.SetLayoutXML(element.Element("commonListControls"));
                // The toolbar layout is restored first, then the grid layout; a missing child
                // element is passed on as null.
                GridLayoutHelper.SetLayoutXML(this.gridView, element.Element("grid"));
            }            
        }

        /// <summary>
        /// Throws rather than returning a default so that a subclass which forgets to override
        /// fails as soon as its view model is built.
        /// </summary>
        public virtual HaulPathType HaulPathType
        {
            get { throw new NotImplementedException("All subclasses must override property HaulPathType."); }
        }

        /// <summary>
        /// Rebinding goes through the action queue, so repeated requests from the view model run
        /// later instead of while the grid is mid-edit.
        /// </summary>
        private void QueueUpdateHaulRouteBinding()
        {
            this.ActionQueue.Add(this.UpdateBindingForHaulRoute);
        }

        private void QueueUpdateEnabledControls()
        {
            // Deferred like rebinding, so several changes in one pass queue updates instead of
            // running them inline.
            this.ActionQueue.Add(this.UpdateEnabledControls);
        }

        /// <summary>
        /// Recomputes both list buttons from the view model and grid focus; it is reached through
        /// the queue after rebinding, adding and selection changes.
        /// </summary>
        private void UpdateEnabledControls()
        {
            // Every check guards against a view model that does not exist yet.
            this.commonListControls1.AllowEnableAdd = this.viewModel != null && this.viewModel.CanAddVelocity;

            // Needs a current route and at least one velocity. For example, with three velocities,
            // focus on row 2 enables Delete; focus on row 0 with one row selected does not.
            bool haulRouteHasVelocities = this.viewModel != null && this.viewModel.HaulRouteProvider.HasCurrentHaulRoute && this.viewModel.Velocities.Any();

            // Row 0 is never removable by focus alone: removal needs a focused row past the first
            // or a multi-row selection.
            this.commonListControls1.AllowEnableRemove = haulRouteHasVelocities
                    && (this.gridView.FocusedRowHandle > 0
                        || this.gridView.SelectedRowsCount > 1);

            // The controller's own toolbar buttons are updated after the list buttons are set.
            sheetEditingController.UpdateToolbarButtonEnabledStatus();
        }

        #endregion Methods

        #region EventDispatch

        private void CommonListControls1_ActionAdd( object sender, EventArgs e )
        {
            if (this.viewModel != null)
            {
                this.viewModel.AddVelocity();
                // Toolbar state is refreshed afterwards because the new row can change whether
                // Delete is allowed.
                this.QueueUpdateEnabledControls();
            }
        }

        private void UpdateBindingForHaulRoute()
        {
            // Any unmet precondition falls through to type-only binding, which keeps the grid's
            // columns with no rows.
            if (this.IsInitialized && this.CurrentScenario != null && this.viewModel != null)
            {
                // Commits any open cell edit before the data source is swapped, so the edit is not
                // lost.
                this.gridView.PostEditor();

                // The grid follows whichever route the view model's route provider reports as
                // current.
                HaulRoute item = this.viewModel.HaulRouteProvider.CurrentHaulRoute;

                // Real lists are bound only when a route is current; otherwise the same type-only
                // fallback as the outer branch applies.
                if (item != null)
                {
                    this.bindingSourceVelocities.DataSource = this.viewModel.Velocities;
                    this.bindingSourceLookupEdit.DataSource = this.viewModel.HaulLines;
                }
                else
                {
                    this.bindingSourceVelocities.DataSource = typeof(HaulRouteVelocity);
                    this.bindingSourceLookupEdit.DataSource = typeof(HaulLine);
                }
            }
            else
            {
                this.bindingSourceVelocities.DataSource = typeof(HaulRouteVelocity);
                this.bindingSourceLookupEdit.DataSource = typeof(HaulLine);
            }

            // There's nothing that changes when we set a haulroute directly, but we're doing it anyway.
            this.QueueUpdateEnabledControls();
        }

        #endregion

        #region Implementation

        private void SegmentLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the chosen segment into the row first, so the view model sees the new
            // HaulLine when it next updates.
            this.gridView.PostEditor();
            // Flags the new segment as not yet processed; the recalculation is left to the view
            // model's next velocity-list update.
            this.viewModel.IsSegmentChangeProcessed = false;
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.gridView.PostEditor();
            // Each selection change commits the open edit and recalculates the velocities for the
            // selected route step by step.
            this.viewModel.UpdateVelocitiesList(LinesRequiringStartPoint.Each, true);
            // The selection count decides whether Delete is enabled, so the toolbar is refreshed
            // after every selection change.
            this.QueueUpdateEnabledControls();
        }

        private void GridView_LostFocus(object sender, EventArgs e)
        {
            // LostFocus also fires when focus moves to an in-place editor inside the grid; the
            // mouse position decides whether focus really left the grid control.
            Point clientPoint = gridControl.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            // The client rectangle starts at (0,0), so a converted point such as (-3, 40) lies
            // outside it and counts as focus leaving the grid.
            bool isGridControlFocus = gridControl.ClientRectangle.Contains(clientPoint);
            if (!isGridControlFocus)
            {
                this.gridView.PostEditor();
                // Runs the same recalculation as a selection change, but only once focus has
                // really left the grid.
                this.viewModel.UpdateVelocitiesList(LinesRequiringStartPoint.Each, true);
            }
        }

        private void GridView_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
            // On the first row a distance of zero or less is drawn in the read-only colours; the
            // cast assumes the Distance cell holds a double.
            if (e.RowHandle == 0 && e.Column == this.colDistance && (double)e.CellValue <= 0)
            {
                // Borrows the shared read-only appearance so the locked first distance looks like
                // other read-only cells.
                e.Appearance.ForeColor = MineSchedGridConstants.DefaultReadonlyRowAppearance.ForeColor;
                e.Appearance.BackColor = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
            }
        }

        private void GridView_ShowingEditor( object sender, CancelEventArgs e )
        {
            // The first row's distance can never be edited, whatever its value.
            if (this.gridView.FocusedRowHandle == 0 && this.gridView.FocusedColumn == this.colDistance)
            {
                // Cancelling here keeps the in-place editor from opening for that cell.
                e.Cancel = true;
            }
        }

        #endregion

        private void SheetEditingController_GridDataModified(object sender, EventArgs e)
        {
            // Re-reads the bound rows so values changed by the controller appear without swapping
            // the data source.
            this.gridView.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components, including both binding sources, are disposed only on explicit
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar docks at the top and the grid fills the rest. The four columns bind
        /// HaulLine, Distance, TotalDistance (read-only) and Velocity, with sorting, grouping,
        /// filtering and column moving turned off, so rows stay in the order the view model
        /// supplies.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.gridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceVelocities = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colSegmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.segmentLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceLookupEdit = new System.Windows.Forms.BindingSource(this.components);
            this.colDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.distanceEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colTotalDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVelocity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.velocityEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLookupSegmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVelocities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.velocityEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = false;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = false;
            this.commonListControls1.AllowUserOrderButton = false;
            this.commonListControls1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls1.Caption = "Velocities";
            this.commonListControls1.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls1.Location = new System.Drawing.Point(0, 0);
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowCopyButton = false;
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            this.commonListControls1.Size = new System.Drawing.Size(345, 24);
            this.commonListControls1.TabIndex = 1;
            this.commonListControls1.ActionAdd += new System.EventHandler(this.CommonListControls1_ActionAdd);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSourceVelocities;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.segmentLookUpEdit,
            this.distanceEditor,
            this.velocityEditor});
            this.gridControl.Size = new System.Drawing.Size(345, 397);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // bindingSourceVelocities
            // 
            this.bindingSourceVelocities.DataSource = typeof(HaulRouteVelocity);
            // 
            // gridView
            // 
            this.gridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.gridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridView.Appearance.Empty.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSegmentName,
            this.colDistance,
            this.colTotalDistance,
            this.colVelocity});
            this.gridView.CommonControls = this.commonListControls1;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControl;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.gridView.LostFocus += new System.EventHandler(this.GridView_LostFocus);
            // 
            // colSegmentName
            // 
            this.colSegmentName.Caption = "Segment name";
            this.colSegmentName.ColumnEdit = this.segmentLookUpEdit;
            this.colSegmentName.FieldName = "HaulLine";
            this.colSegmentName.Name = "colSegmentName";
            this.colSegmentName.Visible = true;
            this.colSegmentName.VisibleIndex = 0;
            // 
            // segmentLookUpEdit
            // 
            this.segmentLookUpEdit.AutoHeight = false;
            this.segmentLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.segmentLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 37, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.segmentLookUpEdit.DataSource = this.bindingSourceLookupEdit;
            this.segmentLookUpEdit.DisplayMember = "Name";
            this.segmentLookUpEdit.Name = "segmentLookUpEdit";
            this.segmentLookUpEdit.ShowFooter = false;
            this.segmentLookUpEdit.ShowHeader = false;
            this.segmentLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.segmentLookUpEdit.ValidateOnEnterKey = true;
            this.segmentLookUpEdit.EditValueChanged += new System.EventHandler(this.SegmentLookUpEdit_EditValueChanged);
            // 
            // bindingSourceLookupEdit
            // 
            this.bindingSourceLookupEdit.DataSource = typeof(HaulLine);
            // 
            // colDistance
            // 
            this.colDistance.Caption = "Distance";
            this.colDistance.ColumnEdit = this.distanceEditor;
            this.colDistance.DisplayFormat.FormatString = "n2";
            this.colDistance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDistance.FieldName = "Distance";
            this.colDistance.Name = "colDistance";
            this.colDistance.Visible = true;
            this.colDistance.VisibleIndex = 1;
            // 
            // distanceEditor
            // 
            this.distanceEditor.AutoHeight = false;
            this.distanceEditor.DisplayFormat.FormatString = "n2";
            this.distanceEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.distanceEditor.EditFormat.FormatString = "n2";
            this.distanceEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.distanceEditor.Mask.EditMask = ">$^|\\d*|\\.\\d*|\\d*\\.|\\d*\\.\\d*";
            this.distanceEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.distanceEditor.Name = "distanceEditor";
            // 
            // colTotalDistance
            // 
            this.colTotalDistance.Caption = "Total distance";
            this.colTotalDistance.DisplayFormat.FormatString = "n2";
            this.colTotalDistance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalDistance.FieldName = "TotalDistance";
            this.colTotalDistance.Name = "colTotalDistance";
            this.colTotalDistance.OptionsColumn.AllowEdit = false;
            this.colTotalDistance.Visible = true;
            this.colTotalDistance.VisibleIndex = 2;
            // 
            // colVelocity
            // 
            this.colVelocity.Caption = "Velocity";
            this.colVelocity.ColumnEdit = this.velocityEditor;
            this.colVelocity.DisplayFormat.FormatString = "n2";
            this.colVelocity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVelocity.FieldName = "Velocity";
            this.colVelocity.Name = "colVelocity";
            this.colVelocity.Visible = true;
            this.colVelocity.VisibleIndex = 3;
            // 
            // velocityEditor
            // 
            this.velocityEditor.AutoHeight = false;
            this.velocityEditor.DisplayFormat.FormatString = "n2";
            this.velocityEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.velocityEditor.EditFormat.FormatString = "n2";
            this.velocityEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.velocityEditor.Mask.EditMask = ">$^|\\d*|\\.\\d*|\\d*\\.|\\d*\\.\\d*";
            this.velocityEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.velocityEditor.Name = "velocityEditor";
            // 
            // colLookupSegmentName
            // 
            this.colLookupSegmentName.FieldName = "Name";
            this.colLookupSegmentName.Name = "colLookupSegmentName";
            // 
            // SetVelocityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.commonListControls1);
            this.Name = "SetVelocityView";
            this.Size = new System.Drawing.Size(345, 421);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVelocities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.velocityEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }

    [ToolboxItem(true)]
    public class EmptySetVelocityView : SetVelocityView
    {
        public EmptySetVelocityView()
        {
        }

        public override HaulPathType HaulPathType
        {
            // This value is passed to the view model when deferred initialisation builds it.
            get { return HaulPathType.Empty; }
        }
    }

    [ToolboxItem(true)]
    public class FullHaulRouteSegmentView : HaulRouteSegmentView
    {
        public FullHaulRouteSegmentView()
        {   
        }

        public override HaulPathType HaulPathType
        {
            // Overrides the inherited HaulPathType with Full.
            get { return HaulPathType.Full; }
        }
    }

    [ToolboxItem(true)]
    public class FullSetVelocityView : SetVelocityView
    {
        public FullSetVelocityView()
        {
        }

        public override HaulPathType HaulPathType
        {
            // Gives the Full path type to the velocity view model built in
            // OnDeferredAfterInitialized.
            get { return HaulPathType.Full; }
        }
    }
}
