/*
 * Models an oriented box as a centre, three axis vectors and half-extents along them, so each
 * corner lies at the centre plus or minus each extent times its axis. Factories fit a box around a
 * point set, along axes the caller gives or along world axes. Split2 halves the longest extent for
 * spatial subdivision, Contains projects a point onto the axes, and segment tests go to
 * SegmentBox.Test. The sign of the scaled axes' triple product gives the handedness, which Volume
 * reports as a sign and EnsurePositiveVolume corrects by flipping the X axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths.Intersections;

namespace MineSched.Maths
{
    public struct Box
    {
        public Vector3 Centre;
        public Vector3 XAxis, YAxis, ZAxis;
        public double XExtent, YExtent, ZExtent;

        public Box(Vector3 centre, Vector3 xAxis, Vector3 yAxis, Vector3 zAxis, double xExtent, double yExtent, double zExtent)
        {
            this.Centre = centre;
            this.XAxis = xAxis;
            this.YAxis = yAxis;
            this.ZAxis = zAxis;
            this.XExtent = xExtent;
            this.YExtent = yExtent;
            this.ZExtent = zExtent;
        }

        /// <summary>
        /// True for a right-handed or degenerate frame, where the triple product of the scaled axes
        /// is zero or more.
        /// </summary>
        public bool IsPositiveVolume => Vector3.Dot(Vector3.Cross(XAxis * XExtent, YAxis * YExtent), ZAxis * ZExtent) >= 0;

        /// <summary>
        ///     Volume Property
        ///     Returns the Volume of the Bounding Box
        /// </summary>
        public double Volume => Math.Abs(8 * XExtent * YExtent * ZExtent) * (IsPositiveVolume ? 1 : -1);

        public static Box ThatEnclosesPoints(IEnumerable<Vector3> points, Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
        {
            return new Box(points, xAxis, yAxis, zAxis);
        }

        /// <summary>
        /// First() throws on an empty sequence. Minimum and maximum start at zero because the first
        /// point is the reference and lies at zero along every axis, so it always falls within the
        /// bounds.
        /// </summary>
        private Box(IEnumerable<Vector3> points, Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
        {
            this.XAxis = xAxis;
            this.YAxis = yAxis;
            this.ZAxis = zAxis;
            var reference = points.First();

            var minimum = new Vector3(0, 0, 0);
            var maximum = new Vector3(0, 0, 0);
            foreach (var point in points)
            {
                var relativePoint = point - reference;
                // Each point's offset from the reference is combined with each axis into a scalar
                // coordinate along that axis.
                var xProjection = relativePoint*xAxis;
                var yProjection = relativePoint*yAxis;
                var zProjection = relativePoint*zAxis;
                if (xProjection < minimum.X)
                    minimum.X = xProjection;
                if (yProjection < minimum.Y)
                    minimum.Y = yProjection;
                if (zProjection < minimum.Z)
                    minimum.Z = zProjection;
                if (xProjection > maximum.X)
                    maximum.X = xProjection;
                if (yProjection > maximum.Y)
                    maximum.Y = yProjection;
                if (zProjection > maximum.Z)
                    maximum.Z = zProjection;
            }

            this.XExtent = 0.5*(maximum.X - minimum.X);
            this.YExtent = 0.5*(maximum.Y - minimum.Y);
            this.ZExtent = 0.5*(maximum.Z - minimum.Z);

            // Maps the extreme coordinates back to world space; their midpoint becomes the centre.
            var min = reference + minimum.X*XAxis + minimum.Y*YAxis + minimum.Z*ZAxis;
            var max = reference + maximum.X*XAxis + maximum.Y*YAxis + maximum.Z*ZAxis;
            this.Centre = 0.5*(min + max);
            
        }

        /// <summary>
        /// Arguments are in extent units: (0,0,0) is the centre and (1,1,1) is a corner.
        /// </summary>
        public Vector3 GetPoint(double x, double y, double z)
        {
            return this.Centre + x*XExtent * this.XAxis + y*YExtent *this.YAxis + z*ZExtent*this.ZAxis;
        }

        /// <summary>
        /// Adds to the half-extents, so each face moves out by the full amount, unlike
        /// AABox.Extend, which adds to the full size.
        /// </summary>
        public Box Extend(double x, double y, double z)
        {
            return new Box(this.Centre, this.XAxis, this.YAxis, this.ZAxis, XExtent + x, YExtent + y, ZExtent + z);
        }

        /// <summary>
        /// Negating one axis flips the sign of the triple product, and so the handedness, while the
        /// box covers the same space.
        /// </summary>
        public Box Invert()
        {
            return new Box(this.Centre, -1 * XAxis, YAxis, ZAxis, XExtent, YExtent, ZExtent);
        }

        public static Box ThatEnclosesPointsAndAxisAligned(IEnumerable<Vector3> points)
        {
            var minimum = points.FirstOrDefault();
            var maximum = minimum;
            foreach (var point in points)
            {
                minimum.X = Math.Min(minimum.X, point.X);
                minimum.Y = Math.Min(minimum.Y, point.Y);
                minimum.Z = Math.Min(minimum.Z, point.Z);
                maximum.X = Math.Max(maximum.X, point.X);
                maximum.Y = Math.Max(maximum.Y, point.Y);
                maximum.Z = Math.Max(maximum.Z, point.Z);
            }

            var c = 0.5 * (maximum + minimum);
            return new Box(c, new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1),
                0.5 * (maximum.X - minimum.X), 0.5 * (maximum.Y - minimum.Y), 0.5 * (maximum.Z - minimum.Z));
        }

        internal bool Intersects(Segment segment)
        {
            return SegmentBox.Test(segment, this);

        }

        /// <summary>
        /// Halves the largest extent, preferring X and then Y on ties, and gives each child 0.001
        /// extra half-extent. With XExtent 4 the children sit 2 either side of the centre with
        /// half-extent 2.001, so they overlap by 0.002 across the cut.
        /// </summary>
        internal BoxPair Split2()
        {
            if (XExtent >= YExtent && XExtent >= ZExtent)
                return new BoxPair
                {
                    A = new Box(Centre - XAxis * (XExtent / 2), XAxis, YAxis, ZAxis, XExtent / 2 + 0.001, YExtent, ZExtent),
                    B = new Box(Centre + XAxis * (XExtent / 2), XAxis, YAxis, ZAxis, XExtent / 2 + 0.001, YExtent, ZExtent),
                };
            if (YExtent >= XExtent && YExtent >= ZExtent)
                return new BoxPair
                {
                    A = new Box(Centre - YAxis * (YExtent / 2), XAxis, YAxis, ZAxis, XExtent, YExtent /2 + 0.001, ZExtent),
                    B = new Box(Centre + YAxis * (YExtent / 2), XAxis, YAxis, ZAxis, XExtent, YExtent /2 + 0.001, ZExtent)
                };
            if (ZExtent >= XExtent && ZExtent >= YExtent)
                return new BoxPair
                {
                    A = new Box(Centre - ZAxis * (ZExtent / 2), XAxis, YAxis, ZAxis, XExtent, YExtent, ZExtent /2 + 0.001),
                    B = new Box(Centre + ZAxis * (ZExtent / 2), XAxis, YAxis, ZAxis, XExtent, YExtent, ZExtent /2 + 0.001)
                };

            // Reached only when no extent compares as largest, as with NaN extents.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Boundary points count as inside, since each projected distance is compared with &lt;=.
        /// </summary>
        public bool Contains(Vector3 pos)
        {
            var p = pos - Centre;

            return Math.Abs(Vector3.Dot(p, XAxis)) <= XExtent && 
                Math.Abs(Vector3.Dot(p, YAxis)) <= YExtent &&
                Math.Abs(Vector3.Dot(p, ZAxis)) <= ZExtent;
        }

        public Box EnsurePositiveVolume()
        {
            if (!this.IsPositiveVolume)
                return this.Invert();

            return this;
        }

    }
}
