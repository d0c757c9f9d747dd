namespace MineSched.UI
{
	partial class TaskProcessorForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton butCancel;
		private DevExpress.XtraEditors.LabelControl labelOverallTask;
		private DevExpress.XtraEditors.LabelControl labelCurrentTask;
		private DevExpress.XtraEditors.MarqueeProgressBarControl progressBarBouncing;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private MineSched.WinForms.Animation.AnimationManager animation;
		private DevExpress.XtraEditors.SimpleButton butClose;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runTimeCustomisationComponent1;
		private DevExpress.XtraEditors.SimpleButton butAbort;
		private System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.Panel messagePanel;
		private DevExpress.XtraEditors.PanelControl messageBorderPanel;
		private DevExpress.XtraEditors.ProgressBarControl progressBarPercent;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskProcessorForm));
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.butAbort = new DevExpress.XtraEditors.SimpleButton();
			this.butCancel = new DevExpress.XtraEditors.SimpleButton();
			this.butClose = new DevExpress.XtraEditors.SimpleButton();
			this.labelOverallTask = new DevExpress.XtraEditors.LabelControl();
			this.labelCurrentTask = new DevExpress.XtraEditors.LabelControl();
			this.progressBarBouncing = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.animation = new MineSched.WinForms.Animation.AnimationManager();
			this.runTimeCustomisationComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			this.panelProgress = new System.Windows.Forms.Panel();
			this.progressBarPercent = new DevExpress.XtraEditors.ProgressBarControl();
			this.messagePanel = new System.Windows.Forms.Panel();
			this.messageBorderPanel = new DevExpress.XtraEditors.PanelControl();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarBouncing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			this.panelProgress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarPercent.Properties)).BeginInit();
			this.messagePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.messageBorderPanel)).BeginInit();
			this.messageBorderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.butAbort);
			this.flowLayoutPanel1.Controls.Add(this.butCancel);
			this.flowLayoutPanel1.Controls.Add(this.butClose);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// butAbort
			// 
			resources.ApplyResources(this.butAbort, "butAbort");
			this.butAbort.Name = "butAbort";
			this.butAbort.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butCancel
			// 
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.Name = "butCancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butClose
			// 
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.butClose, "butClose");
			this.butClose.Name = "butClose";
			// 
			// labelOverallTask
			// 
			this.labelOverallTask.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelOverallTask.Appearance.Font")));
			resources.ApplyResources(this.labelOverallTask, "labelOverallTask");
			this.labelOverallTask.Name = "labelOverallTask";
			// 
			// labelCurrentTask
			// 
			this.labelCurrentTask.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelCurrentTask.Appearance.Font")));
			this.labelCurrentTask.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.labelCurrentTask.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			resources.ApplyResources(this.labelCurrentTask, "labelCurrentTask");
			this.labelCurrentTask.Name = "labelCurrentTask";
			// 
			// progressBarBouncing
			// 
			resources.ApplyResources(this.progressBarBouncing, "progressBarBouncing");
			this.progressBarBouncing.Name = "progressBarBouncing";
			// 
			// timer1
			// 
			this.timer1.Interval = 300;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			// 
			// runTimeCustomisationComponent1
			// 
			this.runTimeCustomisationComponent1.ParentControl = this;
			this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// panelProgress
			// 
			this.panelProgress.Controls.Add(this.progressBarPercent);
			this.panelProgress.Controls.Add(this.progressBarBouncing);
			resources.ApplyResources(this.panelProgress, "panelProgress");
			this.panelProgress.Name = "panelProgress";
			// 
			// progressBarPercent
			// 
			resources.ApplyResources(this.progressBarPercent, "progressBarPercent");
			this.progressBarPercent.Name = "progressBarPercent";
			// 
			// messagePanel
			// 
			this.messagePanel.Controls.Add(this.messageBorderPanel);
			resources.ApplyResources(this.messagePanel, "messagePanel");
			this.messagePanel.Name = "messagePanel";
			// 
			// messageBorderPanel
			// 
			this.messageBorderPanel.Controls.Add(this.richTextBox1);
			resources.ApplyResources(this.messageBorderPanel, "messageBorderPanel");
			this.messageBorderPanel.Name = "messageBorderPanel";
			// 
			// TaskProcessorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.messagePanel);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.panelProgress);
			this.Controls.Add(this.labelCurrentTask);
			this.Controls.Add(this.labelOverallTask);
			this.Name = "TaskProcessorForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TaskProcessorForm_FormClosing);
			this.Shown += new System.EventHandler(this.TaskProcessorForm_Shown);
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBarBouncing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			this.panelProgress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBarPercent.Properties)).EndInit();
			this.messagePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.messageBorderPanel)).EndInit();
			this.messageBorderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
