/*
 * Wraps a SADM.GeometrySegment. Point helpers are built on the first read of Points, and
 * CreatePoint adds to the segment and also to that cached list when it already exists, which keeps
 * the two in step. The tag handle gives TagDataObject the segment's attribute tables.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// One segment of a string: its points, and its attribute tables through <see cref="TagDataObject"/>.
    /// </summary>
    public unsafe class SegmentHelper : TagDataObject
    {
        private readonly SADM.GeometrySegment _segment;
        private List<PointHelper> _points;

        internal SegmentHelper(SADM.GeometrySegment segment)
        {
            _segment = segment;
            _tagDataObject = SADM.Handles.New<SADM.TagDataObject>(segment.Tags);
        }

        public List<PointHelper> Points
        {
            // The list is built once. Points added to the segment afterwards, other than through
            // CreatePoint, do not appear in it.
            get { return _points ?? (_points = _segment.Points.Select(p => new PointHelper(p)).ToList()); }
        }

        public bool IsClosed
        {
            get { return _segment.IsClosed; }
        }

        public PointHelper CreatePoint(double x, double y, double z)
        {
            var point = new SADM.GeometryPoint(x, y, z);
            _segment.Points.Add(point);
            var helper = new PointHelper(point);
            if (_points != null)
            {
                _points.Add(helper);
            }
            return helper;
        }
    }
}
