using System;

namespace Diagram
{
    /// <summary>
    /// An axis-aligned rectangle in diagram space given by its top-left (smallest X and Y) and
    /// bottom-right (largest X and Y) corners.
    /// </summary>
    public struct RectD
    {
        public RectD(PointD topLeft, PointD bottomRight)
        {
            TopLeft = topLeft;
            BottomRight = bottomRight;
        }

        public PointD TopLeft { get; set; }

        public PointD BottomRight { get; set; }

        public PointD Centre
        {
            get { return 0.5 * (TopLeft + BottomRight); }
        }

        /// <summary>
        /// Width in X and height in Y.
        /// </summary>
        public PointD Size
        {
            get { return BottomRight - TopLeft; }
        }

        /// <summary>
        /// True when the point lies within the rectangle, edges included.
        /// </summary>
        public bool Inside(PointD p)
        {
            return p.X >= TopLeft.X && p.X <= BottomRight.X && p.Y >= TopLeft.Y && p.Y <= BottomRight.Y;
        }

        /// <summary>
        /// Grows every side by the given amount: X on the left and right, Y on the top and bottom.
        /// </summary>
        public RectD Expand(PointD amount)
        {
            return new RectD(TopLeft - amount, BottomRight + amount);
        }

        /// <summary>
        /// The smallest rectangle holding both rectangles.
        /// </summary>
        public static RectD Union(RectD a, RectD b)
        {
            return new RectD(
                new PointD(Math.Min(a.TopLeft.X, b.TopLeft.X), Math.Min(a.TopLeft.Y, b.TopLeft.Y)),
                new PointD(Math.Max(a.BottomRight.X, b.BottomRight.X), Math.Max(a.BottomRight.Y, b.BottomRight.Y)));
        }
    }
}
