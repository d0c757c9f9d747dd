/*
 * Polyline stored as a point array plus start indexes, where index i names the segment from
 * Points[i] to Points[i+1]. Inside keeps the same point array and narrows the indexes, so filtered
 * lists share points with their source.
 */
namespace MineSched.Maths
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

    public struct LineSegmentList
    {
        public Vector3[] Points;

        public int[] StartIndexes;

        public LineSegmentList(Vector3[] points)
        {
            this.Points = points;
            var count = points.Length - 1;
            // An empty array or a single point gives no segments.
            this.StartIndexes = count < 0 ? new int[0] : Enumerable.Range(0, count).ToArray();
        }

        public Segment this[int index]
        {
            get
            {
                var pos = this.StartIndexes[index];
                return new Segment(this.Points[pos], this.Points[pos + 1]);
            }
        }

        internal LineSegmentList Inside(Box box)
        {
            var list = new List<int>();
            for (int i = 0; i < this.StartIndexes.Length; i++)
            {

                var position = this.StartIndexes[i];
                // this[i] reads StartIndexes[i], so it is the segment that starts at position.
                if (box.Intersects(this[i]))
                {
                    list.Add(position);
                }
            }

            var result = new LineSegmentList();
            result.Points = this.Points;
            result.StartIndexes = list.ToArray();
            return result;
        }
    }
}
