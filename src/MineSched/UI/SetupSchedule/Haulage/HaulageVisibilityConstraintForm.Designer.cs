namespace MineSched.UI.SetupSchedule.Haulage
{
    partial class HaulageVisibilityConstraintForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulageVisibilityConstraintForm));
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            this.haulageVisibilityConstraintEditor1 = new MineSched.UI.SetupSchedule.Haulage.HaulageVisibilityConstraintEditor();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // haulageVisibilityConstraintEditor1
            // 
            this.haulageVisibilityConstraintEditor1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("haulageVisibilityConstraintEditor1.Appearance.BackColor")));
            this.haulageVisibilityConstraintEditor1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.haulageVisibilityConstraintEditor1, "haulageVisibilityConstraintEditor1");
            this.haulageVisibilityConstraintEditor1.FilteredScheduleSetup = null;
            this.haulageVisibilityConstraintEditor1.Name = "haulageVisibilityConstraintEditor1";
            this.haulageVisibilityConstraintEditor1.Title = "";
            this.haulageVisibilityConstraintEditor1.FieldValidityChanged += new System.EventHandler(this.HaulageVisibilityConstraintEditor1_FieldValidityChanged);
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // HaulageVisibilityConstraintForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("HaulageVisibilityConstraintForm.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.haulageVisibilityConstraintEditor1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HaulageVisibilityConstraintForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private HaulageVisibilityConstraintEditor haulageVisibilityConstraintEditor1;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
    }
}
