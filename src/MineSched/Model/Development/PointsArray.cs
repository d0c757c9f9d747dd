/*
 * Holds a set of 3D positions behind IPointsArray. Each constructor copies its input sequence into
 * an array once, and Length and the indexer read from that array.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Model.Development {
    /// <summary>
    /// Basic wrapper around real points array.
    /// </summary>
    public struct PointsArray : IPointsArray {

        private readonly Vector3[] points;

        public PointsArray(IEnumerable<Vector3> points) {
            this.points = points.ToArray();
        }

        public PointsArray(IEnumerable<Point3> points) {
            this.points = points.ToVectors().ToArray();
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes to its elements are visible
        /// through this struct and any copies of it.
        /// </summary>
        public Vector3[] Positions {
            get { return points; }
        }

        public int Length {
            get { return points.Length; }
        }

        public Vector3 this[int index] {
            get { return points[index]; }
        }

    }

}
