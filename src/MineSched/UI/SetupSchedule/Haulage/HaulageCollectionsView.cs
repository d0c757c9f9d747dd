/*
 * Shows the current scenario's haul line collections in a grid and passes adding, deleting,
 * renaming, type changes and edit permission to a view model. The view model is built in
 * OnConnectScenario from the scenario and a helper kept for the control's lifetime, and it is
 * dropped on disconnect; the binding source follows the same cycle. Deleting takes two steps:
 * ActionRemoving asks the view model, which may prompt through ConfirmDeleteCollection, and can
 * cancel; then ActionRemoved commits with ConfirmPendingDelete. Changes of focus and selection
 * refresh the Delete button and the view model's selected collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.Haulage;
using MineSched.Model.Haulage;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// A control for viewing and editing the <see cref="HaulLineCollection"/>s
    /// of the current scenario
    /// </summary>
    [ToolboxItem(true)]
    public class HaulageCollectionsView : ScenarioAwareControl
    {
        #region ViewModel and private data declarations.

        private readonly IHaulLineCollectionHelper haulLineCollectionHelper;
        /// <summary>
        /// Null until OnConnectScenario and again after OnDisconnectScenario. The add, remove,
        /// cell-edit, name-parse and type-change handlers use it without a null check, so they rely
        /// on a scenario being connected when the grid raises them.
        /// </summary>
        private IHaulageCollectionsViewModel viewModel;

        #endregion

        #region Action delegates

        /// <summary>
        /// Adds to the view model's event, so assigning twice stacks handlers. This throws until
        /// OnConnectScenario has created the view model.
        /// </summary>
        public Action PreCollectionRemovalHandler { set { viewModel.PreCollectionRemoval += value; } }
        /// <summary>
        /// Works like PreCollectionRemovalHandler. Because each connect creates a new view model,
        /// handlers added here stay on the old view model and do not carry over to the next
        /// scenario.
        /// </summary>
        public Action PostCollectionRemovalHandler { set { viewModel.PostCollectionRemoval += value; } }

        #endregion

        #region Constructors and Destructors

        public HaulageCollectionsView()
        {
            InitializeComponent();
            // One helper serves the control's lifetime. Every view model created on connect shares
            // it, and the delete prompt uses it for default names.
            haulLineCollectionHelper = new HaulLineCollectionHelper();
            // Binds the type editor's lookup to the values of HaulLineCollection.Types, taking
            // display text from the given resource managers and culture.
            LookupControlUtils.SetEnumBindingSource(typeEditor, typeof(HaulLineCollection.Types), MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes the value in the grid's active cell editor to the bound collection, so a pending
        /// name or type edit reaches the data source without the user leaving the cell.
        /// </summary>
        internal void EndEdit()
        {
            gridView1.PostEditor();
        }

        #endregion

        #region Event handling methods

        protected override void OnConnectScenario()
        {
            // Each connect gets its own view model. The grid then shows that view model's
            // HaulLineCollections list, and the Delete button is worked out again for the new
            // rows.
            viewModel = new HaulageCollectionsViewModel(CurrentScenario, haulLineCollectionHelper);
            bindingSourceCollections.DataSource = viewModel.HaulLineCollections;
            UpdateToolbarButtons();
        }

        protected override void OnDisconnectScenario()
        {
            // Binding to the type keeps the grid's columns with no rows and releases the old
            // scenario's list.
            bindingSourceCollections.DataSource = typeof(HaulLineCollection);
            viewModel = null;
        }

        private void CommonListControls1_ActionAdd(object sender, EventArgs e)
        {
            // A new collection starts with a null name and the type enum's zero value.
            viewModel.AddHaulCollection(null, default(HaulLineCollection.Types));
        }

        /// <summary>
        /// Runs before the list control removes the row, and setting Cancel keeps the row. A
        /// HaulageGeometryReferenceException means haul routes still use the collection's lines;
        /// the message names only the first of those routes.
        /// </summary>
        private void CommonListControls1_ActionRemoving(object sender, CancelEventArgs e)
        {
            try
            {
                // With no focused collection row this is null, and it is passed on to the view
                // model unchanged.
                var haulageCollection = GetFocusedCollection();
                // ConfirmDeleteCollection is passed as a callback so the view model can prompt the
                // user. A false result cancels the row removal, so ActionRemoved does not run.
                if (!viewModel.CanDeleteCollection(haulageCollection, ConfirmDeleteCollection))
                {
                    e.Cancel = true;
                }
            }
            catch (HaulageGeometryReferenceException ex)
            {
                e.Cancel = true;
                // FirstOrDefault gives null when the route list is empty, and the dialog then gets
                // null for the route name.
                DX.VistaDialog.ShowFromXML(() => DialogResources.GeometryLineReferenced_CannotDeleteCollection,
                    ex.ItemName, ex.HaulRouteNameList.FirstOrDefault());
            }

        }

        /// <summary>
        /// The prompt text gets the collection's current name and the helper's default name for its
        /// type.
        /// </summary>
        private bool ConfirmDeleteCollection(HaulLineCollection haulageCollection)
        {
            // Only an explicit Yes confirms the delete. Any other answer keeps the collection.
            return DX.VistaDialog.ShowFromXML(() => DialogResources.HaulageCollection_ConfirmDelete, haulageCollection.Name, haulLineCollectionHelper.GetDefaultCollectionName(haulageCollection.CollectionType)) == DialogResult.Yes;
        }

        private void CommonListControls1_ActionRemoved(object sender, EventArgs e)
        {
            // Runs after the row has been removed, to complete the delete the view model approved
            // in ActionRemoving.
            viewModel.ConfirmPendingDelete();
            // The list has shrunk, and the focused row may now be a different collection, so the
            // Delete button's state has to be worked out again.
            UpdateToolbarButtons();
        }

        private void GridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateToolbarButtons();
            // The view model is null while no scenario is connected.
            if (viewModel != null)
                viewModel.SelectedHaulLineCollection = GetFocusedCollection();
        }

        private void GridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Whether removal is allowed depends on the whole selected set as well as the focused
            // row, so a selection change needs the same refresh as a focus change.
            UpdateToolbarButtons();
        }

        private void UpdateToolbarButtons()
        {
            // The view model is null while no scenario is connected.
            if (viewModel != null)
                commonListControls1.AllowEnableRemove = viewModel.IsCollectionRemovalEnabled(GetFocusedCollection(), GetSelectedCollections());
        }

        /// <summary>
        /// The grid asks for an editor cell by cell. A row handle that maps to no collection
        /// reaches CanEditCollection as null.
        /// </summary>
        private void GridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Rows the view model rejects get the read-only, unfocusable editor instead of the
            // column's own editor.
            if (!viewModel.CanEditCollection(GetCollectionAtIndex(e.RowHandle)))
                e.RepositoryItem = disabledEditor;
        }

        private void NameEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            HaulLineCollection collection = GetFocusedCollection();
            // With no focused row, the typed value is kept as is. A null value becomes an empty
            // string before EnsureUniqueName adjusts it for this collection.
            if (collection != null)
                e.Value = viewModel.EnsureUniqueName((e.Value ?? string.Empty).ToString(), collection);
        }

        private void TypeEditor_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancelling rejects the new type, and the cell keeps its previous one.
            if (!viewModel.CanChangeHaulLineCollectionType(GetFocusedCollection()))
                e.Cancel = true;
        }

        #endregion

        private HaulLineCollection GetFocusedCollection()
        {
            // GetRow gives null for a handle with no row, and the "as" cast in
            // GetCollectionAtIndex also turns any other kind of row into null, so callers must
            // handle null.
            return GetCollectionAtIndex(gridView1.FocusedRowHandle);
        }

        private HaulLineCollection GetCollectionAtIndex(int gridRowIndex)
        {
            return gridView1.GetRow(gridRowIndex) as HaulLineCollection;
        }

        private IEnumerable<HaulLineCollection> GetSelectedCollections()
        {
            // Rows that are not collections are dropped. ToList fixes the result before the grid
            // can change.
            return gridView1.GetSelectedRows().Select(GetCollectionAtIndex).Where(c => c != null).ToList();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private MineSched.UI.DX.Editors.RepositoryItemNameEdit nameEditor;
        private System.Windows.Forms.BindingSource bindingSourceCollections;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit typeEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit disabledEditor;

        /// <summary>
        /// The grid binds through bindingSourceCollections with Name and CollectionType columns.
        /// Sorting, filtering, grouping and column moving are turned off, so rows keep the list's
        /// order. The list control's Insert and Delete buttons raise ActionAdd, ActionRemoving and
        /// ActionRemove, which are wired to the handlers above. disabledEditor is read-only and
        /// cannot take focus, for rows that CustomRowCellEdit locks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulageCollectionsView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceCollections = new System.Windows.Forms.BindingSource();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameEditor = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.disabledEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bindingSourceCollections;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameEditor,
            this.typeEditor,
            this.disabledEditor});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // bindingSourceCollections
            // 
            this.bindingSourceCollections.DataSource = typeof(MineSched.Model.Haulage.HaulLineCollection);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colType});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.DisableMouseWheelInEditors = true;
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.IndicatorWidth = 30;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView1_CustomRowCellEdit);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView1_FocusedRowChanged);
            // 
            // colName
            // 
            this.colName.ColumnEdit = this.nameEditor;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            resources.ApplyResources(this.colName, "colName");
            // 
            // nameEditor
            // 
            resources.ApplyResources(this.nameEditor, "nameEditor");
            this.nameEditor.Name = "nameEditor";
            this.nameEditor.ValidateOnEnterKey = true;
            this.nameEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.NameEditor_ParseEditValue);
            // 
            // colType
            // 
            this.colType.ColumnEdit = this.typeEditor;
            this.colType.FieldName = "CollectionType";
            this.colType.Name = "colType";
            resources.ApplyResources(this.colType, "colType");
            // 
            // typeEditor
            // 
            resources.ApplyResources(this.typeEditor, "typeEditor");
            this.typeEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("typeEditor.Buttons"))))});
            this.typeEditor.Name = "typeEditor";
            this.typeEditor.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TypeEditor_EditValueChanging);
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowCommentsButton = false;
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            this.commonListControls1.AllowUserOrderButton = false;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Haulage collections";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowCaption = false;
            this.commonListControls1.ShowCopyButton = false;
            this.commonListControls1.ActionAdd += new System.EventHandler(this.CommonListControls1_ActionAdd);
            this.commonListControls1.ActionRemove += new System.EventHandler(this.CommonListControls1_ActionRemoved);
            this.commonListControls1.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.CommonListControls1_ActionRemoving);
            // 
            // disabledEditor
            // 
            this.disabledEditor.AllowFocused = false;
            this.disabledEditor.AllowMouseWheel = false;
            resources.ApplyResources(this.disabledEditor, "disabledEditor");
            this.disabledEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.disabledEditor.Name = "disabledEditor";
            this.disabledEditor.ReadOnly = true;
            // 
            // HaulageCollectionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "HaulageCollectionsView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
