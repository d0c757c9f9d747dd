namespace MineSched.UI.Licencing
{
    partial class RequestLocalLicenceForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestLocalLicenceForm));
            this.comboBoxEditDongle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDongle = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonWeb = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEmail = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDone = new DevExpress.XtraEditors.SimpleButton();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDongle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditDongle
            // 
            resources.ApplyResources(this.comboBoxEditDongle, "comboBoxEditDongle");
            this.comboBoxEditDongle.Name = "comboBoxEditDongle";
            this.comboBoxEditDongle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                       new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditDongle.Properties.Buttons"))))});
            // 
            // labelControlDongle
            // 
            resources.ApplyResources(this.labelControlDongle, "labelControlDongle");
            this.labelControlDongle.Name = "labelControlDongle";
            // 
            // simpleButtonWeb
            // 
            resources.ApplyResources(this.simpleButtonWeb, "simpleButtonWeb");
            this.simpleButtonWeb.Name = "simpleButtonWeb";
            this.simpleButtonWeb.Click += new System.EventHandler(this.simpleButtonWeb_Click);
            // 
            // simpleButtonEmail
            // 
            resources.ApplyResources(this.simpleButtonEmail, "simpleButtonEmail");
            this.simpleButtonEmail.Name = "simpleButtonEmail";
            this.simpleButtonEmail.Click += new System.EventHandler(this.simpleButtonEmail_Click);
            // 
            // simpleButtonDone
            // 
            resources.ApplyResources(this.simpleButtonDone, "simpleButtonDone");
            this.simpleButtonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonDone.Name = "simpleButtonDone";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // RequestLocalLicenceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonDone;
            this.ControlBox = false;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonDone);
            this.Controls.Add(this.simpleButtonEmail);
            this.Controls.Add(this.simpleButtonWeb);
            this.Controls.Add(this.labelControlDongle);
            this.Controls.Add(this.comboBoxEditDongle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequestLocalLicenceForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RequestLocalLicenceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDongle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDongle;
        private DevExpress.XtraEditors.LabelControl labelControlDongle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonWeb;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEmail;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDone;
        private WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
