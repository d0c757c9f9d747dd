using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model.Development;
using MineSched.Util.Localization;
using System.Drawing;

namespace MineSched.UI.Development.Sections
{
    /// <summary>
    /// Canvas tool that adds a tracked record at a clicked heading point, or selects an existing
    /// one close enough, and can drag the selected record along its heading.
    /// </summary>
    class InsertTrackingDateTool : MineSched.UI.Development.Tools.HeadingPointSelectTool
    {
        private TrackingSection section;

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertTrackingDateTool" /> class.
        /// </summary>
        /// <param name="trackingSection">The tracking section that the tool will be associated with.</param>
        public InsertTrackingDateTool(TrackingSection trackingSection)
            : base(trackingSection.Canvas)
        {
            ToolbarIcon = UI.Properties.Resources._52addparameters32;
            OverlayIcon = UI.Properties.Resources._52addparameters24;

            section = trackingSection;
        }

        public override void Initialise(IGraphics3D view)
        {
            ToolFeedback = Localizer.Format(() => Properties.Resources.Tracking_Add_Tool_Feedback);
            base.Initialise(view);
        }

        public override void Cleanup(IGraphics3D view)
        {
            ToolFeedback = "";
            base.Cleanup(view);
        }

        public override void DrawElastic(MineSched.Graphics3D.IGraphics3DOverlay g)
        {
            // A small ring on a hovered existing record signals that clicking selects it rather
            // than creating a new one.
            if (currentPointOnHeading != null && FocusedObject != null && FocusedObject is TrackedActual)
            {
                PointF screenPoint = Canvas.View.WorldToScreen(currentPointOnHeading.Point);
                g.DrawScreenCircle(screenPoint.X, screenPoint.Y, 8);
            }
            else
            {
                base.DrawElastic(g);
            }

            // Draw movable active point with bigger ring.
            if (section.SelectedPointOnHeading != null)
            {
                var pt = section.SelectedPointOnHeading;
                var screenPoint = Canvas.View.WorldToScreen(pt.Point);
                g.DrawScreenCircle(screenPoint.X, screenPoint.Y, 12);
            }
        }

        protected override void SelectPoint(IGraphics3D view, PointOnHeading point, object obj)
        {
            // Retrieve selected tracked actual, and create new one if needed
            var selectedActual = section.SelectedTrackedActual;
            // Creates or picks a record when nothing is selected or no drag is under way; during a
            // drag the selected record is moved instead.
            if (point != null && (selectedActual == null || !MovingAlongHeading))
            {
                // Create tracked actual if not found.
                var trackedActual = section.FindTrackedActual(point)
                    ?? section.CreateTrackedActual(point);

                // Refresh select object
                section.SelectedTrackedActual = trackedActual;

                Canvas.Focus();
            }
            else if (point == null)
            {
                // If we've selected empty space, deselect everything
                section.SelectedTrackedActual = null;
            }
            else if (MovingAlongHeading)
            {
                // Moving along heading - set ending dist along heading
                selectedActual.LengthAlong = point.DistanceAlongHeading;

                // Assigning again refreshes the grid row so it shows the new distance.
                section.SelectedTrackedActual = selectedActual;

                Canvas.Focus();
            }

            // Broadcast that this heading changed
            if (point != null)
            {
                // Headings are redrawn after every click on a heading, including plain selection,
                // so the drawn records stay current.
                CurrentDevelopment.Design.BroadcastHeadingsChanged(this, point.Heading);
            }
        }

    }
}
