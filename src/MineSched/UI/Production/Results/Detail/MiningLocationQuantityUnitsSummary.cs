/*
 * Binds a grid to the current scenario's location and quantity-unit settings list, and fills the
 * Location column's wildcard editor from the current schedule's mining locations. Connecting a
 * scenario sets the binding source, subscribes to the list's changes and picks which tab page to
 * show. Disconnecting clears the editor's fetcher, rebinds to the item type and unsubscribes.
 * UpdateVisibleControls shows the grid page while the list has entries and the notice page when it
 * is empty. The grid layout is saved and restored under one settings element.
 */
namespace MineSched.UI.Production.Results.Detail
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTab;
    using DevExpress.XtraTab.ViewInfo;
    using MineSched.Model;
    using MineSched.Model.Results;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Editors;
    using MineSched.UI.DX.Grids;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Xml.Linq;
    
    /// <summary>
    /// Edits the scenario's list of mining locations and the quantity unit each uses in Gantt chart
    /// exports.
    /// </summary>
    public class MiningLocationQuantityUnitsSummary : ScenarioAwareControl
    {
        /// <summary>
        /// Owns the binding source, which is created with this container, so Dispose releases it.
        /// </summary>
        private IContainer components;

        private MineSchedGridControl gridControlActivities;
        private MineSchedGridView gridViewActivities;

        private BindingSource msProjectLocationQuantiyUnitBindingSource;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private LabelControl labelNoActivities;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPageGrid;
        private XtraTabPage xtraTabPageLabel;
        private PanelControl panelControl1;
        private GridColumn colLocation;
        /// <summary>
        /// Editor for the Location column; its DataSourceFetcher is set only while a scenario is
        /// connected.
        /// </summary>
        private RepositoryItemWildcardEdit WildcardEditLocations;
        private GridColumn colQuantityUnit;


        public MiningLocationQuantityUnitsSummary()
        {
            this.InitializeComponent();

            // Headers are hidden because the tabs only switch between the grid and the empty-list
            // notice.
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        protected override void OnConnectScenario()
        {
            this.msProjectLocationQuantiyUnitBindingSource.DataSource = this.CurrentScenario.MSProjectSettings.MSProjectLocationQuantiyUnitSettings;
            // Subscribed per scenario and removed in OnDisconnectScenario; that must run while
            // CurrentScenario is still the same scenario, or this handler stays attached to the
            // old list.
            CurrentScenario.MSProjectSettings.MSProjectLocationQuantiyUnitSettings.ListChanged += MSProjectLocationQuantiyUnitSettings_ListChanged;
            // The lambda reads CurrentSchedule when the editor asks for locations, so the choices
            // follow the schedule current at that moment.
            this.WildcardEditLocations.DataSourceFetcher = () => this.CurrentSchedule.MiningLocations;
            // Needed for the first choice, since the designer selects the grid page; an empty list
            // would otherwise show an empty grid until its first change.
            this.UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            // Cleared so the editor keeps no lambda that reads CurrentSchedule while no scenario
            // is connected.
            this.WildcardEditLocations.DataSourceFetcher = null;
            // Binding to the item type rather than null keeps the grid's columns defined while no
            // scenario is connected.
            this.msProjectLocationQuantiyUnitBindingSource.DataSource = typeof (MSProjectLocationQuantiyUnit);
            CurrentScenario.MSProjectSettings.MSProjectLocationQuantiyUnitSettings.ListChanged -= MSProjectLocationQuantiyUnitSettings_ListChanged;
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // The key is shared with OnSaveSettings; renaming it in one place only means a saved
            // layout is never restored.
            var locationSetting = settings["GanttChartsLocationQualityUnitsGrid"];
            // Reads the "grid" child that OnSaveSettings writes under the same key.
            GridLayoutHelper.SetLayoutXML(gridViewActivities, locationSetting.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes a single "grid" child holding the layout XML, the shape that OnLoadSettings
            // reads back.
            settings.Set(
                   new XElement("GanttChartsLocationQualityUnitsGrid",
                       new XElement("grid", GridLayoutHelper.GetLayoutXML(gridViewActivities))));
        }

        private void MSProjectLocationQuantiyUnitSettings_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Every kind of list change recounts the list, so deleting the last row switches to
            // the notice page and adding one switches back.
            this.UpdateVisibleControls();
        }

        /// <summary>
        /// Runs when a scenario is connected and on each list change, so the grid/notice choice
        /// follows the current settings list.
        /// </summary>
        private void UpdateVisibleControls()
        {
            // A count of 0 selects the notice page; a count of 1 or more selects the grid page.
            bool hasActivities = CurrentScenario.MSProjectSettings.MSProjectLocationQuantiyUnitSettings.Count > 0;
            XtraTabControlHelper.ChooseActivePage(this.xtraTabControl1, this.xtraTabPageGrid, this.xtraTabPageLabel, hasActivities);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container-owned components before the base control disposes its own.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The binding source starts bound to the item type. The Location column uses the wildcard
        /// editor with natural sorting and without the "nothing" wildcard. The grid turns off
        /// sorting, grouping, filtering and column moving, and turns on multi-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiningLocationQuantityUnitsSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControlActivities = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.msProjectLocationQuantiyUnitBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewActivities = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WildcardEditLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colQuantityUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.labelNoActivities = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLabel = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msProjectLocationQuantiyUnitBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WildcardEditLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGrid.SuspendLayout();
            this.xtraTabPageLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlActivities
            // 
            this.gridControlActivities.DataSource = this.msProjectLocationQuantiyUnitBindingSource;
            resources.ApplyResources(this.gridControlActivities, "gridControlActivities");
            this.gridControlActivities.MainView = this.gridViewActivities;
            this.gridControlActivities.Name = "gridControlActivities";
            this.gridControlActivities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.WildcardEditLocations});
            this.helpProviderComponent.SetShowHelp(this.gridControlActivities, ((bool)(resources.GetObject("gridControlActivities.ShowHelp"))));
            this.gridControlActivities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewActivities});
            // 
            // msProjectLocationQuantiyUnitBindingSource
            // 
            this.msProjectLocationQuantiyUnitBindingSource.DataSource = typeof(MineSched.Model.Results.MSProjectLocationQuantiyUnit);
            // 
            // gridViewActivities
            // 
            this.gridViewActivities.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewActivities.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewActivities.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewActivities.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewActivities.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewActivities.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewActivities.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewActivities.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewActivities.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewActivities.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLocation,
            this.colQuantityUnit});
            this.gridViewActivities.CommonControls = this.commonListControls1;
            this.gridViewActivities.GridControl = this.gridControlActivities;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewActivities.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewActivities.IndicatorWidth = 32;
            this.gridViewActivities.Name = "gridViewActivities";
            this.gridViewActivities.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewActivities.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewActivities.OptionsCustomization.AllowFilter = false;
            this.gridViewActivities.OptionsCustomization.AllowGroup = false;
            this.gridViewActivities.OptionsCustomization.AllowSort = false;
            this.gridViewActivities.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewActivities.OptionsSelection.MultiSelect = true;
            this.gridViewActivities.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewActivities.OptionsView.ShowGroupPanel = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.ColumnEdit = this.WildcardEditLocations;
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";

            // 
            // WildcardEditLocations
            // 
            resources.ApplyResources(this.WildcardEditLocations, "WildcardEditLocations");
            this.WildcardEditLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("WildcardEditLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("WildcardEditLocations.Buttons1"))), resources.GetString("WildcardEditLocations.Buttons2"), ((int)(resources.GetObject("WildcardEditLocations.Buttons3"))), ((bool)(resources.GetObject("WildcardEditLocations.Buttons4"))), ((bool)(resources.GetObject("WildcardEditLocations.Buttons5"))), ((bool)(resources.GetObject("WildcardEditLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("WildcardEditLocations.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("WildcardEditLocations.Buttons8"), null, null, ((bool)(resources.GetObject("WildcardEditLocations.Buttons9"))))});
            this.WildcardEditLocations.Name = "WildcardEditLocations";
            this.WildcardEditLocations.ShowWildcardNothing = false;
            this.WildcardEditLocations.SortedNatural = true;
            // 
            // colQuantityUnit
            // 
            resources.ApplyResources(this.colQuantityUnit, "colQuantityUnit");
            this.colQuantityUnit.FieldName = "QuantityUnit";
            this.colQuantityUnit.Name = "colQuantityUnit";
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Work units";
            this.commonListControls1.Name = "commonListControls1";
            //
            // labelNoActivities
            // 
            this.labelNoActivities.AllowDrop = true;
            resources.ApplyResources(this.labelNoActivities, "labelNoActivities");
            this.labelNoActivities.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelNoActivities.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelNoActivities.Appearance.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelNoActivities.Appearance.Options.UseBackColor = true;
            this.labelNoActivities.Appearance.Options.UseFont = true;
            this.labelNoActivities.Appearance.Options.UseForeColor = true;
            this.labelNoActivities.Appearance.Options.UseTextOptions = true;
            this.labelNoActivities.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoActivities.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelNoActivities.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelNoActivities.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNoActivities.LookAndFeel.UseWindowsXPTheme = true;
            this.labelNoActivities.Name = "labelNoActivities";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGrid;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGrid,
            this.xtraTabPageLabel});
            this.xtraTabPageGrid.Controls.Add(this.gridControlActivities);
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            resources.ApplyResources(this.xtraTabPageGrid, "xtraTabPageGrid");
            this.xtraTabPageLabel.Controls.Add(this.panelControl1);
            this.xtraTabPageLabel.Name = "xtraTabPageLabel";
            resources.ApplyResources(this.xtraTabPageLabel, "xtraTabPageLabel");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelNoActivities);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // MiningLocationQuantityUnitsSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "MiningLocationQuantityUnitsSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msProjectLocationQuantiyUnitBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WildcardEditLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            this.xtraTabPageLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
