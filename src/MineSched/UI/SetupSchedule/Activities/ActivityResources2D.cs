/*
 * Hosts the activity/resource diagram beside a resource list and side tabs that summarise resource
 * capacities and activity rates, and hands one scenario reference to each child control. Once a
 * scenario connects, changes to its resources, capacities and rates make the canvas resync, and
 * edits to resources also refresh both summary grids. Dragging a resource onto an activity that
 * can take it creates a rate rule, resyncs the diagram and selects the new rule. It then opens a
 * small popup whose editor writes a max rate back to that rule. Splitter positions are saved to
 * and restored from application settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Diagram;
using Diagram.Tools;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Production.ScheduleSetup.Detail;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MineSched.UI.Properties;

namespace MineSched.UI.SetupSchedule.Activities
{
    /// <summary>
    /// This shows activities and associated resources together with
    /// summaries of the resource capacities and activity rates.
    /// </summary>
    public partial class ActivityResources2D : TaskPanel
    {
        #region Variables

        /// <summary>
        /// Holds the rate rule created by the latest drop. It is set just before the max-rate popup
        /// opens and cleared when the popup closes, and it is the rule the popup editor writes to.
        /// </summary>
        private MiningRateRule _ResourceJustDropped;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the diagram that is being used for the position and
        /// relationships between resources and activities.
        /// </summary>
        public IDiagram Diagram { get { return this.canvas.Diagram; } }

        #endregion

        #region Construction

        public ActivityResources2D()
        {
            InitializeComponent();

            // This view allows the user to move elements around.
            this.Diagram.CurrentTool = new MoveTool();
            activityResourceCapacitiesSummary.GridLayoutKey = "ActivityResourceCapacitiesGrid";
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Every child control gets the same scenario reference, so they all show one scenario.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            this.canvas.ScenarioReference = this.ScenarioReference;
            this.activityResourceCapacitiesSummary.ScenarioReference = this.ScenarioReference;

            resourceList.ScenarioReference = this.ScenarioReference;
            activityRatesSummary.ScenarioReference = this.ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            activityRatesSummary.SetSchema(this.canvas);

            // The resource list has two listeners: one refreshes the side grids or switches tabs,
            // and the other schedules a diagram resync. Capacity and rate changes only resync the
            // diagram.
            AddVisibleScenarioListChanged(CurrentSchedule.ActivitySetup.Resources, Resources_ListChanged);
            AddVisibleScenarioListChanged(CurrentSchedule.ActivitySetup.Resources, canvas.SyncDiagramLater);
            AddVisibleScenarioListChanged(CurrentSchedule.ActivitySetup.Capacities, canvas.SyncDiagramLater);
            AddVisibleScenarioListChanged(CurrentSchedule.ActivitySetup.Rates, canvas.SyncDiagramLater);

            this.resourceList.AddNewResource += resourceList_AddNewResource;
            this.resourceList.DeleteSelectedResource += resourceList_DeleteSelectedResource;
        }


        /// <summary>
        /// Unhooks the resource list's add and delete events that OnConnectScenario subscribed.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            this.resourceList.AddNewResource -= resourceList_AddNewResource;
            this.resourceList.DeleteSelectedResource -= resourceList_DeleteSelectedResource;
        }
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("activityResources2D",
                new XElement("mainsplit", MineSchedDXUtils.Save(this.splitContainerMain)),
                new XElement("resourcesandschemasplit", MineSchedDXUtils.Save(this.splitContainerResourcesAndSchema))
                ));
        }

        /// <summary>
        /// Reads back the element and child names written by OnSaveSettings, so the names in both
        /// methods must stay identical.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var element = settings["activityResources2D"];
            MineSchedDXUtils.Load(this.splitContainerMain, element.Element("mainsplit"));
            MineSchedDXUtils.Load(this.splitContainerResourcesAndSchema, element.Element("resourcesandschemasplit"));
        }

        void resourceList_AddNewResource(object sender, EventArgs e)
        {
            // The helper returns the new resource paired with its capacity entry.
            var pair = ActivityHelper.CreateNewActivityResource(CurrentSchedule, "activity_resource_1");
            var resource = pair.Key;
            var capacity = pair.Value;
            resource.SetImage(ScenarioImageMaker.MakeResourceImage(resource), false);
            // Opens the new capacity for editing straight away.
            activityResourceCapacitiesSummary.EditCapacity(capacity);
        }

        void resourceList_DeleteSelectedResource(object sender, EventArgs e)
        {
            var resource = this.resourceList.SelectedItem as MineSched.Model.Activities.ActivityResource;
            if (resource != null)
            {
                // The caption is passed as an expression over the resource property, and the
                // resource name is passed as the dialog argument. The resource is deleted only
                // when the user answers Yes.
                Expression<Func<string>> caption = () => DialogResources.ScheduleSetup_ConfirmDeleteActivityResource;
                if (VistaDialog.ShowFromXML(caption, resource.Name) == System.Windows.Forms.DialogResult.Yes)
                {
                    ActivityHelper.DeleteActivityResource(CurrentSchedule, resource);
                }
            }
        }
        /// <summary>
        /// Edits to an existing resource refresh both summary grids. A newly added resource brings
        /// the capacities tab forward. Other change types are ignored.
        /// </summary>
        void Resources_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                this.activityResourceCapacitiesSummary.RefreshGrid();
                this.activityRatesSummary.RefreshGrid();
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                sidePanelTabControl.SelectedTabPage = xtraTabPageResourceCapacities;
            }
        }

        #endregion

        #region Drag-drop
        private void canvas_DragOver(object sender, DragEventArgs e)
        {
            // Starts at None, so no drop is offered unless GetDropTarget finds both a dragged
            // resource and an activity that will accept it.
            e.Effect = DragDropEffects.None;

            ActivityResource resource;
            Activity target;
            GetDropTarget(e, out resource, out target);
            if (resource != null && target != null)
            {
                e.Effect = DragDropEffects.Link;
            }

            this.canvas.SetDragTargetHoverStatus(e);
        }

        /// <summary>
        /// A resource was dropped on an activity.  We will display a popup menu to set the initial max rate.
        /// </summary>
        private void canvas_DragDrop(object sender, DragEventArgs e)
        {
            // Repeats the DragOver check, so a drop is accepted only under the same conditions as
            // the hover feedback.
            ActivityResource resource;
            Activity target;
            GetDropTarget(e, out resource, out target);
            if (resource != null && target != null)
            {
                var rate = ActivityHelper.CreateActivityRateRule(CurrentSchedule, target, resource, RuleCreationOption.AddToList);
                e.Effect = DragDropEffects.Link;

                // We are not using the synchronisation system to create the diagram entries for the new
                // rate, so trigger the sync manually.

                canvas.SyncDiagram(false);

                // The new rate's diagram wrapper exists only after the sync above, which is why
                // the sync comes first. If no wrapper is found, the selection is left unchanged.
                IDiagramElement wrapper = SchemaPanel.GetWrapper<IDiagramElement>(Diagram.Elements, rate);
                if (wrapper != null)
                {
                    this.Diagram.SelectedElements = new IDiagramElement[] { wrapper };
                }

                // Prepare the dropdown menu.
                sidePanelTabControl.SelectedTabPage = xtraTabPageRates;
                _ResourceJustDropped = rate;
                // Prefills the editor with the rule's current value.
                itemEditMaxRate.EditValue = rate.Value;
                popupMenuMaxRate.ShowPopup(new Point(e.X, e.Y));
                // BeginInvoke posts the focusing step to the message queue, so it runs after this
                // drop handler returns and the popup is on screen.
                BeginInvoke(new MethodInvoker(focusMaxRatePopup));
            }
        }

        private void canvas_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
			e.ShowItemOrganise = false;
        }


        private void focusMaxRatePopup()
        {
            foreach (DevExpress.XtraBars.BarEditItemLink link in itemEditMaxRate.Links)
            {
                link.ShowEditor();
                link.Focus();
                // Selecting all lets typed input replace the prefilled value instead of appending
                // to it.
                barManager.ActiveEditor.SelectAll();
            }
        }

        private void popupMenuMaxRate_CloseUp(object sender, EventArgs e)
        {
            _ResourceJustDropped = null;
        }

        /// <summary>
        /// Runs when the popup's editor closes and writes the entered max rate into the dropped
        /// rule. A value that parses as a decimal is stored reformatted, so 40 is stored as "40".
        /// Text that does not parse, such as abc, or no value at all, stores an empty string.
        /// </summary>
        private void itemEditMaxRate_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (itemEditMaxRate.EditValue != null)
            {
                decimal dec = 0;
                _ResourceJustDropped.Value = Decimal.TryParse(itemEditMaxRate.EditValue.ToString(), out dec) ? dec.ToString() : string.Empty;
            }
            else
            {
                _ResourceJustDropped.Value = string.Empty;
            }

        }

        /// <summary>
        /// Returns a target only when the drag carries an activity resource, the pointer is over an
        /// activity, that activity can take a resource allocation, and it has no allocation for
        /// this resource yet. Otherwise target is null, and resource is also null when the dragged
        /// data is not a resource.
        /// </summary>
        void GetDropTarget(DragEventArgs e, out ActivityResource resource, out Activity target)
        {
            resource = e.Data.GetActivityResourceData();
            target = null;
            if (resource != null) // Drag was from a resource
            {
                // Drag coordinates are in screen space, so they are converted to canvas client
                // coordinates before hit testing.
                Activity activity = GetActivityAtPoint(canvas.PointToClient(new Point(e.X, e.Y)));
                if (activity != null &&
                    ActivityHelper.CanAcceptResourceAllocation(CurrentSchedule, activity) &&
                    !ActivityHelper.ResourceAllocationExists(CurrentSchedule, activity, resource))
                {
                    target = activity;
                }
            }
        }

        /// <summary>
        /// Returns the activity behind the diagram element under the point. It returns null when
        /// the point hits nothing or hits an element that is not an activity.
        /// </summary>
        private Activity GetActivityAtPoint(Point p)
        {
            var point = canvas.DiagramView.ScreenToDiagram(p.X, p.Y);
            var element = Diagram.GetElementAt(point);
            if (element != null && element.UserObject is Activity)
            {
                return element.UserObject as Activity;
            }
            return null;
        }

        #endregion

    }
}
