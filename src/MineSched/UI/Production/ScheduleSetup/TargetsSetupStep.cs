/*
 * Builds a schedule-setup panel with a locations diagram beside three tabs for quality targets,
 * material ratio targets and target properties. Connecting a scenario reference passes it to every
 * child control. Connecting a scenario then shares the one diagram with each summary, binds the
 * schedule's target property rules and attaches the handlers that fill that summary's parameter
 * and location lists. Disconnecting reverses those steps. Edits to quality or material ratio
 * target rules redraw the diagram, and the splitter position round-trips through application
 * settings.
 */
using System.Xml.Linq;
using Diagram;
using MineSched.Logic.Parameters;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Canvas2D;
using MineSched.UI.DX;
using System.Drawing;
using MineSched.UI;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using MineSched.UI.Properties;
using System;
using MineSched.Logic;

namespace MineSched.UI.Production.ScheduleSetup
{
    [System.ComponentModel.ToolboxItem(false)]
    public class TargetsSetupStep : TaskPanel
    {
        /// <summary>
        /// Current scenario, cached when the scenario reference is connected; the parameter-list
        /// handler needs it to turn matched locations into parameter type flags.
        /// </summary>
        private MineSched.Model.Scenario scenario;

        private System.ComponentModel.IContainer components = null;
        private MineSched.UI.Production.ScheduleSetup.Detail.QualityTargetsSummary qualityTargets;
        private MineSched.UI.Production.ScheduleSetup.Detail.MaterialRatioTargetsSummary materialRatioTargets;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageQuality;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMaterialRatio;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageTargetProperties;
        private MineSched.UI.Canvas2D.LocationsCanvas2D schema;
        private MineSched.UI.Production.ScheduleSetup.Detail.ProductionPropertiesSummary targetPropertiesSummary;
        private System.Windows.Forms.Label LabelHelper;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;

        public TargetsSetupStep()
        {
            this.InitializeComponent();
            
            // The properties summary's run-time customisation uses this given parent name instead
            // of its own parent's.
            targetPropertiesSummary.runTimeCustomisationComponent1.UseCustomParentName = true;
            targetPropertiesSummary.runTimeCustomisationComponent1.ParentControlName = "MineSched.UI.TargertProperties";

            // Material movements are hidden on this step's diagram.
            schema.MaterialMovementOptionSystem = MineSched.Model.CanvasSettings.SettingValues.Hide;
        }

        #region Overrides

        /// <summary>
        /// The schema's diagram; the synchronised handler checks whether it has any elements.
        /// </summary>
        public Diagram.IDiagram Diagram
        {
            get
            {
                return schema.Diagram;
            }
        }

        /// <summary>
        /// Each summary and the diagram get the same reference, so they all work on one scenario.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            materialRatioTargets.ScenarioReference = ScenarioReference;
            qualityTargets.ScenarioReference = ScenarioReference;
            targetPropertiesSummary.ScenarioReference = ScenarioReference;
            schema.ScenarioReference = ScenarioReference;
            scenario = ScenarioReference.CurrentScenario;
        }

        /// <summary>
        /// The handlers are attached before the rules are bound and detached only after the rules
        /// are cleared, so they are in place whenever a bound list is shown.
        /// </summary>
        protected override void OnConnectScenario()
        {
            materialRatioTargets.SetSchema(schema);
            qualityTargets.SetSchema(schema);
            targetPropertiesSummary.BuildingParametersList += targetPropertiesSummary_BuildingPropertiesList;
            targetPropertiesSummary.BuildingMaterialHoldersList += targetPropertiesSummary_BuildingMaterialHoldersList;
            targetPropertiesSummary.SetPropertiesList(CurrentSchedule.TargetPropertyRules);
            targetPropertiesSummary.SetSchema(schema);

            // Any change to either rule list redraws the diagram through SyncDiagram(false).
            AddVisibleScenarioListChanged(CurrentSchedule.QualityTargetRules, () => schema.SyncDiagram(false));
            AddVisibleScenarioListChanged(CurrentSchedule.MaterialRatioTargetRules, () => schema.SyncDiagram(false));
        }

