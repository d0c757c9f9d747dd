namespace MineSched.UI.Production.DataSetup
{
    partial class PartialAttributeOptions
    {
        private System.ComponentModel.IContainer components;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
        private DevExpress.XtraEditors.RadioGroup radioGroupMaterialNaming;
        private DevExpress.XtraEditors.RadioGroup radioGroupMaterialScale;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.RadioGroup radioGroupQualityNaming;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup groupQualityAttributes;
        private DevExpress.XtraLayout.LayoutControlGroup groupClassAttributes;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartialAttributeOptions));
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.radioGroupMaterialNaming = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupMaterialScale = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupQualityNaming = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupQualityAttributes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupClassAttributes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupMaterialNaming.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupMaterialScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupQualityNaming.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQualityAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.radioGroupMaterialNaming);
            this.layoutControl1.Controls.Add(this.radioGroupMaterialScale);
            this.layoutControl1.Controls.Add(this.radioGroupQualityNaming);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(316, 32, 250, 350);
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // radioGroupMaterialNaming
            // 
            resources.ApplyResources(this.radioGroupMaterialNaming, "radioGroupMaterialNaming");
            this.radioGroupMaterialNaming.MaximumSize = new System.Drawing.Size(500, 25);
            this.radioGroupMaterialNaming.MinimumSize = new System.Drawing.Size(0, 25);
            this.radioGroupMaterialNaming.Name = "radioGroupMaterialNaming";
            this.radioGroupMaterialNaming.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMaterialNaming.Properties.Items"), resources.GetString("radioGroupMaterialNaming.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMaterialNaming.Properties.Items2"), resources.GetString("radioGroupMaterialNaming.Properties.Items3"))});
            // 
            // radioGroupMaterialScale
            // 
            resources.ApplyResources(this.radioGroupMaterialScale, "radioGroupMaterialScale");
            this.radioGroupMaterialScale.MaximumSize = new System.Drawing.Size(500, 25);
            this.radioGroupMaterialScale.MinimumSize = new System.Drawing.Size(0, 25);
            this.radioGroupMaterialScale.Name = "radioGroupMaterialScale";
            this.radioGroupMaterialScale.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMaterialScale.Properties.Items"), resources.GetString("radioGroupMaterialScale.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMaterialScale.Properties.Items2"), resources.GetString("radioGroupMaterialScale.Properties.Items3"))});
            // 
            // radioGroupQualityNaming
            // 
            resources.ApplyResources(this.radioGroupQualityNaming, "radioGroupQualityNaming");
            this.radioGroupQualityNaming.MaximumSize = new System.Drawing.Size(500, 25);
            this.radioGroupQualityNaming.MinimumSize = new System.Drawing.Size(0, 25);
            this.radioGroupQualityNaming.Name = "radioGroupQualityNaming";
            this.radioGroupQualityNaming.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupQualityNaming.Properties.Items"), resources.GetString("radioGroupQualityNaming.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupQualityNaming.Properties.Items2"), resources.GetString("radioGroupQualityNaming.Properties.Items3"))});
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupQualityAttributes,
            this.groupClassAttributes});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(326, 161);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupQualityAttributes
            // 
            resources.ApplyResources(this.groupQualityAttributes, "groupQualityAttributes");
            this.groupQualityAttributes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.groupQualityAttributes.Location = new System.Drawing.Point(0, 92);
            this.groupQualityAttributes.Name = "groupQualityAttributes";
            this.groupQualityAttributes.OptionsItemText.TextToControlDistance = 5;
            this.groupQualityAttributes.Size = new System.Drawing.Size(326, 69);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.radioGroupQualityNaming;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(318, 43);
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // groupClassAttributes
            // 
            resources.ApplyResources(this.groupClassAttributes, "groupClassAttributes");
            this.groupClassAttributes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1});
            this.groupClassAttributes.Location = new System.Drawing.Point(0, 0);
            this.groupClassAttributes.Name = "groupClassAttributes";
            this.groupClassAttributes.OptionsItemText.TextToControlDistance = 5;
            this.groupClassAttributes.Size = new System.Drawing.Size(326, 92);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.radioGroupMaterialNaming;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem2.Size = new System.Drawing.Size(318, 33);
            this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.radioGroupMaterialScale;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(318, 33);
            this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // PartialAttributeOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "PartialAttributeOptions";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupMaterialNaming.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupMaterialScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupQualityNaming.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQualityAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
