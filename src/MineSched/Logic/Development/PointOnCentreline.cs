/*
 * Describes a point on a heading in two ways: along the centreline in the order it is stored, and
 * along the heading in its direction of travel. The implicit conversion turns the first into the
 * second. For forward headings the values are copied across. For other directions the distance is
 * mirrored against the heading length, and the index against the number of centreline points.
 */
namespace MineSched.Logic.Development
{
    using MineSched.Maths;
    using MineSched.Model.Development;

    public class PointOnCentreline
    {
        public Heading Heading { get; set; }

        public double DistanceAlongCentreline { get; set; }

        public double DistanceAlong { get => DistanceAlongCentreline; set => DistanceAlongCentreline = value; }

        public int ClosestCentrelineIndex { get; set; }

        public Vector3 Point { get; set; }

        /// <summary>
        /// Setting casts to Heading, so assigning a sequence node of any other type throws
        /// InvalidCastException.
        /// </summary>
        public ISequenceNode SequenceNode { get => Heading; set => Heading = (Heading)value; }

        public static implicit operator PointOnHeading(PointOnCentreline point)
        {
            if (point == null)
                return null;
            PointOnHeading result = new PointOnHeading();
            result.Heading = point.Heading;
            if (point.Heading.Direction == MineSched.Model.LineDirection.Forwards)
            {
                result.DistanceAlong = point.DistanceAlong;
                result.ClosestIndex = point.ClosestCentrelineIndex;
            }
            else
            {
                // Example: a heading 100 long with a point 30 along the centreline becomes 70
                // along the heading. On a 5-point centreline, index 1 becomes index 3.
                result.DistanceAlong = point.Heading.Length - point.DistanceAlong;
                result.ClosestIndex = point.Heading.Centreline.Length - 1 - point.ClosestCentrelineIndex;
            }
            result.Point = point.Point;
            result.SequenceNode = point.SequenceNode;
            return result;
        }
    }

    public class PointOnHeading : IPointOnSequenceNode
    {
        public Heading Heading { get; set; }

        public double DistanceAlongHeading { get; set; }

        public double DistanceAlong { get => DistanceAlongHeading; set => DistanceAlongHeading = value; }

        public int ClosestIndex { get; set; }

        public Vector3 Point { get; set; }

        public ISequenceNode SequenceNode { get => Heading; set => Heading = (Heading)value; }
    }
}
