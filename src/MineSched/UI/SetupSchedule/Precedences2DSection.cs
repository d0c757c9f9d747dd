/*
 * Task panel that pairs a 2D diagram canvas and its toolbox with tabs for the location precedence
 * list, the initial surface priorities and the priority changes. The scenario reference is handed
 * to each child control first. Connecting the scenario then subscribes to precedence list changes
 * and tab visibility changes and links the lists to the canvas. Disconnecting removes the
 * visibility handlers and unlinks the lists. UpdateView sets the canvas options and toolbox from
 * whichever tab is visible and then resyncs the diagram. The toolbox switches the diagram between
 * a move tool and the nested AddPrecedenceTool, which records new precedences.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Diagram;
using Diagram.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MineSched.Model;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.UI.DX;
using MineSched.UI.Production;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.Properties;
using Size = System.Drawing.Size;

namespace MineSched.UI.SetupSchedule
{
    public partial class Precedences2DSection : TaskPanel
    {
        /// <summary>
        /// Set by LocationPrecedencesChanged and cleared by UpdateViewIfRequired. Several changes
        /// made before the queued call runs cause a single UpdateView, and later queued calls find
        /// the flag false and do nothing.
        /// </summary>
        bool updateViewRequired;

        /// <summary>
        /// Link tool that accepts a link only when both ends are LocationDefinition nodes, and
        /// stores each link as a precedence in the current scenario's schedule definition.
        /// </summary>
        class AddPrecedenceTool : AddLinkTool
        {
            readonly Precedences2DSection movementSetupStep;
            readonly Image overlayIcon = Resources.addlocationprecedencetool_overlay;
            
            public AddPrecedenceTool(Precedences2DSection p)
            {
                movementSetupStep = p;
            }

            public override Image OverlayIcon
            {
                get { return overlayIcon; }
            }

            public override object CustomCursor
            {
                get { return null; }
            }

            public Scenario CurrentScenario
            {
                get { return movementSetupStep.CurrentScenario; }
            }

            public SchemaPanel Canvas
            {
                get { return movementSetupStep.canvas; }
            }

            protected override LinkStyle NewLinkStyle
            {
                get { return LinkStyle.Straight; }
            }

            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from)
            {
                // Only the start node is checked here; the target is checked by the three-argument
                // overload.
                return from.UserObject is LocationDefinition;
            }
            
            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                var fromNode = from.UserObject as LocationDefinition;
                var toNode = to.UserObject as LocationDefinition;

                return fromNode != null && toNode != null;
            }

            protected override void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
            {
                var fromNode = from.UserObject as LocationDefinition;
                var toNode = to.UserObject as LocationDefinition;

                if (fromNode != null && toNode != null)
                {
                    // The precedence is created in the model first. The diagram is then resynced
                    // so that an element wrapping the new precedence exists before it is looked up
                    // and selected.
                    LocationPrecedence precedence = MaterialMovementHelper.CreatePrecedence(CurrentScenario.ScheduleDefinition, fromNode, toNode);

                    Canvas.SyncDiagram(false);

                    Canvas.Diagram.SelectedElements = new[] { SchemaPanel.GetWrapper<IDiagramElement>(Canvas.Diagram.Elements, precedence) };
                }
            }
        }

        public Precedences2DSection()
        {
            InitializeComponent();
            // Limits the toolbox to select/move and precedence. UpdateView applies the same limit
            // again whenever it shows the toolbox.
            canvasToolBox.SetOnlyTheseToolsAvailable(
                LocationToolBox.ToolEnum.SelectAndMove,
                LocationToolBox.ToolEnum.LocationPrecedence);
        }

        /// <summary>
        /// Examples: a mining location in a single-processor scenario gives true. In other
        /// configurations a mining location gives true unless it is ExternallyCrushed. A stockpile
        /// gives true only when prioritiesTabVisible is set. A null holder or any other holder
        /// gives false. The scenario is read only for mining locations.
        /// </summary>
        public static bool ShouldShowInDiagram(Scenario scenario, IMaterialHolder holder, bool prioritiesTabVisible = false)
        {
            bool shouldShow = false;

            if (holder != null)
            {
                var location = holder as LocationDefinition;
                if (location != null && location.LocationType == LocationDefinition.LocationTypes.Mining)
                {
                    if (scenario.Configuration == ScenarioConfigurations.SingleProcessor)
                    {
                        shouldShow = true;
                    }
                    else
                    {
                        // hide external crushers that are linked (until user defined splitters are implemented).
                        shouldShow = location.Configuration != LocationDefinition.LocationConfiguration.ExternallyCrushed;
                    }
                }
                else if (MaterialMovementHelper.IsStockpile(holder))
                {
                    if (prioritiesTabVisible)
                    {
                        shouldShow = true;
                    }
                }
            }

            return shouldShow;
        }

        protected override void OnConnectScenarioReference()
        {
            canvasToolBox.ScenarioReference = ScenarioReference;
            canvas.ScenarioReference = ScenarioReference;
            locationPrecedenceList.ScenarioReference = ScenarioReference;
            initialSurfacePrioritiesEditList.ScenarioReference = ScenarioReference;
            surfacePriorityChangesEditList.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// UpdateView runs last so that the canvas and toolbox match whichever tab is visible when
        /// the scenario is connected.
        /// </summary>
        protected override void OnConnectScenario()
        {
            AddVisibleScenarioListChanged(
                CurrentSchedule.LocationPrecedences,
                LocationPrecedencesChanged);

            initialSurfacePrioritiesEditList.VisibleChanged += OnTabVisibilityChanged;
            surfacePriorityChangesEditList.VisibleChanged += OnTabVisibilityChanged;
            locationPrecedenceList.VisibleChanged += OnTabVisibilityChanged;

            locationPrecedenceList.SetCanvas(canvas);
            initialSurfacePrioritiesEditList.SetSchema(canvas);
            surfacePriorityChangesEditList.SetSchema(canvas);
            UpdateView();
        }

        /// <summary>
        /// Mirrors OnConnectScenario by removing the three visibility handlers and detaching the
        /// canvas from the lists.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            initialSurfacePrioritiesEditList.VisibleChanged -= OnTabVisibilityChanged;
            surfacePriorityChangesEditList.VisibleChanged -= OnTabVisibilityChanged;
            locationPrecedenceList.VisibleChanged -= OnTabVisibilityChanged;

            locationPrecedenceList.SetCanvas(null);
            initialSurfacePrioritiesEditList.SetSchema(null);
            surfacePriorityChangesEditList.SetSchema(null);
        }

        void OnTabVisibilityChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // OnLoadSettings reads back these same element names, "Precedences2DSection" and
            // "mainsplit", so the two methods must stay in step.
            settings.Set(
                new XElement(
                    "Precedences2DSection",
                    new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain))
                ));
        }

        protected override void OnLoadSettings(MineSched.Model.ApplicationSettings settings)
        {
            XElement element = settings["Precedences2DSection"];
            MineSchedDXUtils.Load(splitContainerMain, element.Element("mainsplit"));
        }

        void LocationPrecedencesChanged()
        {
            updateViewRequired = true;
            // Defers the refresh through the control's message queue instead of updating the view
            // inside the list-change notification.
            BeginInvoke(new Action(UpdateViewIfRequired));
        }

        void UpdateViewIfRequired()
        {
            if (this.updateViewRequired)
            {
                this.updateViewRequired = false;
                this.UpdateView();
            }
        }

        void UpdateView()
        {
            // When either priorities tab is visible the toolbox is hidden, so the canvas editing
            // tools are offered only while the precedences tab is showing.
            canvas.PriorityChangesTabVisible = surfacePriorityChangesEditList.Visible;
            canvas.ShowDefaultCollectionsOption = false;

            if (canvas.PriorityChangesTabVisible || initialSurfacePrioritiesEditList.Visible)
            {
                canvasToolBox.Visible = false;
            }
            else
            {
                canvasToolBox.Visible = true;
                canvasToolBox.SetOnlyTheseToolsAvailable(
                    LocationToolBox.ToolEnum.SelectAndMove,
                    LocationToolBox.ToolEnum.LocationPrecedence);
            }
            // These display settings must be set before SyncDiagram, which rebuilds the diagram
            // with material movements hidden and precedences always shown.
            canvas.MaterialMovementOptionSystem = CanvasSettings.SettingValues.Hide;
            canvas.LocationPrecedences = CanvasSettings.SettingValues.Always;
 
            canvas.SyncDiagram(false);
        }

        /// <summary>
        /// Virtual; the default tool moves only elements whose user object is an IMaterialHolder or
        /// a MaterialMovementRule.
        /// </summary>
        protected virtual MoveTool CreateMoveTool()
        {
            return new MoveTool(e =>
                e.UserObject is IMaterialHolder ||
                e.UserObject is MaterialMovementRule);
        }

        public IDiagramView DiagramView
        {
            get { return canvas.DiagramView; }
        }

        public IDiagram Diagram
        {
            get { return canvas.Diagram; }
        }

        private void canvasToolBox_SelectedToolChanged(object sender, EventArgs e)
        {
            // Any other tool value leaves the diagram's current tool unchanged.
            switch (canvasToolBox.SelectedTool)
            {
                case LocationToolBox.ToolEnum.SelectAndMove:
                    this.Diagram.CurrentTool = CreateMoveTool();
                    break;
                case LocationToolBox.ToolEnum.LocationPrecedence:
                    this.Diagram.CurrentTool = new AddPrecedenceTool(this);
                    break;
            }
        }

        void canvas_Cancel(object sender, EventArgs e)
        {
            // A cancel first stops a tool that is in progress. Otherwise it clears the selection
            // if select/move is already chosen, and in either case it switches back to
            // select/move. For example, with the precedence tool idle, the first cancel switches
            // tools and the second clears the selection.
            if (canvas.Diagram.CurrentTool != null && canvas.Diagram.CurrentTool.InProgress)
            {
                // cancel current tool rather than terminating precedence definition.
                canvas.Diagram.CurrentTool.Cancel(canvas.Diagram);
            }
            else
            {
                if(canvasToolBox.SelectedTool == LocationToolBox.ToolEnum.SelectAndMove)
                {
                    // deselect all selected
                    canvas.Diagram.SelectNone();
                }

                canvasToolBox.SelectedTool = LocationToolBox.ToolEnum.SelectAndMove;
            }
        }
        
        void canvas_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            // The popup menu on this canvas hides the organise and material movement items.
            e.ShowItemOrganise = false;
            e.ShowMaterialMovementOptions = false;
        }
    }
}
