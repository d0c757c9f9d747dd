/*
 * Separating-axis test between a segment and an oriented box. It treats Origin as the segment's
 * midpoint, Direction as unit length and Extent as the half-length. Test projects the centre
 * offset onto the three box axes and then onto each box axis crossed with the direction, and
 * returns false as soon as one projection exceeds the combined radius there.
 */
namespace MineSched.Maths.Intersections
{
	using System;

    public static class SegmentBox
    {
        /// <summary>
        /// Segments the intersects box.
        /// http://www.realtimerendering.com/intersections.html
        /// http://www.flipcode.com/archives/Segment-Box_Intersections.shtml
        /// https://gamedev.stackexchange.com/questions/96259/need-help-with-3d-line-box-intersection
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <param name="box">The box.</param>
        public static bool Test(Segment segment, Box box)
        {
            double[] directionOnAxis = new double[3];
            double[] offsetOnAxis = new double[3];
            double[] crossOnAxis = new double[3];
            double radius;
            var offset = segment.Origin - box.Centre;
            // On a box axis the segment spans Extent·|d·axis| each side of its midpoint. For
            // example, XExtent 1, Extent 2 and d along X give radius 3, so an offset of 4 along X
            // returns false.
            directionOnAxis[0] = Math.Abs(segment.Direction.Dot(box.XAxis));
            offsetOnAxis[0] = Math.Abs(offset.Dot(box.XAxis));
            radius = box.XExtent + segment.Extent * directionOnAxis[0];
            if (offsetOnAxis[0] > radius)
            {
                return false;
            }
            directionOnAxis[1] = Math.Abs(segment.Direction.Dot(box.YAxis));
            offsetOnAxis[1] = Math.Abs(offset.Dot(box.YAxis));
            radius = box.YExtent + segment.Extent * directionOnAxis[1];
            if (offsetOnAxis[1] > radius)
            {
                return false;
            }
            directionOnAxis[2] = Math.Abs(segment.Direction.Dot(box.ZAxis));
            offsetOnAxis[2] = Math.Abs(offset.Dot(box.ZAxis));
            radius = box.ZExtent + segment.Extent * directionOnAxis[2];
            if (offsetOnAxis[2] > radius)
            {
                return false;
            }
            // On the axes d × box axis, the segment projects to a single point, so only box terms
            // form the radius. These tests reuse the absolute direction components from the first
            // three tests, which must therefore run first.
            var cross = Vector3.Cross(segment.Direction, offset);
            crossOnAxis[0] = Math.Abs(cross.Dot(box.XAxis));
            radius = box.YExtent * directionOnAxis[2] + box.ZExtent * directionOnAxis[1];
            if (crossOnAxis[0] > radius)
            {
                return false;
            }
            crossOnAxis[1] = Math.Abs(cross.Dot(box.YAxis));
            radius = box.XExtent * directionOnAxis[2] + box.ZExtent * directionOnAxis[0];
            if (crossOnAxis[1] > radius)
            {
                return false;
            }
            crossOnAxis[2] = Math.Abs(cross.Dot(box.ZAxis));
            radius = box.XExtent * directionOnAxis[1] + box.YExtent * directionOnAxis[0];
            if (crossOnAxis[2] > radius)
            {
                return false;
            }
            return true;
        }
    }
}
