/*
 * Lists haul routes in a multi-select grid with Insert and Delete buttons, backed by a view model
 * built from a haulage provider. Calls must come in order: ConnectHaulageProvider supplies the
 * provider, then deferred initialization creates the view model and canvas selection synchronizer
 * and binds both binding sources. Scenario and canvas disconnects tear these down again. Grid
 * focus changes feed PreviousHaulRoute, and selection changes queue a notification that refreshes
 * button states and raises HaulRouteChanged. Grid and button layouts round-trip through
 * application settings as XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model.Haulage;
using MineSched.UI.Properties;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using DevExpress.XtraGrid.Columns;
using System.Xml.Linq;

namespace MineSched.UI.SetupSchedule.Haulage
{
    [ToolboxItem(true)]
    public class HaulRouteView : DevelopmentPanel, IHaulRouteProvider
    {
        public HaulRouteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null before deferred initialization and after the scenario disconnects. The add, remove
        /// and unbound-data handlers call it directly, so they need a connected scenario.
        /// </summary>
        IHaulRouteViewModel viewModel;
        /// <summary>
        /// Created in OnDeferredAfterInitialized, then disposed and cleared in OnDisconnectCanvas.
        /// </summary>
        HaulageViewCanvasSelectionSyncronizer syncronizer;
        /// <summary>
        /// Read only once, when deferred initialization builds the view model. Setting it later
        /// does not reach a model that already exists.
        /// </summary>
        IHaulageProvider haulageProvider;

        private IContainer components;
        private MineSchedGridControl gridControlHaulRoutes;
        private MineSchedGridView gridView;
        private GridColumn colRouteId;
        private GridColumn colTruck;
        /// <summary>
        /// An unbound Boolean column; its per-row values come from GridView_CustomUnboundColumnData
        /// and its text from InUseEditor_CustomDisplayText.
        /// </summary>
        private GridColumn colIsUsed;
        /// <summary>
        /// Supplies the Insert and Delete buttons; UpdateEnabledControls sets their enable flags.
        /// </summary>
        private CommonListControls listControls;
        private BindingSource haulRouteBindingSource;
        private BindingSource truckDefinitionBindingSource;
        private RepositoryItemTextEdit inUseEdit;
        private RepositoryItemLookUpEdit lookUpEdit;

        /// <summary>
        /// Raised only after initialization, through OnHaulRouteChanged. That happens once at
        /// deferred initialization and again for each queued selection change.
        /// </summary>
        public event EventHandler HaulRouteChanged;

        /// <summary>
        /// Uses the focused row, which can differ from the multi-row selection. Gives null when
        /// focus is not on a data row.
        /// </summary>
        public HaulRoute CurrentHaulRoute
        {
            get { return gridView.GetRow(gridView.FocusedRowHandle) as HaulRoute; }
        }

        public IEnumerable<HaulRoute> SelectedHaulRoutes
        {
            get { return GetSelectedHaulRoutes(); }
        }

        public bool HasCurrentHaulRoute
        {
            get
            {
                var selectedHaulRoutes = GetSelectedHaulRoutes();
                // True only for exactly one selected route; zero or several selected both give
                // false.
                return null != selectedHaulRoutes && selectedHaulRoutes.Count() == 1;
            }
        }

        public bool HasHaulRoute
        {
            get { return gridView.RowCount > 0; }
        }

        /// <summary>
        /// Holds the row that lost focus at the last focus change. Cleared when the scenario
        /// disconnects.
        /// </summary>
        public HaulRoute PreviousHaulRoute { get; private set; }

        /// <summary>
        /// Reloads the grid's rows from the binding source, so cell values are read again.
        /// </summary>
        public void ValidateCurrentHaulRoute()
        {
            gridView.RefreshData();
        }

        /// <summary>
        /// Only stores the provider; calling this after deferred initialization has no effect on
        /// the current view model.
        /// </summary>
        internal void ConnectHaulageProvider(IHaulageProvider provider)
        {
            haulageProvider = provider;
        }

        #region Overrides

        protected override void OnDeferredAfterInitialized()
        {
            // The view model is built only after deferred initialization, so
            // ConnectHaulageProvider must be called before this point or the model receives a null
            // provider.
            viewModel = new HaulRouteViewModel(haulageProvider, UpdateEnabledControls);

            // The synchronizer needs Canvas and the grid view to exist; it is disposed in
            // OnDisconnectCanvas, which assumes this ran first.
            syncronizer = new HaulageViewCanvasSelectionSyncronizer(viewModel, Canvas, gridView);

            //initialize the HaulRoute collection
            haulRouteBindingSource.DataSource = viewModel.HaulRoutes;
            // Feeds the Truck column's lookup editor, which displays each definition's Name.
            truckDefinitionBindingSource.DataSource = viewModel.TruckDefinitions;

            //Raise HaulRouteChanged event on registered clients
            OnHaulRouteChanged();
        }

        protected override void OnDisconnectScenario()
        {
            // Resetting to the item type clears the rows but keeps the grid columns bound to the
            // HaulRoute and TruckDefinition schemas.
            haulRouteBindingSource.DataSource = typeof(HaulRoute);
            truckDefinitionBindingSource.DataSource = typeof(MineSched.Model.TruckDefinition);
            PreviousHaulRoute = null;
            viewModel = null;
        }

        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();
            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void OnSaveSettings(MineSched.Model.ApplicationSettings settings)
        {
            // Writes one HaulRouteView element with grid and commonListControls children;
            // OnLoadSettings reads them back by these same names.
            settings.Set(
                new XElement("HaulRouteView",
                    new XElement("grid", gridView.GetLayoutXML()),
                    new XElement("commonListControls", listControls.GetLayoutXML())
                )
            );
        }

        protected override void OnLoadSettings(MineSched.Model.ApplicationSettings settings)
        {
            // Missing settings leave the designer layout in place; the list controls layout is
            // applied before the grid layout.
            var xml = settings["HaulRouteView"];
            if (xml != null)
            {
                listControls.SetLayoutXML(xml.Element("commonListControls"));
                gridView.SetLayoutXML(xml.Element("grid"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private

        private void OnHaulRouteChanged()
        {
            // Before initialization the view model does not exist yet, so neither the buttons nor
            // subscribers are touched.
            if (IsInitialized)
            {
                // Button states are refreshed before subscribers hear of the change.
                UpdateEnabledControls();

                if (HaulRouteChanged != null)
                {
                    HaulRouteChanged(this, EventArgs.Empty);
                }
            }
        }

        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Captured before the focus moves; a negative handle (no row, or a non-data row) gives
            // null rather than a grid lookup.
            PreviousHaulRoute = (e.PrevFocusedRowHandle >= 0) ? gridView.GetRow(e.PrevFocusedRowHandle) as HaulRoute : null;
        }

        private void GridView_SelectionChanged(object sender, EventArgs e)
        {
            // Queued rather than run at once, so the changed event and button refresh happen after
            // the grid finishes updating its selection; a burst of selection changes each adds one
            // queued call.
            ActionQueue.Add(OnHaulRouteChanged);
        }

        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are answered; the In use column has AllowEdit off, so its values are
            // never written back.
            if (e.IsGetData)
            {
                var res = e.Row as HaulRoute;

                // The In use column is unbound, so its value is asked for per row on demand; this
                // reads from viewModel, which is null after the scenario disconnects.
                if (e.Column == colIsUsed && res != null)
                    e.Value = viewModel.IsReferencedByMaterialMovementRule(res);
            }
        }

        /// <summary>
        /// The grid itself cannot add rows because AllowAddRows is off, so inserting goes only
        /// through the view model. The new row reaches the grid through the bound HaulRoutes
        /// collection.
        /// </summary>
        private void ListControls_ActionAdd(object sender, EventArgs e)
        {
            viewModel.AddHaulRoute();
        }

        private void ListControls_ActionRemove(object sender, EventArgs e)
        {
            // ToArray fixes the selection once, so the count and the single-item index below refer
            // to the same routes.
            var haulRoutes = GetSelectedHaulRoutes().ToArray();

            int count = haulRoutes.Count();

            // A single selection asks for confirmation naming the selected row and deletes
            // it; several selected rows get one generic confirmation and are deleted
            // together. An empty selection does nothing, and a declined dialog deletes nothing.
            if (count == 1 && (System.Windows.Forms.DialogResult.Yes == VistaDialog.ShowFromXML(() => DialogResources.HaulRoute_ConfirmDelete, haulRoutes[0].Name)))
            {
                viewModel.RemoveHaulRoute(haulRoutes[0]);
            }
            else if (count > 1 && System.Windows.Forms.DialogResult.Yes == VistaDialog.ShowFromXML(() => DialogResources.HaulRoute_ConfirmDeleteMultiple))
            {
                viewModel.RemoveHaulRoutes(haulRoutes);
            }
        }

        /// <summary>
        /// The view model also receives this method as a callback, so button states follow its
        /// changes as well as the grid's selection changes.
        /// </summary>
        private void UpdateEnabledControls()
        {
            // Both flags fall back to false when no scenario is connected, since viewModel is
            // cleared on disconnect.
            listControls.AllowEnableAdd = viewModel != null && viewModel.CanAddHaulRoute;
            // Delete also needs a focused route.
            listControls.AllowEnableRemove = viewModel != null && viewModel.CanRemoveHaulRoute && CurrentHaulRoute != null;
        }

        /// <summary>
        /// Takes a grid row handle rather than a list index. Handles of non-data rows give null.
        /// </summary>
        private HaulRoute GetHaulRouteAtIndex(int gridRowIndex)
        {
            return gridView.GetRow(gridRowIndex) as HaulRoute;
        }

        private IEnumerable<HaulRoute> GetSelectedHaulRoutes()
        {
            // Non-data row handles return null from GetRow and are dropped; ToList snapshots the
            // selection so later grid changes don't alter the result.
            return gridView.GetSelectedRows().Select(GetHaulRouteAtIndex).Where(c => null != c).ToList();
        }

        private void InUseEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The value comes from the Boolean unbound column, so the cast assumes a non-null
            // bool.
            e.DisplayText = ((bool)e.Value) ? "Yes" : "No";
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Docks the list controls at the top and lets the grid fill the rest. The grid has three
        /// columns: a Name text column, a TruckDefinition lookup and the read-only unbound In use
        /// column. Multi-select is on, while sorting, filtering, grouping, column moving and
        /// in-grid row adding are switched off. BeginInit and EndInit bracket the setup so each
        /// component applies its settings together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AppearanceObjectEx activeColumnAppearance = new AppearanceObjectEx();
            AppearanceObjectEx cellValueAppearance = new AppearanceObjectEx();
            AppearanceObjectEx inactiveColumnAppearance = new AppearanceObjectEx();
            this.listControls = new CommonListControls();
            this.gridControlHaulRoutes = new MineSchedGridControl();
            this.haulRouteBindingSource = new BindingSource(this.components);
            this.gridView = new MineSchedGridView();
            this.colRouteId = new GridColumn();
            this.colTruck = new GridColumn();
            this.lookUpEdit = new RepositoryItemLookUpEdit();
            this.truckDefinitionBindingSource = new BindingSource(this.components);
            this.colIsUsed = new GridColumn();
            this.inUseEdit = new RepositoryItemTextEdit();
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((ISupportInitialize)(this.gridControlHaulRoutes)).BeginInit();
            ((ISupportInitialize)(this.haulRouteBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            ((ISupportInitialize)(this.lookUpEdit)).BeginInit();
            ((ISupportInitialize)(this.truckDefinitionBindingSource)).BeginInit();
            ((ISupportInitialize)(this.inUseEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // listControls
            // 
            this.listControls.AddButtonCaption = "Insert";
            this.listControls.AllowEnableAdd = true;
            this.listControls.AllowEnableDown = false;
            this.listControls.AllowEnableRemove = true;
            this.listControls.AllowEnableUp = false;
            this.listControls.AllowUserOrderButton = false;
            this.listControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.listControls.Caption = "Haulage routes";
            this.listControls.Dock = DockStyle.Top;
            this.listControls.Location = new Point(0, 0);
            this.listControls.Name = "listControls";
            this.listControls.RemoveButtonCaption = "Delete";
            this.listControls.ShowMoveDownButton = false;
            this.listControls.ShowMoveUpButton = false;
            this.listControls.Size = new Size(288, 55);
            this.listControls.TabIndex = 1;
            this.listControls.ActionAdd += new EventHandler(this.ListControls_ActionAdd);
            this.listControls.ActionRemove += new EventHandler(this.ListControls_ActionRemove);
            // 
            // gridControlHaulRoutes
            // 
            this.gridControlHaulRoutes.DataSource = this.haulRouteBindingSource;
            this.gridControlHaulRoutes.Dock = DockStyle.Fill;
            this.gridControlHaulRoutes.Location = new Point(0, 55);
            this.gridControlHaulRoutes.MainView = this.gridView;
            this.gridControlHaulRoutes.Name = "gridControlHaulRoutes";
            this.gridControlHaulRoutes.RepositoryItems.AddRange(new RepositoryItem[] {
                this.lookUpEdit,
                this.inUseEdit});
            this.gridControlHaulRoutes.Size = new Size(288, 229);
            this.gridControlHaulRoutes.TabIndex = 3;
            this.gridControlHaulRoutes.ViewCollection.AddRange(new BaseView[] {
                this.gridView});
            // 
            // haulRouteBindingSource
            // 
            this.haulRouteBindingSource.DataSource = typeof(HaulRoute);
            // 
            // gridView
            // 
            this.gridView.ActiveColumnStyleAppearance = activeColumnAppearance;
            this.gridView.Appearance.Empty.BackColor = Color.White;
            this.gridView.Appearance.Empty.BackColor2 = Color.FromArgb(200, 229, 255);
            this.gridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridView.Appearance.Empty.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = Color.LightBlue;
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = Color.LightBlue;
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            cellValueAppearance.ForeColor = Color.FromArgb(135, 155, 245);
            cellValueAppearance.Options.UseForeColor = true;
            this.gridView.CellValueDefaultAppearance = cellValueAppearance;
            this.gridView.Columns.AddRange(new GridColumn[] {
                this.colRouteId,
                this.colTruck,
                this.colIsUsed});
            this.gridView.CommonControls = this.listControls;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControlHaulRoutes;
            inactiveColumnAppearance.BackColor = Color.FromArgb(224, 224, 224);
            inactiveColumnAppearance.ForeColor = Color.Gray;
            inactiveColumnAppearance.Options.UseBackColor = true;
            inactiveColumnAppearance.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = inactiveColumnAppearance;
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsDetail.EnableMasterViewMode = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            this.gridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.GridView_CustomUnboundColumnData);
            // 
            // colRouteId
            // 
            this.colRouteId.Caption = "Route name";
            this.colRouteId.FieldName = "Name";
            this.colRouteId.Name = "colRouteId";
            this.colRouteId.Visible = true;
            this.colRouteId.VisibleIndex = 0;
            this.colRouteId.Width = 111;
            // 
            // colTruck
            // 
            this.colTruck.Caption = "Truck";
            this.colTruck.ColumnEdit = this.lookUpEdit;
            this.colTruck.FieldName = "TruckDefinition";
            this.colTruck.Name = "colTruck";
            this.colTruck.Visible = true;
            this.colTruck.VisibleIndex = 1;
            this.colTruck.Width = 97;
            // 
            // lookUpEdit
            // 
            this.lookUpEdit.AutoHeight = false;
            this.lookUpEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "LookupName")});
            this.lookUpEdit.DataSource = this.truckDefinitionBindingSource;
            this.lookUpEdit.DisplayMember = "Name";
            this.lookUpEdit.Name = "lookUpEdit";
            this.lookUpEdit.NullText = "";
            this.lookUpEdit.ShowFooter = false;
            this.lookUpEdit.ShowHeader = false;
            this.lookUpEdit.ShowLines = false;
            // 
            // truckDefinitionBindingSource
            // 
            this.truckDefinitionBindingSource.DataSource = typeof(MineSched.Model.TruckDefinition);
            // 
            // colIsUsed
            // 
            this.colIsUsed.Caption = "In use";
            this.colIsUsed.ColumnEdit = this.inUseEdit;
            this.colIsUsed.FieldName = "colIsUsed";
            this.colIsUsed.MinWidth = 40;
            this.colIsUsed.Name = "colIsUsed";
            this.colIsUsed.OptionsColumn.AllowEdit = false;
            this.colIsUsed.OptionsColumn.AllowFocus = false;
            this.colIsUsed.OptionsColumn.AllowSize = false;
            this.colIsUsed.OptionsColumn.FixedWidth = true;
            this.colIsUsed.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colIsUsed.Visible = true;
            this.colIsUsed.VisibleIndex = 2;
            this.colIsUsed.Width = 48;
            // 
            // inUseEdit
            // 
            this.inUseEdit.AllowFocused = false;
            this.inUseEdit.AutoHeight = false;
            this.inUseEdit.Name = "inUseEdit";
            this.inUseEdit.ReadOnly = true;
            this.inUseEdit.CustomDisplayText += new CustomDisplayTextEventHandler(this.InUseEditor_CustomDisplayText);
            // 
            // HaulRouteView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControlHaulRoutes);
            this.Controls.Add(this.listControls);
            this.Name = "HaulRouteView";
            this.Size = new Size(288, 284);
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((ISupportInitialize)(this.gridControlHaulRoutes)).EndInit();
            ((ISupportInitialize)(this.haulRouteBindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.lookUpEdit)).EndInit();
            ((ISupportInitialize)(this.truckDefinitionBindingSource)).EndInit();
            ((ISupportInitialize)(this.inUseEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
