namespace MineSched.UI.Production.DataSetup
{
    partial class MaterialClassDefinitionPanel
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialClassDefinitionPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx4 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            this.materialClassDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNameEdit = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
            this.colModelValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalculateGrades = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();            
            this.CommentsMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.colPartialAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PartialsAttributeLookupEdit = new MineSched.UI.DX.Editors.RepositoryItemAttributeLookupEdit();
            this.colPartialDensity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit1 = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialClassDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).BeginInit();            
            ((System.ComponentModel.ISupportInitialize)(this.PartialsAttributeLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // materialClassDefinitionBindingSource
            // 
            this.materialClassDefinitionBindingSource.DataSource = typeof(MineSched.Model.MaterialClassDefinition);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.materialClassDefinitionBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CommentsMemoExEdit,
            this.PartialsAttributeLookupEdit,
            this.repositoryItemNameEdit,            
            this.repositoryItemColorEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});            
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx4;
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
            appearanceObjectEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx1.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx1;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,            
            this.colModelValue,
            this.colCalculateGrades,            
            this.colComments,
            this.colPartialAttribute,
            this.colPartialDensity,
            this.colColor});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx2.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx2.Options.UseBackColor = true;
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx2;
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

            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);            
            // 
            // colCode
            // 
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.ColumnEdit = this.repositoryItemNameEdit;
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";

            // 
            // repositoryItemNameEdit
            // 
            resources.ApplyResources(this.repositoryItemNameEdit, "repositoryItemNameEdit");
            this.repositoryItemNameEdit.Name = "repositoryItemNameEdit";
            this.repositoryItemNameEdit.ValidateOnEnterKey = true;
            // 
            // colModelValue
            // 
            resources.ApplyResources(this.colModelValue, "colModelValue");
            this.colModelValue.FieldName = "ModelValue";
            this.colModelValue.Name = "colModelValue";
            // 
            // colCalculateGrades
            // 
            resources.ApplyResources(this.colCalculateGrades, "colCalculateGrades");
            this.colCalculateGrades.FieldName = "CalculateGrades";
            this.colCalculateGrades.Name = "colCalculateGrades";
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.CommentsMemoExEdit;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;            
             // 
            // CommentsMemoExEdit
            // 
            resources.ApplyResources(this.CommentsMemoExEdit, "CommentsMemoExEdit");
            this.CommentsMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CommentsMemoExEdit.Buttons")))) });
            this.CommentsMemoExEdit.Name = "CommentsMemoExEdit";
            this.CommentsMemoExEdit.PopupFormSize = new System.Drawing.Size(300, 150);
            this.CommentsMemoExEdit.ShowIcon = false;
            //
            // colPartialAttribute
            //
            resources.ApplyResources(this.colPartialAttribute, "colPartialAttribute");
            this.colPartialAttribute.ColumnEdit = this.PartialsAttributeLookupEdit;
            this.colPartialAttribute.FieldName = "PartialAttribute";
            this.colPartialAttribute.MinWidth = 90;
            this.colPartialAttribute.Name = "colPartialAttribute";
            // 
            // PartialsAttributeLookupEdit
            // 
            resources.ApplyResources(this.PartialsAttributeLookupEdit, "PartialsAttributeLookupEdit");
            this.PartialsAttributeLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PartialsAttributeLookupEdit.Buttons")))) });
            this.PartialsAttributeLookupEdit.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
            this.PartialsAttributeLookupEdit.Name = "PartialsAttributeLookupEdit";
            this.PartialsAttributeLookupEdit.PopupSizeable = false;
            this.PartialsAttributeLookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.PartialsAttributeLookupEdit.UpdateDataSource += new MineSched.UI.DX.Editors.UpdateDataSourceEventHandler(this.PartialsAttributeLookupEdit_UpdateDataSource);

            // 
            // colPartialDensity
            // 
            resources.ApplyResources(this.colPartialDensity, "colPartialDensity");
            this.colPartialDensity.ColumnEdit = this.PartialsAttributeLookupEdit;
            this.colPartialDensity.FieldName = "PartialSGAttribute";
            this.colPartialDensity.MinWidth = 90;
            this.colPartialDensity.Name = "colPartialDensity";
            // 
            // colColor
            // 
            resources.ApplyResources(this.colColor, "colColor");
            this.colColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colColor.FieldName = "Color";
            this.colColor.Name = "colColor";
            // 
            // repositoryItemColorEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons")))) });
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Material Classes";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;

            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // MaterialClassDefinitionPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "MaterialClassDefinitionPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialClassDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).EndInit();            
            ((System.ComponentModel.ISupportInitialize)(this.PartialsAttributeLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraBars.BarButtonItem _ExtractButton;
        private DevExpress.XtraBars.BarCheckItem _ShowPartialAttributes;
        private DevExpress.XtraBars.BarButtonItem butEditPartialAttributeOptions;
        private System.Windows.Forms.Control _CurrentEditor;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource materialClassDefinitionBindingSource;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colCalculateGrades;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;            
        private DevExpress.XtraGrid.Columns.GridColumn colModelValue;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit CommentsMemoExEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialAttribute;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialDensity;
        private MineSched.UI.DX.Editors.RepositoryItemAttributeLookupEdit PartialsAttributeLookupEdit;
        private MineSched.UI.DX.Editors.RepositoryItemNameEdit repositoryItemNameEdit;        
        private DevExpress.XtraGrid.Columns.GridColumn colColor;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit1;
    }
}
