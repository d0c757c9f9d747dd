/*
 * Manages tracked actuals, which are points on headings that carry a reached date, while a
 * development scenario and canvas are connected. Scenario and canvas events are hooked on connect
 * and unhooked on disconnect. The insert tool calls FindTrackedActual first and falls back to
 * CreateTrackedActual, which also remembers the new actual in lastCreatedTrackedActual.
 * ValidateActuals then deletes that actual if it still has no DateReached when the user switches
 * tools, selects something else, creates another actual or disconnects the canvas. The selected
 * actual is always read from the canvas selection, and the tracking panel grid is kept in step
 * when one is set. When tracking is spreadsheet driven, the select and insert tools are disabled
 * and the orbit tool is forced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Development.Tools;
using static MineSched.Model.DisplayOptions;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections
{
    internal class TrackingSection : DevelopmentSection
    {
        /// <summary>
        /// The panel for dealing with tracked actuals
        /// </summary>
        [DevelopmentPanel("386C26D4-805F-479a-9082-FA3493609C3D")]
        public TrackingPanel TrackingPanel { get; set; }

        /// <summary>
        /// The actual that has just been created
        /// </summary>
        private TrackedActual lastCreatedTrackedActual = null;

        /// <summary>
        /// The tools available.
        /// </summary>
        /// <returns>The tools.</returns>
        public override Tool3D[] AllowedTools
        {
            // Each read builds new tool instances. The orbit tool stays usable, while the select
            // and insert buttons are disabled whenever the tracking category is spreadsheet
            // driven.
            get
            {
                // Determine if the spreadsheet is driven
                var autoTracking = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Tracking);

                // Return
                return new Tool3D[] {
                    Canvas.View.OrbitTool,
                    new SelectTool(Canvas) { EnabledButton = !autoTracking },
                    new InsertTrackingDateTool(this) {  EnabledButton = !autoTracking }
                };
            }
        }

        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new Option[] {
                    Option.RealMachines,
                    Option.Roadways,
                    Option.Centrelines,
                    Option.Drains,
                    Option.Features,
                    Option.ActualsHeadings,
                    Option.TrackedActuals,
                    Option.DesignTheoretical,
                    Option.ProductionTheoretical,
                    Option.OffProductionTheoretical,
                    Option.TargetRoadway,
                    Option.TargetQuantity,
                    Option.AreaOfInterest,
                    Option.VarianceColours,
                    Option.ThemesOnActuals,
                    Option.ActualRoadways,
                    Option.OutOfMiningArea,
                    };
            }
        }

        /// <summary>
        /// The options that need to be on/showing by default.
        /// </summary>
        protected override Option[] AutoDisplayOptions
        {
            get
            {
                return new Option[] {
                    Option.TrackedActuals,
                };
            }
        }

        #region Overrides

        protected override void OnConnectScenario()
        {
            // These subscriptions are removed in OnDisconnectScenario, so the two methods must
            // stay paired.
            CurrentDevelopment.TrackedActuals.ListChanged += TrackedActuals_ListChanged;
            SetupStep.ToolboxUpdated += SetupStep_ToolboxUpdated;
        }

        protected override void OnConnectCanvas()
        {
            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
            Canvas.CurrentToolChanged += Canvas_CurrentToolChanged;
            // This feedback text is cleared again in OnDisconnectCanvas.
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Properties.Resources.Tracking_Section_Orbit_Tool_Feedback);
        }

        protected override void OnDisconnectScenario()
        {
            CurrentDevelopment.TrackedActuals.ListChanged -= TrackedActuals_ListChanged;
            SetupStep.ToolboxUpdated -= SetupStep_ToolboxUpdated;
        }

        /// <summary>
        /// The selection is re-applied while SelectionChanged is still hooked; only then are the
        /// handlers detached. Every tracked actual without a reached date is then removed.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            // Update list with last created actual
            Canvas.Selection.SetSelectionSingle(SelectedTrackedActual, SelectionAction.Set);

            // Clear selection events
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;

            // other events
            Canvas.CurrentToolChanged -= Canvas_CurrentToolChanged;

            // Clear 
            ValidateActuals(CurrentDevelopment.TrackedActuals.ToList());

            // Clear the orbit tool feedback
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }

        protected override void OnAdvancedSettingsChanged()
        {
            // Re-applies the enabled state of the tool buttons, because the spreadsheet-driven
            // setting may have changed.
            UpdateView();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Find the TrackedActual at point p, return null if not found.
        /// </summary>
        internal TrackedActual FindTrackedActual(PointOnHeading p)
        {
            // Only actuals on the same heading are considered. A null p would throw here.
            foreach (var t in CurrentDevelopment.TrackedActuals.Where(t => t.Heading == p.Heading))
            {
                // Distances are compared with the Smidgen.Within05 tolerance rather than exactly,
                // and the first match in list order is returned.
                if (Smidgen.Within05.Equals(t.LengthAlong, p.DistanceAlongHeading))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Create a new TrackedActual at the point p, and recording the heading and lengthalong p.
        /// </summary>
        internal TrackedActual CreateTrackedActual(PointOnHeading p)
        {
            // Check that ending disact has been made valid.
            ValidateActuals(new List<TrackedActual> { lastCreatedTrackedActual });

            // The new actual has no DateReached, so a later ValidateActuals call removes it unless
            // a date is entered first. Because the previous undated one was just validated, at
            // most one such actual is tracked through this field at a time.
            var track = new TrackedActual()
            {
                Heading = p.Heading,
                LengthAlong = p.DistanceAlongHeading
            };
            CurrentDevelopment.TrackedActuals.Add(track);
            lastCreatedTrackedActual = track;
            return track;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Validates previously created TrackedActuals to see if they have been modified to valid data
        /// </summary>
        /// <param name="actualsToCheck">The actuals to check.</param>
        private void ValidateActuals(List<TrackedActual> actualsToCheck)
        {
            // With no development or list connected, nothing is removed.
            if (CurrentDevelopment != null && CurrentDevelopment.TrackedActuals != null)
            {
                // All removals happen inside the list's update block.
                using (CurrentDevelopment.TrackedActuals.UpdateBlock())
                {
                    foreach (var a in actualsToCheck)
                    {
                        // If the selected actual has been created, but not given a reached date, it is eliminated.
                        if (a == null || !a.DateReached.HasValue)
                        {
                            CurrentDevelopment.TrackedActuals.Remove(a);

                            // The field is cleared so it no longer refers to an actual that has
                            // left the list.
                            if (lastCreatedTrackedActual != null && a == lastCreatedTrackedActual)
                                lastCreatedTrackedActual = null;
                        }
                    }
                }
            }
        }

        private void TrackedActuals_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (CurrentDevelopment != null && SelectedTrackedActual != null)
            {
                // If the selected actual was removed, for example by ValidateActuals, the
                // selection is cleared so it never points at a deleted item.
                if (!CurrentDevelopment.TrackedActuals.Contains(SelectedTrackedActual))
                    SelectedTrackedActual = null;
            }
        }

        private void Canvas_CurrentToolChanged(object sender, EventArgs e)
        {
            // Switching to the insert tool forgets the last created actual without validating it.
            // Switching to any other tool validates it, removing it if it is undated.
            if (Canvas.CurrentTool is InsertTrackingDateTool)
            {
                lastCreatedTrackedActual = null;
            }
            else
            {
                ValidateActuals(new List<TrackedActual> { lastCreatedTrackedActual });
            }
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            // Selecting anything other than the just-created actual triggers validation of that
            // actual.
            if (lastCreatedTrackedActual != null && !Selection.SelectedObjects.Contains(lastCreatedTrackedActual))
            {
                ValidateActuals(new List<TrackedActual> { lastCreatedTrackedActual });
            }
        }

        /// <summary>
        /// Update the view.
        /// </summary>
        private void UpdateView()
        {
            // Update buttons
            var autoTracking = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Tracking);
            // For example, when autoTracking is true, both the toolbar link and the 3D button of
            // the insert and select tools end up disabled. When it is false, both are enabled.
            foreach (var link in SetupStep.ToolItems)
            {
                if (link.Tag is InsertTrackingDateTool || link.Tag is SelectTool)
                {
                    link.Enabled = !autoTracking;

                    // Hide 3D buttons too
                    if (link.Tag is Tool3D)
                    {
                        ((Tool3D)link.Tag).EnabledButton = !autoTracking;
                    }
                }
            }

            // If auto tracking - select default tool
            if (autoTracking && Canvas != null)
            {
                // Forcing the orbit tool prevents a disabled insert or select tool from staying
                // active.
                Canvas.CurrentTool = Canvas.View.OrbitTool;
            }
        }

        void SetupStep_ToolboxUpdated(object sender, EventArgs e)
        {
            UpdateView();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The selected tracked actual.
        /// </summary>
        internal TrackedActual SelectedTrackedActual
        {
            get
            {
                TrackedActual trackedActual = null;
                // With no canvas, the list is null and the getter returns null.
                var list = Canvas != null ? Canvas.Selection.SelectedObjects.OfType<TrackedActual>().ToList() : null;

                if (list != null && list.Any())
                {
                    // If several actuals are selected, only the first in selection order is used.
                    trackedActual = list.First();
                }
                return trackedActual;
            }
            set
            {
                // Assigning null clears the selection and leaves the panel untouched.
                Selection.SetSelectionSingle(value, SelectionAction.Set);

                // Select row in grid, update panel if necessary
                if (value != null)
                {
                    TrackingPanel.SelectRow(value);
                    TrackingPanel.RefreshRow(value);
                }
            }
        }

        /// <summary>
        /// The selected PointOnHeading.
        /// </summary>
        internal PointOnHeading SelectedPointOnHeading
        {
            get
            {
                if (SelectedTrackedActual != null && SelectedTrackedActual.Heading != null)
                {
                    // The world point is recomputed from the heading and LengthAlong on each read.
                    // Each use of SelectedTrackedActual queries the canvas selection again.
                    return HeadingHelper.GetClosestPoint(SelectedTrackedActual.Heading, SelectedTrackedActual.LengthAlong);
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion
    }
}
