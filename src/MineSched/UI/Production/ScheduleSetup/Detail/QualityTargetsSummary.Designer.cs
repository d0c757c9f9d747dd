#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

using MineSched.UI.Core;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.Visualisation;
using MineSched.Util;
using MineSched.Model;
#endregion
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class QualityTargetsSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualityTargetsSummary));
            DevExpress.Utils.AppearanceObjectEx resourceItem1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx resourceItem2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx resourceItem3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.qualityTargetRuleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDestinationLocationName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DestLocationLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.iMaterialHolderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DestLocationPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaterialClassesWildcard = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.MaterialsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colTargetCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.TargetCodeButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colTargetValue = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTargetLowerThreshold = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTargetUpperThreshold = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPriority = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDateOrEvent = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
            this.colDateOrEventLag = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colComments = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.CommentEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualityTargetRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestLocationLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestLocationPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetCodeButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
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
            // qualityTargetRuleBindingSource
            // 
            this.qualityTargetRuleBindingSource.DataSource = typeof(MineSched.Model.QualityTargetRule);
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Quality targets";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.qualityTargetRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.DestLocationLookUpEdit,
            this.MaterialsWildcardEdit,
            this.DateEventEdit,
            this.CommentEdit,
            this.TargetCodeButtonEdit,
            this.repositoryItemSpinEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = resourceItem1;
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
            this.gridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3,
            this.gridBand4});
            resourceItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            resourceItem2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = resourceItem2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colActive,
            this.colDestinationLocationName,
            this.colMaterialClassesWildcard,
            this.colTargetCode,
            this.colTargetValue,
            this.colTargetLowerThreshold,
            this.colTargetUpperThreshold,
            this.colPriority,
            this.colDateOrEvent,
            this.colDateOrEventLag,
            this.colComments});
            this.gridView1.CommonControls = this.commonListControls1;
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
            this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Images = this.imageListHeaderIcons;
            resourceItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resourceItem3.ForeColor = System.Drawing.Color.Gray;
            resourceItem3.Options.UseBackColor = true;
            resourceItem3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = resourceItem3;
            this.gridView1.IndicatorWidth = 32;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.colActive);
            this.gridBand1.OptionsBand.ShowCaption = false;
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand2, "gridBand2");
            this.gridBand2.Columns.Add(this.colDestinationLocationName);
            this.gridBand2.Columns.Add(this.colMaterialClassesWildcard);
            this.gridBand2.Columns.Add(this.colTargetCode);
            // 
            // colDestinationLocationName
            // 
            resources.ApplyResources(this.colDestinationLocationName, "colDestinationLocationName");
            this.colDestinationLocationName.ColumnEdit = this.DestLocationLookUpEdit;
            this.colDestinationLocationName.FieldName = "DestinationLocationName";
            this.colDestinationLocationName.MinWidth = 32;
            this.colDestinationLocationName.Name = "colDestinationLocationName";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDestinationLocationName, false);
            // 
            // DestLocationLookUpEdit
            // 
            resources.ApplyResources(this.DestLocationLookUpEdit, "DestLocationLookUpEdit");
            this.DestLocationLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DestLocationLookUpEdit.Buttons"))))});
            this.DestLocationLookUpEdit.DataSource = this.iMaterialHolderBindingSource;
            this.DestLocationLookUpEdit.DisplayMember = "Name";
            this.DestLocationLookUpEdit.Name = "DestLocationLookUpEdit";
            this.DestLocationLookUpEdit.PopupSizeable = false;
            this.DestLocationLookUpEdit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.DestLocationPictureEdit});
            this.DestLocationLookUpEdit.ShowFooter = false;
            this.DestLocationLookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.DestLocationLookUpEdit.ValueMember = "Name";
            this.DestLocationLookUpEdit.View = this.repositoryItemGridLookUpEdit1View;
            this.DestLocationLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.DestLocationLookUpEdit_CustomDisplayText);
            // 
            // iMaterialHolderBindingSource
            // 
            this.iMaterialHolderBindingSource.DataSource = typeof(MineSched.Model.IMaterialHolder);
            // 
            // DestLocationPictureEdit
            // 
            this.DestLocationPictureEdit.CustomHeight = 20;
            this.DestLocationPictureEdit.Name = "DestLocationPictureEdit";
            this.DestLocationPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colName});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsBehavior.Editable = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowGroup = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowRowSizing = true;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowSort = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableFooterMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableGroupPanelMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.RowAutoHeight = true;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.DestLocationPictureEdit;
            this.colImage.FieldName = "Image";
            this.colImage.MinWidth = 32;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.FixedWidth = true;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colImage, false);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colName, false);
            // 
            // colMaterialClassesWildcard
            // 
            resources.ApplyResources(this.colMaterialClassesWildcard, "colMaterialClassesWildcard");
            this.colMaterialClassesWildcard.ColumnEdit = this.MaterialsWildcardEdit;
            this.colMaterialClassesWildcard.FieldName = "MaterialClassesWildcard";
            this.colMaterialClassesWildcard.Name = "colMaterialClassesWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colMaterialClassesWildcard, false);
            // 
            // MaterialsWildcardEdit
            // 
            resources.ApplyResources(this.MaterialsWildcardEdit, "MaterialsWildcardEdit");
            this.MaterialsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons1"))), resources.GetString("MaterialsWildcardEdit.Buttons2"), ((int)(resources.GetObject("MaterialsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("MaterialsWildcardEdit.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("MaterialsWildcardEdit.Buttons8"), null, null, ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons9"))))});
            this.MaterialsWildcardEdit.Name = "MaterialsWildcardEdit";
            this.MaterialsWildcardEdit.ShowWildcardNothing = false;
            this.MaterialsWildcardEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel);
            // 
            // colTargetCode
            // 
            resources.ApplyResources(this.colTargetCode, "colTargetCode");
            this.colTargetCode.ColumnEdit = this.TargetCodeButtonEdit;
            this.colTargetCode.FieldName = "TargetCode";
            this.colTargetCode.Name = "colTargetCode";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetCode, false);
            // 
            // TargetCodeButtonEdit
            // 
            resources.ApplyResources(this.TargetCodeButtonEdit, "TargetCodeButtonEdit");
            this.TargetCodeButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TargetCodeButtonEdit.Buttons"))))});
            this.TargetCodeButtonEdit.Name = "TargetCodeButtonEdit";
            this.TargetCodeButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TargetCodeButtonEdit_ButtonClick);
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand3.AppearanceHeader.Options.UseFont = true;
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand3, "gridBand3");
            this.gridBand3.Columns.Add(this.colTargetValue);
            this.gridBand3.Columns.Add(this.colTargetLowerThreshold);
            this.gridBand3.Columns.Add(this.colTargetUpperThreshold);
            this.gridBand3.Columns.Add(this.colPriority);
            // 
            // colTargetValue
            // 
            resources.ApplyResources(this.colTargetValue, "colTargetValue");
            this.colTargetValue.FieldName = "TargetValue";
            this.colTargetValue.Name = "colTargetValue";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetValue, true);
            // 
            // colTargetLowerThreshold
            // 
            resources.ApplyResources(this.colTargetLowerThreshold, "colTargetLowerThreshold");
            this.colTargetLowerThreshold.FieldName = "TargetLowerThreshold";
            this.colTargetLowerThreshold.Name = "colTargetLowerThreshold";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetLowerThreshold, true);
            // 
            // colTargetUpperThreshold
            // 
            resources.ApplyResources(this.colTargetUpperThreshold, "colTargetUpperThreshold");
            this.colTargetUpperThreshold.FieldName = "TargetUpperThreshold";
            this.colTargetUpperThreshold.Name = "colTargetUpperThreshold";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetUpperThreshold, true);
            // 
            // colPriority
            // 
            resources.ApplyResources(this.colPriority, "colPriority");
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority, true);
            // 
            // gridBand4
            // 
            this.gridBand4.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand4.AppearanceHeader.Options.UseFont = true;
            this.gridBand4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand4, "gridBand4");
            this.gridBand4.Columns.Add(this.colDateOrEvent);
            this.gridBand4.Columns.Add(this.colDateOrEventLag);
            this.gridBand4.Columns.Add(this.colComments);
            // 
            // colDateOrEvent
            // 
            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, false);
            // 
            // DateEventEdit
            // 
            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("DateEventEdit.Buttons8"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons10"))), resources.GetString("DateEventEdit.Buttons11"), ((int)(resources.GetObject("DateEventEdit.Buttons12"))), ((bool)(resources.GetObject("DateEventEdit.Buttons13"))), ((bool)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons16"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("DateEventEdit.Buttons17"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons18"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);
            // 
            // colDateOrEventLag
            // 
            resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
            this.colDateOrEventLag.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colDateOrEventLag.FieldName = "DateOrEventLag";
            this.colDateOrEventLag.Name = "colDateOrEventLag";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, false);
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemSpinEdit1.Buttons7"), null, null, ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons8"))))});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.CommentEdit;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colComments, false);
            // 
            // CommentEdit
            // 
            resources.ApplyResources(this.CommentEdit, "CommentEdit");
            this.CommentEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CommentEdit.Buttons"))))});
            this.CommentEdit.Name = "CommentEdit";
            this.CommentEdit.PopupFormSize = new System.Drawing.Size(300, 150);
            this.CommentEdit.ShowIcon = false;
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // QualityTargetsSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "QualityTargetsSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualityTargetRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestLocationLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestLocationPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetCodeButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private BindingSource qualityTargetRuleBindingSource;
        private CommonListControls commonListControls1;
        private MineSchedGridControl gridControl1;
        private ImageList imageListHeaderIcons;
        private RepositoryItemGridLookUpEdit DestLocationLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private BindingSource iMaterialHolderBindingSource;
        private RepositoryItemPictureEdit DestLocationPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private RepositoryItemWildcardEdit MaterialsWildcardEdit;
        private RepositoryItemDateEventEdit DateEventEdit;
        private RepositoryItemMemoExEdit CommentEdit;
        private RepositoryItemButtonEdit TargetCodeButtonEdit;
        private MineSchedAdvBandedGridView gridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colActive;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDestinationLocationName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaterialClassesWildcard;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetValue;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetLowerThreshold;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetUpperThreshold;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriority;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDateOrEvent;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDateOrEventLag;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComments;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
        private NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
    }
}
