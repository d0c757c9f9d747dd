/*
 * Shows the current development's manual connections in an editable grid, where the primary and
 * secondary headings are picked from a lookup of the design's headings sorted by name. Connecting
 * a scenario binds the grid and the lookup to the current development and sorts rows by primary
 * heading, then by distance along it. Disconnecting binds both back to bare types and removes the
 * list-change handler. While a canvas is connected, picking a manual connection there selects its
 * row in the grid.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model.Development;
using MineSched.UI.DX.Grids;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using System;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Control capable of editing the <see cref="DevelopmentList.ManualConnections"/>.
    /// </summary>
    public class SimpleHeadingConnectionList : SequencesPanel
    {
        private System.ComponentModel.IContainer components;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private MineSched.UI.DX.Grids.MineSchedGridControl manualConnectionsGrid;
        private MineSched.UI.DX.Grids.MineSchedGridView manualConnectionsGridView;
        private System.Windows.Forms.BindingSource bindingSourceManualConnections;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimary;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimaryDistanceAlong;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondary;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemHeadings;
        private System.Windows.Forms.BindingSource bindingSourceHeadings;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemComments;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleHeadingConnectionList()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the grid view and list controls passed here
            // are created there.
            InitializeSequencesPanel(manualConnectionsGridView, commonListControls);
        }

        /// <summary>
        /// A new development is being connected.
        /// </summary>
        protected override void OnConnectScenario()
        {
            base.OnConnectScenario();
            // This subscription is removed in OnDisconnectScenario, so connect and disconnect
            // calls need to pair up.
            CurrentDevelopment.ManualConnections.ListChanged += SimpleConnections_ListChanged;
            bindingSourceManualConnections.DataSource = CurrentDevelopment.ManualConnections;
            bindingSourceHeadings.DataSource = CurrentDevelopment.Design.HeadingsSortedByName;

            // Clearing first keeps the sort entries from piling up when a scenario is connected
            // more than once.
            manualConnectionsGridView.SortInfo.Clear();
            manualConnectionsGridView.SortInfo.AddRange(new[] {
                new GridColumnSortInfo(colPrimary, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridColumnSortInfo(colPrimaryDistanceAlong, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            // Limits the best-fit width measurement to the first 1000 rows.
            manualConnectionsGridView.BestFitMaxRowCount = 1000;
            manualConnectionsGridView.BestFitColumns();
        }

        /// <summary>
        /// A development is being disconnected.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            base.OnDisconnectScenario();
            CurrentDevelopment.ManualConnections.ListChanged -= SimpleConnections_ListChanged;
            // Binding to a type keeps the column schema but drops the grid's reference to the
            // development's list.
            bindingSourceManualConnections.DataSource = typeof(MineSched.Model.Development.ManualConnection);
            bindingSourceHeadings.DataSource = typeof(MineSched.Model.Development.Heading[]);
        }

        /// <summary>
        /// Listen to the canvas events.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            base.OnConnectCanvas();
            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
        }

        /// <summary>
        /// Disconnect from the canvas events.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
        }

        /// <summary>
        /// Currently empty, but it stays subscribed for as long as a scenario is connected.
        /// </summary>
        private void SimpleConnections_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            if (Canvas != null)
            {
                // Only the first selected ManualConnection is used; selected objects of other
                // types are ignored.
                var selection = ((object[])Selection.SelectedObjects).OfType<ManualConnection>().FirstOrDefault();
                if (selection != null)
                {
                    // The view allows multi-select, so without this call rows selected earlier
                    // would stay selected.
                    manualConnectionsGridView.ClearSelection();
                    // The view is sorted, so a row's position need not match its list position.
                    // GetRowHandle maps the list index to the row actually displayed.
                    var rowHandle = manualConnectionsGridView.GetRowHandle(CurrentDevelopment.ManualConnections.IndexOf(selection));
                    manualConnectionsGridView.SelectRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// Cleanup the resources.
        /// </summary>
        /// <param name="disposing">Is Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding sources and image list that were created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// colActive is shown first with an icon caption, and two format conditions on it draw
        /// inactive rows in grey.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleHeadingConnectionList));
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls = new MineSched.UI.DX.CommonListControls();
            this.manualConnectionsGrid = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceManualConnections = new System.Windows.Forms.BindingSource(this.components);
            this.manualConnectionsGridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colPrimary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHeadings = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceHeadings = new System.Windows.Forms.BindingSource(this.components);
            this.colPrimaryDistanceAlong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualConnectionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceManualConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualConnectionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            this.colActive.FieldName = "Active";
            this.colActive.ImageIndex = 0;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 0;
            this.colActive.Width = 33;
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls.Caption = "Manual Connections";
            this.commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls.Location = new System.Drawing.Point(0, 0);
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.Size = new System.Drawing.Size(306, 55);
            this.commonListControls.TabIndex = 0;
            // 
            // manualConnectionsGrid
            // 
            this.manualConnectionsGrid.DataSource = this.bindingSourceManualConnections;
            this.manualConnectionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualConnectionsGrid.Location = new System.Drawing.Point(0, 63);
            this.manualConnectionsGrid.MainView = this.manualConnectionsGridView;
            this.manualConnectionsGrid.Name = "manualConnectionsGrid";
            this.manualConnectionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHeadings,
            this.repositoryItemComments});
            this.manualConnectionsGrid.Size = new System.Drawing.Size(306, 394);
            this.manualConnectionsGrid.TabIndex = 1;
            this.manualConnectionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.manualConnectionsGridView});
            // 
            // bindingSourceManualConnections
            // 
            this.bindingSourceManualConnections.DataSource = typeof(MineSched.Model.Development.ManualConnection);
            // 
            // manualConnectionsGridView
            // 
            this.manualConnectionsGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.manualConnectionsGridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.manualConnectionsGridView.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.manualConnectionsGridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.manualConnectionsGridView.Appearance.Empty.Options.UseBackColor = true;
            this.manualConnectionsGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.manualConnectionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.manualConnectionsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.manualConnectionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.manualConnectionsGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.manualConnectionsGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.manualConnectionsGridView.CellValueDefaultAppearance = appearanceObjectEx2;
            this.manualConnectionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPrimary,
            this.colPrimaryDistanceAlong,
            this.colSecondary,
            this.colActive,
            this.colComments});
            this.manualConnectionsGridView.CommonControls = this.commonListControls;
            this.manualConnectionsGridView.DisableMouseWheelInEditors = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.manualConnectionsGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.manualConnectionsGridView.GridControl = this.manualConnectionsGrid;
            this.manualConnectionsGridView.Images = this.imageList;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.manualConnectionsGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.manualConnectionsGridView.IndicatorWidth = 30;
            this.manualConnectionsGridView.Name = "manualConnectionsGridView";
            this.manualConnectionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.manualConnectionsGridView.OptionsCustomization.AllowFilter = false;
            this.manualConnectionsGridView.OptionsCustomization.AllowGroup = false;
            this.manualConnectionsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.manualConnectionsGridView.OptionsFilter.AllowFilterEditor = false;
            this.manualConnectionsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.manualConnectionsGridView.OptionsSelection.MultiSelect = true;
            this.manualConnectionsGridView.OptionsView.ColumnAutoWidth = false;
            this.manualConnectionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.manualConnectionsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colPrimary
            // 
            this.colPrimary.Caption = "Primary Heading";
            this.colPrimary.ColumnEdit = this.repositoryItemHeadings;
            this.colPrimary.FieldName = "Primary";
            this.colPrimary.Name = "colPrimary";
            this.colPrimary.OptionsFilter.AllowAutoFilter = false;
            this.colPrimary.OptionsFilter.AllowFilter = false;
            this.colPrimary.Visible = true;
            this.colPrimary.VisibleIndex = 1;
            this.colPrimary.Width = 100;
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
            // bindingSourceHeadings
            // 
            this.bindingSourceHeadings.DataSource = typeof(MineSched.Model.Development.Heading);
            // 
            // colPrimaryDistanceAlong
            // 
            this.colPrimaryDistanceAlong.Caption = "Length";
            this.colPrimaryDistanceAlong.DisplayFormat.FormatString = "N3";
            this.colPrimaryDistanceAlong.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPrimaryDistanceAlong.FieldName = "PrimaryDistanceAlong";
            this.colPrimaryDistanceAlong.Name = "colPrimaryDistanceAlong";
            this.colPrimaryDistanceAlong.OptionsFilter.AllowAutoFilter = false;
            this.colPrimaryDistanceAlong.OptionsFilter.AllowFilter = false;
            this.colPrimaryDistanceAlong.Visible = true;
            this.colPrimaryDistanceAlong.VisibleIndex = 2;
            this.colPrimaryDistanceAlong.Width = 57;
            // 
            // colSecondary
            // 
            this.colSecondary.Caption = "Secondary Heading";
            this.colSecondary.ColumnEdit = this.repositoryItemHeadings;
            this.colSecondary.FieldName = "Secondary";
            this.colSecondary.Name = "colSecondary";
            this.colSecondary.OptionsFilter.AllowAutoFilter = false;
            this.colSecondary.OptionsFilter.AllowFilter = false;
            this.colSecondary.Visible = true;
            this.colSecondary.VisibleIndex = 3;
            this.colSecondary.Width = 57;
            // 
            // colComments
            // 
            this.colComments.ColumnEdit = this.repositoryItemComments;
            this.colComments.FieldName = "Comments";
            this.colComments.ImageIndex = 1;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsFilter.AllowAutoFilter = false;
            this.colComments.OptionsFilter.AllowFilter = false;
            this.colComments.Width = 62;
            // 
            // repositoryItemComments
            // 
            this.repositoryItemComments.AutoHeight = false;
            this.repositoryItemComments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComments.Name = "repositoryItemComments";
            this.repositoryItemComments.ShowIcon = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Active16.png");
            this.imageList.Images.SetKeyName(1, "Comment16.png");
            // 
            // SimpleHeadingConnectionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.manualConnectionsGrid);
            this.Controls.Add(this.commonListControls);
            this.Name = "SimpleHeadingConnectionList";
            this.Size = new System.Drawing.Size(306, 457);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualConnectionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceManualConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualConnectionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
