namespace MineSched.UI.Development
{
    partial class AutoToleranceControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit editAutoTolerance;
        private DevExpress.XtraEditors.TrackBarControl trackBarAutoTolerance;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditShortenHeadings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private System.Windows.Forms.BindingSource developmentSetupBindingSource;
        private DevExpress.XtraEditors.CheckEdit checkEditAdjustLengthValues;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoToleranceControl));
            this.editAutoTolerance = new DevExpress.XtraEditors.TextEdit();
            this.developmentSetupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditAdjustLengthValues = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShortenHeadings = new DevExpress.XtraEditors.CheckEdit();
            this.trackBarAutoTolerance = new DevExpress.XtraEditors.TrackBarControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editAutoTolerance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.developmentSetupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdjustLengthValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShortenHeadings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAutoTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAutoTolerance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // editAutoTolerance
            // 
            this.editAutoTolerance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.developmentSetupBindingSource, "AutomaticTolerance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editAutoTolerance, "editAutoTolerance");
            this.editAutoTolerance.MaximumSize = new System.Drawing.Size(40, 20);
            this.editAutoTolerance.MinimumSize = new System.Drawing.Size(40, 20);
            this.editAutoTolerance.Name = "editAutoTolerance";
            this.editAutoTolerance.Properties.Mask.EditMask = resources.GetString("editAutoTolerance.Properties.Mask.EditMask");
            this.editAutoTolerance.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editAutoTolerance.Properties.Mask.MaskType")));
            this.editAutoTolerance.StyleController = this.layoutControl1;
            this.editAutoTolerance.EditValueChanged += new System.EventHandler(this.EditAutoTolerance_EditValueChanged);
            this.editAutoTolerance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.EditAutoTolerance_EditValueChanging);
            // 
            // developmentSetupBindingSource
            // 
            this.developmentSetupBindingSource.DataSource = typeof(MineSched.Model.DevelopmentSetup);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkEditAdjustLengthValues);
            this.layoutControl1.Controls.Add(this.checkEditShortenHeadings);
            this.layoutControl1.Controls.Add(this.editAutoTolerance);
            this.layoutControl1.Controls.Add(this.trackBarAutoTolerance);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.helpProviderComponent.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
            // 
            // checkEditAdjustLengthValues
            // 
            this.checkEditAdjustLengthValues.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.developmentSetupBindingSource, "AdjustLengthValues", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditAdjustLengthValues, "checkEditAdjustLengthValues");
            this.checkEditAdjustLengthValues.Name = "checkEditAdjustLengthValues";
            this.checkEditAdjustLengthValues.Properties.Caption = resources.GetString("checkEditAdjustLengthValues.Properties.Caption");
            this.checkEditAdjustLengthValues.StyleController = this.layoutControl1;
            // 
            // checkEditShortenHeadings
            // 
            this.checkEditShortenHeadings.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.developmentSetupBindingSource, "ShortenHeadings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditShortenHeadings, "checkEditShortenHeadings");
            this.checkEditShortenHeadings.Name = "checkEditShortenHeadings";
            this.checkEditShortenHeadings.Properties.Caption = resources.GetString("checkEditShortenHeadings.Properties.Caption");
            this.checkEditShortenHeadings.StyleController = this.layoutControl1;
            // 
            // trackBarAutoTolerance
            // 
            resources.ApplyResources(this.trackBarAutoTolerance, "trackBarAutoTolerance");
            this.trackBarAutoTolerance.MaximumSize = new System.Drawing.Size(94, 30);
            this.trackBarAutoTolerance.MinimumSize = new System.Drawing.Size(94, 30);
            this.trackBarAutoTolerance.Name = "trackBarAutoTolerance";
            this.trackBarAutoTolerance.Properties.LargeChange = 1;
            this.trackBarAutoTolerance.Properties.Maximum = 100;
            this.trackBarAutoTolerance.Properties.TickFrequency = 10;
            this.trackBarAutoTolerance.StyleController = this.layoutControl1;
            this.trackBarAutoTolerance.EditValueChanged += new System.EventHandler(this.TrackBarAutoTolerance_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(206, 90);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.editAutoTolerance;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(95, 34);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(47, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.trackBarAutoTolerance;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(95, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(107, 34);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditShortenHeadings;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(202, 23);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditAdjustLengthValues;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(202, 29);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // AutoToleranceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "AutoToleranceControl";
            this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editAutoTolerance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.developmentSetupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdjustLengthValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShortenHeadings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAutoTolerance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAutoTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
