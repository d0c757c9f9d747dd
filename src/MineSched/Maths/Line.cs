namespace MineSched.Maths
{
	/// <summary>
	/// An oriented line in 3 dimensional space
	/// </summary>
    public struct Line
    {
        /// <summary>
        /// Origin of the line.
        /// </summary>
        public Vector3 Origin;

        /// <summary>
        /// Direction of the line.
        /// </summary>
        public Vector3 Direction;

        /// <summary>
        /// Initializes a new instance of the <see cref="Line"/> struct.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="direction">The direction.</param>
        public Line(Vector3 origin, Vector3 direction)
        {
            this.Origin = origin;
            this.Direction = direction;
        }

        /// <summary>
        /// A line though two points
        /// </summary>
        /// <param name="a">The beginning of the segment.</param>
        /// <param name="b">The end of the segment.</param>
        /// <returns>A line though the points.</returns>
        public static Line PassingThrough(Vector3 a, Vector3 b)
        {
            var segment = b - a;
            double length = segment.Length;
            if (Smidgen.Within00005.Greater(length, 0.0))
            {
                return new Line(a, segment / length);
            }

            return new Line(a, new Vector3(1, 0, 0));
        }
    }
}
