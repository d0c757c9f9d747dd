using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Production.Results.Detail;
using MineSched.UI.Production.ScheduleDashboard.Parts;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// The animation step: the scenario's animation settings beside the 3D animation of the
    /// schedule results, which is rebuilt from the results of the last schedule run.
    /// </summary>
    [ToolboxItem(false)]
    public class AnimationTask : TaskPanel
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private AnimateOptions animateOptions;
        private VisualisationPart visualisationPart;

        public AnimationTask()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void OnConnectScenarioReference()
        {
            animateOptions.ScenarioReference = ScenarioReference;
            visualisationPart.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// The animation is built when the step is shown, so a schedule run made since it was last
        /// shown is picked up here.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && CurrentScenario != null)
            {
                visualisationPart.UpdateResultsIfNeeded();
            }
        }

        protected override void OnWorkflowChanging(MineSched.Logic.WorkflowStateChangingArgs e)
        {
            // Leaving the step stops a build that is still running; it resumes when shown again.
            visualisationPart.StopResultsCreation();
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("AnimationTask",
                new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain))));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xml = settings["AnimationTask"];

            MineSchedDXUtils.Load(this.splitContainerMain, xml.Element("mainsplit"));
        }

        #endregion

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
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.animateOptions = new AnimateOptions();
            this.visualisationPart = new VisualisationPart();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.animateOptions);
            this.splitContainerMain.Panel2.Controls.Add(this.visualisationPart);
            this.splitContainerMain.SplitterPosition = 380;
            // 
            // animateOptions
            // 
            this.animateOptions.AutoScroll = true;
            this.animateOptions.Dock = DockStyle.Fill;
            this.animateOptions.Name = "animateOptions";
            // 
            // visualisationPart
            // 
            this.visualisationPart.Dock = DockStyle.Fill;
            this.visualisationPart.Name = "visualisationPart";
            // 
            // AnimationTask
            // 
            this.Controls.Add(this.splitContainerMain);
            this.Name = "AnimationTask";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
