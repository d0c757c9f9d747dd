/*
 * Hosts an AutoToleranceControl in a tool window bound to a development canvas's scenario. The
 * window's location is restored on load and saved on close through MineSchedSettings. When the
 * control reports changed automatic tolerances, every heading of the current development design is
 * invalidated and a precedence recalculation is queued with the canvas repaint. A headings-changed
 * broadcast is then sent.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util.MineSchedTasks;
using MineSched.WinForms;
using System.Drawing;

namespace MineSched.UI.Development
{
    public partial class AutoToleranceForm : DevExpress.XtraEditors.XtraForm
    {

        DevelopmentCanvas canvas;
        private System.ComponentModel.IContainer components;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
        private AutoToleranceControl autoToleranceControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton butClose;
        public AutoToleranceForm(DevelopmentCanvas canvas)
        {
            InitializeComponent();

            this.canvas = canvas;
            autoToleranceControl1.ScenarioReference = canvas.ScenarioReference;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadWindowPosition();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            SaveWindowPosition();
        }

        void LoadWindowPosition()
        {
            var settings = MineSchedSettings.Load();

            // A saved location is used only if both coordinates are above zero; for example, a
            // saved (0, 120) falls back to the designer location. The size always comes from the
            // current bounds.
            var location = (settings.DevAutoToleranceFormLocation.X > 0 && settings.DevAutoToleranceFormLocation.Y > 0) ? settings.DevAutoToleranceFormLocation : Bounds.Location;
            this.Bounds = WinFormsHelper.EnsureBoundsVisible(new Rectangle(location, Bounds.Size));

        }

        void SaveWindowPosition()
        {
            // Settings are loaded fresh and saved back whole, so only this form's location
            // changes.
            var settings = MineSchedSettings.Load();

            settings.DevAutoToleranceFormLocation = Bounds.Location;

            MineSchedSettings.Save(settings);
        }

        /// <summary>
        /// Resolved on every access, so it follows whichever scenario is current on the canvas.
        /// </summary>
        DevelopmentSetup CurrentDevelopment { get { return canvas.ScenarioReference.CurrentScenario.ScheduleDefinition.DevelopmentSetup; } }

        void AutoToleranceControl1_AutomaticTolerancesChanged(object sender, EventArgs e)
        {
            foreach (var heading in CurrentDevelopment.Design.Headings)
            {
                heading.InvalidatePrepareModelStatus();
            }

           // The calculation runs as an action handed to the canvas repaint, using the design's
           // ShortenHeadings setting and no progress reporting.
           canvas.RepaintLaterWithAction(() => 
               DevelopmentHelper.CalculatePrecedences(CurrentDevelopment, CurrentDevelopment.ShortenHeadings, new NoProgressFeedback()));

            CurrentDevelopment.Design.BroadcastHeadingsChanged(this, CurrentDevelopment.Design.Headings);
        }

        void ButClose_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoToleranceForm));
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.butClose = new DevExpress.XtraEditors.SimpleButton();
            this.autoToleranceControl1 = new MineSched.UI.Development.AutoToleranceControl();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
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
            this.butClose.Click += new System.EventHandler(this.ButClose_Click);
            // 
            // autoToleranceControl1
            // 
            resources.ApplyResources(this.autoToleranceControl1, "autoToleranceControl1");
            this.autoToleranceControl1.Name = "autoToleranceControl1";
            this.autoToleranceControl1.Title = "";
            this.autoToleranceControl1.AutomaticTolerancesChanged += new System.EventHandler(this.AutoToleranceControl1_AutomaticTolerancesChanged);
            // 
            // AutoToleranceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autoToleranceControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoToleranceForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
