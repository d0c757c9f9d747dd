namespace MineSched.UI.SetupSchedule.Activities
{
    partial class ActivitiesSetupSection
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
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.canvas = new MineSched.UI.SetupSchedule.Activities.ActivitiesCanvas2D();
            this.toolbox = new MineSched.UI.SetupSchedule.Activities.ActivitiesToolBox();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.dynamicControlSwitcher = new MineSched.UI.DynamicControlSwitcher(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.mainPanel);
            this.splitContainerMain.Panel1.Text = "Panel1";
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.sidePanel);
            this.splitContainerMain.Panel2.Text = "Panel2";
            this.splitContainerMain.Size = new System.Drawing.Size(900, 600);
            this.splitContainerMain.SplitterPosition = 460;
            this.splitContainerMain.TabIndex = 0;
            this.splitContainerMain.Text = "splitContainerControl1";            
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.canvas);
            this.mainPanel.Controls.Add(this.toolbox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(436, 600);
            this.mainPanel.TabIndex = 0;
            // 
            // canvas
            // 
            this.canvas.AllowDrop = true;
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Location = new System.Drawing.Point(57, 0);
            this.canvas.Name = "canvas";
            this.canvas.Size = new System.Drawing.Size(379, 600);
            this.canvas.TabIndex = 0;
            this.canvas.Title = "";
            this.canvas.Delete += new System.EventHandler(this.canvas_Delete);
            this.canvas.DiagramSynchronised += new System.EventHandler(this.canvas_DiagramSynchronised);
            this.canvas.SelectedObjectChanged += new System.EventHandler(this.canvas_SelectedObjectChanged);
            this.canvas.ShowingPopup += new System.EventHandler<MineSched.UI.Production.ScheduleSetup.ShowingPopupEventArgs>(this.canvas_ShowingPopup);
            this.canvas.DragEnter += new System.Windows.Forms.DragEventHandler(this.canvas_DragEnter);
            this.canvas.DragOver += new System.Windows.Forms.DragEventHandler(this.canvas_DragOver);
            this.canvas.DragDrop += new System.Windows.Forms.DragEventHandler(this.canvas_DragDrop);
            // 
            // toolbox
            // 
            this.toolbox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.toolbox.Canvas = this.canvas;
            this.toolbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolbox.Location = new System.Drawing.Point(0, 0);
            this.toolbox.Name = "toolbox";
            this.toolbox.Size = new System.Drawing.Size(57, 600);
            this.toolbox.TabIndex = 1;
            this.toolbox.Title = "";
            this.toolbox.SelectedToolChanged += new System.EventHandler(this.toolbox_SelectedToolChanged);
            // 
            // sidePanel
            // 
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(460, 600);
            this.sidePanel.TabIndex = 0;
            // 
            // dynamicControlSwitcher
            // 
            this.dynamicControlSwitcher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicControlSwitcher.FindControlType += new System.EventHandler<MineSched.UI.DynamicControlSwitcher.FindControlTypeEventArgs>(this.dynamicControlSwitcher_FindControlType);
            // 
            // ActivitiesSetupSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "ActivitiesSetupSection";
            this.Size = new System.Drawing.Size(900, 600);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel sidePanel;
        private ActivitiesCanvas2D canvas;
        private ActivitiesToolBox toolbox;
        private DynamicControlSwitcher dynamicControlSwitcher;
    }
}
