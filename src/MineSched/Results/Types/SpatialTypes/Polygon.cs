/*
 * A polygon held as an array of points. The constructor keeps the given array reference and Points
 * returns it, so changes to that array show through.
 */
using System;

namespace MineSched.Results.Types.SpatialTypes
{
    [System.Serializable]
    public class Polygon
    {
        internal Point[] points;
        public Polygon(Point[] points)
        {
            this.points = points;
        }
        internal Polygon() { }
        public Point[] Points => points;
    }
}
