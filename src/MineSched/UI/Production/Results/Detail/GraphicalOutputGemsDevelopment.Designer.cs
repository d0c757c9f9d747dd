using MineSched.UI.GEMS;

namespace MineSched.UI.Production.Results.Detail
{
    partial class GraphicalOutputGemsDevelopment
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEditCentrelines;
        private DevExpress.XtraEditors.CheckEdit checkEditWallOutlines;
        private DevExpress.XtraEditors.CheckEdit checkEditWallSolids;
        private System.Windows.Forms.BindingSource bindingSourceDevelopment;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.CheckEdit checkEditActive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private MineSched.UI.DX.Editors.WildcardEdit wildcardEditHeadings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCentrelinesWorkspace;
        private DevExpress.XtraEditors.ButtonEdit buttonEditWallsWorkspace;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSolidsWorkspace;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUpdate;
        private DevExpress.XtraEditors.TextEdit textEditTunnelsWorkspace;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.CheckEdit checkEditTunnels;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSolidsName3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSolidsName2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSolidsName1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private GemsFieldMappingEdit gemsFieldMappingEditTunnels;
        private GemsFieldMappingEdit gemsFieldMappingEditSolids;
        private GemsFieldMappingEdit gemsFieldMappingEditWalls;
        private GemsFieldMappingEdit gemsFieldMappingEditCentrelines;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappingCentrelines;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappingsWalls;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappingsSolids;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFieldMappingsTunnels;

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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.checkEditCentrelines = new DevExpress.XtraEditors.CheckEdit();
            this.bindingSourceDevelopment = new System.Windows.Forms.BindingSource();
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.gemsFieldMappingEditTunnels = new GemsFieldMappingEdit();
            this.gemsFieldMappingEditSolids = new GemsFieldMappingEdit();
            this.gemsFieldMappingEditWalls = new GemsFieldMappingEdit();
            this.gemsFieldMappingEditCentrelines = new GemsFieldMappingEdit();
            this.lookUpEditSolidsName3 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditSolidsName2 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditSolidsName1 = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditTunnels = new DevExpress.XtraEditors.CheckEdit();
            this.textEditTunnelsWorkspace = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditSolidsWorkspace = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditWallsWorkspace = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditCentrelinesWorkspace = new DevExpress.XtraEditors.ButtonEdit();
            this.wildcardEditHeadings = new MineSched.UI.DX.Editors.WildcardEdit();
            this.checkEditWallSolids = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditWallOutlines = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFieldMappingCentrelines = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFieldMappingsWalls = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFieldMappingsSolids = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupUpdate = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFieldMappingsTunnels = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCentrelines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDevelopment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTunnels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTunnelsWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWallsWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCentrelinesWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wildcardEditHeadings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWallSolids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWallOutlines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingCentrelines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsWalls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsSolids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsTunnels)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditCentrelines
            // 
            this.checkEditCentrelines.AutoSizeInLayoutControl = true;
            this.checkEditCentrelines.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "CreateCentrelines", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditCentrelines.Location = new System.Drawing.Point(9, 55);
            this.checkEditCentrelines.Name = "checkEditCentrelines";
            this.checkEditCentrelines.Properties.Caption = "Centrelines";
            this.checkEditCentrelines.Size = new System.Drawing.Size(77, 19);
            this.checkEditCentrelines.TabIndex = 3;
            this.checkEditCentrelines.EditValueChanged += new System.EventHandler(this.checkEditCentrelines_EditValueChanged);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.gemsFieldMappingEditTunnels);
            this.layoutControl1.Controls.Add(this.gemsFieldMappingEditSolids);
            this.layoutControl1.Controls.Add(this.gemsFieldMappingEditWalls);
            this.layoutControl1.Controls.Add(this.gemsFieldMappingEditCentrelines);
            this.layoutControl1.Controls.Add(this.lookUpEditSolidsName3);
            this.layoutControl1.Controls.Add(this.lookUpEditSolidsName2);
            this.layoutControl1.Controls.Add(this.lookUpEditSolidsName1);
            this.layoutControl1.Controls.Add(this.checkEditTunnels);
            this.layoutControl1.Controls.Add(this.textEditTunnelsWorkspace);
            this.layoutControl1.Controls.Add(this.buttonEditSolidsWorkspace);
            this.layoutControl1.Controls.Add(this.buttonEditWallsWorkspace);
            this.layoutControl1.Controls.Add(this.buttonEditCentrelinesWorkspace);
            this.layoutControl1.Controls.Add(this.wildcardEditHeadings);
            this.layoutControl1.Controls.Add(this.checkEditWallSolids);
            this.layoutControl1.Controls.Add(this.checkEditActive);
            this.layoutControl1.Controls.Add(this.checkEditCentrelines);
            this.layoutControl1.Controls.Add(this.checkEditWallOutlines);
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(600, 497);
            this.layoutControl1.TabIndex = 4;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gemsFieldMappingEditTunnels
            // 
            this.gemsFieldMappingEditTunnels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gemsFieldMappingEditTunnels.Location = new System.Drawing.Point(100, 437);
            this.gemsFieldMappingEditTunnels.Name = "gemsFieldMappingEditTunnels";
            this.gemsFieldMappingEditTunnels.Size = new System.Drawing.Size(352, 20);
            this.gemsFieldMappingEditTunnels.TabIndex = 26;
            this.gemsFieldMappingEditTunnels.FieldMappingsChanged += new System.EventHandler(this.gemsFieldMappingEditTunnels_FieldMappingsChanged);
            // 
            // gemsFieldMappingEditSolids
            // 
            this.gemsFieldMappingEditSolids.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gemsFieldMappingEditSolids.Location = new System.Drawing.Point(100, 322);
            this.gemsFieldMappingEditSolids.Name = "gemsFieldMappingEditSolids";
            this.gemsFieldMappingEditSolids.Size = new System.Drawing.Size(352, 20);
            this.gemsFieldMappingEditSolids.TabIndex = 25;
            this.gemsFieldMappingEditSolids.FieldMappingsChanged += new System.EventHandler(this.gemsFieldMappingEditSolids_FieldMappingsChanged);
            // 
            // gemsFieldMappingEditWalls
            // 
            this.gemsFieldMappingEditWalls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gemsFieldMappingEditWalls.Location = new System.Drawing.Point(100, 203);
            this.gemsFieldMappingEditWalls.Name = "gemsFieldMappingEditWalls";
            this.gemsFieldMappingEditWalls.Size = new System.Drawing.Size(352, 20);
            this.gemsFieldMappingEditWalls.TabIndex = 24;
            this.gemsFieldMappingEditWalls.FieldMappingsChanged += new System.EventHandler(this.gemsFieldMappingEditWalls_FieldMappingsChanged);
            // 
            // gemsFieldMappingEditCentrelines
            // 
            this.gemsFieldMappingEditCentrelines.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gemsFieldMappingEditCentrelines.Location = new System.Drawing.Point(100, 114);
            this.gemsFieldMappingEditCentrelines.Name = "gemsFieldMappingEditCentrelines";
            this.gemsFieldMappingEditCentrelines.Size = new System.Drawing.Size(352, 20);
            this.gemsFieldMappingEditCentrelines.TabIndex = 23;
            this.gemsFieldMappingEditCentrelines.FieldMappingsChanged += new System.EventHandler(this.gemsFieldMappingEditCentrelines_FieldMappingsChanged);
            // 
            // lookUpEditSolidsName3
            // 
            this.lookUpEditSolidsName3.Location = new System.Drawing.Point(402, 292);
            this.lookUpEditSolidsName3.Name = "lookUpEditSolidsName3";
            this.lookUpEditSolidsName3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditSolidsName3.Size = new System.Drawing.Size(50, 20);
            this.lookUpEditSolidsName3.TabIndex = 22;
            // 
            // lookUpEditSolidsName2
            // 
            this.lookUpEditSolidsName2.Location = new System.Drawing.Point(251, 292);
            this.lookUpEditSolidsName2.Name = "lookUpEditSolidsName2";
            this.lookUpEditSolidsName2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditSolidsName2.Size = new System.Drawing.Size(50, 20);
            this.lookUpEditSolidsName2.TabIndex = 21;
            // 
            // lookUpEditSolidsName1
            // 
            this.lookUpEditSolidsName1.Location = new System.Drawing.Point(100, 292);
            this.lookUpEditSolidsName1.Name = "lookUpEditSolidsName1";
            this.lookUpEditSolidsName1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditSolidsName1.Size = new System.Drawing.Size(50, 20);
            this.lookUpEditSolidsName1.TabIndex = 20;
            // 
            // checkEditTunnels
            // 
            this.checkEditTunnels.AutoSizeInLayoutControl = true;
            this.checkEditTunnels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "UpdateTunnels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditTunnels.Location = new System.Drawing.Point(9, 378);
            this.checkEditTunnels.Name = "checkEditTunnels";
            this.checkEditTunnels.Properties.Caption = "Tunnels";
            this.checkEditTunnels.Size = new System.Drawing.Size(60, 19);
            this.checkEditTunnels.TabIndex = 19;
            this.checkEditTunnels.EditValueChanged += new System.EventHandler(this.checkEditTunnels_EditValueChanged);
            // 
            // textEditTunnelsWorkspace
            // 
            this.textEditTunnelsWorkspace.Location = new System.Drawing.Point(100, 407);
            this.textEditTunnelsWorkspace.Name = "textEditTunnelsWorkspace";
            this.textEditTunnelsWorkspace.Properties.ReadOnly = true;
            this.textEditTunnelsWorkspace.Size = new System.Drawing.Size(352, 20);
            this.textEditTunnelsWorkspace.TabIndex = 17;
            // 
            // buttonEditSolidsWorkspace
            // 
            this.buttonEditSolidsWorkspace.Location = new System.Drawing.Point(100, 262);
            this.buttonEditSolidsWorkspace.Name = "buttonEditSolidsWorkspace";
            this.buttonEditSolidsWorkspace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditSolidsWorkspace.Properties.ReadOnly = true;
            this.buttonEditSolidsWorkspace.Size = new System.Drawing.Size(352, 20);
            this.buttonEditSolidsWorkspace.TabIndex = 11;
            this.buttonEditSolidsWorkspace.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSolidsWorkspace_ButtonClick);
            // 
            // buttonEditWallsWorkspace
            // 
            this.buttonEditWallsWorkspace.Location = new System.Drawing.Point(100, 173);
            this.buttonEditWallsWorkspace.Name = "buttonEditWallsWorkspace";
            this.buttonEditWallsWorkspace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditWallsWorkspace.Properties.ReadOnly = true;
            this.buttonEditWallsWorkspace.Size = new System.Drawing.Size(352, 20);
            this.buttonEditWallsWorkspace.TabIndex = 10;
            this.buttonEditWallsWorkspace.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditWallsWorkspace_ButtonClick);
            // 
            // buttonEditCentrelinesWorkspace
            // 
            this.buttonEditCentrelinesWorkspace.Location = new System.Drawing.Point(100, 84);
            this.buttonEditCentrelinesWorkspace.Name = "buttonEditCentrelinesWorkspace";
            this.buttonEditCentrelinesWorkspace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditCentrelinesWorkspace.Properties.ReadOnly = true;
            this.buttonEditCentrelinesWorkspace.Size = new System.Drawing.Size(352, 20);
            this.buttonEditCentrelinesWorkspace.TabIndex = 9;
            this.buttonEditCentrelinesWorkspace.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditCentrelinesWorkspace_ButtonClick);
            // 
            // wildcardEditHeadings
            // 
            this.wildcardEditHeadings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wildcardEditHeadings.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "HeadingsFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.wildcardEditHeadings.Location = new System.Drawing.Point(96, 472);
            this.wildcardEditHeadings.Name = "wildcardEditHeadings";
            this.wildcardEditHeadings.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditHeadings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Build Wildcard", null, null, true)});
            this.wildcardEditHeadings.Properties.ShowWildcardNothing = false;
            this.wildcardEditHeadings.Size = new System.Drawing.Size(360, 20);
            this.wildcardEditHeadings.TabIndex = 6;
            this.wildcardEditHeadings.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
            // 
            // checkEditWallSolids
            // 
            this.checkEditWallSolids.AutoSizeInLayoutControl = true;
            this.checkEditWallSolids.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "CreateSolids", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditWallSolids.Location = new System.Drawing.Point(9, 233);
            this.checkEditWallSolids.Name = "checkEditWallSolids";
            this.checkEditWallSolids.Properties.Caption = "Solids";
            this.checkEditWallSolids.Size = new System.Drawing.Size(50, 19);
            this.checkEditWallSolids.TabIndex = 3;
            this.checkEditWallSolids.EditValueChanged += new System.EventHandler(this.checkEditWallSolids_EditValueChanged);
            // 
            // checkEditActive
            // 
            this.checkEditActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "Active", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditActive.Location = new System.Drawing.Point(96, 5);
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.Caption = "";
            this.checkEditActive.Size = new System.Drawing.Size(360, 19);
            this.checkEditActive.TabIndex = 4;
            this.checkEditActive.CheckedChanged += new System.EventHandler(this.checkEditActive_CheckedChanged);
            // 
            // checkEditWallOutlines
            // 
            this.checkEditWallOutlines.AutoSizeInLayoutControl = true;
            this.checkEditWallOutlines.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDevelopment, "CreateWalls", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditWallOutlines.Location = new System.Drawing.Point(9, 144);
            this.checkEditWallOutlines.Name = "checkEditWallOutlines";
            this.checkEditWallOutlines.Properties.Caption = "Walls";
            this.checkEditWallOutlines.Size = new System.Drawing.Size(48, 19);
            this.checkEditWallOutlines.TabIndex = 3;
            this.checkEditWallOutlines.EditValueChanged += new System.EventHandler(this.checkEditWallOutlines_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.layoutControlGroup2,
            this.layoutControlGroupUpdate});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(461, 497);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditActive;
            this.layoutControlItem1.CustomizationFormText = "Active";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(461, 29);
            this.layoutControlItem1.Text = "Active";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.wildcardEditHeadings;
            this.layoutControlItem6.CustomizationFormText = "Headings";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 467);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(461, 30);
            this.layoutControlItem6.Text = "Headings";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Create";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItemFieldMappingCentrelines,
            this.layoutControlItemFieldMappingsWalls,
            this.layoutControlItemFieldMappingsSolids});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 29);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(461, 323);
            this.layoutControlGroup2.Text = "Create";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditCentrelines;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(453, 29);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditWallOutlines;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 89);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(453, 29);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditWallSolids;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 178);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(453, 29);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.buttonEditCentrelinesWorkspace;
            this.layoutControlItem9.CustomizationFormText = "Target Workspace";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItem9.Text = "Target workspace";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.buttonEditWallsWorkspace;
            this.layoutControlItem10.CustomizationFormText = "Target Workspace";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 118);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItem10.Text = "Target workspace";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.buttonEditSolidsWorkspace;
            this.layoutControlItem11.CustomizationFormText = "Target Workspace";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 207);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItem11.Text = "Target workspace";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lookUpEditSolidsName1;
            this.layoutControlItem2.CustomizationFormText = "Name 1";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 237);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(151, 30);
            this.layoutControlItem2.Text = "Name 1";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.lookUpEditSolidsName2;
            this.layoutControlItem7.CustomizationFormText = "Name 2";
            this.layoutControlItem7.Location = new System.Drawing.Point(151, 237);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(151, 30);
            this.layoutControlItem7.Text = "Name 2";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.lookUpEditSolidsName3;
            this.layoutControlItem8.CustomizationFormText = "Name 3";
            this.layoutControlItem8.Location = new System.Drawing.Point(302, 237);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(151, 30);
            this.layoutControlItem8.Text = "Name 3";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItemFieldMappingCentrelines
            // 
            this.layoutControlItemFieldMappingCentrelines.Control = this.gemsFieldMappingEditCentrelines;
            this.layoutControlItemFieldMappingCentrelines.CustomizationFormText = "Field mappings";
            this.layoutControlItemFieldMappingCentrelines.Location = new System.Drawing.Point(0, 59);
            this.layoutControlItemFieldMappingCentrelines.Name = "layoutControlItemFieldMappingCentrelines";
            this.layoutControlItemFieldMappingCentrelines.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItemFieldMappingCentrelines.Text = "Field mappings";
            this.layoutControlItemFieldMappingCentrelines.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItemFieldMappingCentrelines.TextToControlDistance = 5;
            // 
            // layoutControlItemFieldMappingsWalls
            // 
            this.layoutControlItemFieldMappingsWalls.Control = this.gemsFieldMappingEditWalls;
            this.layoutControlItemFieldMappingsWalls.CustomizationFormText = "Field mappings";
            this.layoutControlItemFieldMappingsWalls.Location = new System.Drawing.Point(0, 148);
            this.layoutControlItemFieldMappingsWalls.Name = "layoutControlItemFieldMappingsWalls";
            this.layoutControlItemFieldMappingsWalls.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItemFieldMappingsWalls.Text = "Field mappings";
            this.layoutControlItemFieldMappingsWalls.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItemFieldMappingsWalls.TextToControlDistance = 5;
            // 
            // layoutControlItemFieldMappingsSolids
            // 
            this.layoutControlItemFieldMappingsSolids.Control = this.gemsFieldMappingEditSolids;
            this.layoutControlItemFieldMappingsSolids.CustomizationFormText = "Field mappings";
            this.layoutControlItemFieldMappingsSolids.Location = new System.Drawing.Point(0, 267);
            this.layoutControlItemFieldMappingsSolids.Name = "layoutControlItemFieldMappingsSolids";
            this.layoutControlItemFieldMappingsSolids.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItemFieldMappingsSolids.Text = "Field mappings";
            this.layoutControlItemFieldMappingsSolids.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItemFieldMappingsSolids.TextToControlDistance = 5;
            // 
            // layoutControlGroupUpdate
            // 
            this.layoutControlGroupUpdate.CustomizationFormText = "Update";
            this.layoutControlGroupUpdate.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupUpdate.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15,
            this.layoutControlItem17,
            this.layoutControlItemFieldMappingsTunnels});
            this.layoutControlGroupUpdate.Location = new System.Drawing.Point(0, 352);
            this.layoutControlGroupUpdate.Name = "Root";
            this.layoutControlGroupUpdate.Size = new System.Drawing.Size(461, 115);
            this.layoutControlGroupUpdate.Text = "Update";
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.textEditTunnelsWorkspace;
            this.layoutControlItem15.CustomizationFormText = "Target Workspace";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItem15.Text = "Target workspace";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.checkEditTunnels;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(453, 29);
            this.layoutControlItem17.Text = "layoutControlItem17";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItemFieldMappingsTunnels
            // 
            this.layoutControlItemFieldMappingsTunnels.Control = this.gemsFieldMappingEditTunnels;
            this.layoutControlItemFieldMappingsTunnels.CustomizationFormText = "Field mappings";
            this.layoutControlItemFieldMappingsTunnels.Location = new System.Drawing.Point(0, 59);
            this.layoutControlItemFieldMappingsTunnels.Name = "layoutControlItemFieldMappingsTunnels";
            this.layoutControlItemFieldMappingsTunnels.Size = new System.Drawing.Size(453, 30);
            this.layoutControlItemFieldMappingsTunnels.Text = "Field mappings";
            this.layoutControlItemFieldMappingsTunnels.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItemFieldMappingsTunnels.TextToControlDistance = 5;
            // 
            // GraphicalOutputGemsDevelopment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutControl1);
            this.Name = "GraphicalOutputGemsDevelopment";
            this.Size = new System.Drawing.Size(464, 500);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.GraphicalOutputGemsDevelopment_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCentrelines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDevelopment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSolidsName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTunnels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTunnelsWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWallsWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCentrelinesWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wildcardEditHeadings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWallSolids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWallOutlines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingCentrelines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsWalls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsSolids)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFieldMappingsTunnels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
