namespace MineSched.UI.Production.Results
{
    partial class GanttChartsStep
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.RadioGroup radioGroupProjectInteraction;
        private DevExpress.XtraEditors.SimpleButton butCreateProjectOutput;
        private DevExpress.XtraEditors.RadioGroup radioGroupLOD;
        private DX.MineSchedCheckEdit checkEditUpdateProjectCalendar;
        private DX.MineSchedCheckEdit checkEditShowResources;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private Detail.PolygonDescriptionsSummary polygonDescriptionsSummary1;
        private Detail.QualityOutputSummary qualityOutputSummary1;
        private Detail.AncilliaryActivitiesOutputSummary ancilliaryActivitiesOutputSummary1;
        private Detail.MiningLocationQuantityUnitsSummary miningLocationQuantityUnitsSummary1;
        private System.Windows.Forms.BindingSource msProjectOutputSettingsbindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DX.MineSchedCheckEdit checkEditShowSummaryTasks;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.TextEdit textEditMiningActivitySuffix;
        private DevExpress.XtraEditors.TextEdit textEditMiningActivityPrefix;
        private DX.MineSchedLayoutControl layoutControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tagPageMiningActivities;
        private DevExpress.XtraTab.XtraTabPage pageAncillaryActivities;
        private DX.MineSchedLayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraTab.XtraTabPage pagePolygonDescriptions;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProjectName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProjectName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttChartsStep));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.qualityOutputSummary1 = new MineSched.UI.Production.Results.Detail.QualityOutputSummary();
            this.miningLocationQuantityUnitsSummary1 = new MineSched.UI.Production.Results.Detail.MiningLocationQuantityUnitsSummary();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.msProjectOutputSettingsbindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.comboBoxEditProjectName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditShowSummaryTasks = new MineSched.UI.DX.MineSchedCheckEdit();
            this.checkEditShowResources = new MineSched.UI.DX.MineSchedCheckEdit();
            this.checkEditUpdateProjectCalendar = new MineSched.UI.DX.MineSchedCheckEdit();
            this.radioGroupLOD = new DevExpress.XtraEditors.RadioGroup();
            this.butCreateProjectOutput = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupProjectInteraction = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProjectName = new DevExpress.XtraLayout.LayoutControlItem();
            this.textEditMiningActivitySuffix = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl2 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.textEditMiningActivityPrefix = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ancilliaryActivitiesOutputSummary1 = new MineSched.UI.Production.Results.Detail.AncilliaryActivitiesOutputSummary();
            this.polygonDescriptionsSummary1 = new MineSched.UI.Production.Results.Detail.PolygonDescriptionsSummary();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tagPageMiningActivities = new DevExpress.XtraTab.XtraTabPage();
            this.pageAncillaryActivities = new DevExpress.XtraTab.XtraTabPage();
            this.pagePolygonDescriptions = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msProjectOutputSettingsbindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSummaryTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowResources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateProjectCalendar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLOD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectInteraction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiningActivitySuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiningActivityPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tagPageMiningActivities.SuspendLayout();
            this.pageAncillaryActivities.SuspendLayout();
            this.pagePolygonDescriptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.qualityOutputSummary1);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.miningLocationQuantityUnitsSummary1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 471;
            // 
            // qualityOutputSummary1
            // 
            resources.ApplyResources(this.qualityOutputSummary1, "qualityOutputSummary1");
            this.qualityOutputSummary1.Name = "qualityOutputSummary1";
            this.qualityOutputSummary1.Title = "";
            // 
            // miningLocationQuantityUnitsSummary1
            // 
            resources.ApplyResources(this.miningLocationQuantityUnitsSummary1, "miningLocationQuantityUnitsSummary1");
            this.miningLocationQuantityUnitsSummary1.Name = "miningLocationQuantityUnitsSummary1";
            this.miningLocationQuantityUnitsSummary1.Title = "";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // msProjectOutputSettingsbindingSource
            // 
            this.msProjectOutputSettingsbindingSource.DataSource = typeof(MineSched.Model.MSProjectOutputSettings);
            this.msProjectOutputSettingsbindingSource.CurrentItemChanged += new System.EventHandler(this.msProjectOutputSettingsbindingSource_CurrentItemChanged);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.comboBoxEditProjectName);
            this.layoutControl1.Controls.Add(this.checkEditShowSummaryTasks);
            this.layoutControl1.Controls.Add(this.checkEditShowResources);
            this.layoutControl1.Controls.Add(this.checkEditUpdateProjectCalendar);
            this.layoutControl1.Controls.Add(this.radioGroupLOD);
            this.layoutControl1.Controls.Add(this.butCreateProjectOutput);
            this.layoutControl1.Controls.Add(this.radioGroupProjectInteraction);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.helpProviderComponent.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
            // 
            // comboBoxEditProjectName
            // 
            this.comboBoxEditProjectName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "ProjectName", true));
            resources.ApplyResources(this.comboBoxEditProjectName, "comboBoxEditProjectName");
            this.comboBoxEditProjectName.Name = "comboBoxEditProjectName";
            this.comboBoxEditProjectName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxEditProjectName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditProjectName.Properties.Buttons"))))});
            this.comboBoxEditProjectName.Properties.NullValuePrompt = resources.GetString("comboBoxEditProjectName.Properties.NullValuePrompt");
            this.comboBoxEditProjectName.StyleController = this.layoutControl1;
            this.comboBoxEditProjectName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEditProjectName_QueryPopUp);
            // 
            // checkEditShowSummaryTasks
            // 
            this.checkEditShowSummaryTasks.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "ShowSummaryTasks", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditShowSummaryTasks, "checkEditShowSummaryTasks");
            this.checkEditShowSummaryTasks.Name = "checkEditShowSummaryTasks";
            this.checkEditShowSummaryTasks.Properties.Caption = resources.GetString("checkEditShowSummaryTasks.Properties.Caption");
            this.checkEditShowSummaryTasks.StyleController = this.layoutControl1;
            // 
            // checkEditShowResources
            // 
            this.checkEditShowResources.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "ShowResources", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditShowResources, "checkEditShowResources");
            this.checkEditShowResources.Name = "checkEditShowResources";
            this.checkEditShowResources.Properties.Caption = resources.GetString("checkEditShowResources.Properties.Caption");
            this.helpProviderComponent.SetShowHelp(this.checkEditShowResources, ((bool)(resources.GetObject("checkEditShowResources.ShowHelp"))));
            this.checkEditShowResources.StyleController = this.layoutControl1;
            // 
            // checkEditUpdateProjectCalendar
            // 
            this.checkEditUpdateProjectCalendar.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "UpdateCalendar", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditUpdateProjectCalendar, "checkEditUpdateProjectCalendar");
            this.checkEditUpdateProjectCalendar.Name = "checkEditUpdateProjectCalendar";
            this.checkEditUpdateProjectCalendar.Properties.Caption = resources.GetString("checkEditUpdateProjectCalendar.Properties.Caption");
            this.checkEditUpdateProjectCalendar.StyleController = this.layoutControl1;
            // 
            // radioGroupLOD
            // 
            this.radioGroupLOD.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "LOD", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupLOD, "radioGroupLOD");
            this.radioGroupLOD.Name = "radioGroupLOD";
            this.radioGroupLOD.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLOD.Properties.Items"), resources.GetString("radioGroupLOD.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLOD.Properties.Items2"), resources.GetString("radioGroupLOD.Properties.Items3"))});
            this.helpProviderComponent.SetShowHelp(this.radioGroupLOD, ((bool)(resources.GetObject("radioGroupLOD.ShowHelp"))));
            this.radioGroupLOD.StyleController = this.layoutControl1;
            this.radioGroupLOD.EditValueChanged += new System.EventHandler(this.radioGroupLOD_EditValueChanged);
            // 
            // butCreateProjectOutput
            // 
            this.butCreateProjectOutput.Appearance.Options.UseTextOptions = true;
            this.butCreateProjectOutput.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.butCreateProjectOutput.Image = global::MineSched.UI.Properties.Resources._07task_gantt_charts32;
            resources.ApplyResources(this.butCreateProjectOutput, "butCreateProjectOutput");
            this.butCreateProjectOutput.Name = "butCreateProjectOutput";
            this.butCreateProjectOutput.StyleController = this.layoutControl1;
            this.butCreateProjectOutput.Click += new System.EventHandler(this.butCreateProjectOutput_Click);
            // 
            // radioGroupProjectInteraction
            // 
            this.radioGroupProjectInteraction.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "InteractionMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupProjectInteraction, "radioGroupProjectInteraction");
            this.radioGroupProjectInteraction.Name = "radioGroupProjectInteraction";
            this.radioGroupProjectInteraction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupProjectInteraction.Properties.Items"), resources.GetString("radioGroupProjectInteraction.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupProjectInteraction.Properties.Items2"), resources.GetString("radioGroupProjectInteraction.Properties.Items3"))});
            this.radioGroupProjectInteraction.StyleController = this.layoutControl1;
            this.radioGroupProjectInteraction.EditValueChanged += new System.EventHandler(this.radioGroupCreateNewProject_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlGroup4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(911, 143);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.butCreateProjectOutput;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(172, 0);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(172, 61);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(172, 143);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem1,
            this.layoutControlItem10,
            this.layoutControlItem9,
            this.layoutControlItemProjectName});
            this.layoutControlGroup4.Location = new System.Drawing.Point(172, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(739, 143);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(502, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(237, 143);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem8.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem8.Control = this.checkEditShowResources;
            this.layoutControlItem8.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.FillControlToClientArea = false;
            this.layoutControlItem8.Location = new System.Drawing.Point(299, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(203, 23);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem7.Control = this.radioGroupProjectInteraction;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem7.Size = new System.Drawing.Size(299, 54);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem1.Control = this.checkEditUpdateProjectCalendar;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.FillControlToClientArea = false;
            this.layoutControlItem1.Location = new System.Drawing.Point(299, 23);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(203, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditShowSummaryTasks;
            this.layoutControlItem10.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.FillControlToClientArea = false;
            this.layoutControlItem10.Location = new System.Drawing.Point(299, 46);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(203, 97);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem9.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem9.Control = this.radioGroupLOD;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem9.Size = new System.Drawing.Size(299, 65);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItemProjectName
            // 
            this.layoutControlItemProjectName.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemProjectName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItemProjectName.Control = this.comboBoxEditProjectName;
            resources.ApplyResources(this.layoutControlItemProjectName, "layoutControlItemProjectName");
            this.layoutControlItemProjectName.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItemProjectName.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItemProjectName.MinSize = new System.Drawing.Size(167, 24);
            this.layoutControlItemProjectName.Name = "layoutControlItemProjectName";
            this.layoutControlItemProjectName.Size = new System.Drawing.Size(299, 24);
            this.layoutControlItemProjectName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemProjectName.TextSize = new System.Drawing.Size(110, 13);
            // 
            // textEditMiningActivitySuffix
            // 
            this.textEditMiningActivitySuffix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "MiningActivitySuffix", true));
            resources.ApplyResources(this.textEditMiningActivitySuffix, "textEditMiningActivitySuffix");
            this.textEditMiningActivitySuffix.Name = "textEditMiningActivitySuffix";
            // 
            // layoutControl2
            // 
            this.layoutControl2.AllowCustomizationMenu = false;
            this.layoutControl2.Controls.Add(this.textEditMiningActivityPrefix);
            this.layoutControl2.Controls.Add(this.textEditMiningActivitySuffix);
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl2.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.helpProviderComponent.SetShowHelp(this.layoutControl2, ((bool)(resources.GetObject("layoutControl2.ShowHelp"))));
            // 
            // textEditMiningActivityPrefix
            // 
            this.textEditMiningActivityPrefix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "MiningActivityPrefix", true));
            resources.ApplyResources(this.textEditMiningActivityPrefix, "textEditMiningActivityPrefix");
            this.textEditMiningActivityPrefix.Name = "textEditMiningActivityPrefix";
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.layoutControlGroup3});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(905, 93);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(201, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(704, 93);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(201, 93);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.textEditMiningActivitySuffix;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(193, 37);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.textEditMiningActivityPrefix;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(193, 30);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(193, 30);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(193, 30);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(28, 13);
            // 
            // ancilliaryActivitiesOutputSummary1
            // 
            resources.ApplyResources(this.ancilliaryActivitiesOutputSummary1, "ancilliaryActivitiesOutputSummary1");
            this.ancilliaryActivitiesOutputSummary1.Name = "ancilliaryActivitiesOutputSummary1";
            this.ancilliaryActivitiesOutputSummary1.Title = "";
            // 
            // polygonDescriptionsSummary1
            // 
            this.polygonDescriptionsSummary1.Datasource = null;
            resources.ApplyResources(this.polygonDescriptionsSummary1, "polygonDescriptionsSummary1");
            this.polygonDescriptionsSummary1.Name = "polygonDescriptionsSummary1";
            this.polygonDescriptionsSummary1.Title = "";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tagPageMiningActivities;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tagPageMiningActivities,
            this.pageAncillaryActivities,
            this.pagePolygonDescriptions});
            // 
            // tagPageMiningActivities
            // 
            this.tagPageMiningActivities.Controls.Add(this.splitContainerControl1);
            this.tagPageMiningActivities.Controls.Add(this.layoutControl2);
            this.tagPageMiningActivities.Name = "tagPageMiningActivities";
            resources.ApplyResources(this.tagPageMiningActivities, "tagPageMiningActivities");
            // 
            // pageAncillaryActivities
            // 
            this.pageAncillaryActivities.Controls.Add(this.ancilliaryActivitiesOutputSummary1);
            this.pageAncillaryActivities.Name = "pageAncillaryActivities";
            resources.ApplyResources(this.pageAncillaryActivities, "pageAncillaryActivities");
            // 
            // pagePolygonDescriptions
            // 
            this.pagePolygonDescriptions.Controls.Add(this.polygonDescriptionsSummary1);
            this.pagePolygonDescriptions.Name = "pagePolygonDescriptions";
            resources.ApplyResources(this.pagePolygonDescriptions, "pagePolygonDescriptions");
            // 
            // GanttChartsStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "GanttChartsStep";
            this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.msProjectOutputSettingsbindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSummaryTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowResources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateProjectCalendar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLOD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectInteraction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiningActivitySuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiningActivityPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tagPageMiningActivities.ResumeLayout(false);
            this.pageAncillaryActivities.ResumeLayout(false);
            this.pagePolygonDescriptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
