/*
 * Shows the locations schema beside an evaluation panel and keeps the panel's locations in step
 * with what is selected on the schema. Every selection change hands the selected locations to the
 * panel. The panel then drops any data read before and shows empty charts and an empty report. The
 * Update button is enabled only while something is selected, and after a licence check it asks the
 * panel to read the material from the models. The split position and the panel's chart and tab
 * layout are stored in the application settings under one element.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using MineSched.Model;
using MineSched.UI.Canvas2D;
using MineSched.UI.DX;
using MineSched.UI.SetupSchedule;
using MineSched.Util.Shared.Licensing;
using MineSched.UI.Licencing;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// The evaluate step of moving (surface) locations: the locations schema, and for the
    /// locations selected on it the charts and report of their material, read from their models
    /// when the user asks.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class EvaluateStep : TaskPanel
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainerControl splitContainerMain;
        private LocationsCanvas2D schema;
        private PanelControl panelUpdate;
        private SimpleButton butUpdate;
        private EvaluateLocationsPanel evaluateLocationsPanel;

        public EvaluateStep()
        {
            InitializeComponent();
            // Material movements are hidden because this step does not edit them.
            schema.MaterialMovementOptionSystem = MineSched.Model.CanvasSettings.SettingValues.Hide;
        }

        #region Overrides

        protected override void OnConnectScenarioReference()
        {
            schema.ScenarioReference = ScenarioReference;
            evaluateLocationsPanel.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // Brings the panel and the Update button in line with whatever the schema already has
            // selected when the scenario connects.
            UpdateSelectedLocations();
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // OnLoadSettings reads back the element names written here, so the two methods must
            // change together.
            settings.Set(new XElement("EvaluateStep",
                new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain)),
                new XElement("dockinglayout", evaluateLocationsPanel.SaveXml())));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xml = settings["EvaluateStep"];

            MineSchedDXUtils.Load(this.splitContainerMain, xml.Element("mainsplit"));
            evaluateLocationsPanel.LoadXml(xml.Element("dockinglayout"));
        }

        #endregion

        private void UpdateSelectedLocations()
        {
            // Only location definitions are passed on and other selected objects are skipped. A
            // selection with no locations gives an empty array and a disabled button.
            var locations = schema.SelectedObjects.OfType<LocationDefinition>().ToArray();
            evaluateLocationsPanel.SelectedLocations = locations;
            // Setting the locations has just cleared the panel's data, so this call empties the
            // charts and report until Update is pressed.
            evaluateLocationsPanel.RefreshCurrentCharts();
            butUpdate.Enabled = locations.Any();
        }

        private void schema_SelectedObjectChanged(object sender, EventArgs e)
        {
            UpdateSelectedLocations();
        }

        private void butUpdate_Click(object sender, EventArgs e)
        {
            // When the licence prompt fails, nothing is read and the panel keeps what it currently
            // shows.
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            evaluateLocationsPanel.RefreshDataForCurrentLocation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The update bar is added to the second panel after the evaluation panel, so WinForms
        /// docks it first along the top and the evaluation panel fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerMain = new SplitContainerControl();
            this.schema = new LocationsCanvas2D();
            this.panelUpdate = new PanelControl();
            this.butUpdate = new SimpleButton();
            this.evaluateLocationsPanel = new EvaluateLocationsPanel();
            this.splitContainerMain.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.schema);
            this.splitContainerMain.Panel2.Controls.Add(this.evaluateLocationsPanel);
            this.splitContainerMain.Panel2.Controls.Add(this.panelUpdate);
            this.splitContainerMain.SplitterPosition = 450;
            // 
            // schema
            // 
            this.schema.Dock = DockStyle.Fill;
            this.schema.Name = "schema";
            this.schema.SelectedObjectChanged += new System.EventHandler(this.schema_SelectedObjectChanged);
            // 
            // panelUpdate
            // 
            this.panelUpdate.Controls.Add(this.butUpdate);
            this.panelUpdate.Dock = DockStyle.Top;
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(450, 44);
            // 
            // butUpdate
            // 
            this.butUpdate.Location = new System.Drawing.Point(8, 8);
            this.butUpdate.Name = "butUpdate";
            this.butUpdate.Size = new System.Drawing.Size(160, 28);
            this.butUpdate.Text = "Update";
            this.butUpdate.Click += new System.EventHandler(this.butUpdate_Click);
            // 
            // evaluateLocationsPanel
            // 
            this.evaluateLocationsPanel.Dock = DockStyle.Fill;
            this.evaluateLocationsPanel.Name = "evaluateLocationsPanel";
            // 
            // EvaluateStep
            // 
            this.Controls.Add(this.splitContainerMain);
            this.Name = "EvaluateStep";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitContainerMain.ResumeLayout(false);
            this.panelUpdate.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
