/*
 * Holds an ordered list of polylines treated as one string and tests whether they link end to end
 * into a closed loop.
 */
using System.Collections.Generic;

namespace MineSched.Util.Geometry
{
    public class PolylineGroup
    {
        /// <summary>
        /// Exposed directly through Polylines, so callers add and remove members in place.
        /// </summary>
        private readonly List<Polyline> polylines = new List<Polyline>();

        /// <summary>
        /// Gets the polylines.
        /// </summary>
        public List<Polyline> Polylines
        {
            get
            {
                return polylines;
            }
        }

        /// <summary>
        /// Is the whole string closed
        /// </summary>
        public bool IsClosed
        {
            get
            {
                // No polylines gives false; a single polyline defers to its own IsClosed.
                bool result = false;

                if (polylines.Count == 1)
                {
                    result = polylines[0].IsClosed;
                }
                else if (polylines.Count > 1)
                {
                    // For A, B, C this compares A's first point with C's last, then A's end with
                    // B's start and B's end with C's start, stopping at the first gap; every
                    // polyline needs at least one point.
                    Point3D toCheck1 = polylines[0].Points[0];
                    Point3D toCheck2 = polylines[polylines.Count - 1].Points[polylines[polylines.Count - 1].Count - 1];

                    result = toCheck1.IsCoincident(toCheck2);

                    for (int i = 0; result && i < polylines.Count - 1; i++)
                    {
                        toCheck1 = polylines[i].Points[polylines[i].Count - 1];
                        toCheck2 = polylines[i + 1].Points[0];

                        result &= toCheck1.IsCoincident(toCheck2);
                    }
                }

                return result;
            }
        }

        public Polyline this[int index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing.
                if (index < 0 || index >= Polylines.Count)
                {
                    return null;
                }

                return polylines[index];
            }
        }
    }
}
