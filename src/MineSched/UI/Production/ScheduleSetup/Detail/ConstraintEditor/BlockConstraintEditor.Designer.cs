namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
    partial class BlockConstraintEditor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockConstraintEditor));
            this.BlockConstraintBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.textEditValue = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.attributeLookupEdit = new MineSched.UI.DX.Editors.AttributeLookupEdit();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockConstraintBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // BlockConstraintBindingSource
            // 
            this.BlockConstraintBindingSource.DataSource = typeof(MineSched.Model.Constraints.BlockConstraint);
            // 
            // textEditValue
            // 
            this.textEditValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.BlockConstraintBindingSource, "Value", true));
            resources.ApplyResources(this.textEditValue, "textEditValue");
            this.textEditValue.Name = "textEditValue";
            this.textEditValue.EditValueChanged += new System.EventHandler(this.textEditValue_EditValueChanged);
            // 
            // lookUpEditOperator
            // 
            this.lookUpEditOperator.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.BlockConstraintBindingSource, "Operator", true));
            resources.ApplyResources(this.lookUpEditOperator, "lookUpEditOperator");
            this.lookUpEditOperator.Name = "lookUpEditOperator";
            this.lookUpEditOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookUpEditOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditOperator.Properties.Buttons"))))});
            // 
            // attributeLookupEdit
            // 
            this.attributeLookupEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.BlockConstraintBindingSource, "AttributeName", true));
            resources.ApplyResources(this.attributeLookupEdit, "attributeLookupEdit");
            this.attributeLookupEdit.Name = "attributeLookupEdit";
            this.attributeLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("attributeLookupEdit.Properties.Buttons"))))});
            this.attributeLookupEdit.Properties.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
            this.attributeLookupEdit.Properties.NullText = resources.GetString("attributeLookupEdit.Properties.NullText");
            this.attributeLookupEdit.Properties.PopupSizeable = false;
            this.attributeLookupEdit.Properties.ShowPopupCloseButton = false;
            this.attributeLookupEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.attributeLookupEdit.Properties.UpdateDataSource += new MineSched.UI.DX.Editors.UpdateDataSourceEventHandler(this.attributeLookupEdit1_Properties_UpdateDataSource);
            this.attributeLookupEdit.EditValueChanged += new System.EventHandler(this.attributeLookupEdit_EditValueChanged);
            // 
            // BlockConstraintEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attributeLookupEdit);
            this.Controls.Add(this.lookUpEditOperator);
            this.Controls.Add(this.textEditValue);
            this.Name = "BlockConstraintEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockConstraintBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributeLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource BlockConstraintBindingSource;
        private DevExpress.XtraEditors.TextEdit textEditValue;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditOperator;
        private DX.Editors.AttributeLookupEdit attributeLookupEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
    }
}
