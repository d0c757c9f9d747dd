/*
 * Shows the scenario's material holders on a 2D canvas where the user draws material movement
 * rules between them, beside a movement summary, a detail editor for the current selection and an
 * optional read-only cutoffs spreadsheet tab. Connecting a scenario passes the same scenario
 * reference to every child control, and UpdateView then limits the toolbox to the movement tool,
 * sets the tab visibility and rebuilds the diagram. Canvas events drive the rest: selection
 * changes feed the detail editor, Escape and Delete reach the cancel and delete handlers, and the
 * context menu offers duplicate and delete. Every edit changes the schedule definition through a
 * helper, then calls SyncDiagram, then finds the new diagram wrapper by its model object, and this
 * order must be kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MineSched.UI.Canvas2D;
using Diagram;
using System.ComponentModel;
using Diagram.Tools;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using MineSched.Logic;
using System.Xml.Linq;
using MineSched.UI.DX;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using MineSched.Model;
using DevExpress.Utils.Drawing;
using MineSched.Util.Localization;
using DevExpress.Utils;
using static MineSched.Model.CanvasSettings;
using static MineSched.Model.AdvancedSettings;
using System.Linq.Expressions;
using MineSched.UI.Licencing;
using MineSched.Util.Shared.Licensing;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// A panel that presents a diagram of the material movements between the locations in the current scenario.
    /// </summary>
    [ToolboxItem(false)]
    public class MovementSetupStep : TaskPanel
    {
        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The canvas whose diagram every tool, selection and deletion works on; the Diagram and
        /// DiagramView properties below forward to it.
        /// </summary>
        private LocationsCanvas2D schema;


        /// <summary>
        /// Hosts an editor for the object that GetEditableObject builds from the current selection.
        /// </summary>
        private DynamicControlSwitcher dynamicControlSwitcher1;
        private System.Windows.Forms.Panel panelBasicContent;
        private DevExpress.XtraTab.XtraTabControl tabControlAdvanced;
        private DevExpress.XtraTab.XtraTabPage tabPageBasic;
        private DevExpress.XtraTab.XtraTabPage tabPageCutoffs;
        /// <summary>
        /// Read-only sheet on the cutoffs tab; its category is set to Cutoffs when the scenario
        /// reference is connected.
        /// </summary>
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet cutoffsSpreadsheet;

        /// <summary>
        /// Overlay text on the canvas, shown only while the diagram is empty in an underground
        /// configuration; its mouse presses are forwarded to the canvas.
        /// </summary>
        private System.Windows.Forms.Label LabelHelper;
        private MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox locationToolBox1;
        private SplitContainerControl splitContainerMain;
        private MineSched.UI.Production.ScheduleSetup.Detail.MaterialMovementSummary materialMovementSummary;



        /// <summary>
        /// Initializes a new instance of the <see cref="MovementSetupStep"/> class.
        /// </summary>
        public MovementSetupStep()
        {
            // Must run first, because the toolbox, the canvas and the Diagram property used below
            // are created here.
            InitializeComponent();

            // Starting in select-and-move mode keeps the toolbox in step with the move tool
            // installed on the next line.
            this.locationToolBox1.SelectedTool = Detail.LocationToolBox.ToolEnum.SelectAndMove;

            this.Diagram.CurrentTool = CreateMoveTool();

            this.schema.MaterialMovementOptionSystem = SettingValues.Hide;
        }

        /// <summary>
        /// The predicate limits dragging to nodes whose user object is a material holder or a
        /// movement rule. The method is called at construction and whenever the toolbox returns to
        /// select-and-move, so each switch installs a new tool.
        /// </summary>
        protected virtual MoveTool CreateMoveTool()
        {
            return new MoveTool(e =>
                e.UserObject is IMaterialHolder ||
                e.UserObject is MaterialMovementRule);

        }

        /// <summary>
        /// The same reference goes to all five child controls so that they work on one scenario.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            cutoffsSpreadsheet.ScenarioReference = ScenarioReference;
            dynamicControlSwitcher1.ScenarioReference = ScenarioReference;
            schema.ScenarioReference = ScenarioReference;
            materialMovementSummary.ScenarioReference = ScenarioReference;
            locationToolBox1.ScenarioReference = ScenarioReference;

            cutoffsSpreadsheet.Category = Category.Cutoffs;
        }

        /// <summary>
        /// Stores the splitter layout under the element names that OnLoadSettings reads back, so
        /// both methods must change together.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(
                new XElement("MovementSetupStep",
                    new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain))
                ));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var step = settings["MovementSetupStep"];
            MineSchedDXUtils.Load(splitContainerMain, step.Element("mainsplit"));
        }

        /// <summary>
        /// The summary stays bound to the canvas only while a scenario is connected, and
        /// OnDisconnectScenario unbinds it; UpdateView then rebuilds the diagram for the new
        /// scenario.
        /// </summary>
        protected override void OnConnectScenario()
        {
            this.materialMovementSummary.SetCanvas(this.schema);
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            this.materialMovementSummary.SetCanvas(null);
        }

        /// <summary>
        /// Refreshes only when the workflow enters the material movement section. The scenario
        /// check matters because UpdateView reads CurrentScenario.AdvancedSettings without a null
        /// test.
        /// </summary>
        protected override void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            if (CurrentScenario != null)
            {
                if (e.NewSection == WorkflowSections.MaterialMovement)
                {
                    UpdateView();
                }
            }
        }

        protected override void OnConfigurationChanged()
        {
            UpdateView();
        }

        public IDiagramView DiagramView
        {
            get
            {
                return schema.DiagramView;
            }
        }
        public IDiagram Diagram
        {
            get
            {
                return schema.Diagram;
            }
        }

        /// <summary>
        /// Requires a connected scenario. Call order: restrict the toolbox, set the cutoffs tab,
        /// regenerate collection images, resync the diagram, then raise selection changed so the
        /// detail editor is rebuilt against the new diagram objects.
        /// </summary>
        private void UpdateView()
        {
            // only material movements can be created in this step.
            this.locationToolBox1.SetToolsAvailable(
                new Detail.LocationToolBox.ToolEnum[] {
                    Detail.LocationToolBox.ToolEnum.MaterialMovement,
                },
                true);
            // Location creation tools are turned off, so the only tools left for adding things are
            // select-and-move and material movement.
            this.locationToolBox1.SetLocationCreateToolsAvailable(false);



            // The cutoffs tab header, page visibility and enabled state all follow whether the
            // Cutoffs category is spreadsheet-driven; otherwise only the basic page shows, with no
            // tab strip.
            var spreadsheetDrivenMovement = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Cutoffs);
            var spreadsheetDriven = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.MaterialMovement);
            tabControlAdvanced.ShowTabHeader = spreadsheetDrivenMovement ? DefaultBoolean.True : DefaultBoolean.False;

            tabPageCutoffs.PageVisible = tabPageCutoffs.PageEnabled = spreadsheetDrivenMovement;

            ScenarioImageMaker.CreateCollectionImages(CurrentScenario);
            schema.SyncDiagram(false);
            // Re-runs schema_SelectedObjectChanged, so the detail editor drops any objects that
            // belonged to the previous diagram.
            schema.RaiseSelectedObjectChanged();

        }

        protected override void OnAdvancedSettingsChanged()
        {
            UpdateView();
        }

        /// <summary>
        /// All() is true for an empty selection. DeleteSelected then shows no dialog, and the
        /// result stays Cancel, so nothing is removed.
        /// </summary>
        private bool CanDeleteSelected()
        {
            return this.Diagram.SelectedObjects.All(CanDeleteSelected);
        }

        /// <summary>
        /// Checks run in a fixed order, and the spreadsheet tests must come before the plain type
        /// tests. Example: a LocationDefinition returns false when Locations is spreadsheet-driven
        /// and true otherwise. Collections, development centres, unknown types, null objects and a
        /// missing scenario always return false.
        /// </summary>
        private bool CanDeleteSelected(object obj)
        {
            if (obj != null && CurrentScenario != null)
            {
                var useSpreadsheet = CurrentScenario.AdvancedSettings;

                if (useSpreadsheet.IsSpreadsheetDriven(Category.Locations) &&
                    obj is LocationDefinition)
                    return false;

                if (obj is LocationDefinition)
                    return true;

                if (obj is MiningLocationsCollection)
                    return false;

                if (obj is ProcessDefinition)
                    return true;
                if (obj is StockpileDefinition)
                    return true;

                // Movement rules can be deleted unless the material movement category is
                // spreadsheet-driven.
                if (useSpreadsheet.IsSpreadsheetDriven(Category.MaterialMovement) &&
                    obj is MaterialMovementRule)
                    return false;

                if (obj is MaterialMovementRule)
                    return true;

                if (obj is DevelopmentDefinition)
                    return false; // can't delete development centres.

                return false;
            }

            return false;
        }

        /// <summary>
        /// Stops at once if the core licence prompt fails. The selection is copied to an array
        /// before the model changes. The dialog depends on what is selected: one holder gets a
        /// named confirmation, one rule gets the movement confirmation, and several objects get a
        /// generic prompt. A single object of any other type leaves the result at Cancel.
        /// </summary>
        private void DeleteSelected()
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;
            if (this.CanDeleteSelected())
            {
                var toDelete = this.Diagram.SelectedObjects.ToArray();

                var res = System.Windows.Forms.DialogResult.Cancel;
                if (toDelete.Length == 1)
                {
                    var single = toDelete[0];
                    if (single is IMaterialHolder)
                        res =
                            VistaDialog.ShowFromXML(
                                () => Properties.DialogResources.ScheduleSetup_ConfirmDeleteLocation,
                                ((IMaterialHolder)single).Name);
                    else if (single is MaterialMovementRule)
                        res =
                            VistaDialog.ShowFromXML(
                                () => Properties.DialogResources.ScheduleSetup_ConfirmDeleteMaterialMovement);
                }
                else if (toDelete.Length > 1)
                {
                    res =
                        VistaDialog.ShowFromXML(
                            () => Properties.DialogResources.ScheduleSetup_ConfirmDeleteSelected);
                }

                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    // Each holder or rule is removed from the schedule definition through its
                    // helper, and other types are skipped. The diagram is resynced once, after all
                    // removals.
                    foreach (var obj in toDelete)
                    {
                        if (obj is IMaterialHolder)
                            MaterialHolderHelper.Remove(this.CurrentScenario.ScheduleDefinition, obj as IMaterialHolder);
                        else if (obj is MaterialMovementRule)
                            MaterialMovementHelper.Remove(this.CurrentScenario.ScheduleDefinition, obj as MaterialMovementRule);

                    }
                    schema.SyncDiagram(false);
                }
            }
        }

        void schema_DiagramSynchronised(object sender, EventArgs e)
        {
            // Shown only when the diagram has no elements and the configuration has underground
            // parts; SyncDiagram raises this event, so the label follows every rebuild.
            this.LabelHelper.Visible = (this.Diagram.Elements.FirstOrDefault() == null && CurrentScenario.Configuration.HasUnderground());
        }

        void schema_Delete(object sender, EventArgs e)
        {
            this.DeleteSelected();
        }

        void schema_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Runs validation on the active editor before the detail view switches to the new
            // selection.
            this.Validate();
            dynamicControlSwitcher1.CurrentObject =
                GetEditableObject(this.Diagram.SelectedObjects);
        }

        /// <summary>
        /// Returns null for an empty selection. If any LocationDefinition is selected, the result
        /// holds only the locations, even in a mixed selection. A selection of one type becomes a
        /// typed array, a single other object is returned as itself, and any other mix becomes
        /// UneditableItem. Example: two stockpiles and one rule fail every type test and the count
        /// is 3, so UneditableItem. One location and one rule give MultipleLocations with one
        /// location.
        /// </summary>
        private object GetEditableObject(IEnumerable<object> objects)
        {
            if (objects.Any())
            {
                object res;
                if (objects.Any((o) => o is LocationDefinition))
                {
                    res =
                        new MultipleLocations(
                            objects
                                .OfType<LocationDefinition>());
                }
                else if (objects.All((o) => o is MiningLocationsCollection))
                {
                    res =
                        objects
                            .OfType<MiningLocationsCollection>()
                            .ToArray();
                }
                else if (objects.All((o) => o is DevelopmentDefinition))
                {
                    res =
                        objects
                            .OfType<DevelopmentDefinition>()
                            .ToArray();
                }
                else if (objects.All((o) => o is ProcessDefinition))
                {
                    res =
                        objects
                            .OfType<ProcessDefinition>()
                            .ToArray();
                }
                else if (objects.All((o) => o is StockpileDefinition))
                {
                    res =
                        objects
                            .OfType<StockpileDefinition>()
                            .ToArray();
                }
                else if (objects.Count() == 1)
                {
                    res = objects.First();
                }
                else
                {
                    res = new Detail.UneditableItem();
                }
                return res;
            }
            return null;
        }

        private void locationToolBox1_SelectedToolChanged(object sender, EventArgs e)
        {
            Console.WriteLine("Selected Tool Changed to {0}", this.locationToolBox1.SelectedTool);

            // Only two toolbox entries map to diagram tools; any other entry leaves the current
            // tool in place.
            switch (this.locationToolBox1.SelectedTool)
            {

                case MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox.ToolEnum.SelectAndMove:
                    this.Diagram.CurrentTool = CreateMoveTool();
                    break;
                case MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox.ToolEnum.MaterialMovement:
                    // The link tool keeps a reference to this panel to reach the scenario and the
                    // canvas.
                    this.Diagram.CurrentTool = new MyLinkTool(this);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Escape works in stages. It first cancels a tool operation in progress. Otherwise it
        /// clears the selection only if select mode is already active, and it always returns to
        /// select mode. Example: with the link tool idle, the first cancel switches to select mode
        /// and keeps the selection; a second cancel clears it.
        /// </summary>
        void schema_Cancel(object sender, EventArgs e)
        {
            if (this.schema.Diagram.CurrentTool != null && this.schema.Diagram.CurrentTool.InProgress)
                this.schema.Diagram.CurrentTool.Cancel(this.schema.Diagram);
            else
            {
                if (this.locationToolBox1.SelectedTool == Detail.LocationToolBox.ToolEnum.SelectAndMove)
                    this.schema.Diagram.SelectNone();
                this.locationToolBox1.SelectedTool = MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox.ToolEnum.SelectAndMove;
            }
        }


        /// <summary>
        /// Places a new holder, made by the supplied function, at an empty clicked point, or
        /// selects the node already under the cursor.
        /// </summary>
        private class CreateItemTool : ITool
        {
            private MovementSetupStep movementSetupStep;
            private Func<Scenario, IMaterialHolder> createFunc;

            public CreateItemTool(MovementSetupStep p, Func<Scenario, IMaterialHolder> createFunc)
            {
                this.movementSetupStep = p;
                this.createFunc = createFunc;
            }

            public Image OverlayIcon
            {
                get { return null; }
            }

            public object CustomCursor
            {
                get { return null; }
            }



            public Scenario CurrentScenario
            {
                get { return movementSetupStep.CurrentScenario; }
            }
            public SchemaPanel Schema
            {
                get { return movementSetupStep.schema; }
            }

            /// <summary>
            /// Always false, so schema_Cancel never calls Cancel on this tool and goes straight to
            /// resetting the tool and selection.
            /// </summary>
            public bool InProgress
            {
                get { return false; /* we don't care */ }
            }

            public void Cancel(IDiagram diagram)
            {
            }

            /// <summary>
            /// The diagram is resynced first so that a node exists for the new item, which is then
            /// found by its model object, moved to the click point and selected. Holding Ctrl skips
            /// the cancel, which keeps this tool active for placing more items.
            /// </summary>
            public void CreateItem(IDiagram diagram, PointD position)
            {
                IMaterialHolder item = createFunc(CurrentScenario);
                if (item != null)
                {
                    this.Schema.SyncDiagram(false);
                    var node = SchemaPanel.GetWrapper<IDiagramNode>(this.Schema.Diagram.Nodes, item);

                    if (node != null)
                    {
                        node.Location = position;

                        if (System.Windows.Forms.Control.ModifierKeys != Keys.Control)
                            movementSetupStep.schema_Cancel(this, EventArgs.Empty);
                        this.Schema.Diagram.SelectedElements = new IDiagramElement[] { node };
                        Schema.Focus();
                    }
                }
            }



            /// <summary>
            /// A press on empty space creates an item; a press on an existing node only selects it.
            /// </summary>
            public void MouseDown(IDiagram diagram, Diagram.IDiagramEvent e)
            {
                var node = diagram.GetNodeAt(e.GetPosition(diagram));
                if (node == null)
                    CreateItem(diagram, e.GetPosition(diagram));
                else
                {
                    this.Schema.Diagram.SelectedElements = new IDiagramElement[] { node };
                    Schema.Focus();
                }
            }

            public void MouseMoved(IDiagram diagram, Diagram.IDiagramEvent e)
            {
            }

            public void MouseUp(IDiagram diagram, Diagram.IDiagramEvent e)
            {
            }
        }

        /// <summary>
        /// Link tool that turns a drag between two holders into a material movement rule in the
        /// schedule definition.
        /// </summary>
        internal class MyLinkTool : AddLinkTool
        {
            private MovementSetupStep movementSetupStep;

            public MyLinkTool(MovementSetupStep p)
            {
                this.movementSetupStep = p;
            }



            public Scenario CurrentScenario
            {
                get { return movementSetupStep.CurrentScenario; }
            }
            public SchemaPanel Schema
            {
                get { return movementSetupStep.schema; }
            }

            protected override LinkStyle NewLinkStyle
            {
                get
                {
                    return LinkStyle.ImmediateSource;
                }
            }

            public override Image OverlayIcon
            {
                get { return null; }
            }

            /// <summary>
            /// A missing scenario or a configuration without underground parts gets the surface
            /// cursor; otherwise the underground cursor is used.
            /// </summary>
            public override object CustomCursor
            {
                get
                {
                    if (CurrentScenario == null ||
                        !CurrentScenario.Configuration.HasUnderground())
                    {
                        return LocationsCanvas2D.MaterialMovementLinkCursor;
                    }

                    return LocationsCanvas2D.UGMaterialMovementLinkCursor;
                }


            }

            /// <summary>
            /// A link may start only from an active holder that is a collection, location,
            /// stockpile, process or development centre.
            /// </summary>
            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from)
            {
                var userObject = from.UserObject;

                if (userObject is IMaterialHolder && ((IMaterialHolder)userObject).Active &&
                    (userObject is MiningLocationsCollection ||
                    userObject is LocationDefinition ||
                    userObject is StockpileDefinition ||
                    userObject is ProcessDefinition ||
                    userObject is DevelopmentDefinition))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// The target must also be a holder, no movement may already exist in the from-to
            /// direction, and the helper must allow the pair.
            /// </summary>
            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                var fromHolder = from.UserObject as IMaterialHolder;
                var toHolder = to.UserObject as IMaterialHolder;

                return fromHolder != null && toHolder != null &&
                    !this.CurrentScenario.ScheduleDefinition.MaterialMovementExists(fromHolder, toHolder) &&
                    MaterialMovementHelper.CanCreateMaterialMovement(fromHolder, toHolder);
            }

         

            /// <summary>
            /// Creates the rule only when both ends are active. It then resyncs so that the new
            /// link has a wrapper, and selects that wrapper.
            /// </summary>
            protected override void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                var fromMaterialHolder = from.UserObject as IMaterialHolder;
                var toMaterialHolder = to.UserObject as IMaterialHolder;

                if (fromMaterialHolder != null && fromMaterialHolder.Active && toMaterialHolder != null && toMaterialHolder.Active)
                {


                    var newItem = MaterialMovementHelper.CreateMaterialMovement(CurrentScenario, fromMaterialHolder, toMaterialHolder);

                    this.Schema.SyncDiagram(false);
                    this.Schema.Diagram.SelectedElements = new IDiagramElement[] { SchemaPanel.GetWrapper<IDiagramElement>(this.Schema.Diagram.Elements, newItem) };
                }
            }
        }

        /// <summary>
        /// Cancels any change that would select a MiningResource object.
        /// </summary>
        private void schema_SelectedObjectChanging(object sender, Diagram.SelectedObjectsChangingArgs e)
        {
            if (e.NewSelectedObject as MiningResource != null)
                e.Cancel = true;
        }

        /// <summary>
        /// Wired to both the canvas and the toolbox, so Escape in either returns to
        /// select-and-move.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.locationToolBox1.SelectedTool = Detail.LocationToolBox.ToolEnum.SelectAndMove;
            }
        }

        /// <summary>
        /// The label lies over the canvas, so the point is converted from label to screen to canvas
        /// coordinates and the press lands at the same spot. Example: a click at (10,5) in a label
        /// placed at (100,50) on the canvas reaches the canvas at (110,55).
        /// </summary>
        private void LabelHelper_MouseDown(object sender, MouseEventArgs e)
        {
            
            var p = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            var scrollEvent = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y,
                e.Delta);
            schema.SendMouseDown(scrollEvent);
        }
        private void LabelHelper_MouseUp(object sender, MouseEventArgs e)
        {
            var p = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            var scrollEvent = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y,
                e.Delta);
            schema.SendMouseUp(scrollEvent);
        }



        /// <summary>
        /// When beginGroup is set, only the first copied item starts a group, because the flag is
        /// cleared after its first use.
        /// </summary>
        static void CopyItems(PopupMenu dest, IEnumerable<BarItem> src, bool beginGroup)
        {
            foreach (var item in src)
            {
                var linkItem = dest.AddItem(item);
                if (beginGroup)
                {
                    linkItem.BeginGroup = true;
                    beginGroup = false;
                }
            }
        }
        /// <summary>
        /// This overload copies each link's own group setting instead of applying one flag.
        /// </summary>
        static void CopyItems(PopupMenu dest, IEnumerable<BarItemLink> src)
        {
            foreach (var linkOrg in src)
            {
                var linkItem = dest.AddItem(linkOrg.Item);
                linkItem.BeginGroup = linkOrg.BeginGroup;
            }
        }

      
        /// <summary>
        /// Edit commands are added only when at least one element is selected.
        /// </summary>
        private void schema_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            if (Diagram.SelectedElements.Any())
            {
                this.AddEditItems(e.Menu);
            }
        }
        /// <summary>
        /// Enabled states are worked out when the menu opens, so they reflect the selection at that
        /// moment.
        /// </summary>
        private void AddEditItems(DXPopupMenu menu)
        {
            menu.Items.Add(
                new DXMenuItem(Localizer.Format(() => Properties.Resources.CanvasPopup_DuplicateSelected),
                    itemDuplicateSelected_ItemClick) { Enabled = CanDuplicateSelected() });

            menu.Items.Add(
                new DXMenuItem( Localizer.Format(() => Properties.Resources.CanvasPopup_DeleteSelected),
                    itemDeleteSelected_ItemClick) { Enabled = CanDeleteSelected() });
        }

        private void itemDeleteSelected_ItemClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private bool CanDuplicate(object obj)
        {
            return obj is LocationDefinition;
        }

        /// <summary>
        /// Only plain locations can be duplicated; a selection that includes any other object
        /// disables the command.
        /// </summary>
        private bool CanDuplicateSelected()
        {
            return schema.SelectedObjects.All(CanDuplicate);
        }

        /// <summary>
        /// Saves the visible area, copies the selected locations into the schedule, resyncs, then
        /// selects the copies' nodes. It zooms to the union of the old view and the copies' bounds,
        /// so the originals and the copies are both visible. If no copied node is found, the view
        /// is not changed.
        /// </summary>
        private void DuplicateSelected()
        {
            if (CanDuplicateSelected())
            {
                var previousBounds = schema.DiagramView.VisibleBounds;
                RectD? newBounds = null;
                var locations = LocationHelper.CreateCopy(CurrentSchedule,
                    schema.SelectedObjects.OfType<LocationDefinition>());

                schema.SyncDiagram(false);

                var wrappers = SchemaPanel.GetWrapper<IDiagramNode, LocationDefinition>(schema.Diagram.Nodes, locations);
                Diagram.SelectedElements = wrappers.OfType<IDiagramElement>();


                var allwrappers = schema.Diagram.SelectedElements.OfType<IDiagramNode>().ToArray();
                if (allwrappers.Any())
                {
                    newBounds = allwrappers.Bounds();
                }

                if (newBounds.HasValue)
                {
                    DiagramView.ZoomToFit(RectD.Union(previousBounds, newBounds.Value));
                }
            }
        }
        private void itemDuplicateSelected_ItemClick(object sender, EventArgs e)
        {
            DuplicateSelected();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovementSetupStep));
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelBasicContent = new System.Windows.Forms.Panel();
            this.LabelHelper = new System.Windows.Forms.Label();
            this.schema = new MineSched.UI.Canvas2D.LocationsCanvas2D();
            this.materialMovementSummary = new MineSched.UI.Production.ScheduleSetup.Detail.MaterialMovementSummary();
            this.dynamicControlSwitcher1 = new MineSched.UI.DynamicControlSwitcher();
            this.locationToolBox1 = new MineSched.UI.Production.ScheduleSetup.Detail.LocationToolBox();
            this.tabControlAdvanced = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageBasic = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCutoffs = new DevExpress.XtraTab.XtraTabPage();
            this.cutoffsSpreadsheet = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            this.panelBasicContent.SuspendLayout();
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
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.panelBasicContent);
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.materialMovementSummary);
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.SplitterPosition = 460;
            // 
            // panelBasicContent
            // 
            this.panelBasicContent.Controls.Add(this.LabelHelper);
            this.panelBasicContent.Controls.Add(this.schema);
            resources.ApplyResources(this.panelBasicContent, "panelBasicContent");
            this.panelBasicContent.Name = "panelBasicContent";
            // 
            // labelHelper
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
            this.schema.SelectedObjectChanging += new System.EventHandler<Diagram.SelectedObjectsChangingArgs>(this.schema_SelectedObjectChanging);
            this.schema.ShowingPopup += new System.EventHandler<ShowingPopupEventArgs>(this.schema_ShowingPopup);
            this.schema.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // materialMovementSummary
            // 
            resources.ApplyResources(this.materialMovementSummary, "materialMovementSummary");
            this.materialMovementSummary.Name = "materialMovementSummary";
            this.helpProviderComponent.SetShowHelp(this.materialMovementSummary, ((bool)(resources.GetObject("materialMovementSummary.ShowHelp"))));
            this.materialMovementSummary.Title = "Material Movement";
            // 
            // dynamicControlSwitcher1
            // 
            this.dynamicControlSwitcher1.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // MovementSetupStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlAdvanced);
            this.Name = "MovementSetupStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasicContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdvanced)).EndInit();
            this.tabControlAdvanced.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageCutoffs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
