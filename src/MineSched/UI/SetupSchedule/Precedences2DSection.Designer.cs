namespace MineSched.UI.SetupSchedule
{
    partial class Precedences2DSection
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
            this.canvas = new MineSched.UI.SetupSchedule.Detail.Precedences2DCanvas();
            this.canvasToolBox = new MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox();
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPagePrecedences = new DevExpress.XtraTab.XtraTabPage();
            this.locationPrecedenceList = new MineSched.UI.SetupSchedule.Detail.LocationPrecedenceList();
            this.xtraTabPageInitialPriorities = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPagePriorityChanges = new DevExpress.XtraTab.XtraTabPage();
            this.initialSurfacePrioritiesEditList = new MineSched.UI.SetupSchedule.Detail.InitialSurfacePrioritiesEditList();
            this.surfacePriorityChangesEditList = new MineSched.UI.SetupSchedule.Detail.SurfacePriorityChangesEditList();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPagePrecedences.SuspendLayout();
            this.xtraTabPageInitialPriorities.SuspendLayout();
            this.xtraTabPagePriorityChanges.SuspendLayout();
            this.SuspendLayout();
            // 
            // canvas
            // 
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Location = new System.Drawing.Point(0, 0);
            this.canvas.Name = "canvas";
            this.canvas.Size = new System.Drawing.Size(321, 435);
            this.canvas.TabIndex = 0;
            this.canvas.Title = "";
            this.canvas.Cancel += new System.EventHandler(this.canvas_Cancel);
            this.canvas.ShowingPopup += new System.EventHandler<MineSched.UI.Production.ScheduleSetup.ShowingPopupEventArgs>(this.canvas_ShowingPopup);
            // 
            // canvasToolBox
            // 
            this.canvasToolBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.canvasToolBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.canvasToolBox.Location = new System.Drawing.Point(0, 0);
            this.canvasToolBox.Name = "canvasToolBox";
            this.canvasToolBox.Size = new System.Drawing.Size(57, 435);
            this.canvasToolBox.TabIndex = 1;
            this.canvasToolBox.Title = "";
            this.canvasToolBox.SelectedToolChanged += new System.EventHandler(this.canvasToolBox_SelectedToolChanged);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Location = new System.Drawing.Point(57, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.canvas);
            this.splitContainerMain.Panel1.Text = "CanvasPanel";
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainerMain.Panel2.Text = "PropertiesPanel";
            this.splitContainerMain.Size = new System.Drawing.Size(791, 435);
            this.splitContainerMain.SplitterPosition = 465;
            this.splitContainerMain.TabIndex = 2;
            this.splitContainerMain.Text = "splitContainerControl1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPagePrecedences;
            this.xtraTabControl1.Size = new System.Drawing.Size(470, 435);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPagePrecedences,
            this.xtraTabPageInitialPriorities,
            this.xtraTabPagePriorityChanges});
            // 
            // xtraTabPagePrecedences
            // 
            this.xtraTabPagePrecedences.Controls.Add(this.locationPrecedenceList);
            this.xtraTabPagePrecedences.Name = "xtraTabPagePrecedences";
            this.xtraTabPagePrecedences.Size = new System.Drawing.Size(464, 407);
            this.xtraTabPagePrecedences.Text = global::MineSched.UI.Properties.Resources.Precedences2DSection_InitializeComponent_Precedences;
            // 
            // locationPrecedenceList
            // 
            this.locationPrecedenceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationPrecedenceList.Location = new System.Drawing.Point(0, 0);
            this.locationPrecedenceList.Name = "locationPrecedenceList";
            this.locationPrecedenceList.Size = new System.Drawing.Size(465, 435);
            this.locationPrecedenceList.TabIndex = 0;
            this.locationPrecedenceList.Title = "";
            // 
            // xtraTabPageInitialPriorities
            // 
            this.xtraTabPageInitialPriorities.Controls.Add(this.initialSurfacePrioritiesEditList);
            this.xtraTabPageInitialPriorities.Name = "xtraTabPageInitialPriorities";
            this.xtraTabPageInitialPriorities.Size = new System.Drawing.Size(464, 407);
            this.xtraTabPageInitialPriorities.Text = global::MineSched.UI.Properties.Resources.DevelopmentPanel_InitialSurfacePrioritiesEditList_Caption;
            // 
            // xtraTabPagePriorityChanges
            // 
            this.xtraTabPagePriorityChanges.Controls.Add(this.surfacePriorityChangesEditList);
            this.xtraTabPagePriorityChanges.Name = "xtraTabPagePriorityChanges";
            this.xtraTabPagePriorityChanges.Size = new System.Drawing.Size(464, 407);
            this.xtraTabPagePriorityChanges.Text = global::MineSched.UI.Properties.Resources.DevelopmentPanel_ProductionPriorityChangesEditList_Caption;
            // 
            // initialSurfacePrioritiesEditList
            // 
            this.initialSurfacePrioritiesEditList.Caption = "";
            this.initialSurfacePrioritiesEditList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.initialSurfacePrioritiesEditList.InMassUpdate = false;
            this.initialSurfacePrioritiesEditList.Location = new System.Drawing.Point(0, 0);
            this.initialSurfacePrioritiesEditList.Name = "initialSurfacePrioritiesEditList";
            this.initialSurfacePrioritiesEditList.PanelPropertyName = null;
            this.initialSurfacePrioritiesEditList.PriorityLevelsEditorEnabled = true;
            this.initialSurfacePrioritiesEditList.Size = new System.Drawing.Size(464, 407);
            this.initialSurfacePrioritiesEditList.TabIndex = 0;
            this.initialSurfacePrioritiesEditList.Title = "";
            // 
            // surfacePriorityChangesEditList
            // 
            this.surfacePriorityChangesEditList.Caption = "";
            this.surfacePriorityChangesEditList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.surfacePriorityChangesEditList.InMassUpdate = false;
            this.surfacePriorityChangesEditList.Location = new System.Drawing.Point(0, 0);
            this.surfacePriorityChangesEditList.Name = "surfacePriorityChangesEditList";
            this.surfacePriorityChangesEditList.PanelPropertyName = null;
            this.surfacePriorityChangesEditList.PriorityLevelsEditorEnabled = true;
            this.surfacePriorityChangesEditList.Size = new System.Drawing.Size(464, 407);
            this.surfacePriorityChangesEditList.TabIndex = 0;
            this.surfacePriorityChangesEditList.Title = "";
            // 
            // Precedences2DSection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.canvasToolBox);
            this.Name = "Precedences2DSection";
            this.Size = new System.Drawing.Size(848, 435);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPagePrecedences.ResumeLayout(false);
            this.xtraTabPageInitialPriorities.ResumeLayout(false);
            this.xtraTabPagePriorityChanges.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Detail.Precedences2DCanvas canvas;
        private Production.ScheduleSetup.Detail.LocationToolBox canvasToolBox;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private Detail.LocationPrecedenceList locationPrecedenceList;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePrecedences;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageInitialPriorities;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePriorityChanges;
        private Detail.InitialSurfacePrioritiesEditList initialSurfacePrioritiesEditList;
        private Detail.SurfacePriorityChangesEditList surfacePriorityChangesEditList;


    }
}
