/*
 * Shows a haulage collections view inside a fixed-size dialog. The constructor hands the scenario
 * reference to the view, and the two removal callbacks pass straight through to it. When the form
 * closes, any edit in progress in the view is ended first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.UI.Core.Properties;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// A form for viewing and editing Haulage Collections 
    /// </summary>
    public class HaulageCollectionsForm : XtraForm
    {
        /// <summary>
        /// This property is write-only and stores its value on the view, so it can only be set once
        /// construction has created the view.
        /// </summary>
        public Action PreCollectionRemovalHandler { set { haulageCollectionsView1.PreCollectionRemovalHandler = value; }}
        public Action PostCollectionRemovalHandler { set { haulageCollectionsView1.PostCollectionRemovalHandler = value; } }
        public HaulageCollectionsForm(IScenarioReference scenarioReference)
        {
            // This must run first, because the view field is null until InitializeComponent
            // creates it.
            InitializeComponent();
            Icon = Resources.minesched_icon;
            haulageCollectionsView1.ScenarioReference = scenarioReference;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Ending the edit before base.OnClosing means that handlers of the Closing event see
            // the finished edit.
            haulageCollectionsView1.EndEdit();
            base.OnClosing(e);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton butClose;
        private RuntimeResourceComponent runtimeResourceComponent1;
        private HaulageCollectionsView haulageCollectionsView1;

        /// <summary>
        /// Because the close button's DialogResult is OK and it is the AcceptButton, either
        /// clicking it or pressing Enter closes a modal form with OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulageCollectionsForm));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.butClose = new DevExpress.XtraEditors.SimpleButton();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent();
            this.haulageCollectionsView1 = new MineSched.UI.SetupSchedule.Haulage.HaulageCollectionsView();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.butClose);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // butClose
            // 
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // haulageCollectionsView1
            // 
            resources.ApplyResources(this.haulageCollectionsView1, "haulageCollectionsView1");
            this.haulageCollectionsView1.Name = "haulageCollectionsView1";
            this.haulageCollectionsView1.Title = "";
            // 
            // HaulageCollectionsForm
            // 
            this.AcceptButton = this.butClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.haulageCollectionsView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HaulageCollectionsForm";
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
