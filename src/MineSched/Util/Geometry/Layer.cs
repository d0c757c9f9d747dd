/*
 * Stores a layer's polylines in groups keyed by integer string id, in a SortedDictionary so that
 * enumeration runs in ascending id order. Groups are added lazily through
 * GetOrCreatePolylineGroup, and GetAllPoints flattens every group back into one point list.
 */
using System.Collections.Generic;
using MineSched.Maths;

namespace MineSched.Util.Geometry
{
    public class Layer
    {
        public StringHeader Header { get; set; }
        public SortedDictionary<int, PolylineGroup> PolylineGroups { get { return polylineGroups; } }

        private readonly SortedDictionary<int, PolylineGroup> polylineGroups = new SortedDictionary<int, PolylineGroup>();

        public Layer()
        {
            this.Header = new StringHeader();
        }

        /// <summary>
        /// Returns the group already stored under stringId, or creates, stores and returns an empty
        /// one, so repeated calls with one id share a single group.
        /// </summary>
        internal PolylineGroup GetOrCreatePolylineGroup(int stringId)
        {
            if (!this.PolylineGroups.ContainsKey(stringId))
            {
                PolylineGroup newPolylineGroup = new PolylineGroup();
                this.polylineGroups[stringId] = newPolylineGroup;
                return newPolylineGroup;
            }
            return this.PolylineGroups[stringId];
        }

        /// <summary>
        /// Points come out in ascending group id, then in each group's polyline order; duplicates
        /// are kept.
        /// </summary>
        internal IEnumerable<Point3D> GetAllPoints()
        {
            var pts = new List<Point3D>();
            foreach (var polylineGroup in this.PolylineGroups.Values)
            {
                foreach (var polyline in polylineGroup.Polylines)
                {
                    pts.AddRange(polyline.Points);
                }
            }
            return pts;
        }
    }
}
