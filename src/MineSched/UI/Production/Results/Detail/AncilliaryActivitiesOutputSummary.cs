/*
 * Shows the scenario's MS Project output activities in a grid, where Name is read-only and Prefix
 * and Suffix can be edited, or a message page when there are no activities. Connecting a scenario
 * binds the grid to the scenario's output list, listens to the schedule's activity definitions and
 * rebuilds the list. Each later definition change rebuilds it again and picks the visible page.
 * Disconnecting undoes the binding and the listener, so connect and disconnect must come in pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Results;
using MineSched.UI.DX;

namespace MineSched.UI.Production.Results.Detail
{
    public class AncilliaryActivitiesOutputSummary : ScenarioAwareControl
    {
        private System.ComponentModel.IContainer components;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlActivities;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewActivities;
        private DevExpress.XtraGrid.Columns.GridColumn colActivity;
        private DevExpress.XtraGrid.Columns.GridColumn colPrefix;
        private DevExpress.XtraGrid.Columns.GridColumn colSuffix;
        private System.Windows.Forms.BindingSource activitiesOutputPropertiesBindingSource;
        private CommonListControls commonListControls1;
        private LabelControl labelNoActivities;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGrid;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabel;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        public AncilliaryActivitiesOutputSummary()
            : base()
        {
            this.InitializeComponent();
            // With the headers hidden, the two pages act as alternative views that only
            // UpdateVisibleControls switches between, and the user cannot pick one.
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            // Sets the starting page from the schedule that is current at construction; with no
            // schedule, the label page is chosen.
            UpdateVisibleControls();
        }

        protected override void OnConnectScenario()
        {
            this.activitiesOutputPropertiesBindingSource.DataSource = this.CurrentScenario.MSProjectSettings.MSProjectOutputActivities;
            this.CurrentSchedule.ActivitySetup.Activities.ListChanged += new ListChangedEventHandler(ActivityDefinitions_ListChanged);
            this.UpdateMSProjectActivitiesList();
        }

        protected override void OnDisconnectScenario()
        {
            // Pointing the binding source at the item type drops the scenario's list but keeps the
            // grid's columns bound to MSProjectOutputActivity properties.
            this.activitiesOutputPropertiesBindingSource.DataSource = typeof(MSProjectOutputActivity);
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added on connect; without it the old schedule's list would keep calling into
            // this control.
            this.CurrentSchedule.ActivitySetup.Activities.ListChanged -= new ListChangedEventHandler(ActivityDefinitions_ListChanged);
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var layout = settings["GanttChartsActivitiesOutputGrid"];
            MineSched.UI.DX.Grids.GridLayoutHelper.SetLayoutXML(this.gridViewActivities, layout.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new System.Xml.Linq.XElement("GanttChartsActivitiesOutputGrid",
                new System.Xml.Linq.XElement("grid", MineSched.UI.DX.Grids.GridLayoutHelper.GetLayoutXML(this.gridViewActivities))));
        }

        void ActivityDefinitions_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            UpdateMSProjectActivitiesList();
        }

        private void UpdateMSProjectActivitiesList()
        {
            // Without a schedule the rebuild is skipped and only the visible page is refreshed.
            if (CurrentSchedule != null)
            {
                MSProjectOutputHelper.RebuildMSProjectActivitiesList(CurrentScenario);
            }

            UpdateVisibleControls();
        }

        private void UpdateVisibleControls()
        {
            // The label page is chosen when no schedule is current or its activity list is empty;
            // a schedule with 3 activities shows the grid page instead.
            var showLabel = CurrentSchedule == null || CurrentSchedule.ActivitySetup.Activities.Count() == 0;
            MineSched.UI.DX.XtraTabControlHelper.ChooseActivePage(
                  this.xtraTabControl1, this.xtraTabPageLabel, this.xtraTabPageGrid, showLabel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources need to be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// This method is used by the designer to initialize components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AncilliaryActivitiesOutputSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.gridControlActivities = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.activitiesOutputPropertiesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewActivities = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colActivity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrefix = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuffix = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.labelNoActivities = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLabel = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesOutputPropertiesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActivities)).BeginInit();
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
            this.gridControlActivities.DataSource = this.activitiesOutputPropertiesBindingSource;
            resources.ApplyResources(this.gridControlActivities, "gridControlActivities");
            this.gridControlActivities.MainView = this.gridViewActivities;
            this.gridControlActivities.Name = "gridControlActivities";
            this.helpProviderComponent.SetShowHelp(this.gridControlActivities, ((bool)(resources.GetObject("gridControlActivities.ShowHelp"))));
            this.gridControlActivities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewActivities});
            // 
            // activitiesOutputPropertiesBindingSource
            // 
            this.activitiesOutputPropertiesBindingSource.DataSource = typeof(MineSched.Model.Results.MSProjectOutputActivity);
            // 
            // gridViewActivities
            // 
            this.gridViewActivities.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewActivities.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActivities.Appearance.Empty.BackColor")));
            this.gridViewActivities.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActivities.Appearance.Empty.BackColor2")));
            this.gridViewActivities.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActivities.Appearance.Empty.GradientMode")));
            this.gridViewActivities.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActivities.Appearance.FocusedRow.BackColor")));
            this.gridViewActivities.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActivities.Appearance.HideSelectionRow.BackColor")));
            this.gridViewActivities.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewActivities.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActivities.Appearance.SelectedRow.BackColor")));
            this.gridViewActivities.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewActivities.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewActivities.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActivity,
            this.colPrefix,
            this.colSuffix});
            this.gridViewActivities.CommonControls = null;
            this.gridViewActivities.DisableMouseWheelInEditors = true;
            this.gridViewActivities.GridControl = this.gridControlActivities;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewActivities.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewActivities.IndicatorWidth = 32;
            this.gridViewActivities.Name = "gridViewActivities";
            this.gridViewActivities.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewActivities.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewActivities.OptionsCustomization.AllowFilter = false;
            this.gridViewActivities.OptionsCustomization.AllowGroup = false;
            this.gridViewActivities.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewActivities.OptionsCustomization.AllowSort = false;
            this.gridViewActivities.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewActivities.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewActivities.OptionsSelection.MultiSelect = true;
            this.gridViewActivities.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewActivities.OptionsView.ShowGroupPanel = false;
            // 
            // colActivity
            // 
            resources.ApplyResources(this.colActivity, "colActivity");
            this.colActivity.FieldName = "Name";
            this.colActivity.Name = "colActivity";
            this.colActivity.OptionsColumn.AllowEdit = false;
            // 
            // colPrefix
            // 
            resources.ApplyResources(this.colPrefix, "colPrefix");
            this.colPrefix.FieldName = "Prefix";
            this.colPrefix.Name = "colPrefix";
            // 
            // colSuffix
            // 
            resources.ApplyResources(this.colSuffix, "colSuffix");
            this.colSuffix.FieldName = "Suffix";
            this.colSuffix.Name = "colSuffix";
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Ancilliary activities";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowAddButton = false;
            this.commonListControls1.ShowCopyButton = false;
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            this.commonListControls1.ShowRemoveButton = false;
            // 
            // labelNoActivities
            // 
            this.labelNoActivities.AllowDrop = true;
            resources.ApplyResources(this.labelNoActivities, "labelNoActivities");
            this.labelNoActivities.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNoActivities.Appearance.BackColor")));
            this.labelNoActivities.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNoActivities.Appearance.Font")));
            this.labelNoActivities.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNoActivities.Appearance.ForeColor")));
            this.labelNoActivities.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoActivities.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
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
            // 
            // xtraTabPageGrid
            // 
            this.xtraTabPageGrid.Controls.Add(this.gridControlActivities);
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            resources.ApplyResources(this.xtraTabPageGrid, "xtraTabPageGrid");
            // 
            // xtraTabPageLabel
            // 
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
            // AncilliaryActivitiesOutputSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "AncilliaryActivitiesOutputSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesOutputPropertiesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            this.xtraTabPageLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
