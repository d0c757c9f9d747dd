/*
 * Development-view zoom-to-point tool, plus the factory that builds it. The tool picks a target in
 * three steps. A location definition or sequenced object under the mouse zooms to that entity's
 * centre. Otherwise it checks the headings the spatial index returns near the mouse's world point,
 * takes each one's closest point on a sequence node and keeps the nearest. If neither gives a
 * target, it defers to the base tool. IHasFocusedObject is forwarded to the base tool's members.
 */
namespace MineSched.UI.Development.Tools
{
    using System;
    using System.Linq;
    using MineSched.Graphics3D;
    using MineSched.Maths;
    using MineSched.Model;
    using MineSched.Model.Development;
    using MineSched.UI.SetupSchedule.Tools;
    using MineSched.UI.Visualisation.Tools;

    /// <summary>
    /// Reports whether the current tool is already this zoom tool, and builds a new one from the
    /// current tool.
    /// </summary>
    internal class ScenarioZoomToPointToolFactory : IZoomToPointToolFactory
    {
        public bool IsZoomTool(Tool3D currentTool)
        {
            return currentTool is ScenarioZoomToPointTool;
        }

        public Tool3D CreateTool(Tool3D currentTool)
        {
            return new ScenarioZoomToPointTool(currentTool);
        }
    }

    internal class ScenarioZoomToPointTool : ZoomToPointTool, IHasFocusedObject
    {
        public ScenarioZoomToPointTool(Tool3D oldTool) :
            base(oldTool)
        {
        }

        protected override Tuple<Vector3, object> GetPointToZoomTo(Mouse3DArgs args, IGraphicsEntity underMouse)
        {
            DevelopmentCanvas devCanvas = DevelopmentCanvas.GetForGraphics3D(args.Viewport);

            Tuple<Vector3, object> reference = null;
            if (underMouse != null &&
                (underMouse.Data is LocationDefinition || underMouse.Data is SequencedObject))
            {
                // This branch returns the entity's model data, as the heading branch returns the
                // sequence node.
                reference = new Tuple<Vector3, object>(args.Viewport.GetEntityCentre(underMouse), underMouse.Data);
            }
            else if (devCanvas != null)
            {
                // The 100 passed here bounds the search; only headings the index returns for it
                // are compared.
                Heading[] headings =
                    devCanvas.CurrentDevelopment.Design.HeadingsSpatialIndex.
                    GetItemsNear(args.CurrentWorld, 100d).
                    ToArray();

                // Holds the best squared distance so far; the null check on reference lets the
                // first heading win whatever this starting 0 is.
                double distance = 0;

                foreach (Heading heading in headings)
                {
                    IPointOnSequenceNode pointOnSequenceNode = CreateSequencesTool.GetClosestPointOnSequenceNode(heading, args);
                    double distanceSquared = Segment.Distance(args.CurrentWorld, pointOnSequenceNode.Point).DistanceSquared;
                    // Strictly smaller wins, so ties keep the earlier heading; with squared
                    // distances 9 then 4, the second heading replaces the first.
                    if (reference == null || distanceSquared < distance)
                    {
                        reference = new Tuple<Vector3, object>(pointOnSequenceNode.Point, pointOnSequenceNode.SequenceNode);
                        distance = Segment.Distance(args.CurrentWorld, pointOnSequenceNode.Point).DistanceSquared;
                    }
                }
            }

            // The base tool is used when nothing qualifying is under the mouse and either no
            // canvas exists or no nearby heading was found.
            return reference ?? base.GetPointToZoomTo(args, underMouse);
        }

        #region IHasFocusedObject Members

        /// <summary>
        /// Explicit interface members forward to the base tool's event and property.
        /// </summary>
        event EventHandler IHasFocusedObject.FocusedObjectChanged
        {
            add { this.FocusedObjectChanged += value; }
            remove { this.FocusedObjectChanged -= value; }
        }

        object IHasFocusedObject.FocusedObject
        {
            get { return this.FocusedObject; }
        }

        #endregion
    }
}
