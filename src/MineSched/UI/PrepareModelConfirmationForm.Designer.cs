namespace MineSched.UI
{
    
    partial class PrepareModelConfirmationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrepareModelConfirmationForm));
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();

            this.panel1 = new System.Windows.Forms.Panel();
            this.checkEditRememberChoice = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelMainInstruction = new DevExpress.XtraEditors.LabelControl();
            this.butKeepExisting = new System.Windows.Forms.PictureBox();
            this.butNewParameters = new System.Windows.Forms.PictureBox();
            this.labelKeepExisting = new DevExpress.XtraEditors.LabelControl();
            this.labelNewParameters = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupDontPrepareModel = new DevExpress.XtraEditors.GroupControl();
            this.groupDoPrepareModel = new DevExpress.XtraEditors.GroupControl();
            this.dialogButtonStrip1 = new DX.DialogButtonStrip();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRememberChoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butKeepExisting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butNewParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDontPrepareModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDoPrepareModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.checkEditRememberChoice);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.labelMainInstruction);
            this.panel1.Controls.Add(this.butKeepExisting);
            this.panel1.Controls.Add(this.butNewParameters);
            this.panel1.Controls.Add(this.labelKeepExisting);
            this.panel1.Controls.Add(this.labelNewParameters);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.groupDontPrepareModel);
            this.panel1.Controls.Add(this.groupDoPrepareModel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkEditRememberChoice
            // 
            resources.ApplyResources(this.checkEditRememberChoice, "checkEditRememberChoice");
            this.checkEditRememberChoice.Name = "checkEditRememberChoice";
            this.checkEditRememberChoice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditRememberChoice.Properties.Appearance.Font")));
            this.checkEditRememberChoice.Properties.Appearance.Options.UseFont = true;
            this.checkEditRememberChoice.Properties.Caption = resources.GetString("checkEditRememberChoice.Properties.Caption");
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl4.Appearance.BackColor")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl4.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelMainInstruction
            // 
            this.labelMainInstruction.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelMainInstruction.Appearance.BackColor")));
            this.labelMainInstruction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelMainInstruction.Appearance.Font")));
            this.labelMainInstruction.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelMainInstruction.Appearance.ForeColor")));
            resources.ApplyResources(this.labelMainInstruction, "labelMainInstruction");
            this.labelMainInstruction.Name = "labelMainInstruction";
            // 
            // butKeepExisting
            // 
            this.butKeepExisting.BackColor = System.Drawing.Color.White;
            this.butKeepExisting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butKeepExisting.Image = global::MineSched.UI.Properties.Resources.arrow_right;
            resources.ApplyResources(this.butKeepExisting, "butKeepExisting");
            this.butKeepExisting.Name = "butKeepExisting";
            this.butKeepExisting.TabStop = false;
            this.butKeepExisting.Click += new System.EventHandler(this.DoPrepareModel_Click);
            // 
            // butNewParameters
            // 
            this.butNewParameters.BackColor = System.Drawing.Color.White;
            this.butNewParameters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butNewParameters.Image = global::MineSched.UI.Properties.Resources.arrow_right;
            resources.ApplyResources(this.butNewParameters, "butNewParameters");
            this.butNewParameters.Name = "butNewParameters";
            this.butNewParameters.TabStop = false;
            this.butNewParameters.Click += new System.EventHandler(this.DontPrepareModel_Click);
            // 
            // labelKeepExisting
            // 
            this.labelKeepExisting.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelKeepExisting.Appearance.BackColor")));
            this.labelKeepExisting.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelKeepExisting.Appearance.Font")));
            this.labelKeepExisting.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.labelKeepExisting, "labelKeepExisting");
            this.labelKeepExisting.Name = "labelKeepExisting";
            this.labelKeepExisting.Click += new System.EventHandler(this.DoPrepareModel_Click);
            // 
            // labelNewParameters
            // 
            this.labelNewParameters.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNewParameters.Appearance.BackColor")));
            this.labelNewParameters.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNewParameters.Appearance.Font")));
            this.labelNewParameters.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.labelNewParameters, "labelNewParameters");
            this.labelNewParameters.Name = "labelNewParameters";
            this.labelNewParameters.Click += new System.EventHandler(this.DontPrepareModel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.BackColor")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Click += new System.EventHandler(this.DoPrepareModel_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl5.Appearance.BackColor")));
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Click += new System.EventHandler(this.DontPrepareModel_Click);
            // 
            // groupDontPrepareModel
            // 
            this.groupDontPrepareModel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupDontPrepareModel.Appearance.BackColor")));
            this.groupDontPrepareModel.Appearance.Options.UseBackColor = true;
            this.groupDontPrepareModel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupDontPrepareModel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.groupDontPrepareModel, "groupDontPrepareModel");
            this.groupDontPrepareModel.Name = "groupDontPrepareModel";
            this.groupDontPrepareModel.ShowCaption = false;
            this.groupDontPrepareModel.Click += new System.EventHandler(this.DontPrepareModel_Click);
            // 
            // groupDoPrepareModel
            // 
            this.groupDoPrepareModel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupDoPrepareModel.Appearance.BackColor")));
            this.groupDoPrepareModel.Appearance.Options.UseBackColor = true;
            this.groupDoPrepareModel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.groupDoPrepareModel, "groupDoPrepareModel");
            this.groupDoPrepareModel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupDoPrepareModel.LookAndFeel.UseWindowsXPTheme = true;
            this.groupDoPrepareModel.Name = "groupDoPrepareModel";
            this.groupDoPrepareModel.ShowCaption = false;
            this.groupDoPrepareModel.Click += new System.EventHandler(this.DoPrepareModel_Click);
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            // 
            // cancel
            // 
            stripButton1.Caption = "Cancel";
            stripButton1.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new DX.StripButton[] {   stripButton1});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.SetFormAcceptButton = false;
            this.dialogButtonStrip1.UseDefaultButtons = false;
            // 
            // PrepareModelConfirmationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dialogButtonStrip1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrepareModelConfirmationForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRememberChoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butKeepExisting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butNewParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDontPrepareModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDoPrepareModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox butKeepExisting;
        private System.Windows.Forms.PictureBox butNewParameters;
        private DevExpress.XtraEditors.LabelControl labelKeepExisting;
        private DevExpress.XtraEditors.LabelControl labelNewParameters;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupDoPrepareModel;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl groupDontPrepareModel;
        private DX.DialogButtonStrip dialogButtonStrip1;
        private DevExpress.XtraEditors.LabelControl labelMainInstruction;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit checkEditRememberChoice;
    }
}
