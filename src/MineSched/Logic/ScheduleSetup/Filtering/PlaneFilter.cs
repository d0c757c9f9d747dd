using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
    /// <summary>
    /// Accepts items by their geometry against a set of planes, where a point counts as inside a
    /// plane when its signed distance is zero or more. Crossing mode accepts an item when any part
    /// of it lies inside all planes. Otherwise the item must lie wholly inside.
    /// </summary>
    public class PlaneFilter : IHeadingFilter, ILocationFilter, ISequencedPolygonFilter, IHaulLineFilter,
                               IHaulageResultLineFilter, IScheduleItemFilter
    {
        private readonly MineSched.Maths.Plane[] planes;
        private readonly bool selectCrossing;

        /// <summary>
        /// Selects objects that are crossing the input the planes.
        /// </summary>
        /// <param name="planes"></param>
        public PlaneFilter(MineSched.Maths.Plane[] planes)
            : this(planes, true)
        {
        }

        /// <summary>
        /// Selects objects depending on the selectCrossing flag. If false it will select objects completely within the input job's planes.
        /// </summary>
        /// <param name="planes"></param>
        /// <param name="selectCrossing"></param>
        public PlaneFilter(MineSched.Maths.Plane[] planes, bool selectCrossing)
        {
            this.selectCrossing = selectCrossing;
            this.planes = planes;
        }

        public IEnumerable<Plane> Planes
        {
            get { return planes; }
        }


        public bool AcceptItem(LocationDefinition location)
        {
            List<Vector3> points = TriangleMeshCache.GetMeshPoints(location);
            return AcceptPoints(points);
        }

        public bool AcceptItem(SequencedObject sequenced)
        {
            List<Vector3> points = TriangleMeshCache.GetMeshPoints(sequenced);
            return AcceptPoints(points);
        }

        public bool AcceptItem(Heading heading)
        {
            return AcceptPolyLinePoints(heading.Points);
        }

        public bool AcceptItem(HaulLine haulLine)
        {
            return AcceptPolyLinePoints(haulLine.Points.ToVectors());
        }

        public bool AcceptItem(HaulageResultLine haulResultLine)
        {
            return AcceptPolyLinePoints(haulResultLine.Points.Select(p => p.Point).ToVectors());
        }

        /// <summary>
        /// Compares two instances of the <see cref="PlaneFilter"/> class to see if they refer to the same
        /// planes with the same deposition
        /// order.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var filter = (PlaneFilter)obj;
            return selectCrossing == filter.selectCrossing && planes.SequenceEqual(filter.planes);
        }

        /// <summary>
        /// The hash XORs the plane hashes and ignores selectCrossing. Filters that are equal still
        /// get equal hashes, because Equals compares both fields.
        /// </summary>
        public override int GetHashCode()
        {
            return planes.Aggregate(0, (a, b) => a.GetHashCode() ^ b.GetHashCode());
        }

        /// <summary>
        /// In crossing mode the polyline is clipped by each plane in turn, and it is accepted if
        /// anything survives. In the other mode only the first and last points are tested, so the
        /// list needs at least one point.
        /// </summary>
        private bool AcceptPolyLinePoints(IList<Vector3> points)
        {
            bool accept = false;
            if (selectCrossing)
            {
                foreach (var plane in planes)
                {
                    // Each clip works on the output of the previous one, so what remains is the
                    // part inside every plane.
                    points = Clip(plane, points).ToArray();
                }
                accept = points.Any();
            }
            else
            {
                accept = true;
                foreach (var plane in planes)
                {
                    if (plane.Distance(points[0]) < 0 || plane.Distance(points[points.Count - 1]) < 0)
                    {
                        accept = false;
                        break;
                    }
                }
            }
            return accept;
        }

        /// <summary>
        /// Types not listed here are always rejected.
        /// </summary>
        public bool AcceptItem(INamedObject item)
        {
            bool accept = false;
            if (item is Heading)
            {
                accept = AcceptItem((Heading)item);
            }
            else if (item is LocationDefinition)
            {
                accept = AcceptItem((LocationDefinition)item);
            }
            else if (item is SequencedObject)
            {
                accept = AcceptItem((SequencedObject)item);
            }
            else if (item is HaulLine)
            {
                accept = AcceptItem((HaulLine)item);
            }
            else if (item is HaulageResultLine)
            {
                accept = AcceptItem((HaulageResultLine)item);
            }
            return accept;
        }

        /// <summary>
        /// In crossing mode one inside point is enough. In the other mode every point must be
        /// inside. An empty point list is rejected in both modes.
        /// </summary>
        private bool AcceptPoints(List<Vector3> points)
        {
            bool accept = !selectCrossing && points.Count > 0;
            foreach (var point in points)
            {
                if (selectCrossing)
                {
                    if (Inside(point))
                    {
                        accept = true;
                        break;
                    }
                }
                else
                {
                    if (!Inside(point))
                    {
                        accept = false;
                        break;
                    }
                }
            }
            return accept;
        }

        // http://stackoverflow.com/questions/3520208/get-the-side-of-a-plane-a-point-is-on
        private IEnumerable<Vector3> Clip(Plane plane, IList<Vector3> points)
        {
            // For each segment, the start point is kept when it is on the inside (and, on the last
            // segment, the end point too), and the plane
            // crossing point is added when the ends fall on different sides. Example: with normal
            // (0,0,1) through the origin, A at z=-2 and B at z=2 give dp.z=4, n=4 and t=-0.5, so O
            // = A + 2 in z, which is z=0.
            for (int i = 1; i < points.Count; i++)
            {
                Vector3 pA = points[i - 1], pB = points[i];
                double a = plane.Distance(pA), b = plane.Distance(pB);
                // Signs come from Smidgen.Compare against zero, so the on-plane test follows that
                // comparison rather than a raw < 0.
                int ia = MineSched.Logic.Development.DistanceHelpers.Smidgen.Compare(a, 0),
                    ib = MineSched.Logic.Development.DistanceHelpers.Smidgen.Compare(b, 0);

                if (ia >= 0 && ib >= 0) { yield return pA; if (i == points.Count - 1) yield return pB; continue; }
                if (ia < 0 && ib < 0) continue;
                if (ia >= 0) yield return pA;
                var dp = pB - pA;
                double n = Vector3.Dot(dp, plane.Normal), // O = A - Pn
                       t = a / n;
                Vector3 O = pA - dp * t;
                yield return O;
                if (ib >= 0) yield return pB;
            }
        }

        /// <summary>
        /// With no planes every point is inside.
        /// </summary>
        private bool Inside(Vector3 p)
        {
            foreach (var t in planes)
            {
                if (t.Distance(p) < 0)
                    return false;
            }
            return true;
        }

        public bool AcceptItem(Vector3 point)
        {
            return Inside(point);
        }
    }
}
