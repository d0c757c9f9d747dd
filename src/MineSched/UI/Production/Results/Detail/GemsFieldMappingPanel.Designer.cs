namespace MineSched.UI.Production.Results.Detail
{
    partial class GemsFieldMappingPanel
    {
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
            this.comboBoxTables = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlFieldMappings = new DevExpress.XtraGrid.GridControl();
            this.gemsFieldMappingBindingSource = new System.Windows.Forms.BindingSource();
            this.gridViewFieldMappings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFieldMappings = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTableName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTables.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFieldMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gemsFieldMappingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFieldMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTableName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxTables
            // 
            this.comboBoxTables.Location = new System.Drawing.Point(63, 5);
            this.comboBoxTables.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboBoxTables.Name = "comboBoxTables";
            this.comboBoxTables.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxTables.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxTables.Size = new System.Drawing.Size(200, 20);
            this.comboBoxTables.StyleController = this.layoutControl1;
            this.comboBoxTables.TabIndex = 1;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.simpleButtonRefresh);
            this.layoutControl1.Controls.Add(this.gridControlFieldMappings);
            this.layoutControl1.Controls.Add(this.comboBoxTables);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(487, 298);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // simpleButtonRefresh
            // 
            this.simpleButtonRefresh.Image = global::MineSched.UI.Properties.Resources.arrow_refresh;
            this.simpleButtonRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonRefresh.Location = new System.Drawing.Point(273, 5);
            this.simpleButtonRefresh.MaximumSize = new System.Drawing.Size(20, 20);
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.simpleButtonRefresh.Size = new System.Drawing.Size(20, 20);
            this.simpleButtonRefresh.StyleController = this.layoutControl1;
            this.simpleButtonRefresh.TabIndex = 4;
            this.simpleButtonRefresh.Click += new System.EventHandler(this.simpleButtonRefresh_Click);
            // 
            // gridControlFieldMappings
            // 
            this.gridControlFieldMappings.DataSource = this.gemsFieldMappingBindingSource;
            this.gridControlFieldMappings.Location = new System.Drawing.Point(0, 32);
            this.gridControlFieldMappings.MainView = this.gridViewFieldMappings;
            this.gridControlFieldMappings.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlFieldMappings.Name = "gridControlFieldMappings";
            this.gridControlFieldMappings.Size = new System.Drawing.Size(487, 266);
            this.gridControlFieldMappings.TabIndex = 2;
            this.gridControlFieldMappings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFieldMappings});
            // 
            // gemsFieldMappingBindingSource
            // 
            this.gemsFieldMappingBindingSource.DataSource = typeof(MineSched.UI.Production.Results.Detail.BindableGemsFieldMapping);
            // 
            // gridViewFieldMappings
            // 
            this.gridViewFieldMappings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnAttribute,
            this.columnField});
            this.gridViewFieldMappings.GridControl = this.gridControlFieldMappings;
            this.gridViewFieldMappings.Name = "gridViewFieldMappings";
            this.gridViewFieldMappings.OptionsView.ShowGroupPanel = false;
            this.gridViewFieldMappings.OptionsView.ShowIndicator = false;
            // 
            // columnAttribute
            // 
            this.columnAttribute.Caption = "Attribute";
            this.columnAttribute.FieldName = "Description";
            this.columnAttribute.Name = "columnAttribute";
            this.columnAttribute.OptionsColumn.AllowEdit = false;
            this.columnAttribute.OptionsColumn.AllowMove = false;
            this.columnAttribute.OptionsColumn.AllowShowHide = false;
            this.columnAttribute.Visible = true;
            this.columnAttribute.VisibleIndex = 0;
            // 
            // columnField
            // 
            this.columnField.Caption = "Field";
            this.columnField.FieldName = "ColumnName";
            this.columnField.Name = "columnField";
            this.columnField.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.columnField.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnField.Visible = true;
            this.columnField.VisibleIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFieldMappings,
            this.layoutControlItemTableName,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(487, 298);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemFieldMappings
            // 
            this.layoutControlItemFieldMappings.Control = this.gridControlFieldMappings;
            this.layoutControlItemFieldMappings.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemFieldMappings.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItemFieldMappings.Name = "layoutControlItemFieldMappings";
            this.layoutControlItemFieldMappings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemFieldMappings.Size = new System.Drawing.Size(487, 266);
            this.layoutControlItemFieldMappings.Text = "layoutControlItemFieldMappings";
            this.layoutControlItemFieldMappings.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFieldMappings.TextToControlDistance = 0;
            this.layoutControlItemFieldMappings.TextVisible = false;
            // 
            // layoutControlItemTableName
            // 
            this.layoutControlItemTableName.Control = this.comboBoxTables;
            this.layoutControlItemTableName.CustomizationFormText = "Table name";
            this.layoutControlItemTableName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTableName.Name = "layoutControlItemTableName";
            this.layoutControlItemTableName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemTableName.Size = new System.Drawing.Size(268, 32);
            this.layoutControlItemTableName.Text = "Table name";
            this.layoutControlItemTableName.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonRefresh;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(268, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem1.Size = new System.Drawing.Size(219, 32);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // GemsFieldMappingPanel
            // 
            this.AutoSize = true;
            this.Controls.Add(this.layoutControl1);
            this.Name = "GemsFieldMappingPanel";
            this.Size = new System.Drawing.Size(487, 298);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTables.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFieldMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gemsFieldMappingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFieldMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTableName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxTables;
        private DevExpress.XtraGrid.GridControl gridControlFieldMappings;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFieldMappings;
        private DevExpress.XtraGrid.Columns.GridColumn columnAttribute;
        private DevExpress.XtraGrid.Columns.GridColumn columnField;
        private System.Windows.Forms.BindingSource gemsFieldMappingBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTableName;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
