/*
 * Holds a calculated haul together with a string id, a segment index and a polyline, in read-only
 * fields set once by the constructor.
 */
using MineSched.Util.Geometry;

namespace MineSched.Logic.Haulage
{
    internal class SegmentAndCalculatedHaul
    {
        public readonly int StringId;
        public readonly int SegmentIndex;
        public readonly Polyline Polyline;
        public readonly CalculatedHaul Haul;

        public SegmentAndCalculatedHaul(CalculatedHaul haul, int stringId, int segmentIndex, Polyline polyline)
        {
            Haul = haul;
            Polyline = polyline;
            SegmentIndex = segmentIndex;
            StringId = stringId;
        }
    }
}