        protected override void OnDisconnectScenario()
        {
            materialRatioTargets.SetSchema(null);
            qualityTargets.SetSchema(null);
            // An empty list replaces the schedule's rules, so the summary no longer shows or edits
            // them once disconnected.
            targetPropertiesSummary.SetPropertiesList(new System.ComponentModel.BindingList<ProductionPropertyRule>());
            targetPropertiesSummary.SetSchema(null);
            targetPropertiesSummary.BuildingParametersList -= targetPropertiesSummary_BuildingPropertiesList;
            targetPropertiesSummary.BuildingMaterialHoldersList -= targetPropertiesSummary_BuildingMaterialHoldersList;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The splitter layout goes under a "TargetsSetupStep" element with a "mainsplit"
            // child; loading reads the same two names.
            settings.Set(new XElement("TargetsSetupStep",
                new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain))));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xml = settings["TargetsSetupStep"];

            MineSchedDXUtils.Load(this.splitContainerMain, xml.Element("mainsplit"));
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Fills the parameter column for a rule. The Nothing wildcard offers every target
        /// parameter. Any other wildcard matches the schedule's holders, leaving out fill locations
        /// and development definitions, and offers the parameters of the matched location types.
        /// The All wildcard adds the global parameters on top of those. A handled event is left
        /// alone.
        /// </summary>
        void targetPropertiesSummary_BuildingPropertiesList(object sender, MineSched.Logic.Parameters.BuildingParametersListEventArgs e)
        {
            if (!e.Handled)
            {
                var rule = e.Rule;
                List<string> ancestors = new List<string>();
                var names = ParametersManager.TargetParametersList as IEnumerable<string>;
                if (rule.LocationsWildcard.Equals(FilterHelper.Nothing))
                {
                    ancestors.AddRange(names);
                }
                else 
                {
                    var holders = FilterHelper.Filter(CurrentSchedule.MaterialHolders.Where(h => !MaterialMovementHelper.IsFillLocation(h) && !MaterialMovementHelper.IsDevelopmentDefinition(h)), rule.LocationsWildcard);
                    var flags = MaterialMovementHelper.GetFlagsForLocationTypes(holders, scenario);
                    ancestors.AddRange(ParametersManager.GetParametersOfType(names, flags));

                    // The all-locations wildcard also offers the global parameters on top of those
                    // for the matched location types.
                    if (rule.LocationsWildcard.Equals(FilterHelper.All))
                    {
                        ancestors.AddRange(ParametersManager.GetParametersOfType(names, ParametersManager.ParameterFlag.Global));
                    }
                }

                e.AddColumn(Resources.TargetParameters, ancestors, true);
            }
        }

        /// <summary>
        /// Offers every holder except fill locations, development definitions and mining location
        /// collections; the parameter filter above keeps collections, so the two sets can differ.
        /// </summary>
        void targetPropertiesSummary_BuildingMaterialHoldersList(object sender, MineSched.UI.Production.ScheduleSetup.Detail.ProductionPropertiesSummary.BuildingMaterialHoldersListEventArgs e)
        {
            if (!e.Handled)
            {
                e.AddMaterialHolders(CurrentSchedule.MaterialHolders.Where(holder => !MaterialMovementHelper.IsFillLocation(holder)
                    && !MaterialMovementHelper.IsDevelopmentDefinition(holder)
                    && !MaterialMovementHelper.IsMiningLocationsCollection(holder)));
            }
        }

        private void schema_DiagramSynchronised(object sender, EventArgs e)
        {
            var diagram = Diagram;
            // The hint label shows only while the diagram has no elements.
            LabelHelper.Visible = diagram.Elements.FirstOrDefault() == null;
        }

        private void schema_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Validate runs validation on the focused control, so an edit in progress is checked
            // before the selection moves on.
            this.Validate(); 
        }

        private void schema_SelectedObjectChanging(object sender, SelectedObjectsChangingArgs e)
        {
            // Material movement rules and mining resources cannot be selected on this step.
            if (e.NewSelectedObject is MaterialMovementRule || e.NewSelectedObject is MiningResource)
            {
                e.Cancel = true;
            }
        }

        private void schema_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            // Both the selection menu and the view menu are allowed.
            e.ShowMenuForSelection = true;
            e.ShowMenuForView = true;
        }

        private void LabelHelper_MouseDown(object sender, MouseEventArgs e)
        {
            // The label lies over the diagram, so a press is mapped from label to screen to
            // diagram coordinates and passed on. For example, if the label sits at (10,20) inside
            // the diagram, a click at (5,5) on the label reaches the diagram at (15,25).
            Point screenPoint = LabelHelper.PointToScreen(e.Location);
            Point objPoint = schema.PointToClient(screenPoint);
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, objPoint.X, objPoint.Y, e.Delta);
            schema.SendMouseDown(ee);
        }

        private void LabelHelper_MouseUp(object sender, MouseEventArgs e)
        {
            // Forwards the release with the same mapping, so the diagram sees a matching press and
            // release pair.
            Point screenPoint = LabelHelper.PointToScreen(e.Location);
            Point objPoint = schema.PointToClient(screenPoint);
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, objPoint.X, objPoint.Y, e.Delta);
            schema.SendMouseUp(ee);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a split container with the diagram panel on the left and the tab panel on the
        /// right; the right panel keeps its size when the control is resized. The label is added
        /// before the diagram, so it sits on top of the diagram in z-order. The quality tab opens
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetsSetupStep));
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LabelHelper = new System.Windows.Forms.Label();
            this.schema = new MineSched.UI.Canvas2D.LocationsCanvas2D();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageQuality = new DevExpress.XtraTab.XtraTabPage();
            this.qualityTargets = new MineSched.UI.Production.ScheduleSetup.Detail.QualityTargetsSummary();
            this.xtraTabPageMaterialRatio = new DevExpress.XtraTab.XtraTabPage();
            this.materialRatioTargets = new MineSched.UI.Production.ScheduleSetup.Detail.MaterialRatioTargetsSummary();
            this.xtraTabPageTargetProperties = new DevExpress.XtraTab.XtraTabPage();
            this.targetPropertiesSummary = new MineSched.UI.Production.ScheduleSetup.Detail.ProductionPropertiesSummary();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageQuality.SuspendLayout();
            this.xtraTabPageMaterialRatio.SuspendLayout();
            this.xtraTabPageTargetProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            this.splitContainerMain.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.SplitterPosition = 460;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LabelHelper);
            this.panel1.Controls.Add(this.schema);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // LabelHelper
            // 
            resources.ApplyResources(this.LabelHelper, "LabelHelper");
            this.LabelHelper.BackColor = System.Drawing.Color.Black;
            this.LabelHelper.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.LabelHelper.Name = "LabelHelper";
            this.LabelHelper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabelHelper_MouseDown);
            this.LabelHelper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelHelper_MouseUp);
            // 
            // schema
            // 
            resources.ApplyResources(this.schema, "schema");
            this.schema.Name = "schema";
            this.schema.Title = "";
            this.schema.DiagramSynchronised += new System.EventHandler(this.schema_DiagramSynchronised);
            this.schema.SelectedObjectChanged += new System.EventHandler(this.schema_SelectedObjectChanged);
            this.schema.SelectedObjectChanging += new System.EventHandler<SelectedObjectsChangingArgs>(this.schema_SelectedObjectChanging);
            this.schema.ShowingPopup += new System.EventHandler<ShowingPopupEventArgs>(this.schema_ShowingPopup);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageQuality;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageQuality,
            this.xtraTabPageMaterialRatio,
            this.xtraTabPageTargetProperties});
            // 
            // xtraTabPageQuality
            // 
            this.xtraTabPageQuality.Controls.Add(this.qualityTargets);
            this.xtraTabPageQuality.Name = "xtraTabPageQuality";
            resources.ApplyResources(this.xtraTabPageQuality, "xtraTabPageQuality");
            // 
            // qualityTargets
            // 
            resources.ApplyResources(this.qualityTargets, "qualityTargets");
            this.qualityTargets.Name = "qualityTargets";
            this.qualityTargets.Title = "";
            // 
            // xtraTabPageMaterialRatio
            // 
            this.xtraTabPageMaterialRatio.Controls.Add(this.materialRatioTargets);
            this.xtraTabPageMaterialRatio.Name = "xtraTabPageMaterialRatio";
            resources.ApplyResources(this.xtraTabPageMaterialRatio, "xtraTabPageMaterialRatio");
            // 
            // materialRatioTargets
            // 
            resources.ApplyResources(this.materialRatioTargets, "materialRatioTargets");
            this.materialRatioTargets.Name = "materialRatioTargets";
            this.materialRatioTargets.Title = "";
            // 
            // xtraTabPageTargetProperties
            // 
            this.xtraTabPageTargetProperties.Controls.Add(this.targetPropertiesSummary);
            this.xtraTabPageTargetProperties.Name = "xtraTabPageTargetProperties";
            resources.ApplyResources(this.xtraTabPageTargetProperties, "xtraTabPageTargetProperties");
            // 
            // targetPropertiesSummary
            // 
            this.targetPropertiesSummary.AllowListOrderButtons = false;
            resources.ApplyResources(this.targetPropertiesSummary, "targetPropertiesSummary");
            this.targetPropertiesSummary.Name = "targetPropertiesSummary";
            this.targetPropertiesSummary.Title = "";
            this.targetPropertiesSummary.ToolbarCaption = "Target parameters";
            // 
            // TargetsSetupStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "TargetsSetupStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageQuality.ResumeLayout(false);
            this.xtraTabPageMaterialRatio.ResumeLayout(false);
            this.xtraTabPageTargetProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
