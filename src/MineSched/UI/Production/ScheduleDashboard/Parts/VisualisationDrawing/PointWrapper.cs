/*
 * Adapts a list of Point3D to IPointsArray by copying it into an array once at construction, so
 * later changes to the list are not seen here.
 */
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Util.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing
{
    class PointWrapper : IPointsArray
    {
        private Point3D[] points;

        public PointWrapper(List<Point3D> points)
        {
            this.points = points.ToArray();
        }

        public int Length
        {
            get
            {
                return points.Length;
            }
        }

        public MineSched.Maths.Vector3[] Positions
        {
            get
            {
                // Builds and returns a new array on every call, converting each point in turn.
                return points.Select(p => p.ToVector3() ).ToArray();
            }
        }

        public MineSched.Maths.Vector3 this[int index]
        {
            get
            {
                // An index outside 0 to Length minus 1 throws from the array access.
                return new MineSched.Maths.Vector3(points[index].X, points[index].Y, points[index].Z);
            }
        }
    }
}
