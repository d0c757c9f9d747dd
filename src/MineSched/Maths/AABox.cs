/*
 * Represents an axis-aligned box by its centre and full edge lengths; Min and Max are the centre
 * minus or plus half the size. It tests point containment and box overlap either exactly or
 * through a Smidgen's comparisons. It halves itself along its longest axis for tree subdivision,
 * grows by a size delta and joins two boxes into their union. Segment tests are handed to an
 * equivalent oriented Box.
 */
using System;
using System.Linq;

namespace MineSched.Maths
{
    public struct AABox
    {
        public Vector3 Centre;
        public Vector3 Size;

        public AABox(Vector3 centre, Vector3 size)
        {
            Centre = centre;
            Size = size;
        }

        /// <summary>
        /// Boundaries count as inside: a point exactly half the size from the centre on every axis
        /// is contained.
        /// </summary>
        public bool Contains(Vector3 point)
        {
            point = point - Centre;
            return Math.Abs(point.X) <= Size.X / 2 && Math.Abs(point.Y) <= Size.Y / 2 &&
                   Math.Abs(point.Z) <= Size.Z / 2;
        }

        public bool Contains(Vector3 point, Smidgen smidgen)
        {
            point = point - Centre;
            return
                smidgen.LessOrEqual(Math.Abs(point.X), Size.X / 2) &&
                smidgen.LessOrEqual(Math.Abs(point.Y), Size.Y / 2) &&
                smidgen.LessOrEqual(Math.Abs(point.Z), Size.Z / 2);
        }

        /// <summary>
        /// Each axis is checked for separation. Boxes that only touch on a face still intersect,
        /// because only strict &lt; and &gt; reject.
        /// </summary>
        public bool Intersects(AABox other)
        {
            if (other.Max.X < Min.X || other.Min.X > Max.X)
                return false;

            if (other.Max.Y < Min.Y || other.Min.Y > Max.Y)
                return false;

            if (other.Max.Z < Min.Z || other.Min.Z > Max.Z)
                return false;

            return true;
        }

        public bool Intersects(AABox other, Smidgen smidgen)
        {
            var min = Min;
            var max = Max;
            var otherMin = other.Min;
            var otherMax = other.Max;
            if (smidgen.Less(otherMax.X, min.X) || smidgen.Greater(otherMin.X, max.X))
                return false;

            if (smidgen.Less(otherMax.Y, min.Y) || smidgen.Greater(otherMin.Y, max.Y))
                return false;

            if (smidgen.Less(otherMax.Z, min.Z) || smidgen.Greater(otherMin.Z, max.Z))
                return false;

            return true;
        }

        /// <summary>
        /// Halves the longest axis, preferring X and then Y on ties. For size (4,2,2) the children
        /// have centres at -1 and +1 in X and size (2,2,2), so they meet exactly at the original
        /// centre plane.
        /// </summary>
        internal AABoxPair Split2()
        {
            Vector3 halfSize;
            if (Size.X >= Size.Y && Size.X >= Size.Z)
                halfSize = new Vector3(Size.X / 2, 0, 0);
            else if (Size.Y >= Size.X && Size.Y >= Size.Z)
                halfSize = new Vector3(0, Size.Y / 2, 0);
            else
                halfSize = new Vector3(0, 0, Size.Z / 2);

            var oneBox = new AABoxPair
            {
                A = new AABox(Centre - 0.5 * halfSize, Size - halfSize),
                B = new AABox(Centre + 0.5 * halfSize, Size - halfSize),
            };
            return oneBox;
        }

        /// <summary>
        /// Adds to the full size, so each face moves outward by half the given amount while the
        /// centre stays put.
        /// </summary>
        public AABox Extend(double x, double y, double z)
        {
            return new AABox {Centre = this.Centre, Size = this.Size + new Vector3(x, y, z)};
        }

        public AABox Extend(Vector3 amount)
        {
            return new AABox {Centre = this.Centre, Size = this.Size + amount};
        }

        /// <summary>
        /// The half sizes become the extents of a Box with unit axes, so Box.Intersects does the
        /// segment test.
        /// </summary>
        internal bool Intersects(Segment pos)
        {
            var box = new Box(Centre, new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), Size.X / 2, Size.Y / 2, Size.Z / 2);
            return box.Intersects(pos);
        }

        /// <summary>
        /// Gives the union bound: X ranges [0,2] and [1,5] give min 0 and max 5, so centre 2.5 and
        /// size 5.
        /// </summary>
        public static AABox Join(AABox bounds, AABox box)
        {
            var min = Vector3.Min(bounds.Min, box.Min);
            var max = Vector3.Max(bounds.Max, box.Max);

            return new AABox(0.5 * (min + max), max - min);
        }

        public Vector3 Max => Centre + 0.5 * Size;

        public Vector3 Min => Centre - 0.5 * Size;
    }
}
