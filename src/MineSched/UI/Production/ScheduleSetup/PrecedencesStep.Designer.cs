using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup.Detail;
using system = System;
using systemDrawing = System.Drawing;
using systemWindowsForms = System.Windows.Forms;

namespace MineSched.UI.Production.ScheduleSetup
{
    partial class PrecedencesStep
    {
        private bool openingFileChooser = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrecedencesStep));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx5 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx6 = new DevExpress.Utils.AppearanceObjectEx();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.parametersSummary = new MineSched.UI.Production.ScheduleSetup.Detail.ProductionPropertiesSummary();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pagePrecedenceParameters = new DevExpress.XtraTab.XtraTabPage();
            this.lagsPropertiesSummary = new MineSched.UI.Production.ScheduleSetup.Detail.ProductionPropertiesSummary();
            this.pageManualPrecedences = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlManual = new DevExpress.XtraEditors.PanelControl();
            this.gridControlManualPrecedences = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.manualPrecedenceDefinitionBindingSource = new System.Windows.Forms.BindingSource();
            this.gridViewManualPrecedences = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStringFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StringFileBrowserButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.commonListControlsManual = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.spatialRelationshipsSummary1 = new MineSched.UI.Production.ScheduleSetup.Detail.SpatialRelationshipsSummary();
            this.polygonPrecedencesSummary1 = new MineSched.UI.Production.ScheduleSetup.Detail.PolygonPrecedencesSummary();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.pagePrecedenceParameters.SuspendLayout();
            this.pageManualPrecedences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlManual)).BeginInit();
            this.panelControlManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlManualPrecedences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualPrecedenceDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewManualPrecedences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StringFileBrowserButtonEdit)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 580;
            // 
            // splitContainerControl2
            // 
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.parametersSummary);
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.SplitterPosition = 308;
            // 
            // parametersSummary
            // 
            this.parametersSummary.AllowAutoFilterMode = false;
            resources.ApplyResources(this.parametersSummary, "parametersSummary");
            this.parametersSummary.Name = "parametersSummary";
            this.parametersSummary.Title = "";
            this.parametersSummary.ToolbarCaption = "Parameters";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.pagePrecedenceParameters;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pagePrecedenceParameters,
            this.pageManualPrecedences});
            this.xtraTabControl1.VisibleChanged += new System.EventHandler(this.XtraTabControl1VisibleChanged);
            // 
            // pagePrecedenceParameters
            // 
            this.pagePrecedenceParameters.Controls.Add(this.lagsPropertiesSummary);
            this.pagePrecedenceParameters.Name = "pagePrecedenceParameters";
            resources.ApplyResources(this.pagePrecedenceParameters, "pagePrecedenceParameters");
            // 
            // lagsPropertiesSummary
            // 
            this.lagsPropertiesSummary.AllowAutoFilterMode = false;
            this.lagsPropertiesSummary.AllowEmptyLocationSelection = false;
            this.lagsPropertiesSummary.AllowListOrderButtons = false;
            resources.ApplyResources(this.lagsPropertiesSummary, "lagsPropertiesSummary");
            this.lagsPropertiesSummary.Name = "lagsPropertiesSummary";
            this.lagsPropertiesSummary.ShowDateEventColumns = false;
            this.lagsPropertiesSummary.Title = "";
            this.lagsPropertiesSummary.ToolbarCaption = "Precedence Parameters";
            // 
            // pageManualPrecedences
            // 
            this.pageManualPrecedences.Controls.Add(this.panelControlManual);
            this.pageManualPrecedences.Name = "pageManualPrecedences";
            resources.ApplyResources(this.pageManualPrecedences, "pageManualPrecedences");
            // 
            // panelControlManual
            // 
            this.panelControlManual.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlManual.Controls.Add(this.gridControlManualPrecedences);
            this.panelControlManual.Controls.Add(this.commonListControlsManual);
            resources.ApplyResources(this.panelControlManual, "panelControlManual");
            this.panelControlManual.Name = "panelControlManual";
            // 
            // gridControlManualPrecedences
            // 
            this.gridControlManualPrecedences.DataSource = this.manualPrecedenceDefinitionBindingSource;
            resources.ApplyResources(this.gridControlManualPrecedences, "gridControlManualPrecedences");
            this.gridControlManualPrecedences.MainView = this.gridViewManualPrecedences;
            this.gridControlManualPrecedences.Name = "gridControlManualPrecedences";
            this.gridControlManualPrecedences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.StringFileBrowserButtonEdit});
            this.gridControlManualPrecedences.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewManualPrecedences});
            // 
            // manualPrecedenceDefinitionBindingSource
            // 
            this.manualPrecedenceDefinitionBindingSource.DataSource = typeof(MineSched.Model.ManualBlockPrecedenceDefinition);
            // 
            // gridViewManualPrecedences
            // 
            this.gridViewManualPrecedences.ActiveColumnStyleAppearance = appearanceObjectEx2;
            this.gridViewManualPrecedences.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewManualPrecedences.Appearance.Empty.BackColor")));
            this.gridViewManualPrecedences.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewManualPrecedences.Appearance.Empty.BackColor2")));
            this.gridViewManualPrecedences.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewManualPrecedences.Appearance.Empty.GradientMode")));
            this.gridViewManualPrecedences.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewManualPrecedences.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewManualPrecedences.Appearance.FocusedRow.BackColor")));
            this.gridViewManualPrecedences.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewManualPrecedences.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewManualPrecedences.Appearance.HideSelectionRow.BackColor")));
            this.gridViewManualPrecedences.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewManualPrecedences.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewManualPrecedences.Appearance.SelectedRow.BackColor")));
            this.gridViewManualPrecedences.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx5, "appearanceObjectEx2");
            appearanceObjectEx5.Options.UseForeColor = true;
            this.gridViewManualPrecedences.CellValueDefaultAppearance = appearanceObjectEx5;
            this.gridViewManualPrecedences.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colStringFile});
            this.gridViewManualPrecedences.CommonControls = this.commonListControlsManual;
            styleFormatCondition3.ApplyToRow = true;
            styleFormatCondition3.Column = this.colActive;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = true;
            styleFormatCondition4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            styleFormatCondition4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition4.Appearance.Options.UseBackColor = true;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.ApplyToRow = true;
            styleFormatCondition4.Column = this.colActive;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition4.Value1 = false;
            this.gridViewManualPrecedences.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition3,
            styleFormatCondition4});
            this.gridViewManualPrecedences.GridControl = this.gridControlManualPrecedences;
            this.gridViewManualPrecedences.Images = this.imageListHeaderIcons;
            resources.ApplyResources(appearanceObjectEx6, "appearanceObjectEx3");
            appearanceObjectEx6.Options.UseBackColor = true;
            appearanceObjectEx6.Options.UseForeColor = true;
            this.gridViewManualPrecedences.InactiveColumnStyleAppearance = appearanceObjectEx6;
            this.gridViewManualPrecedences.IndicatorWidth = 32;
            this.gridViewManualPrecedences.Name = "gridViewManualPrecedences";
            this.gridViewManualPrecedences.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewManualPrecedences.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewManualPrecedences.OptionsCustomization.AllowFilter = false;
            this.gridViewManualPrecedences.OptionsCustomization.AllowGroup = false;
            this.gridViewManualPrecedences.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewManualPrecedences.OptionsCustomization.AllowSort = false;
            this.gridViewManualPrecedences.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewManualPrecedences.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewManualPrecedences.OptionsSelection.MultiSelect = true;
            this.gridViewManualPrecedences.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewManualPrecedences.OptionsView.ShowGroupPanel = false;
            this.gridViewManualPrecedences.LostFocus += new System.EventHandler(this.GridViewManualPrecedencesLostFocus);
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // colStringFile
            // 
            resources.ApplyResources(this.colStringFile, "colStringFile");
            this.colStringFile.ColumnEdit = this.StringFileBrowserButtonEdit;
            this.colStringFile.FieldName = "StringFile";
            this.colStringFile.Name = "colStringFile";
            // 
            // StringFileBrowserButtonEdit
            // 
            resources.ApplyResources(this.StringFileBrowserButtonEdit, "StringFileBrowserButtonEdit");
            this.StringFileBrowserButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.StringFileBrowserButtonEdit.Name = "StringFileBrowserButtonEdit";
            this.StringFileBrowserButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.StringFileBrowserButtonEdit_ButtonClick);
            // 
            // commonListControlsManual
            // 
            this.commonListControlsManual.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControlsManual, "commonListControlsManual");
            this.commonListControlsManual.Caption = "Manual Precedences";
            this.commonListControlsManual.Name = "commonListControlsManual";
            this.commonListControlsManual.RemoveButtonCaption = "Delete";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.spatialRelationshipsSummary1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.polygonPrecedencesSummary1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // spatialRelationshipsSummary1
            // 
            resources.ApplyResources(this.spatialRelationshipsSummary1, "spatialRelationshipsSummary1");
            this.spatialRelationshipsSummary1.Name = "spatialRelationshipsSummary1";
            this.spatialRelationshipsSummary1.Title = "Material Movement";
            // 
            // polygonPrecedencesSummary1
            // 
            resources.ApplyResources(this.polygonPrecedencesSummary1, "polygonPrecedencesSummary1");
            this.polygonPrecedencesSummary1.Name = "polygonPrecedencesSummary1";
            this.polygonPrecedencesSummary1.Title = "Material Movement";
            // 
            // PrecedencesStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PrecedencesStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.pagePrecedenceParameters.ResumeLayout(false);
            this.pageManualPrecedences.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlManual)).EndInit();
            this.panelControlManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlManualPrecedences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualPrecedenceDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewManualPrecedences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StringFileBrowserButtonEdit)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MineSchedGridControl gridControlManualPrecedences;
        private MineSchedGridView gridViewManualPrecedences;
        private CommonListControls commonListControlsManual;
        private PanelControl panelControlManual;
        private systemWindowsForms.BindingSource manualPrecedenceDefinitionBindingSource;
        private GridColumn colActive;
        private GridColumn colStringFile;
        private RepositoryItemButtonEdit StringFileBrowserButtonEdit;
        private systemWindowsForms.ImageList imageListHeaderIcons;
        private ProductionPropertiesSummary lagsPropertiesSummary;
        private SpatialRelationshipsSummary spatialRelationshipsSummary1;
        private PolygonPrecedencesSummary polygonPrecedencesSummary1;
        private systemWindowsForms.TableLayoutPanel tableLayoutPanel1;
        private SplitContainerControl splitContainerControl1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage pagePrecedenceParameters;
        private XtraTabPage pageManualPrecedences;
        private SplitContainerControl splitContainerControl2;
        private ProductionPropertiesSummary parametersSummary;
    }
}
