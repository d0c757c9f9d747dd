/*
 * Shows the segments of the current haul route in a DevExpress grid and lets the user append or
 * remove segments through the button bar above it. A subclass supplies the HaulPathType, and
 * ConnectHaulageProvider must run before the deferred initialization. That initialization builds
 * the view model with two callbacks, which queue rebinding and button-state refreshes on
 * ActionQueue. Rebinding points the grid at the view model's segments and the lookup at its
 * offered haul lines, or at empty typed sources when there is no current haul route. Grid events
 * restrict editing to the last row's haul line, and a syncronizer links grid and canvas selection
 * until the canvas disconnects.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Logic;
using MineSched.UI.Development;
using System.Xml.Linq;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// Makes the control available in the Visual Studio toolbox so it can be placed on other
    /// designer surfaces.
    /// </summary>
    [ToolboxItem(true)]
    public class HaulRouteSegmentView : DevelopmentPanel
    {
        /// <summary>
        /// Upper bound on the number of selected rows for one delete; a larger selection shows an
        /// error and removes nothing.
        /// </summary>
        private const int MaxDeleteRecords = 10000;

        /// <summary>
        /// Set only by ConnectHaulageProvider; both the view model constructor and
        /// UpdateBindingForHaulRoute read it, so it must be assigned before deferred
        /// initialization.
        /// </summary>
        private IHaulageProvider haulageProvider;
        /// <summary>
        /// Null until OnDeferredAfterInitialized, which is why the button handlers and
        /// UpdateEnabledControls test ViewModel for null.
        /// </summary>
        private IHaulRouteSegmentViewModel viewModel;
        /// <summary>
        /// Null before initialization and again after the canvas disconnects.
        /// </summary>
        private HaulageViewCanvasSelectionSyncronizer syncronizer;

        private System.ComponentModel.IContainer components;
        private CommonListControls commonListControls1;
        private System.Windows.Forms.BindingSource bindingSourceSegments;
        private GridColumn colLookupSegmentName;
        /// <summary>
        /// Feeds the choices shown by segmentLookUpEdit; its DataSource is swapped whenever the
        /// view model's offered haul lines may have changed.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit segmentLookUpEdit;
        /// <summary>
        /// Read-only, non-focusable editor used for the segment name on every row except the last.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit disabledEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit distanceEditor;
        private MineSchedGridView gridView;
        private GridColumn colSegmentName;
        private GridColumn colLength;
        private GridColumn colTotalLength;
        private MineSchedGridControl gridControl;

        public HaulRouteSegmentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subclasses must override this; the base getter throws, and it is read when the view
        /// model is created.
        /// </summary>
        public virtual HaulPathType HaulPathType
        {
            get { throw new NotImplementedException("All subclasses must override property HaulPathType."); }
        }

        public IHaulRouteSegmentViewModel ViewModel
        {
            get { return viewModel; }
        }

        protected CommonListControls CommonListControls
        {
            get { return commonListControls1; }
        }

        /// <summary>
        /// The view model and syncronizer are built here rather than in the constructor because
        /// they need the haulage provider and canvas, which are connected after construction. The
        /// view model gets the queue methods as callbacks so its changes run through ActionQueue.
        /// </summary>
        protected override void OnDeferredAfterInitialized()
        {
            // Create the view model
            viewModel = new HaulRouteSegmentViewModel(HaulPathType, haulageProvider, QueueUpdateBindingForHaulRoute, QueueUpdateEnabledControls);

            // Create the syncronizer       
            syncronizer = new HaulageViewCanvasSelectionSyncronizer(viewModel, Canvas, gridView);

            // Trigger first initialization
            QueueUpdateBindingForHaulRoute();
            // The binding refresh is queued first; it queues a further enabled-controls update of
            // its own after the sources are swapped.
            QueueUpdateEnabledControls();
        }

        /// <summary>
        /// The syncronizer links the grid and canvas selections; it is disposed and cleared when
        /// the canvas disconnects so it stops reacting to a canvas no longer shown.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();
            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes one element named after the control, holding a grid child and a
            // commonListControls child; OnLoadSettings reads back the same names.
            settings.Set(new XElement(Name,
                new XElement("grid", GridLayoutHelper.GetLayoutXML(gridView)),
                new XElement("commonListControls", commonListControls1.GetLayoutXML())));
        }

        /// <summary>
        /// Layout is only restored when a node saved under this control's Name exists; otherwise
        /// the designer defaults stay.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement settingsNode = settings[Name];
            if (settingsNode != null)
            {
                commonListControls1.SetLayoutXML(settingsNode.Element("commonListControls"));
                GridLayoutHelper.SetLayoutXML(gridView, settingsNode.Element("grid"));
            }
        }

        private void QueueUpdateBindingForHaulRoute()
        {
            ActionQueue.Add(UpdateBindingForHaulRoute);
        }

        private void QueueUpdateEnabledControls()
        {
            ActionQueue.Add(UpdateEnabledControls);
        }

        /// <summary>
        /// Both flags are false until the view model exists, so Insert and Delete stay disabled
        /// during start-up.
        /// </summary>
        protected virtual void UpdateEnabledControls()
        {
            commonListControls1.AllowEnableAdd = ViewModel != null && ViewModel.CanAddSegment;
            commonListControls1.AllowEnableRemove = ViewModel != null && ViewModel.CanRemoveSegment;
            // Makes the grid reread the bound segments, so derived columns such as Length and
            // TotalLength show the view model's current values.
            gridView.RefreshData();
        }

        private void CommonListControls1_ActionAdd(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.AddSegment();
                // The lookup source is reassigned after each add or remove so the picker reflects
                // the haul lines the view model now offers for the new last segment.
                bindingSourceLookupEdit.DataSource = ViewModel.LookupHaulLines;
                QueueUpdateEnabledControls();
            }
        }

        private void CommonListControls1_ActionRemove(object sender, EventArgs e)
        {
            // Nothing happens unless the view model exists and the user answers Yes.
            if (ViewModel != null && DialogResult.Yes == VistaDialog.ShowFromXML(() => DialogResources.HaulRouteSegment_ConfirmDelete))
            {
                // The count check runs after the confirmation dialog, so the user confirms before
                // learning the selection is too large to delete.
                if (gridView.SelectedRowsCount > MaxDeleteRecords)
                {
                    // Shows the error and returns without touching the view model.
                    VistaDialog.ShowError(
                        Localizer.Format(() => Resources.HaulRouteSegment_TooManageRecords_ToDelete_Caption),
                        Localizer.Format(() => Resources.HaulRouteSegment_TooManageRecords_ToDelete_Message));
                    return;
                }

                // The array is empty when no row is selected, and then nothing is removed.
                int[] selectedIndexes = GridHelper.GetSelectedListIndexes(gridView);

                // Only the first selected list index is passed to the view model, even when
                // several rows are selected; the view model decides how many segments that
                // removes.
                if (selectedIndexes.Any())
                {
                    ViewModel.RemoveSegments(selectedIndexes.First());
                    bindingSourceLookupEdit.DataSource = ViewModel.LookupHaulLines;
                    QueueUpdateEnabledControls();
                }
            }
        }

        internal void ConnectHaulageProvider(IHaulageProvider provider)
        {
            // Only stores the reference; a view model that already exists keeps the provider it
            // was built with.
            haulageProvider = provider;
        }

        private void UpdateBindingForHaulRoute()
        {
            // Pending edits in the grid are committed before the data source is swapped, so a
            // half-typed value is not lost or applied to the wrong list.
            if (IsInitialized && CurrentScenario != null)
            {
                gridView.PostEditor();
            }

            // With no current haul route, or before the view model exists, the sources are set to
            // types alone, so the grid keeps its columns but shows no rows.
            if (haulageProvider.HaulRouteProvider.HasCurrentHaulRoute && ViewModel != null)
            {
                bindingSourceSegments.DataSource = ViewModel.Segments;
                bindingSourceLookupEdit.DataSource = ViewModel.LookupHaulLines;
            }
            else
            {
                bindingSourceSegments.DataSource = typeof(HaulRouteSegment);
                bindingSourceLookupEdit.DataSource = typeof(HaulLine);
            }

            // Button state depends on the bound data, so it is refreshed after every rebind.
            QueueUpdateEnabledControls();
        }

        /// <summary>
        /// Only the last row gets the lookup editor, so only the final segment's haul line can be
        /// picked; earlier rows use the read-only editor and show the haul line's name. RowCount -
        /// 1 is -1 on an empty grid, which matches no row handle.
        /// </summary>
        private void GridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // With four rows this is 3, so only row handle 3 gets the lookup. Sorting and grouping
            // are turned off in the designer, so row handles follow list order.
            int lastRowIndex = gridView.RowCount - 1;

            if (e.Column == this.colSegmentName)
            {
                e.RepositoryItem = e.RowHandle == lastRowIndex ? this.segmentLookUpEdit : this.disabledEditor;
            }
        }

        private void HaulLineEditor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Values that are not a HaulLine, such as null, keep the editor's default text.
            HaulLine haulLine = e.Value as HaulLine;
            if (haulLine != null)
            {
                e.DisplayText = haulLine.Name;
            }
        }

        /// <summary>
        /// Companion to the per-row editor choice: cancelling here keeps the editor from opening on
        /// any row but the last, even if focus lands there by keyboard.
        /// </summary>
        private void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // With three rows only handle 2 may edit the segment name; handles 0 and 1 are
            // cancelled. Other columns are not affected by this check.
            int lastRowIndex = gridView.RowCount - 1;

            // Don't show the segment name editor unless the last row is selected.
            if (gridView.FocusedColumn == this.colSegmentName
                && gridView.FocusedRowHandle != lastRowIndex)
            {
                e.Cancel = true;
            }
        }

        private void SegmentLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Action the bound value change immediately without waiting for _focus leave_.
            gridView.PostEditor();
        }

        /// <summary>
        /// Moving focus changes which row is last-selected, which can change whether removal is
        /// allowed.
        /// </summary>
        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            QueueUpdateEnabledControls();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns both binding sources, which were constructed with it, so
            // disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. colSegmentName binds to the HaulLine property with the lookup as its
        /// default editor, and CustomRowCellEdit replaces that editor per row. Multi-select is on,
        /// while sorting, grouping, filtering and column moving are off. Length and TotalLength
        /// cannot be edited. The button bar shows only Insert and Delete and is docked above the
        /// grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx activeColumnAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx cellValueAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx inactiveColumnAppearance = new DevExpress.Utils.AppearanceObjectEx();
            this.commonListControls1 = new CommonListControls();
            this.bindingSourceSegments = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceLookupEdit = new System.Windows.Forms.BindingSource(this.components);
            this.colLookupSegmentName = new GridColumn();
            this.segmentLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.disabledEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.distanceEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridView = new MineSchedGridView();
            this.colSegmentName = new GridColumn();
            this.colLength = new GridColumn();
            this.colTotalLength = new GridColumn();
            this.gridControl = new MineSchedGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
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
            this.commonListControls1.Caption = "Segments";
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
            this.commonListControls1.ActionRemove += new System.EventHandler(this.CommonListControls1_ActionRemove);
            // 
            // bindingSourceSegments
            // 
            this.bindingSourceSegments.DataSource = typeof(HaulRouteSegment);
            // 
            // bindingSourceLookupEdit
            // 
            this.bindingSourceLookupEdit.DataSource = typeof(HaulLine);
            // 
            // colLookupSegmentName
            // 
            this.colLookupSegmentName.FieldName = "Name";
            this.colLookupSegmentName.Name = "colLookupSegmentName";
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
            // disabledEditor
            // 
            this.disabledEditor.AllowFocused = false;
            this.disabledEditor.AutoHeight = false;
            this.disabledEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.disabledEditor.Name = "disabledEditor";
            this.disabledEditor.ReadOnly = true;
            this.disabledEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.HaulLineEditor_CustomDisplayText);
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
            // gridView
            // 
            this.gridView.ActiveColumnStyleAppearance = activeColumnAppearance;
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
            cellValueAppearance.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            cellValueAppearance.Options.UseForeColor = true;
            this.gridView.CellValueDefaultAppearance = cellValueAppearance;
            this.gridView.Columns.AddRange(new GridColumn[] {
            this.colSegmentName,
            this.colLength,
            this.colTotalLength});
            this.gridView.CommonControls = this.commonListControls1;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControl;
            inactiveColumnAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            inactiveColumnAppearance.ForeColor = System.Drawing.Color.Gray;
            inactiveColumnAppearance.Options.UseBackColor = true;
            inactiveColumnAppearance.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = inactiveColumnAppearance;
            this.gridView.Name = "gridView";
            this.gridView.IndicatorWidth = 30;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.GridView1_CustomRowCellEdit);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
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
            // colLength
            // 
            this.colLength.Caption = "Length";
            this.colLength.DisplayFormat.FormatString = "n2";
            this.colLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.AllowEdit = false;
            this.colLength.OptionsColumn.ReadOnly = true;
            this.colLength.Visible = true;
            this.colLength.VisibleIndex = 1;
            // 
            // colTotalLength
            // 
            this.colTotalLength.Caption = "Total length";
            this.colTotalLength.DisplayFormat.FormatString = "n2";
            this.colTotalLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalLength.FieldName = "TotalLength";
            this.colTotalLength.Name = "colTotalLength";
            this.colTotalLength.OptionsColumn.AllowEdit = false;
            this.colTotalLength.Visible = true;
            this.colTotalLength.VisibleIndex = 2;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSourceSegments;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.segmentLookUpEdit,
            this.disabledEditor,
            this.distanceEditor});
            this.gridControl.Size = new System.Drawing.Size(345, 397);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            // 
            // HaulRouteSegmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.commonListControls1);
            this.Name = "HaulRouteSegmentView";
            this.Size = new System.Drawing.Size(345, 421);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
