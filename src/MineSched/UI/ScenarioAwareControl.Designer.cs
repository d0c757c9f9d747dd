namespace MineSched.UI
{
    partial class ScenarioAwareControl
    {
        private System.ComponentModel.IContainer components;
        public MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runTimeCustomisationComponent1;
        public System.Windows.Forms.HelpProvider helpProviderComponent;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioAwareControl));
            this.runTimeCustomisationComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            this.helpProviderComponent = new System.Windows.Forms.HelpProvider();
            this.defaultToolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // runTimeCustomisationComponent1
            // 
            this.runTimeCustomisationComponent1.ParentControl = this;
            this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraUserControl";
            // 
            // defaultToolTipController
            // 
            this.defaultToolTipController.DefaultController.AutoPopDelay = 300000;
            this.defaultToolTipController.DefaultController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.defaultToolTipController.DefaultController.Rounded = true;
            this.defaultToolTipController.DefaultController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ScenarioAwareControl
            // 
            this.defaultToolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScenarioAwareControl";
            this.Resize += new System.EventHandler(this.ScenarioAwareControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
