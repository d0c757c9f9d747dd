namespace MineSched.UI.Production.ScheduleDashboard
{
    partial class EditChartForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditChartForm));
            MineSched.UI.DX.StripButton ok = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton cancel = new MineSched.UI.DX.StripButton();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.editChartControl1 = new MineSched.UI.Production.ScheduleDashboard.EditChartControl();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            // OK
            ok.Caption = "OK";
            ok.Result = System.Windows.Forms.DialogResult.OK;
            // Cancel
            cancel.Caption = "Cancel";
            cancel.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            ok,
            cancel});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            // 
            // editChartControl1
            // 
            resources.ApplyResources(this.editChartControl1, "editChartControl1");
            this.editChartControl1.Name = "editChartControl1";
            this.editChartControl1.Title = "";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // EditChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = global::MineSched.UI.Properties.Settings.Default.CustomiseChartClientSize;
            this.Controls.Add(this.editChartControl1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "EditChartForm";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private EditChartControl editChartControl1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

    }
}
