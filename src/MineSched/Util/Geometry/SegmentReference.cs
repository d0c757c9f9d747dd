/*
 * Immutable value that ties a polyline segment to its string ID and segment index, with an
 * optional GEMS primary key; the three-argument constructor leaves that key null.
 */
namespace MineSched.Util.Geometry
{
    public struct SegmentReference
    {
        public readonly string StringId;
        public readonly int SegmentIndex;
        public readonly Polyline Segment;
        public readonly int? GemsIndexPk;

        public SegmentReference(string stringId, int index, Polyline segment, int? gemsIndexPk)
        {
            this.StringId = stringId;
            this.SegmentIndex = index;
            this.Segment = segment;
            this.GemsIndexPk = gemsIndexPk;
        }

        public SegmentReference(string stringId, int index, Polyline segment) : this(stringId, index, segment, null)
        {
        }
    }
}
