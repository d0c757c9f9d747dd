/*
 * Rubber-band tool that turns a left-drag on the 3D view into a frustum filter. Mouse down records
 * both corners, and mouse move updates the end corner and asks for a redraw so DrawElastic paints
 * the box. Mouse up sorts the corners; if both sides exceed 4 pixels, it turns the screen
 * rectangle into world-space planes and ANDs a PlaneFilter into the canvas's filtered schedule
 * setup. Unless the tool was double-clicked, the viewport then goes back to its orbit tool.
 */
namespace MineSched.UI.Development.Tools
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MineSched.Graphics3D;
    using MineSched.Logic.ScheduleSetup;
    using MineSched.Logic.ScheduleSetup.Filtering;
    using MineSched.Maths;
    using MineSched.Util.Localization;

    internal class FilterByBoxTool : DevelopmentTool3D
    {
        /// <summary>
        /// True from a left press to its release; it gates end-point tracking and box drawing.
        /// </summary>
        private bool dragging;
        private Point startPoint;
        private Point endPoint;

        public FilterByBoxTool(DevelopmentCanvas canvas)
            : base(canvas)
        {
        }

        #region implemented abstract members of Tool3D

        public override void Initialise(IGraphics3D view)
        {
            this.dragging = false;
            base.Initialise(view);
        }

        public override void Cleanup(IGraphics3D view)
        {
            this.dragging = false;
            // Cleared so that the next activation returns to orbit after a single box.
            this.DoubleClicked = false;
            base.Cleanup(view);
        }

        public override void OnMouseDown(Mouse3DArgs args)
        {
            if (args.ButtonChanged == MouseButtons.Left)
            {
                args.ToolActivated = true;
                this.dragging = true;
                this.startPoint = args.CurrentPos;
                this.endPoint = args.CurrentPos;
            }
        }

        public override void OnMouseMove(Mouse3DArgs args)
        {
            if (this.dragging)
            {
                this.endPoint = args.CurrentPos;
            }

            // Set even when not dragging, so every move requests a repaint.
            args.DisplayChanged = true;
        }

        public override void OnMouseUp(Mouse3DArgs args)
        {
            if (args.ButtonChanged == MouseButtons.Left)
            {
                this.dragging = false;

                // Sorts the corners for any drag direction: dragging from (50,80) to (20,100)
                // gives min (20,80) and max (50,100), a 30 by 20 box.
                Point min = new Point(Math.Min(this.startPoint.X, this.endPoint.X), Math.Min(this.startPoint.Y, this.endPoint.Y));
                Point max = new Point(Math.Max(this.startPoint.X, this.endPoint.X), Math.Max(this.startPoint.Y, this.endPoint.Y));

                // Each side must be strictly more than 4 pixels; a click or small drag adds no
                // filter but still redraws and switches tool.
                if (max.X - min.X > 4 && max.Y - min.Y > 4)
                {
                    Plane[] planes = args.Viewport.ScreenToFrustum(min, max, CoordinateSpace.World).Planes;

                    // An empty plane set is skipped rather than added as a filter.
                    if (planes.Length > 0)
                    {
                        this.Canvas.FilteredScheduleSetup.AddFilter(new PlaneFilter(planes), FilteredScheduleSetup.Operator.And);
                    }
                }

                args.DisplayChanged = true;

                // After a double-click the tool stays active for further boxes.
                if (!this.DoubleClicked)
                {
                    args.Viewport.CurrentTool = args.Viewport.OrbitTool;
                }
            }
        }

        public override void DrawElastic(IGraphics3DOverlay g)
        {
            if (this.dragging)
            {
                g.DrawScreenBox(this.startPoint.X, this.startPoint.Y, this.endPoint.X, this.endPoint.Y);
            }
        }

        #endregion
    }
}
