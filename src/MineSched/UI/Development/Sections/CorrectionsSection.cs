/*
 * Sets up the corrections stage of development editing: orbit, select, ReverseHeadingDirectionTool
 * and CreateSimpleSequencesTool tools over the 3D canvas, manual and automatic connection lists as
 * panels, and Delete-key removal of selected manual connections. Scenario hooks attach
 * list-visibility and toolbox handlers that all lead into UpdateView, which enables the
 * simple-sequence toolbox button unless the automatic list is the one on show. Canvas hooks attach
 * the Delete handler and the orbit feedback text. Disconnecting from the canvas also drops manual
 * connections from the selection. Each connect hook is paired with a disconnect hook that removes
 * the handlers it added.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Linq.Expressions;
using MineSched.Model;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.Graphics3D;
using MineSched.UI.Development.Tools;
using MineSched.UI.SetupSchedule.Tools;
using Tool3D = MineSched.Graphics3D.Tool3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections
{
    internal class CorrectionsSection : DevelopmentSection
    {
        /// <summary>
        /// Gets the allowed tools.
        /// </summary>
        /// <value>The allowed tools.</value>
        public override Tool3D[] AllowedTools
        {
            get
            {
                // A new array with fresh SelectTool, ReverseHeadingDirectionTool and
                // CreateSimpleSequencesTool instances is built on every read; only the orbit tool
                // is the view's shared instance.
                return new Tool3D[]
                           {
                               Canvas.View.OrbitTool,
                               new SelectTool(Canvas),
                               new ReverseHeadingDirectionTool(Canvas),
                               new CreateSimpleSequencesTool(Canvas),
                           };
            }
        }

        /// <summary>
        /// Gets or sets the connections list.
        /// </summary>
        /// <value>
        /// The connections list.
        /// </value>
        [DevelopmentPanel("40C88C0F-D303-4caf-B743-27E1F525C8CB")]
        public SimpleHeadingConnectionList ConnectionsList { get; set; }

        /// <summary>
        /// Gets or sets the automatic connection list.
        /// </summary>
        /// <value>
        /// The automatic connection list.
        /// </value>
        [DevelopmentPanel("8E8593BA-F1FB-4BD2-A8C0-D4649101230A")]
        public AutomaticHeadingConnectionList AutomaticConnectionList { get; set; }

        /// <summary>
        /// Gets display options
        /// </summary>
        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new[]
                           {
                               Option.DigPolygons,
                               Option.Centrelines,
                               Option.Directions,
                               Option.HeadingNames,
                               Option.Connections,
                               Option.RelativeParameters,
                               Option.Profiles,
                               Option.Mesh,
                               Option.Grid,
                               Option.Axes,
                           };
            }
        }

        /// <summary>
        /// Options which will be automatically selected when the section is activated
        /// </summary>
        protected override Option[] AutoDisplayOptions
        {
            // These two options are a subset of AvailableDisplayOptions and are switched on when
            // the section becomes active.
            get { return new[] { Option.Connections, Option.RelativeParameters }; }
        }

        #region implementation

        /// <summary>
        /// Called when connection to scenario should be made.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // Handlers added here must match those removed in OnDisconnectScenario; a missed
            // removal would leave this section reacting to a scenario it no longer shows.
            base.CurrentDevelopment.ManualConnections.ListChanged += SimpleConnections_ListChanged;
            AutomaticConnectionList.VisibleChanged += OnTabVisibilityChanged;
            this.ConnectionsList.VisibleChanged += OnTabVisibilityChanged;
            // Toolbox rebuilds go through UpdateView with no sender, so the button state is
            // recomputed from both lists' current visibility.
            this.SetupStep.ToolboxUpdated += this.SetupStepToolboxUpdated;
        }

        /// <summary>
        /// Called when disconnection from scenario should be made.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            base.CurrentDevelopment.ManualConnections.ListChanged -= SimpleConnections_ListChanged;
            AutomaticConnectionList.VisibleChanged -= OnTabVisibilityChanged;
            this.ConnectionsList.VisibleChanged -= OnTabVisibilityChanged;
            this.SetupStep.ToolboxUpdated -= this.SetupStepToolboxUpdated;
        }

        /// <summary>
        /// Called when connection to canvas should be made.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            Canvas.DeleteKeyPressed += Canvas_DeleteKeyPressed;
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Properties.Resources.Corrections_Section_Orbit_Tool_Feedback);
        }

        /// <summary>
        /// Called when disconnection from canvas should be made.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.DeleteKeyPressed -= Canvas_DeleteKeyPressed;
            // Manual connections are taken out of the canvas selection when the canvas is
            // detached, before the orbit feedback text is cleared.
            UnselectSelectedConnections();
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }
        
        private void SetupStepToolboxUpdated(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void OnTabVisibilityChanged(object sender , EventArgs e)
        {
            UpdateView(sender);
        }

        /// <summary>
        /// Finds each toolbox button whose Tag is a CreateSimpleSequencesTool and enables or
        /// disables it; sender is the list whose visibility changed, or null for a full recompute.
        /// </summary>
        private void UpdateView(object sender = null)
        {
            foreach (BarButtonItem button in SetupStep.ToolItems)
            {
                if (button.Tag is CreateSimpleSequencesTool)
                {
                    bool visible;

                    if (sender == null)
                    {
                        // Without a sender, the button is disabled only when the automatic list is
                        // visible and the manual list is not, e.g. manual false and automatic true
                        // gives false || !true = false.
                        visible = (ConnectionsList.Visible || !this.AutomaticConnectionList.Visible);
                        
                    }
                    else
                    {
                        // With a sender, the result is false only when the sender is the automatic
                        // list and that list is visible; a change on the manual list or on any
                        // other sender leaves the button enabled.
                        visible = (sender is SimpleHeadingConnectionList || !(sender is AutomaticHeadingConnectionList) || !this.AutomaticConnectionList.Visible);
                    }
                 
                    
                    // Both the bar button and the tool's own EnabledButton flag are set, so the
                    // two stay in step.
                    button.Enabled = visible;
                    ((Tool3D)button.Tag).EnabledButton = visible;

                    // When the button is disabled and the canvas is using a CreateSequencesTool,
                    // the canvas falls back to the shared orbit tool.
                    if (!visible && Canvas.CurrentTool is CreateSequencesTool)
                    {
                        Canvas.CurrentTool = Canvas.View.OrbitTool;
                    }   
                }
            }   
        }

        private void SimpleConnections_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void Canvas_DeleteKeyPressed(object sender, EventArgs e)
        {
            // Deletion runs only under the select or sequence tools; the Delete key is ignored
            // under any other tool.
            if (Canvas.CurrentTool is SelectTool || Canvas.CurrentTool is CreateSequencesTool)
            {
                // The query is lazy, so Count() and the foreach below each enumerate the selection
                // again.
                IEnumerable<ManualConnection> conns =
                    from object r in Canvas.Selection.SelectedObjects
                    where r is ManualConnection
                    select r as ManualConnection;

                if (conns.Count() > 0)
                {
                    foreach (ManualConnection conn in conns)
                    {
                        // Each selected ManualConnection is removed from the canvas's current
                        // development; other kinds of selected objects are left untouched.
                        Canvas.CurrentDevelopment.ManualConnections.Remove(conn);
                    }
                }
            }
        }

        private void UnselectSelectedConnections()
        {
            // ToArray copies the matches before SetSelection changes the selection they were read
            // from.
            ManualConnection[] conns =
                    (from object r in Canvas.Selection.SelectedObjects
                     where r is ManualConnection
                     select r as ManualConnection).ToArray();

            // Subtract is called only when at least one manual connection is selected.
            if (conns.Length > 0)
            {
                Canvas.Selection.SetSelection(conns, SelectionAction.Subtract);
            }
        }
        #endregion
    }
}
