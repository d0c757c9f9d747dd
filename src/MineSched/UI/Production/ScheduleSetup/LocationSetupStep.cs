/*
 * Hosts the schedule-setup step where the user lays out mining locations, fill locations,
 * stockpiles and processes on a 2D canvas and draws material movements between them. The toolbox
 * picks which diagram tool is active, and each tool creates model items or links in the scenario's
 * schedule definition; after every model change the canvas is resynchronised and the new item
 * selected. Each selection change is turned into an editable object that two control switchers
 * show in the Properties and Process Factors tabs. When cutoffs are spreadsheet-driven, a second
 * tab with a read-only cutoffs spreadsheet is shown. Scenario connect and disconnect attach and
 * detach a handler that redraws location images when a location's type or configuration changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Linq;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;

using Diagram;
using Diagram.Tools;

using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Licensing;

using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using static MineSched.Model.CanvasSettings;

using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.UI.Spreadsheet;
using MineSched.UI.Production.ScheduleSetup.Detail;

using MineSched.UI.Canvas2D;

using MineSched.UI.DX;
using MineSched.UI.Licencing;
using MineSched.UI.Properties;


namespace MineSched.UI.Production.ScheduleSetup
{
    [ToolboxItem(false)]
    public class LocationSetupStep : TaskPanel
    {
        LocationsCanvas2D schema;
        /// <summary>
        /// Cached editor object for the last location selection, reused while the selected set of
        /// locations stays the same; cleared on scenario disconnect.
        /// </summary>
        MultipleLocations lastMultipleLocationsInstance = null;
        /// <summary>
        /// Lookup keyed by the items of the cached MultipleLocations, used to test whether a new
        /// selection holds the same locations.
        /// </summary>
        IDictionary<LocationDefinition, bool> lastMultipleLocations;
		/// <summary>
		/// Remembers that the user moved from the Properties tab to the Process Factors tab, so the
		/// next all-process selection opens Process Factors again.
		/// </summary>
		bool isProcessFactorsTabActive = false;

        private System.ComponentModel.IContainer components;
        private DynamicControlSwitcher switcherLocationEditors;
        private DynamicControlSwitcher switcherProcessFactors;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl2;
        private Panel panelBasicContent;
        private DevExpress.XtraTab.XtraTabControl tabControlAdvanced;
        private DevExpress.XtraTab.XtraTabPage tabPageBasic;
        private DevExpress.XtraTab.XtraTabControl tabControlLocationEditors;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProperties;
        private Label LabelHelper;
        private Label labelNoMaterialNode;
        private LocationToolBox locationToolBox1;
        private DevExpress.XtraTab.XtraTabPage tabPageCutoffs;
        private MineSchedSpreadsheet cutoffsSpreadsheet;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProcessFactors;

        #region Construction & De-construction
        /// <summary>
        /// The switchers place their editor controls in the Properties page and the process-factors
        /// scroll area; the canvas starts in select-and-move mode with the material movement option
        /// hidden.
        /// </summary>
        public LocationSetupStep()
        {
            InitializeComponent();

            switcherLocationEditors.ContainerControl = xtraTabPageProperties;
            switcherProcessFactors.ContainerControl = xtraScrollableControl2;

            locationToolBox1.SelectedTool = LocationToolBox.ToolEnum.SelectAndMove;
            this.Diagram.CurrentTool = CreateMoveTool();
            this.schema.MaterialMovementOptionSystem = SettingValues.Hide;


        }

        /// <summary>
        /// Forwards to the canvas, which owns both the view and the diagram model used by every
        /// tool below.
        /// </summary>
        public IDiagramView DiagramView
        {
            get { return schema.DiagramView; }
        }

        public IDiagram Diagram
        {
            get { return schema.Diagram; }
        }

        /// <summary>
        /// The move tool is given a filter on each element's UserObject that accepts material
        /// holders and material movement rules and rejects anything else.
        /// </summary>
        protected virtual MoveTool CreateMoveTool()
        {
            return new MoveTool(e => e.UserObject is IMaterialHolder ||
                                         e.UserObject is MaterialMovementRule);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree: a tab control whose Basic page holds the toolbox and a split
        /// container, with the canvas and helper label on the left and the editor tabs on the
        /// right. Panel2 is fixed, so on resize the canvas side takes the change and the editors
        /// keep their width. Canvas, drag, key and tab events are wired here to the handlers
        /// further down.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationSetupStep));
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelBasicContent = new System.Windows.Forms.Panel();
            this.LabelHelper = new System.Windows.Forms.Label();
            this.schema = new MineSched.UI.Canvas2D.LocationsCanvas2D();
            this.tabControlLocationEditors = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageProperties = new DevExpress.XtraTab.XtraTabPage();
            this.labelNoMaterialNode = new System.Windows.Forms.Label();
            this.xtraTabPageProcessFactors = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.switcherLocationEditors = new DynamicControlSwitcher(this.components);
            this.switcherProcessFactors = new DynamicControlSwitcher(this.components);
            this.locationToolBox1 = new MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox();
            this.tabControlAdvanced = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageBasic = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCutoffs = new DevExpress.XtraTab.XtraTabPage();
            this.cutoffsSpreadsheet = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            this.panelBasicContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLocationEditors)).BeginInit();
            this.tabControlLocationEditors.SuspendLayout();
            this.xtraTabPageProperties.SuspendLayout();
            this.xtraTabPageProcessFactors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdvanced)).BeginInit();
            this.tabControlAdvanced.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.tabPageCutoffs.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.panelBasicContent);
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            this.splitContainerMain.Panel2.Controls.Add(this.tabControlLocationEditors);
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.SplitterPosition = 460;
            // 
            // panelBasicContent
            // 
            this.panelBasicContent.AllowDrop = true;
            this.panelBasicContent.Controls.Add(this.LabelHelper);
            this.panelBasicContent.Controls.Add(this.schema);
            resources.ApplyResources(this.panelBasicContent, "panelBasicContent");
            this.panelBasicContent.Name = "panelBasicContent";
            this.panelBasicContent.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel1_DragDrop);
            this.panelBasicContent.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel1_DragEnter);
            this.panelBasicContent.DragOver += new System.Windows.Forms.DragEventHandler(this.panel1_DragOver);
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
            this.schema.ShowDefaultCollectionsOption = true;
            this.schema.Title = "";
            this.schema.Cancel += new System.EventHandler(this.schema_Cancel);
            this.schema.Delete += new System.EventHandler(this.schema_Delete);
            this.schema.DiagramSynchronised += new System.EventHandler(this.schema_DiagramSynchronised);
            this.schema.SelectedObjectChanged += new System.EventHandler(this.schema_SelectedObjectChanged);
            this.schema.SelectedObjectChanging += new System.EventHandler<SelectedObjectsChangingArgs>(this.schema_SelectedObjectChanging);
            this.schema.ShowingPopup += new System.EventHandler<ShowingPopupEventArgs>(this.schema_ShowingPopup);
            this.schema.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // tabControlLocationEditors
            // 
            resources.ApplyResources(this.tabControlLocationEditors, "tabControlLocationEditors");
            this.tabControlLocationEditors.Name = "tabControlLocationEditors";
            this.tabControlLocationEditors.SelectedTabPage = this.xtraTabPageProperties;
            this.tabControlLocationEditors.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageProperties,
            this.xtraTabPageProcessFactors});
            this.tabControlLocationEditors.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl2_SelectedPageChanging);
            // 
            // xtraTabPageProperties
            // 
            this.xtraTabPageProperties.Controls.Add(this.labelNoMaterialNode);
            this.xtraTabPageProperties.Name = "xtraTabPageProperties";
            resources.ApplyResources(this.xtraTabPageProperties, "xtraTabPageProperties");
            // 
            // labelNoMaterialNode
            // 
            resources.ApplyResources(this.labelNoMaterialNode, "labelNoMaterialNode");
            this.labelNoMaterialNode.BackColor = System.Drawing.Color.Transparent;
            this.labelNoMaterialNode.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoMaterialNode.Name = "labelNoMaterialNode";
            // 
            // xtraTabPageProcessFactors
            // 
            this.xtraTabPageProcessFactors.Controls.Add(this.xtraScrollableControl2);
            this.xtraTabPageProcessFactors.Name = "xtraTabPageProcessFactors";
            resources.ApplyResources(this.xtraTabPageProcessFactors, "xtraTabPageProcessFactors");
            // 
            // xtraScrollableControl2
            // 
            resources.ApplyResources(this.xtraScrollableControl2, "xtraScrollableControl2");
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.helpProviderComponent.SetShowHelp(this.xtraScrollableControl2, ((bool)(resources.GetObject("xtraScrollableControl2.ShowHelp"))));
            // 
            // switcherLocationEditors
            // 
            this.switcherLocationEditors.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // switcherProcessFactors
            // 
            this.switcherProcessFactors.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // locationToolBox1
            // 
            resources.ApplyResources(this.locationToolBox1, "locationToolBox1");
            this.locationToolBox1.Name = "locationToolBox1";
            this.locationToolBox1.Title = "";
            this.locationToolBox1.SelectedToolChanged += new System.EventHandler(this.locationToolBox1_SelectedToolChanged);
            this.locationToolBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // tabControlAdvanced
            // 
            resources.ApplyResources(this.tabControlAdvanced, "tabControlAdvanced");
            this.tabControlAdvanced.Name = "tabControlAdvanced";
            this.tabControlAdvanced.SelectedTabPage = this.tabPageBasic;
            this.tabControlAdvanced.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBasic,
            this.tabPageCutoffs});
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.Controls.Add(this.splitContainerMain);
            this.tabPageBasic.Controls.Add(this.locationToolBox1);
            this.tabPageBasic.Name = "tabPageBasic";
            resources.ApplyResources(this.tabPageBasic, "tabPageBasic");
            // 
            // tabPageCutoffs
            // 
            this.tabPageCutoffs.Controls.Add(this.cutoffsSpreadsheet);
            this.tabPageCutoffs.Name = "tabPageCutoffs";
            resources.ApplyResources(this.tabPageCutoffs, "tabPageCutoffs");
            // 
            // cutoffsSpreadsheet
            // 
            this.cutoffsSpreadsheet.Category = null;
            resources.ApplyResources(this.cutoffsSpreadsheet, "cutoffsSpreadsheet");
            this.cutoffsSpreadsheet.Name = "cutoffsSpreadsheet";
            this.cutoffsSpreadsheet.ReadOnly = true;
            this.cutoffsSpreadsheet.Title = "";
            this.cutoffsSpreadsheet.ViewRange = null;
            // 
            // LocationSetupStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlAdvanced);
            this.Name = "LocationSetupStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasicContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLocationEditors)).EndInit();
            this.tabControlLocationEditors.ResumeLayout(false);
            this.xtraTabPageProperties.ResumeLayout(false);
            this.xtraTabPageProcessFactors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdvanced)).EndInit();
            this.tabControlAdvanced.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageCutoffs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Passes the same scenario reference to every child that reads scenario data, then points
        /// the spreadsheet at the cutoffs category.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {

            cutoffsSpreadsheet.ScenarioReference = ScenarioReference;
			switcherLocationEditors.ScenarioReference = ScenarioReference;
			switcherProcessFactors.ScenarioReference = ScenarioReference;
			schema.ScenarioReference = ScenarioReference;
			locationToolBox1.ScenarioReference = ScenarioReference;


            cutoffsSpreadsheet.Category = Category.Cutoffs;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Stores the split position as LocationSetupStep/mainsplit; OnLoadSettings reads the
            // same element names, so both must change together.
            settings.Set(new XElement("LocationSetupStep", new XElement("mainsplit",MineSchedDXUtils.Save(splitContainerMain))));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // With no saved LocationSetupStep element, the split layout keeps its defaults.
            XElement element = settings["LocationSetupStep"];
            MineSchedDXUtils.Load(splitContainerMain, element.Element("mainsplit"));
        }

        protected override void OnConnectScenario()
        {
            // Subscribed here and removed in OnDisconnectScenario, so a handler is attached only
            // while a scenario is connected.
            CurrentSchedule.Locations.ListChanged += Locations_ListChanged;

            // Refreshes the toolbox, tabs and editors for the newly connected scenario.
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            CurrentSchedule.Locations.ListChanged -= Locations_ListChanged;

            // Dropping the cache keeps a MultipleLocations built over the old scenario's locations
            // from being reused for the next one.
            this.lastMultipleLocationsInstance = null;
            if (this.lastMultipleLocations != null)
            {
                this.lastMultipleLocations.Clear();
                this.lastMultipleLocations = null;
            }
        }

        protected override void OnAdvancedSettingsChanged()
        {
            UpdateView();
        }

        private void UpdateView()
        {
            // Limits the toolbox to select-and-move and then enables the location creation tools
            // on top of it.
            locationToolBox1.SetOnlyTheseToolsAvailable(new LocationToolBox.ToolEnum[] { LocationToolBox.ToolEnum.SelectAndMove });
            locationToolBox1.SetLocationCreateToolsAvailable(true);

            // The cutoffs tab and the tab headers appear only when cutoffs are spreadsheet-driven;
            // otherwise the user sees the Basic page alone with no header strip.
            bool isAdvancedView = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Cutoffs);
            tabControlAdvanced.ShowTabHeader = isAdvancedView ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            tabPageCutoffs.PageVisible = tabPageCutoffs.PageEnabled = isAdvancedView;

            // Re-running the selection handler rebuilds the editors, since the spreadsheet-driven
            // settings change what GetEditableObject returns for an empty selection and what may
            // be deleted.
            schema.RaiseSelectedObjectChanged();
        }

        #region Overridden Handlers

        /// <summary>
        /// Creates a location, adds it to the schedule's locations and returns it; the caller
        /// resyncs the canvas. SurfaceMining uses the surface defaults and every other
        /// configuration the underground defaults.
        /// </summary>
        internal static IMaterialHolder CreateMiningLocation(Scenario scenario, LocationDefinition.LocationTypeAndConfig configuration)
        {
            SchemaItemDefault defaults = configuration == LocationDefinition.LocationTypeAndConfig.SurfaceMining ?
                scenario.DefaultSettings.SurfaceMiningLocation :
                scenario.DefaultSettings.UndergroundMiningLocation;

            LocationDefinition location = new LocationDefinition()
            {
                Name = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.Locations, defaults.Prefix, string.Empty, true, defaults.StartNumber, defaults.Increment),
                TypeAndConfiguration = configuration,
                ImageColor = defaults.GetNextColor(),
            };

            location.SetImage(ScenarioImageMaker.MakeMiningLocationImage(defaults, location.ImageColor, location), defaults.UseCustomImage);

            // A geological source is filled in automatically only when the schedule has exactly
            // one model; with zero or several models it stays unset for the user to choose.
            if (scenario.ScheduleDefinition.GeologicalModels.Count == 1)
            {
                location.GeologicalSource = scenario.ScheduleDefinition.GeologicalModels[0];
            }

            scenario.ScheduleDefinition.Locations.Add(location);

            return location;
        }

        /// <summary>
        /// Same steps as a mining location, but with the fill defaults and a fixed Fill type; the
        /// fill image is built from the defaults and colour only.
        /// </summary>
        internal static IMaterialHolder CreateFillLocation(Scenario scenario)
        {
            SchemaItemDefault defaults = scenario.DefaultSettings.FillLocation;

            LocationDefinition location = new LocationDefinition();
            location.TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.Fill;

            if (scenario.ScheduleDefinition.GeologicalModels.Count == 1)
            {
                location.GeologicalSource = scenario.ScheduleDefinition.GeologicalModels[0];
            }

            location.Name = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.Locations, defaults.Prefix, string.Empty, true, defaults.StartNumber, defaults.Increment);
            location.ImageColor = defaults.GetNextColor();

            location.SetImage(ScenarioImageMaker.MakeFillLocationImage(defaults, location.ImageColor), defaults.UseCustomImage);

            scenario.ScheduleDefinition.Locations.Add(location);

            return location;
        }

        /// <summary>
        /// Creates a uniquely named process from the process defaults; its image is built from the
        /// defaults alone, without the picked colour.
        /// </summary>
        internal static IMaterialHolder CreateProcess(Scenario scenario)
        {
            SchemaItemDefault defaults = scenario.DefaultSettings.Process;

            ProcessDefinition process = new ProcessDefinition()
                {
                    Name = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.Processes, defaults.Prefix, string.Empty, true, defaults.StartNumber, defaults.Increment),
                    ImageColor = defaults.GetNextColor(),
                };

            process.SetImage(ScenarioImageMaker.MakeProcessImage(defaults), defaults.UseCustomImage);

            scenario.ScheduleDefinition.Processes.Add(process);

            return process;
        }

        /// <summary>
        /// Creates a uniquely named stockpile from the stockpile defaults and adds it to the
        /// schedule's stockpiles.
        /// </summary>
        internal static IMaterialHolder CreateStockpile(Scenario scenario)
        {
            SchemaItemDefault defaults = scenario.DefaultSettings.Stockpile;

            StockpileDefinition stockpile = new StockpileDefinition()
            {
                Name = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.Stockpiles, defaults.Prefix, string.Empty, true, defaults.StartNumber, defaults.Increment),
                ImageColor = defaults.GetNextColor(),
            };

            stockpile.SetImage(ScenarioImageMaker.MakeStockpileImage(defaults, stockpile.ImageColor), defaults.UseCustomImage);

            scenario.ScheduleDefinition.Stockpiles.Add(stockpile);

            return stockpile;
        }

        /// <summary>
        /// Creates a uniquely named development collection from its defaults and adds it to the
        /// schedule's development collections.
        /// </summary>
        internal static IMaterialHolder CreateDevelopment(Scenario scenario)
        {
            SchemaItemDefault defaults = scenario.DefaultSettings.DevelopmentCollection;

            DevelopmentDefinition h = new DevelopmentDefinition()
            {
                Name = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.DevelopmentCollections, defaults.Prefix, string.Empty, true, defaults.StartNumber, defaults.Increment),
                ImageColor = defaults.GetNextColor(),
            };

            h.SetImage(ScenarioImageMaker.MakeDevelopmentCollectionImage(defaults, h.ImageColor), defaults.UseCustomImage);

            scenario.ScheduleDefinition.DevelopmentCollections.Add(h);

            return h;
        }

        /// <summary>
        /// True only when every selected object may be deleted; with an empty selection All returns
        /// true, but DeleteSelected then shows no prompt and removes nothing.
        /// </summary>
        private bool CanDeleteSelected()
        {
            return Diagram.SelectedObjects.All(CanDeleteSelected);
        }

        /// <summary>
        /// Processes and stockpiles can always be deleted, locations and material movements only
        /// when their category is not spreadsheet-driven, and developments, mining location
        /// collections and any other type never; without an object or scenario the answer is false.
        /// </summary>
        private bool CanDeleteSelected(object obj)
        {
            if (obj != null && CurrentScenario != null)
            {
                if (obj is LocationDefinition)
                {
                    return !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations);
                }
                else if (obj is ProcessDefinition)
                {
                    return true;
                }
                else if (obj is StockpileDefinition)
                {
                    return true;
                }
                else if (obj is MaterialMovementRule)
                {
                    return !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.MaterialMovement);
                }
                else if (obj is DevelopmentDefinition)
                {
                    return false;
                }
                else if (obj is MiningLocationsCollection)
                {
                    return false;
                }
            }
            return false;
        }

        private void DeleteSelected()
        {
            // The licence prompt comes first, so without a core licence nothing is checked or
            // removed.
            if (!LicensingManager.Instance.PromptLicencedForCore() ) return;

            if (CanDeleteSelected())
            {
                // copy the array as the true selected object
                // array will change after deletion
                object[] delObjects = Diagram.SelectedObjects.ToArray();

                // Cancel is the default, so a single selected object that is neither a material
                // holder nor a movement rule gets no prompt and is not deleted.
                DialogResult result = DialogResult.Cancel;

                if (delObjects.Length == 1)
                {
                    object singleObject = delObjects[0];
                    if (singleObject is IMaterialHolder)
                    {
                        result = VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmDeleteLocation, (singleObject as IMaterialHolder).Name);
                    }
                    else if (singleObject is MaterialMovementRule)
                    {
                        result = VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmDeleteMaterialMovement);
                    }
                }
                else if (delObjects.Length > 1)
                {
                    result = VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmDeleteSelected);
                }

                // Only an explicit Yes deletes; holders and rules each go through their own
                // helper, and other object types in the snapshot are skipped.
                if (result == DialogResult.Yes)
                {
                    foreach (var obj in delObjects)
                    {
                        if (obj is IMaterialHolder)
                        {
                            MaterialHolderHelper.Remove(CurrentScenario.ScheduleDefinition, obj as IMaterialHolder);
                        }
                        else if (obj is MaterialMovementRule)
                        {
                            MaterialMovementHelper.Remove(CurrentScenario.ScheduleDefinition, obj as MaterialMovementRule);
                        }
                    }
                    // One resync after all removals rebuilds the diagram from the model, so
                    // deleted items leave the canvas together.
                    schema.SyncDiagram(false);
                }
            }
        }
        #endregion

        #region Event Handlers

        private void panel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Link;
        }

        private void panel1_DragDrop(object sender, DragEventArgs e)
        {
            // Drops act only while a create tool is active. The dropped string is checked against
            // the known item kinds, but the item created comes from the active tool's factory, not
            // from the string.
            if (Diagram.CurrentTool is CreateItemTool)
            {
                // A non-string payload makes value null, and such drops create nothing.
                string value = e.Data.GetData(typeof(string)) as string; // need to do this as sys.obj won't mach string for context
                if (value == null) return;
                switch (value.ToLower())
                {
                    case "surfacemininglocation":
                    case "undergroundmininglocation":
                    case "filllocation":
                    case "process":
                    case "stockpile":
                    case "development":
                            break;
                    default:
                            return;
                }

                // Drop coordinates are in screen space; they go to panel client space and then to
                // diagram space so the item lands under the cursor.
                Point p = panelBasicContent.PointToClient(new Point(e.X, e.Y));
                var location = (Diagram.CurrentTool as CreateItemTool).CreateItem(Diagram, DiagramView.ScreenToDiagram(p.X, p.Y));
                if (location is ProcessDefinition)
                {
                    this.isProcessFactorsTabActive = false; // so that when creating a process, its properties are displayed by default without requiring the user to switch tabs.
                }
            }

        }
        private void panel1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void schema_DiagramSynchronised(object sender, EventArgs e)
        {
            // The helper label shows only while the diagram has no elements.
            LabelHelper.Visible = Diagram.Elements.FirstOrDefault() == null;
        }
        private void schema_Delete(object sender, EventArgs e)
        {
            // delete spots if valid selected
            DeleteSelected();
        }
        private void schema_SelectedObjectChanged(object sender, EventArgs e)
        {
			// Validate commits any pending edit in the current editor before the switchers are
			// given a new object.
			this.Validate();
            var objects = Diagram.SelectedObjects;
            // GetEditableObject returns a ProcessDefinition array only when every selected object
            // is a process, so procs is non-null only in that case.
            var selectedObject = GetEditableObject(objects);
            switcherLocationEditors.CurrentObject = selectedObject;

            ProcessDefinition[] procs = selectedObject as ProcessDefinition[];
            if (procs != null && procs.Length > 0)
            {
                // Each process is wrapped for the factors editor; the editor gets an array with
                // one wrapper per process.
                switcherProcessFactors.CurrentObject = procs.Select(p => new EditableProcessFactors(p)).ToArray();
            }
            else 
            {
                switcherProcessFactors.CurrentObject = null;
            }

            // The "no material node" hint shows when neither switcher has a control for the
            // current selection.
            labelNoMaterialNode.Visible = switcherLocationEditors.CurrentControl == null && switcherProcessFactors.CurrentControl == null;

            // All is true for an empty selection too, but then the factors object is null, so the
            // Process Factors tab stays hidden.
            bool showProcessFactors = objects.All(o => o is ProcessDefinition);

            xtraTabPageProcessFactors.PageVisible = showProcessFactors && switcherProcessFactors.CurrentObject != null;

            // The factors tab is selected only when it is visible and the user last chose it;
            // otherwise the Properties tab is shown.
            bool makeProcessFactorsVisible = xtraTabPageProcessFactors.PageVisible && isProcessFactorsTabActive;

            tabControlLocationEditors.SelectedTabPage = makeProcessFactorsVisible ? xtraTabPageProcessFactors : xtraTabPageProperties;

            // When the factors tab is visible, the first tab is labelled as process rates rather
            // than properties.
            xtraTabPageProperties.Text = xtraTabPageProcessFactors.PageVisible ? Localizer.Format(() => MineSched.UI.Properties.Resources.LocationSetupStep_Editors_Tab_ProcessRates) :
                Localizer.Format(() => MineSched.UI.Properties.Resources.LocationSetupStep_Editors_Tab_Properties);


        }

		private void xtraTabControl2_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			// True only for a move from Properties to Process Factors; any other page change
			// clears the flag.
			this.isProcessFactorsTabActive = e.PrevPage == xtraTabPageProperties && e.Page == xtraTabPageProcessFactors;
		}

        /// <summary>
        /// Maps a selection to what the editors show. Any location in the selection wins, even
        /// among other types. Otherwise a set of one type becomes a typed array, a single object of
        /// another kind (such as a movement rule) is passed as is, and a mixed set becomes an
        /// UneditableItem. Example: a process and a stockpile give UneditableItem; a process and a
        /// location give MultipleLocations over the location alone.
        /// </summary>
        private object GetEditableObject(IEnumerable<object> objects)
        {
            object selectedObject;

            if (objects.Any())
            {
                if (objects.Any(o => o is LocationDefinition))
                {
                    // Distinct keeps a location listed once even if it appears more than once in
                    // the selection.
                    selectedObject = GetMultipleLocationsInstanceFor(objects.OfType<LocationDefinition>().Distinct().ToArray());
                }
                else if (objects.All(o => o is MiningLocationsCollection))
                {
                    selectedObject = objects.OfType<MiningLocationsCollection>().ToArray();
                }
                else if (objects.All(o => o is DevelopmentDefinition))
                {
                    selectedObject = objects.OfType<DevelopmentDefinition>().ToArray();
                }
                else if (objects.All(o => o is ProcessDefinition))
                {
                    selectedObject = objects.OfType<ProcessDefinition>().ToArray();
                }
                else if (objects.All(o => o is StockpileDefinition))
                {
                     selectedObject = objects.OfType<StockpileDefinition>().ToArray();
                }
                else if (objects.Count() == 1)
                {
                    selectedObject = objects.First();
                }
                else 
                {
                    selectedObject = new UneditableItem();
                }
            }
            else if (CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations))
            {
                // called first time scenario loaded.

                var dummyLocations = new List<LocationDefinition>()
                {
                    new LocationDefinition()
                    {
                     Name ="dummy",
                    }
                };

                selectedObject = new MultipleLocations(dummyLocations);
            }
            else
            {
                // With nothing selected and locations edited on the canvas, the editors get null.
                selectedObject = null;
            }
            return selectedObject;
        }

        /// <summary>
        /// Returns the cached instance when the new selection has the same count and every location
        /// is in the cached lookup. Example: selecting A,B and then B,A reuses it; selecting A,B,C
        /// or A,C builds a new one and replaces the cache.
        /// </summary>
        private MultipleLocations GetMultipleLocationsInstanceFor(LocationDefinition[] locations)
        {
            if (this.lastMultipleLocationsInstance != null && this.lastMultipleLocations.Count == locations.Length)
            {
                if (locations.All(this.lastMultipleLocations.ContainsKey))
                {
                    return this.lastMultipleLocationsInstance;
                }
            }

            // new instance is required
            MultipleLocations instance = new MultipleLocations(locations);
            this.lastMultipleLocationsInstance = instance;
            // The lookup is rebuilt from the new instance's items, so later comparisons are made
            // against exactly what the editor holds.
            this.lastMultipleLocations = ListTools.SafeToDictionary( instance.Items, true);

            return instance;
        }

        private void locationToolBox1_SelectedToolChanged(object sender, EventArgs e)
        {
            Console.WriteLine("Selected Tool Changed to {0}", locationToolBox1.SelectedTool);

            // Each create tool also brings the Properties tab forward so the new item's settings
            // are in view; tool values with no case here leave the current tool in place.
            switch (locationToolBox1.SelectedTool)
            {
                case LocationToolBox.ToolEnum.SelectAndMove:
                    Diagram.CurrentTool = CreateMoveTool();
                    break;
                case LocationToolBox.ToolEnum.MaterialMovement:
                    // The link tool keeps a reference to this step so it can read the current
                    // scenario and resync the canvas after making a link.
                    Diagram.CurrentTool = new MyLinkTool(this);
                    break;

                case LocationToolBox.ToolEnum.SurfaceMiningLocation:
                    Diagram.CurrentTool = new CreateItemTool(this, scenario => CreateMiningLocation(scenario, LocationDefinition.LocationTypeAndConfig.SurfaceMining));
                    tabControlLocationEditors.SelectedTabPage = xtraTabPageProperties;
                    break;
                    
                case LocationToolBox.ToolEnum.FillLocation:
                    Diagram.CurrentTool = new CreateItemTool(this, scenario => CreateFillLocation(scenario));
                    tabControlLocationEditors.SelectedTabPage = xtraTabPageProperties;
                    break;
                    
                case LocationToolBox.ToolEnum.Stockpile:
                    Diagram.CurrentTool = new CreateItemTool(this, scenario => CreateStockpile(scenario));
                    tabControlLocationEditors.SelectedTabPage = xtraTabPageProperties;
                    break;
                    
                case LocationToolBox.ToolEnum.Process:
                    Diagram.CurrentTool = new CreateItemTool(this, scenario => CreateProcess(scenario));
                    tabControlLocationEditors.SelectedTabPage = xtraTabPageProperties;
                    break;

            }
        }

        /// <summary>
        /// Two-stage cancel: an operation in progress is cancelled first. Otherwise, if the tool is
        /// already select-and-move, the selection is cleared, and the toolbox is set back to
        /// select-and-move. Example: Escape with a create tool active switches to select-and-move
        /// and keeps the selection; a second Escape clears it.
        /// </summary>
        private void schema_Cancel(object sender, EventArgs e)
        {
            if (schema.Diagram.CurrentTool != null && schema.Diagram.CurrentTool.InProgress)
            {
                schema.Diagram.CurrentTool.Cancel(schema.Diagram);
            }
            else
            {
                if (locationToolBox1.SelectedTool == LocationToolBox.ToolEnum.SelectAndMove)
                {
                    schema.Diagram.SelectNone();
                }
                locationToolBox1.SelectedTool = LocationToolBox.ToolEnum.SelectAndMove;
            }
        }
 
        /// <summary>
        /// The helper label sits over the canvas; its mouse events are turned into canvas
        /// coordinates through screen space and passed on, so clicks on the label act on the
        /// canvas.
        /// </summary>
        private void LabelHelper_MouseDown(object sender, MouseEventArgs e)
        {
            var pos = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            var args = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
            
            schema.SendMouseDown(args);
        }
        private void LabelHelper_MouseUp(object sender, MouseEventArgs e)
        {
            var pos = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            var args = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);

            schema.SendMouseUp(args);
        }

        /// <summary>
        /// When beginGroup is true, only the first added item starts a group; the flag is cleared
        /// after it is set.
        /// </summary>
        private static void CopyItems(PopupMenu dest, IEnumerable<BarItem> src, bool beginGroup)
        {
            foreach (BarItem item in src)
            {
                var barItem = dest.AddItem(item);
                if (beginGroup)
                {
                    barItem.BeginGroup = true;
                    beginGroup = false;
                }
            }
        }

        /// <summary>
        /// Copies each linked item and keeps the link's own group separator setting.
        /// </summary>
        private static void CopyItems(PopupMenu dest, IEnumerable<BarItemLink> src)
        {
            foreach (BarItemLink item in src)
            {
                var barItem = dest.AddItem(item.Item);
                barItem.BeginGroup = item.BeginGroup;
            }
        }
        private void schema_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            // Edit items are added only when something is selected; their enabled state is worked
            // out at the time the menu opens.
            if (Diagram.SelectedElements.Any())
            {
                AddEditItems(e.Menu);
            }
        }

        private void AddEditItems(DevExpress.Utils.Menu.DXPopupMenu menu)
        {
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Format(() => MineSched.UI.Properties.Resources.CanvasPopup_DuplicateSelected), itemDuplicateSelected_ItemClick) { Enabled = CanDuplicateSelected() });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Format(() => MineSched.UI.Properties.Resources.CanvasPopup_DeleteSelected), itemDeleteSelected_ItemClick) { Enabled = CanDeleteSelected() });

        }

        private void itemDeleteSelected_ItemClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }
        /// <summary>
        /// Only locations can be duplicated, and only when locations are not spreadsheet-driven; a
        /// selection with one process and one location therefore disables Duplicate.
        /// </summary>
        private bool CanDuplicate(object obj)
        {
            return (obj is LocationDefinition) && (CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations) == false);
        }
        private bool CanDuplicateSelected()
        {
            return schema.SelectedObjects.All(CanDuplicate);
        }
        private void DuplicateSelected()
        {
            if (CanDuplicateSelected())
            {
                // The view before copying is kept so the zoom afterwards covers both what was
                // visible and the new copies.
                RectD oldBounds = schema.DiagramView.VisibleBounds;
                Nullable<RectD> newBounds = null;

                var newlyAdded = LocationHelper.CreateCopy(CurrentSchedule, schema.SelectedObjects.OfType<LocationDefinition>());
                // The copies exist only in the model until this resync; the lookup of their
                // diagram nodes needs to come after it.
                schema.SyncDiagram(false);
                var newwrapped = SchemaPanel.GetWrapper<IDiagramNode,LocationDefinition>(schema.Diagram.Nodes, newlyAdded);
                this.Diagram.SelectedElements = newwrapped.OfType<IDiagramElement>();

                // make the new elements visible if required
                var newnodes = schema.Diagram.SelectedElements.OfType<IDiagramNode>().ToArray();
                if (newnodes.Any())
                {
                    newBounds = newnodes.Bounds();
                }
                // newBounds stays null when no new nodes were found, and the view is then left
                // unchanged.
                if (newBounds != null)
                {
                    this.DiagramView.ZoomToFit(RectD.Union(oldBounds, newBounds.Value));
                }
            }
        }
        private void schema_SelectedObjectChanging(object sender, SelectedObjectsChangingArgs e)
        {
            // Selecting a mining resource is cancelled, so it never reaches the editors.
            if (e.NewSelectedObject is MiningResource)
            {
                e.Cancel = true;
            }
        }
        private void control_KeyDown(object sender, KeyEventArgs e)
        {

          // Escape in the canvas or the toolbox returns the toolbox to select-and-move.
          if (e.KeyCode == Keys.Escape)
          {
              locationToolBox1.SelectedTool = LocationToolBox.ToolEnum.SelectAndMove;
          }
        }

        private void itemDuplicateSelected_ItemClick(object sender, EventArgs e)
        {
            DuplicateSelected();
        }

        private void Locations_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only property changes on existing items matter here; additions, removals and resets
            // are ignored.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {

                // The image depends on the type and configuration, so it is rebuilt when either
                // one changes. Underground mining uses the underground defaults and any other
                // mining configuration the surface defaults.
                if (e.PropertyDescriptor.Name.Equals("LocationType") || e.PropertyDescriptor.Name.Equals("Configuration"))
                {
                    // change the image of the image accordingly.
                    LocationDefinition location = CurrentSchedule.Locations[e.NewIndex];
                    if (location != null)
                    {
                        // Location types other than mining and fill keep their current image.
                        if (location.LocationType == LocationDefinition.LocationTypes.Mining)
                        {
                            SchemaItemDefault defaults = location.Configuration == LocationDefinition.LocationConfiguration.Underground ?
                                CurrentScenario.DefaultSettings.UndergroundMiningLocation :
                                CurrentScenario.DefaultSettings.SurfaceMiningLocation;

                            location.SetImage(ScenarioImageMaker.MakeMiningLocationImage(
                                defaults,
                                location.ImageColor, location.Configuration), false // don't want to go to custom image (unless manually selected via gui)
                                );
                        }
                        else if (location.LocationType == LocationDefinition.LocationTypes.Fill)
                        {
                            location.SetImage(ScenarioImageMaker.MakeFillLocationImage(CurrentScenario.DefaultSettings.FillLocation, location.ImageColor), false // don't want to go to custom image (unless manually selected via gui)
                                ); ;
                        }

                    }
                }
            }
        }

        #endregion

        #region AddLinkTool definition
        /// <summary>
        /// Link tool for material movements between material holders; after each link it resyncs
        /// the canvas and selects the new rule.
        /// </summary>
        class MyLinkTool : AddLinkTool
        {
            private LocationSetupStep _LocationSetup;

            public MyLinkTool(LocationSetupStep p)
            {
                _LocationSetup = p;
            }

            public Scenario CurrentScenario
            {
                get
                {
                    return _LocationSetup.CurrentScenario;
                }
            }

            public SchemaPanel Schema
            {
                get
                {
                    return _LocationSetup.schema; 
                }
            }

            public override System.Drawing.Image OverlayIcon
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// The cursor is the underground variant when the scenario's configuration has
            /// underground; it is the standard one otherwise and when there is no scenario.
            /// </summary>
            public override object CustomCursor
            {
                get
                {
                    if (CurrentScenario != null && CurrentScenario.Configuration.HasUnderground())
                    {
                        return MineSched.UI.Canvas2D.LocationsCanvas2D.UGMaterialMovementLinkCursor;
                    }
                    else
                    {
                        return MineSched.UI.Canvas2D.LocationsCanvas2D.MaterialMovementLinkCursor;
                    }
                }
            }

            protected override LinkStyle NewLinkStyle
            {
                get
                {
                    return LinkStyle.Straight;
                }
            }

            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from)
            {
                object obj = from.UserObject; 
                // && binds tighter than ||, so the first group means an active mining location.
                // Stockpiles, processes and developments can start a link whatever their Active
                // state, while fill locations and inactive mining locations cannot.
                if ((obj is IMaterialHolder && (obj as IMaterialHolder).Active) && obj is LocationDefinition && (obj as LocationDefinition).LocationType == LocationDefinition.LocationTypes.Mining ||
                    (obj is StockpileDefinition) ||
                    (obj is ProcessDefinition) ||
                    (obj is DevelopmentDefinition))
                {
                    return true;
                }
                return false;
            }

            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                IMaterialHolder fromHolder = from.UserObject as IMaterialHolder;
                IMaterialHolder toHolder = to.UserObject as IMaterialHolder;

                // A link needs holders at both ends, no existing movement between the same pair,
                // and the helper's approval for that pair.
                return fromHolder != null && toHolder != null &&
                    MaterialMovementHelper.MaterialMovementExists(CurrentScenario.ScheduleDefinition, fromHolder, toHolder) == false &&
                    MaterialMovementHelper.CanCreateMaterialMovement(fromHolder,toHolder);
            }
            protected override void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                IMaterialHolder fromHolder = from.UserObject as IMaterialHolder;
                IMaterialHolder toHolder = to.UserObject as IMaterialHolder;

                // Both ends must be active at creation time, even though the start check lets some
                // inactive holders through.
                if (fromHolder != null && fromHolder.Active && toHolder != null && toHolder.Active)
                {
                    MaterialMovementRule rule = MaterialMovementHelper.CreateMaterialMovement(CurrentScenario, fromHolder, toHolder);
                    Schema.SyncDiagram(false);
                    // After the resync the rule's diagram element is looked up and selected, so
                    // its editor opens at once.
                    Schema.Diagram.SelectedElements = new IDiagramElement[] { SchemaPanel.GetWrapper<IDiagramElement>(Schema.Diagram.Elements, rule) };
                }

            }
        }
        #endregion

        #region Create Item Tool Implementation
        /// <summary>
        /// Tool that creates one material holder through the supplied factory, on a click on empty
        /// canvas or on a drop onto the panel.
        /// </summary>
        class CreateItemTool : ITool
        {
            private LocationSetupStep _LocationSetup;
            private Func<Scenario, IMaterialHolder> _CreateFunc;

            public CreateItemTool(LocationSetupStep p, Func<Scenario, IMaterialHolder> createFunc)
            {
                _LocationSetup = p;
                _CreateFunc = createFunc;
            }
            public Scenario CurrentScenario
            {
                get
                {
                    return _LocationSetup.CurrentScenario;
                }
            }
            public SchemaPanel Schema
            {
                get
                {
                    return _LocationSetup.schema;
                }
            }

            /// <summary>
            /// Always false, so schema_Cancel never calls this tool's Cancel and goes straight to
            /// resetting the toolbox.
            /// </summary>
            public bool InProgress
            {
                get
                {
                    return false;
                }
            }

            public System.Drawing.Image OverlayIcon { get; set; }


            public object CustomCursor
            {
                get
                {
                    return null;
                }
            }

            public void Cancel(IDiagram diagram)
            {
            }

            /// <summary>
            /// Creates the item, resyncs so it gets a diagram node, moves that node to the given
            /// diagram position, selects it and scrolls it into view. A null result from the
            /// factory leaves the diagram untouched.
            /// </summary>
            public IMaterialHolder CreateItem(IDiagram diagram, PointD position)
            {
                IMaterialHolder mat = _CreateFunc(CurrentScenario);
                if (mat != null)
                {
                    Schema.SyncDiagram(false);
                    IDiagramNode wrapper = SchemaPanel.GetWrapper<IDiagramNode>(Schema.Diagram.Nodes, mat);
                    if (wrapper != null)
                    {
                        wrapper.Location = position;
                        // With Ctrl held the create tool stays active for placing more items;
                        // otherwise schema_Cancel switches the toolbox back to select-and-move.
                        if (Control.ModifierKeys != Keys.Control)
                        {
                            _LocationSetup.schema_Cancel(this, EventArgs.Empty);
                        }
                        Schema.Diagram.SelectedElements = new IDiagramElement[] { wrapper };
                        Schema.Focus();
                    }
                    Schema.DiagramView.MoveToSelected();
                }
                return mat;
            }

            /// <summary>
            /// A click on an existing node selects it instead of creating a new item on top of it.
            /// </summary>
            public void MouseDown(IDiagram diagram, IDiagramEvent e)
            {
                IDiagramNode hit = diagram.GetNodeAt(e.GetPosition(diagram));
                if (hit != null)
                {
                    Schema.Diagram.SelectedElements = new IDiagramElement[] { hit };
                    Schema.Focus();
                }
                else
                {
                    CreateItem(diagram, e.GetPosition(diagram));
                }
            }

            public void MouseMoved(IDiagram diagram, IDiagramEvent e)
            {
            }

            public void MouseUp(IDiagram diagram, IDiagramEvent e)
            {
            }
        }

        #endregion

    }
}
