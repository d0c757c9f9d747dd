/*
 * Wraps a centreline with optional speeds and a map from points to segment names; Points and
 * ToString read through to the wrapped centreline.
 */
using System.Collections.Generic;
using MineSched.Maths;
using MineSched.Model.Development;

namespace MineSched.Logic.Haulage
{
    public class HaulCentreline
    {
        public readonly Centreline Centreline;
        public readonly Speed[] Speeds;
        private IDictionary<Vector3, string> vectorToSegmentName = new Dictionary<Vector3, string>();
        /// <summary>
        /// Here Speeds stays null and the segment-name map stays the empty dictionary from its
        /// initializer.
        /// </summary>
        public HaulCentreline(Centreline centreline)
        {
            Centreline = centreline;
        }

        public HaulCentreline(Centreline centreline, Speed[] speeds, IDictionary<Vector3, string> vectorWithSegmentName)
        {
            Centreline = centreline;
            Speeds = speeds;
            // The caller's dictionary replaces the default map, so VectorWithSegmentName returns
            // that same instance.
            vectorToSegmentName = vectorWithSegmentName;
        }

        public Vector3[] Points { get { return Centreline.Points; } }

        public IDictionary<Vector3, string> VectorWithSegmentName { get { return vectorToSegmentName; } }

        public override string ToString()
        {
            // Needs at least one point; with one point, start and end coordinates match.
            return string.Format("({0},{1},{2}) to ({3},{4},{5}) over {6} points", Points[0].X, Points[0].Y, Points[0].Z, Points[Points.Length - 1].X, Points[Points.Length - 1].Y, Points[Points.Length - 1].Z, Points.Length);
        }
    }
}
