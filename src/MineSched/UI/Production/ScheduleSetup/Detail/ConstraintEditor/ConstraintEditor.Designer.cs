namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor {
    partial class ConstraintEditor {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.LabelControl labelControl1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstraintEditor));
            this.LookUpEditConstraintType = new DevExpress.XtraEditors.LookUpEdit();
            this.constraintTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PanelMain = new System.Windows.Forms.Panel();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditConstraintType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintTypeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // LookUpEditConstraintType
            // 
            resources.ApplyResources(this.LookUpEditConstraintType, "LookUpEditConstraintType");
            this.LookUpEditConstraintType.Name = "LookUpEditConstraintType";
            this.LookUpEditConstraintType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LookUpEditConstraintType.Properties.Buttons"))))});
            this.LookUpEditConstraintType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Constraint Type", 66, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.LookUpEditConstraintType.Properties.DataSource = this.constraintTypeBindingSource;
            this.LookUpEditConstraintType.Properties.DisplayMember = "DisplayValue";
            this.LookUpEditConstraintType.Properties.NullText = resources.GetString("LookUpEditConstraintType.Properties.NullText");
            this.LookUpEditConstraintType.Properties.PopupSizeable = false;
            this.LookUpEditConstraintType.Properties.ShowFooter = false;
            this.LookUpEditConstraintType.Properties.ShowHeader = false;
            this.LookUpEditConstraintType.Properties.ValueMember = "Constraint";
            this.LookUpEditConstraintType.EditValueChanged += new System.EventHandler(this.LookUpEditConstraintType_EditValueChanged);
            // 
            // constraintTypeBindingSource
            // 
            this.constraintTypeBindingSource.DataSource = typeof(MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor.ConstraintType);
            // 
            // PanelMain
            // 
            resources.ApplyResources(this.PanelMain, "PanelMain");
            this.PanelMain.Name = "PanelMain";
            // 
            // ConstraintEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(labelControl1);
            this.Controls.Add(this.LookUpEditConstraintType);
            this.Controls.Add(this.PanelMain);
            this.DoubleBuffered = true;
            this.Name = "ConstraintEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditConstraintType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintTypeBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit LookUpEditConstraintType;
        private System.Windows.Forms.BindingSource constraintTypeBindingSource;
        private System.Windows.Forms.Panel PanelMain;
    }
}
