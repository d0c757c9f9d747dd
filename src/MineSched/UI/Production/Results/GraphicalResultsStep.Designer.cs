namespace MineSched.UI.Production.Results
{
    partial class GraphicalResultsStep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicalResultsStep));
            this.graphicalOutputBlocks1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputBlocks();
            this.graphicalOutputBenchPlans1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputBenchPlans();
            this.graphicalOutputEOP1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputEOP();
            this.layoutControlOptions = new MineSched.UI.DX.MineSchedLayoutControl();
            this.textEditGEMSTagValue = new DevExpress.XtraEditors.TextEdit();
            this.defaultSettingsbindingSource = new System.Windows.Forms.BindingSource();
            this.labelExampleOutputDate = new DevExpress.XtraEditors.LabelControl();
            this.editDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.editFileFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonEditOutputFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.butCreateOutputs = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOutputFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOutputDateFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExampleDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGEMSTagValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBlocks = new System.Windows.Forms.GroupBox();
            this.groupBenchPlans = new System.Windows.Forms.GroupBox();
            this.groupBoxEOP = new System.Windows.Forms.GroupBox();
            this.groupBoxDevelopment = new System.Windows.Forms.GroupBox();
            this.graphicalOutputDevelopment1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputDevelopment();
            this.groupBoxGemsBlocks = new System.Windows.Forms.GroupBox();
            this.graphicalOutputGemsBlocks1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputGemsBlocks();
            this.groupBoxGemsBenchPlans = new System.Windows.Forms.GroupBox();
            this.graphicalOutputGemsBenchPlans1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputGemsBenchPlans();
            this.groupBoxGemsEOP = new System.Windows.Forms.GroupBox();
            this.graphicalOutputGemsEOP1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputGemsEOP();
            this.groupBoxGemsDevelopment = new System.Windows.Forms.GroupBox();
            this.graphicalOutputGemsDevelopment1 = new MineSched.UI.Production.Results.Detail.GraphicalOutputGemsDevelopment();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOptions)).BeginInit();
            this.layoutControlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGEMSTagValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultSettingsbindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputDateFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExampleDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGEMSTagValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBlocks.SuspendLayout();
            this.groupBenchPlans.SuspendLayout();
            this.groupBoxEOP.SuspendLayout();
            this.groupBoxDevelopment.SuspendLayout();
            this.groupBoxGemsBlocks.SuspendLayout();
            this.groupBoxGemsBenchPlans.SuspendLayout();
            this.groupBoxGemsEOP.SuspendLayout();
            this.groupBoxGemsDevelopment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // graphicalOutputBlocks1
            // 
            resources.ApplyResources(this.graphicalOutputBlocks1, "graphicalOutputBlocks1");
            this.graphicalOutputBlocks1.Name = "graphicalOutputBlocks1";
            this.graphicalOutputBlocks1.SelectedProduct = global::MineSched.Util.Shared.Geometry.GeometrySourceTypes.ProductType.Vulcan;
            this.graphicalOutputBlocks1.Title = "";
            // 
            // graphicalOutputBenchPlans1
            // 
            resources.ApplyResources(this.graphicalOutputBenchPlans1, "graphicalOutputBenchPlans1");
            this.graphicalOutputBenchPlans1.Name = "graphicalOutputBenchPlans1";
            this.graphicalOutputBenchPlans1.SelectedProduct = global::MineSched.Util.Shared.Geometry.GeometrySourceTypes.ProductType.Vulcan;
            this.graphicalOutputBenchPlans1.Title = "";
            // 
            // graphicalOutputEOP1
            // 
            resources.ApplyResources(this.graphicalOutputEOP1, "graphicalOutputEOP1");
            this.graphicalOutputEOP1.Name = "graphicalOutputEOP1";
            this.graphicalOutputEOP1.SelectedProduct = global::MineSched.Util.Shared.Geometry.GeometrySourceTypes.ProductType.Vulcan;
            this.graphicalOutputEOP1.Title = "";
            // 
            // layoutControlOptions
            // 
            this.layoutControlOptions.AllowCustomizationMenu = false;
            resources.ApplyResources(this.layoutControlOptions, "layoutControlOptions");
            this.layoutControlOptions.Controls.Add(this.textEditGEMSTagValue);
            this.layoutControlOptions.Controls.Add(this.labelExampleOutputDate);
            this.layoutControlOptions.Controls.Add(this.editDateFormat);
            this.layoutControlOptions.Controls.Add(this.editFileFormat);
            this.layoutControlOptions.Controls.Add(this.buttonEditOutputFolder);
            this.layoutControlOptions.Controls.Add(this.butCreateOutputs);
            this.layoutControlOptions.Name = "layoutControlOptions";
            this.layoutControlOptions.Root = this.layoutControlGroupMain;
            // 
            // textEditGEMSTagValue
            // 
            this.textEditGEMSTagValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.defaultSettingsbindingSource, "GraphicalOutputGEMSTagValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.textEditGEMSTagValue, "textEditGEMSTagValue");
            this.textEditGEMSTagValue.Name = "textEditGEMSTagValue";
            this.textEditGEMSTagValue.StyleController = this.layoutControlOptions;
            // 
            // defaultSettingsbindingSource
            // 
            this.defaultSettingsbindingSource.DataSource = typeof(MineSched.Model.DefaultSettings);
            // 
            // labelExampleOutputDate
            // 
            resources.ApplyResources(this.labelExampleOutputDate, "labelExampleOutputDate");
            this.labelExampleOutputDate.Name = "labelExampleOutputDate";
            this.labelExampleOutputDate.StyleController = this.layoutControlOptions;
            // 
            // editDateFormat
            // 
            this.editDateFormat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.defaultSettingsbindingSource, "GraphicalOutputDateTimeFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editDateFormat, "editDateFormat");
            this.editDateFormat.Name = "editDateFormat";
            this.editDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editDateFormat.Properties.Buttons"))))});
            this.editDateFormat.Properties.DropDownRows = 10;
            this.editDateFormat.StyleController = this.layoutControlOptions;
            this.editDateFormat.EditValueChanged += new System.EventHandler(this.validatedField_EditValueChanged);
            this.editDateFormat.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.textEdit1_CustomDisplayText);
            this.editDateFormat.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
            // 
            // editFileFormat
            // 
            this.editFileFormat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.defaultSettingsbindingSource, "GraphicalOutputFileFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editFileFormat, "editFileFormat");
            this.editFileFormat.Name = "editFileFormat";
            this.editFileFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editFileFormat.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            this.editFileFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editFileFormat.Properties.Buttons"))))});
            this.editFileFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("editFileFormat.Properties.Columns"), resources.GetString("editFileFormat.Properties.Columns1"))});
            this.editFileFormat.Properties.DisplayMember = "Item2";
            this.editFileFormat.Properties.DropDownRows = 6;
            this.editFileFormat.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.editFileFormat.Properties.PopupSizeable = false;
            this.editFileFormat.Properties.PopupWidth = 140;
            this.editFileFormat.Properties.ShowFooter = false;
            this.editFileFormat.Properties.ShowHeader = false;
            this.editFileFormat.Properties.ShowLines = false;
            this.editFileFormat.Properties.ValueMember = "Item1";
            this.editFileFormat.StyleController = this.layoutControlOptions;
            this.editFileFormat.EditValueChanged += new System.EventHandler(this.editFileFormat_EditValueChanged);
            this.editFileFormat.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
            // 
            // buttonEditOutputFolder
            // 
            this.buttonEditOutputFolder.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.defaultSettingsbindingSource, "GraphicalOutputFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.buttonEditOutputFolder, "buttonEditOutputFolder");
            this.buttonEditOutputFolder.Name = "buttonEditOutputFolder";
            this.buttonEditOutputFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditOutputFolder.StyleController = this.layoutControlOptions;
            this.buttonEditOutputFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditOutputFolder_ButtonClick);
            this.buttonEditOutputFolder.EditValueChanged += new System.EventHandler(this.validatedField_EditValueChanged);
            this.buttonEditOutputFolder.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.buttonEditOutputFolder_CustomDisplayText);
            // 
            // butCreateOutputs
            // 
            this.butCreateOutputs.AllowFocus = false;
            this.butCreateOutputs.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butCreateOutputs.Appearance.Font")));
            this.butCreateOutputs.Appearance.Options.UseFont = true;
            this.butCreateOutputs.Image = global::MineSched.UI.Properties.Resources._32graphicalresults32;
            resources.ApplyResources(this.butCreateOutputs, "butCreateOutputs");
            this.butCreateOutputs.Name = "butCreateOutputs";
            this.butCreateOutputs.StyleController = this.layoutControlOptions;
            this.butCreateOutputs.Click += new System.EventHandler(this.butCreateOutputs_Click);
            // 
            // layoutControlGroupMain
            // 
            resources.ApplyResources(this.layoutControlGroupMain, "layoutControlGroupMain");
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemOutputFolder,
            this.layoutControlItemOutputDateFormat,
            this.layoutControlItemExampleDate,
            this.layoutControlItemGEMSTagValue,
            this.layoutControlItem5});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(795, 116);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.butCreateOutputs;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(164, 110);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemOutputFolder
            // 
            this.layoutControlItemOutputFolder.Control = this.buttonEditOutputFolder;
            resources.ApplyResources(this.layoutControlItemOutputFolder, "layoutControlItemOutputFolder");
            this.layoutControlItemOutputFolder.Location = new System.Drawing.Point(164, 28);
            this.layoutControlItemOutputFolder.Name = "layoutControlItemOutputFolder";
            this.layoutControlItemOutputFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItemOutputFolder.Size = new System.Drawing.Size(625, 28);
            this.layoutControlItemOutputFolder.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemOutputDateFormat
            // 
            this.layoutControlItemOutputDateFormat.Control = this.editDateFormat;
            this.layoutControlItemOutputDateFormat.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItemOutputDateFormat, "layoutControlItemOutputDateFormat");
            this.layoutControlItemOutputDateFormat.FillControlToClientArea = false;
            this.layoutControlItemOutputDateFormat.Location = new System.Drawing.Point(164, 56);
            this.layoutControlItemOutputDateFormat.Name = "layoutControlItemOutputDateFormat";
            this.layoutControlItemOutputDateFormat.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 2);
            this.layoutControlItemOutputDateFormat.Size = new System.Drawing.Size(255, 26);
            this.layoutControlItemOutputDateFormat.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemExampleDate
            // 
            this.layoutControlItemExampleDate.Control = this.labelExampleOutputDate;
            this.layoutControlItemExampleDate.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItemExampleDate, "layoutControlItemExampleDate");
            this.layoutControlItemExampleDate.FillControlToClientArea = false;
            this.layoutControlItemExampleDate.Location = new System.Drawing.Point(419, 56);
            this.layoutControlItemExampleDate.Name = "layoutControlItemExampleDate";
            this.layoutControlItemExampleDate.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 4, 4, 2);
            this.layoutControlItemExampleDate.Size = new System.Drawing.Size(370, 26);
            this.layoutControlItemExampleDate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExampleDate.TextToControlDistance = 0;
            this.layoutControlItemExampleDate.TextVisible = false;
            // 
            // layoutControlItemGEMSTagValue
            // 
            this.layoutControlItemGEMSTagValue.Control = this.textEditGEMSTagValue;
            resources.ApplyResources(this.layoutControlItemGEMSTagValue, "layoutControlItemGEMSTagValue");
            this.layoutControlItemGEMSTagValue.Location = new System.Drawing.Point(164, 82);
            this.layoutControlItemGEMSTagValue.Name = "layoutControlItemGEMSTagValue";
            this.layoutControlItemGEMSTagValue.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItemGEMSTagValue.Size = new System.Drawing.Size(625, 28);
            this.layoutControlItemGEMSTagValue.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.editFileFormat;
            this.layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.FillControlToClientArea = false;
            this.layoutControlItem5.Location = new System.Drawing.Point(164, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItem5.Size = new System.Drawing.Size(625, 28);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(94, 13);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.groupBlocks);
            this.flowLayoutPanel1.Controls.Add(this.groupBenchPlans);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxEOP);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxDevelopment);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxGemsBlocks);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxGemsBenchPlans);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxGemsEOP);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxGemsDevelopment);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // groupBlocks
            // 
            resources.ApplyResources(this.groupBlocks, "groupBlocks");
            this.groupBlocks.Controls.Add(this.graphicalOutputBlocks1);
            this.groupBlocks.Name = "groupBlocks";
            this.groupBlocks.TabStop = false;
            // 
            // groupBenchPlans
            // 
            resources.ApplyResources(this.groupBenchPlans, "groupBenchPlans");
            this.groupBenchPlans.Controls.Add(this.graphicalOutputBenchPlans1);
            this.groupBenchPlans.Name = "groupBenchPlans";
            this.groupBenchPlans.TabStop = false;
            // 
            // groupBoxEOP
            // 
            resources.ApplyResources(this.groupBoxEOP, "groupBoxEOP");
            this.groupBoxEOP.Controls.Add(this.graphicalOutputEOP1);
            this.groupBoxEOP.Name = "groupBoxEOP";
            this.groupBoxEOP.TabStop = false;
            // 
            // groupBoxDevelopment
            // 
            resources.ApplyResources(this.groupBoxDevelopment, "groupBoxDevelopment");
            this.groupBoxDevelopment.Controls.Add(this.graphicalOutputDevelopment1);
            this.groupBoxDevelopment.Name = "groupBoxDevelopment";
            this.groupBoxDevelopment.TabStop = false;
            // 
            // graphicalOutputDevelopment1
            // 
            resources.ApplyResources(this.graphicalOutputDevelopment1, "graphicalOutputDevelopment1");
            this.graphicalOutputDevelopment1.Name = "graphicalOutputDevelopment1";
            this.graphicalOutputDevelopment1.SelectedProduct = global::MineSched.Util.Shared.Geometry.GeometrySourceTypes.ProductType.Vulcan;
            this.graphicalOutputDevelopment1.Title = "";
            // 
            // groupBoxGemsBlocks
            // 
            resources.ApplyResources(this.groupBoxGemsBlocks, "groupBoxGemsBlocks");
            this.groupBoxGemsBlocks.Controls.Add(this.graphicalOutputGemsBlocks1);
            this.groupBoxGemsBlocks.Name = "groupBoxGemsBlocks";
            this.groupBoxGemsBlocks.TabStop = false;
            // 
            // graphicalOutputGemsBlocks1
            // 
            resources.ApplyResources(this.graphicalOutputGemsBlocks1, "graphicalOutputGemsBlocks1");
            this.graphicalOutputGemsBlocks1.Name = "graphicalOutputGemsBlocks1";
            this.graphicalOutputGemsBlocks1.Title = "";
            // 
            // groupBoxGemsBenchPlans
            // 
            resources.ApplyResources(this.groupBoxGemsBenchPlans, "groupBoxGemsBenchPlans");
            this.groupBoxGemsBenchPlans.Controls.Add(this.graphicalOutputGemsBenchPlans1);
            this.groupBoxGemsBenchPlans.Name = "groupBoxGemsBenchPlans";
            this.groupBoxGemsBenchPlans.TabStop = false;
            // 
            // graphicalOutputGemsBenchPlans1
            // 
            resources.ApplyResources(this.graphicalOutputGemsBenchPlans1, "graphicalOutputGemsBenchPlans1");
            this.graphicalOutputGemsBenchPlans1.Name = "graphicalOutputGemsBenchPlans1";
            this.graphicalOutputGemsBenchPlans1.Title = "";
            // 
            // groupBoxGemsEOP
            // 
            resources.ApplyResources(this.groupBoxGemsEOP, "groupBoxGemsEOP");
            this.groupBoxGemsEOP.Controls.Add(this.graphicalOutputGemsEOP1);
            this.groupBoxGemsEOP.Name = "groupBoxGemsEOP";
            this.groupBoxGemsEOP.TabStop = false;
            // 
            // graphicalOutputGemsEOP1
            // 
            resources.ApplyResources(this.graphicalOutputGemsEOP1, "graphicalOutputGemsEOP1");
            this.graphicalOutputGemsEOP1.Name = "graphicalOutputGemsEOP1";
            this.graphicalOutputGemsEOP1.Title = "";
            // 
            // groupBoxGemsDevelopment
            // 
            resources.ApplyResources(this.groupBoxGemsDevelopment, "groupBoxGemsDevelopment");
            this.groupBoxGemsDevelopment.Controls.Add(this.graphicalOutputGemsDevelopment1);
            this.groupBoxGemsDevelopment.Name = "groupBoxGemsDevelopment";
            this.groupBoxGemsDevelopment.TabStop = false;
            // 
            // graphicalOutputGemsDevelopment1
            // 
            resources.ApplyResources(this.graphicalOutputGemsDevelopment1, "graphicalOutputGemsDevelopment1");
            this.graphicalOutputGemsDevelopment1.Name = "graphicalOutputGemsDevelopment1";
            this.graphicalOutputGemsDevelopment1.Title = "";
            // 
            // GraphicalResultsStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.layoutControlOptions);
            this.Name = "GraphicalResultsStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOptions)).EndInit();
            this.layoutControlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditGEMSTagValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultSettingsbindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFileFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputDateFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExampleDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGEMSTagValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBlocks.ResumeLayout(false);
            this.groupBlocks.PerformLayout();
            this.groupBenchPlans.ResumeLayout(false);
            this.groupBenchPlans.PerformLayout();
            this.groupBoxEOP.ResumeLayout(false);
            this.groupBoxEOP.PerformLayout();
            this.groupBoxDevelopment.ResumeLayout(false);
            this.groupBoxDevelopment.PerformLayout();
            this.groupBoxGemsBlocks.ResumeLayout(false);
            this.groupBoxGemsBlocks.PerformLayout();
            this.groupBoxGemsBenchPlans.ResumeLayout(false);
            this.groupBoxGemsBenchPlans.PerformLayout();
            this.groupBoxGemsEOP.ResumeLayout(false);
            this.groupBoxGemsEOP.PerformLayout();
            this.groupBoxGemsDevelopment.ResumeLayout(false);
            this.groupBoxGemsDevelopment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Detail.GraphicalOutputBlocks graphicalOutputBlocks1;
        private Detail.GraphicalOutputBenchPlans graphicalOutputBenchPlans1;
        private Detail.GraphicalOutputEOP graphicalOutputEOP1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.ButtonEdit buttonEditOutputFolder;
        private DevExpress.XtraEditors.SimpleButton butCreateOutputs;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputFolder;
        private DevExpress.XtraEditors.LabelControl labelExampleOutputDate;
        private DevExpress.XtraEditors.ComboBoxEdit editDateFormat;
        private DevExpress.XtraEditors.LookUpEdit editFileFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputDateFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExampleDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private System.Windows.Forms.GroupBox groupBlocks;
        private System.Windows.Forms.GroupBox groupBenchPlans;
        private System.Windows.Forms.GroupBox groupBoxEOP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControlOptions;
        private System.Windows.Forms.BindingSource defaultSettingsbindingSource;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private System.Windows.Forms.GroupBox groupBoxDevelopment;
        private Detail.GraphicalOutputDevelopment graphicalOutputDevelopment1;
        private Detail.GraphicalOutputGemsDevelopment graphicalOutputGemsDevelopment1;
        private System.Windows.Forms.GroupBox groupBoxGemsDevelopment;
        private System.Windows.Forms.GroupBox groupBoxGemsEOP;
        private Detail.GraphicalOutputGemsEOP graphicalOutputGemsEOP1;
        private System.Windows.Forms.GroupBox groupBoxGemsBenchPlans;
        private Detail.GraphicalOutputGemsBenchPlans graphicalOutputGemsBenchPlans1;
        private System.Windows.Forms.GroupBox groupBoxGemsBlocks;
        private Detail.GraphicalOutputGemsBlocks graphicalOutputGemsBlocks1;
        private DevExpress.XtraEditors.TextEdit textEditGEMSTagValue;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGEMSTagValue;

    }
}
