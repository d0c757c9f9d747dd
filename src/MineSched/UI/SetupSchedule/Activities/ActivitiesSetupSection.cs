/*
 * Hosts the activity diagram editor: a canvas of activities and precedences, a toolbox that picks
 * the diagram's current tool, and a side panel where the dynamic control switcher shows an
 * ActivityEditor for the selected activities. Connecting a scenario limits the tools by its
 * configuration, hooks changes to the activity list to a deferred canvas sync, and syncs the
 * canvas at once. Dropping creation data on the canvas builds an item through the current creation
 * tool. Deletion is reached from the canvas Delete event or the popup menu; it checks that the
 * selection is deletable and of one type, asks for confirmation, removes the objects from the
 * schedule, then resyncs the canvas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Diagram;
using Diagram.Tools;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.Canvas2D;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.Util.Localization;
using MineSched.Graphics3D;
using MineSched.Maths;
using DevExpress.XtraVerticalGrid.Events;
using System.Xml.Linq;
using SharedGeometryModelWrapper;
using MineSched.Exceptions;
using MineSched.WinForms;

namespace MineSched.UI.SetupSchedule.Activities
{
    public partial class ActivitiesSetupSection : TaskPanel
    {
        #region Fields
        /// <summary>
        /// Last activity selection handed to the side panel, kept so the editor is only reassigned
        /// when the selection really changes; null until the first selection event.
        /// </summary>
        MineSched.Model.Activities.Activity[] selectedItems;
        /// <summary>
        /// Set on each scenario connect and cleared by the next DiagramSynchronised, so the
        /// first-view zoom runs once per connect.
        /// </summary>
        private bool firstShow;
        #endregion

        #region Protected members
        public IDiagram Diagram
        {
            get
            {
                return canvas.Diagram;
            }
        }

        protected IDiagramView DiagramView
        {
            get
            {
                return canvas.DiagramView;
            }
        }

        public ActivitiesCanvas2D Canvas
        {
            get
            {
                return canvas;
            }
        }

        /// <summary>
        /// Read through CurrentSchedule on every access, so it follows whichever schedule is
        /// current instead of holding one.
        /// </summary>
        protected ActivitySetup ActivitySetup
        {
            get
            {
                return CurrentSchedule.ActivitySetup;
            }
        }
        #endregion

        #region ctor

        public ActivitiesSetupSection()
        {
            InitializeComponent();
            // The switcher places the editor control it chooses through FindControlType inside
            // sidePanel.
            dynamicControlSwitcher.ContainerControl = sidePanel;
        }

        #endregion

        #region Event Handling
        #region On methods
        /// <summary>
        /// Gives the canvas, toolbox and switcher the same scenario reference; the disconnect
        /// override below clears all three.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            canvas.ScenarioReference = ScenarioReference;

            toolbox.ScenarioReference = ScenarioReference;
            dynamicControlSwitcher.ScenarioReference = ScenarioReference;
        }

        protected override void OnDisconnectScenarioReference()
        {
            canvas.ScenarioReference = null;

            toolbox.ScenarioReference = null;
            dynamicControlSwitcher.ScenarioReference = null;
        }

        protected override void OnConnectScenario()
        {
            // Set available tools
            SetAvailableTools();
            // Registers the canvas's deferred sync as the handler for changes to the activity
            // list.
            AddVisibleScenarioListChanged(ActivitySetup.Activities, canvas.SyncDiagramLater);
            // Set before the sync below so the following DiagramSynchronised performs the
            // first-view zoom.
            firstShow = true;
            // Always sync the diagram after connect
            canvas.SyncDiagram();
        }

        protected override void OnConfigurationChanged()
        {
            SetAvailableTools();
            canvas.SyncDiagram();
        }
        #endregion

        private void SetAvailableTools()
        {
            // With configuration None only select, drilling, blasting, custom and sequence are
            // offered, which leaves out the barricade and backfill tools; any other configuration
            // enables every tool.
            if (CurrentScenario.Configuration == ScenarioConfigurations.None)
            {
                toolbox.SetOnlyTheseToolsAvailable(ActivitiesToolBox.ToolEnum.SelectAndMove,
                                                                   ActivitiesToolBox.ToolEnum.Drilling,
                                                                   ActivitiesToolBox.ToolEnum.Blasting,
                                                                   ActivitiesToolBox.ToolEnum.Custom,
                                                                   ActivitiesToolBox.ToolEnum.Sequence);
            }
            else
            {
                toolbox.SetOnlyTheseToolsAvailable(toolbox.AllTools);
            }
        }

        #region canvas_DragDrop
        private void canvas_DragOver(object sender, DragEventArgs e)
        {
            // Only drags carrying ActivityCreationData get the Copy effect; other drags leave the
            // effect as it was.
            ActivityCreationData acd = GetActivityCreationData(e.Data);
            if (acd != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void canvas_DragEnter(object sender, DragEventArgs e)
        {
            ActivityCreationData acd = GetActivityCreationData(e.Data);
            if (acd != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void canvas_DragDrop(object sender, DragEventArgs e)
        {
            ActivityCreationData acd = GetActivityCreationData(e.Data);

            // A drop creates an item only while a creation tool is selected in the toolbox; any
            // other drop cancels the canvas's current action.
            if (acd != null && Diagram.CurrentTool is CreateItemTool)
            {
                // e.X and e.Y are screen coordinates, so they go to canvas client space and then
                // to diagram space to place the item under the cursor.
                Point clientPoint = canvas.PointToClient(new Point(e.X, e.Y));
                PointD point = DiagramView.ScreenToDiagram(clientPoint.X, clientPoint.Y);
                (Diagram.CurrentTool as CreateItemTool).CreateItem(Diagram, point);
            }
            else
            {
                canvas.CancelCurrentAction();
            }
        }

        /// <summary>
        /// Gives null when data is null, lacks the format, or holds an object that is not
        /// ActivityCreationData.
        /// </summary>
        private static ActivityCreationData GetActivityCreationData(IDataObject data)
        {
            if (data != null && data.GetDataPresent(typeof(ActivityCreationData)))
            {
                return data.GetData(typeof(ActivityCreationData)) as ActivityCreationData;
            }
            return null;
        }

        #endregion canvas_DragDrop
        #endregion Event Handling

        /// <summary>
        /// Virtual so a derived section can supply a different tool; the predicate lets only
        /// elements whose user object is an activity or a precedence be moved.
        /// </summary>
        protected virtual MoveTool CreateMoveTool()
        {
            // Allows moving activities and precedences
            return new MoveTool(e => e.UserObject is MineSched.Model.Activities.Activity || e.UserObject is ActivityPrecedence);
        }

        #region toolbox_SelectedToolChanged

        private void toolbox_SelectedToolChanged(object sender, EventArgs e)
        {
            // Each toolbox choice replaces Diagram.CurrentTool; every creation tool gets a factory
            // that builds an activity of the matching type from the scenario's schedule
            // definition. A value with no case leaves the current tool unchanged.
            switch (toolbox.SelectedTool)
            {
                case ActivitiesToolBox.ToolEnum.SelectAndMove:
                    Diagram.CurrentTool = CreateMoveTool();
                    break;
                case ActivitiesToolBox.ToolEnum.Sequence:
                    Diagram.CurrentTool = new ActivityPrecedeceTool(this);
                    break;
                case ActivitiesToolBox.ToolEnum.Drilling:
                    Diagram.CurrentTool = new CreateItemTool(canvas, scenario => CreateActivity(scenario, ActivityType.Drilling));
                    break;
                case ActivitiesToolBox.ToolEnum.Blasting:
                    Diagram.CurrentTool = new CreateItemTool(canvas, scenario => CreateActivity(scenario, ActivityType.Blasting));
                    break;
                case ActivitiesToolBox.ToolEnum.Barricade:
                    Diagram.CurrentTool = new CreateItemTool(canvas, scenario => CreateActivity(scenario, ActivityType.Barricade));
                    break;
                case ActivitiesToolBox.ToolEnum.Backfill:
                    Diagram.CurrentTool = new CreateItemTool(canvas, scenario => CreateActivity(scenario, ActivityType.Backfill));
                    break;
                case ActivitiesToolBox.ToolEnum.Custom:
                    Diagram.CurrentTool = new CreateItemTool(canvas, scenario => CreateActivity(scenario, ActivityType.Custom));
                    break;
            }
        }

        private static Activity CreateActivity(Scenario scenario, ActivityType type)
        {
            return ActivityHelper.CreateActivity(scenario.ScheduleDefinition, type);
        }

        #endregion

        #region canvas_SelectedObjectChanged

        private void canvas_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Only activities go to the side panel, so precedences in the selection are dropped
            // here. SequenceEqual is order-sensitive: the same activities in a different order
            // count as a change.
            var selectedObjects = canvas.SelectedObjects.OfType<MineSched.Model.Activities.Activity>().ToArray();
            if (selectedItems == null || !selectedItems.SequenceEqual(selectedObjects))
            {
                // An empty selection clears the editor with null rather than passing an empty
                // array.
                dynamicControlSwitcher.CurrentObject = selectedObjects.Length > 0 ? selectedObjects : null;
                selectedItems = selectedObjects;
            }
        }
        #endregion

        private void dynamicControlSwitcher_FindControlType(object sender, DynamicControlSwitcher.FindControlTypeEventArgs e)
        {
            // Activity arrays, the type the selection handler passes, get an ActivityEditor; other
            // source types leave ContolType untouched.
            if (e.SourceType == typeof(Activity[]))
            {
                e.ContolType = typeof(ActivityEditor);
            }
        }

        private void canvas_DiagramSynchronised(object sender, EventArgs e)
        {
            // The flag is cleared whether or not the zoom happens, so later syncs never zoom.
            if (firstShow)
            {
                firstShow = false;
                // If first view then zoom to top node
                if (CurrentSchedule.ActivitySetup.Activities.Count == 1 &&
                    CurrentSchedule.ActivitySetup.Activities[0].Type == ActivityType.Mining)
                {
                    // Zoom only applies when the schedule holds just one activity and it is the
                    // Mining one; its diagram wrapper is selected first so its bounds can be read.
                    Diagram.SelectedElements = new[] { SchemaPanel.GetWrapper<IDiagramElement>(Diagram.Elements, CurrentSchedule.ActivitySetup.Activities[0]) };
                    RectD bounds = Diagram.SelectedElements.OfType<IDiagramNode>().Bounds();
                    // The node's bounds are grown by twice their size before ZoomToFit, so the
                    // view shows the node with space around it rather than filling the view with
                    // it.
                    RectD center = bounds.Expand(bounds.Size * 2);
                    DiagramView.ZoomToFit(center);
                }
            }
        }

        private void canvas_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            e.ShowItemOrganise = false; // Hide item arrangement options

            // The delete item is added only when something is selected; its Enabled state comes
            // from the same rules as DeleteSelected.
            if (Diagram.SelectedElements.Any())
            {
                AddEditItems(e.Menu);
            }
        }

        private void AddEditItems(DXPopupMenu menu)
        {
            menu.Items.Add(new DXMenuItem(Localizer.Format(() => Properties.Resources.CanvasPopup_DeleteSelected),
                                          itemDeleteSelected_ItemClick)
            {
                Enabled = CanDeleteSelected()
            });
        }

        private void itemDeleteSelected_ItemClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private bool CanDeleteSelected()
        {
            // Needs a non-empty selection, every object deletable, and one runtime type; for
            // example two drilling activities plus one precedence give two distinct types, so the
            // result is false.
            return Diagram.SelectedObjects.Any() &&
                   Diagram.SelectedObjects.All(CanDeleteSelected) &&
                   Diagram.SelectedObjects.Select(o => o.GetType()).Distinct().Count() == 1;
        }

        /// <summary>
        /// Mining activities are never deletable and precedences are when a scenario is current;
        /// objects of any other type are not.
        /// </summary>
        private bool CanDeleteSelected(object obj)
        {
            var result = false;

            if (obj != null && CurrentScenario != null)
            {
                var activity = obj as Activity;
                var precedence = obj as ActivityPrecedence;

                if (activity != null)
                {
                    result = activity.Type != ActivityType.Mining;
                }
                else if (precedence != null)
                {
                    result = true;
                }
            }

            return result;
        }

        private void DeleteSelected()
        {
            // Checked again here because the canvas Delete event reaches this without the menu's
            // Enabled state.
            if (CanDeleteSelected())
            {
                // Starts as Cancel so any case without a confirmation dialog deletes nothing.
                var result = DialogResult.Cancel;

                // The selection is copied to an array before the dialogs and removal run.
                var toDelete = Diagram.SelectedObjects.ToArray();

                if (toDelete.Length == 1)
                {
                    var o = toDelete[0];

                    if (o is MineSched.Model.Activities.Activity)
                    {
                        result = VistaDialog.ShowFromXML(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteActivity, ((MineSched.Model.Activities.Activity)o).Name);
                    }
                    else if (o is ActivityPrecedence)
                    {
                        result = VistaDialog.ShowFromXML(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteActivitySequence);
                    }
                }
                else if (toDelete.Length > 1)
                {
                    // A dialog is shown only when the shared type is exactly Activity or
                    // ActivityPrecedence; any other type keeps result at Cancel.
                    var t = toDelete[0].GetType();

                    if (toDelete.All(o => o != null && o.GetType() == t))
                    {
                        string s;

                        if (t == typeof(Activity))
                        {
                            // Activity names go into the confirmation text one per line.
                            s = string.Join("\n", toDelete.OfType<Activity>().Select(a => a.Name).ToArray());

                            result = VistaDialog.ShowFromXML(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteActivities, s);
                        }
                        else if (t == typeof(ActivityPrecedence))
                        {
                            result = VistaDialog.ShowFromXML(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteActivitySequences);
                        }
                    }
                }

                if (result == DialogResult.Yes)
                {
                    DoDeleteSelected(toDelete);
                }
            }
        }

        /// <summary>
        /// Activities go through ActivityHelper with the current schedule, while precedences are
        /// taken straight out of the setup's list; Mining activities are skipped again here.
        /// </summary>
        private void DoDeleteSelected(object[] objects)
        {
            foreach (object o in objects)
            {
                var activity = o as MineSched.Model.Activities.Activity;
                var precedence = o as ActivityPrecedence;

                if (activity != null && activity.Type != ActivityType.Mining)
                {
                    ActivityHelper.RemoveActivity(CurrentSchedule, activity);
                }
                else
                {
                    if (precedence != null)
                        ActivitySetup.Precedences.Remove(precedence);
                }
            }

            // One sync after all removals, rather than one per removed object, brings the canvas
            // in line with the schedule.
            canvas.SyncDiagram();
        }

        private void canvas_Delete(object sender, EventArgs e)
        {
            DeleteSelected();
        }
    }
}
