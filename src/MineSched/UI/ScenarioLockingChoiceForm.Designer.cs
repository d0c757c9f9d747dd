namespace MineSched.UI
{
	partial class ScenarioLockingChoiceForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioLockingChoiceForm));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelOtherUser = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.radioChoice = new DevExpress.XtraEditors.RadioGroup();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.butCancel = new DevExpress.XtraEditors.SimpleButton();
			this.butOk = new DevExpress.XtraEditors.SimpleButton();
			this.panelDoubleCheck = new DevExpress.XtraEditors.PanelControl();
			this.checkEditIAmSure = new MineSched.UI.DX.MineSchedCheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.radioChoice.Properties)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelDoubleCheck)).BeginInit();
			this.panelDoubleCheck.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIAmSure.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// labelOtherUser
			// 
			this.labelOtherUser.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelOtherUser.Appearance.Font")));
			resources.ApplyResources(this.labelOtherUser, "labelOtherUser");
			this.labelOtherUser.Name = "labelOtherUser";
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// radioChoice
			// 
			resources.ApplyResources(this.radioChoice, "radioChoice");
			this.radioChoice.Name = "radioChoice";
			this.radioChoice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioChoice.Properties.Items"), resources.GetString("radioChoice.Properties.Items1")),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioChoice.Properties.Items2"), resources.GetString("radioChoice.Properties.Items3")),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioChoice.Properties.Items4"), resources.GetString("radioChoice.Properties.Items5"))});
			this.radioChoice.EditValueChanged += new System.EventHandler(this.radioChoice_EditValueChanged);
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.butCancel);
			this.flowLayoutPanel1.Controls.Add(this.butOk);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// butCancel
			// 
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.Name = "butCancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butOk
			// 
			resources.ApplyResources(this.butOk, "butOk");
			this.butOk.Name = "butOk";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// panelDoubleCheck
			// 
			resources.ApplyResources(this.panelDoubleCheck, "panelDoubleCheck");
			this.panelDoubleCheck.Controls.Add(this.checkEditIAmSure);
			this.panelDoubleCheck.Controls.Add(this.labelControl3);
			this.panelDoubleCheck.Name = "panelDoubleCheck";
			// 
			// checkEditIAmSure
			// 
			resources.ApplyResources(this.checkEditIAmSure, "checkEditIAmSure");
			this.checkEditIAmSure.Name = "checkEditIAmSure";
			this.checkEditIAmSure.Properties.Caption = resources.GetString("checkEditIAmSure.Properties.Caption");
			this.checkEditIAmSure.EditValueChanged += new System.EventHandler(this.radioChoice_EditValueChanged);
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			// 
			// ScenarioLockingChoiceForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDoubleCheck);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.radioChoice);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelOtherUser);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScenarioLockingChoiceForm";
			this.Shown += new System.EventHandler(this.ScenarioLockingChoiceForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.radioChoice.Properties)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelDoubleCheck)).EndInit();
			this.panelDoubleCheck.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditIAmSure.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelOtherUser;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.RadioGroup radioChoice;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton butCancel;
		private DevExpress.XtraEditors.SimpleButton butOk;
		private DevExpress.XtraEditors.PanelControl panelDoubleCheck;
		private MineSched.UI.DX.MineSchedCheckEdit checkEditIAmSure;
		private DevExpress.XtraEditors.LabelControl labelControl3;
	}
}
