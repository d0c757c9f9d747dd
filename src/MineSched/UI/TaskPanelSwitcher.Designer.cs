namespace MineSched.UI
{
    partial class TaskPanelSwitcher
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskPanelSwitcher));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.panelModalSubTask = new System.Windows.Forms.Panel();
            this.labelModalSubTask = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.butCancel = new MineSched.UI.Core.DX.AutoSizingSimpleButton();
            this.butApply = new MineSched.UI.Core.DX.AutoSizingSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.panelModalSubTask.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelModalSubTask
            // 
            this.panelModalSubTask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelModalSubTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelModalSubTask.Controls.Add(this.labelModalSubTask);
            this.panelModalSubTask.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelModalSubTask, "panelModalSubTask");
            this.panelModalSubTask.Name = "panelModalSubTask";
            this.helpProviderComponent.SetShowHelp(this.panelModalSubTask, ((bool)(resources.GetObject("panelModalSubTask.ShowHelp"))));
            // 
            // labelModalSubTask
            // 
            this.labelModalSubTask.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelModalSubTask.Appearance.BackColor")));
            this.labelModalSubTask.Appearance.Image = global::MineSched.UI.Properties.Resources.Info16;
            this.labelModalSubTask.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.labelModalSubTask, "labelModalSubTask");
            this.labelModalSubTask.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelModalSubTask.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelModalSubTask.Name = "labelModalSubTask";
            this.helpProviderComponent.SetShowHelp(this.labelModalSubTask, ((bool)(resources.GetObject("labelModalSubTask.ShowHelp"))));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.butCancel);
            this.flowLayoutPanel1.Controls.Add(this.butApply);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.helpProviderComponent.SetShowHelp(this.flowLayoutPanel1, ((bool)(resources.GetObject("flowLayoutPanel1.ShowHelp"))));
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.AutoSizeWidth = true;
            this.butCancel.MinimumSize = new System.Drawing.Size(80, 0);
            this.butCancel.Name = "butCancel";
            this.helpProviderComponent.SetShowHelp(this.butCancel, ((bool)(resources.GetObject("butCancel.ShowHelp"))));
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.butCancel.SuperTip = superToolTip1;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butApply
            // 
            resources.ApplyResources(this.butApply, "butApply");
            this.butApply.AutoSizeWidth = true;
            this.butApply.MinimumSize = new System.Drawing.Size(80, 0);
            this.butApply.Name = "butApply";
            this.helpProviderComponent.SetShowHelp(this.butApply, ((bool)(resources.GetObject("butApply.ShowHelp"))));
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.butApply.SuperTip = superToolTip2;
            this.butApply.Click += new System.EventHandler(this.butApply_Click);
            // 
            // TaskPanelSwitcher
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelModalSubTask);
            this.Name = "TaskPanelSwitcher";
            this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.panelModalSubTask.ResumeLayout(false);
            this.panelModalSubTask.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelModalSubTask;
        private DevExpress.XtraEditors.LabelControl labelModalSubTask;
        private MineSched.UI.Core.DX.AutoSizingSimpleButton butCancel;
        private MineSched.UI.Core.DX.AutoSizingSimpleButton butApply;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
