/*
 * Groups four bounding planes; Planes returns a new array ordered top, right, bottom, left.
 */
namespace MineSched.Maths
{
    public struct Frustum
    {
        public Plane Left;
        public Plane Top;
        public Plane Right;
        public Plane Bottom;

        public Plane[] Planes => new[] {Top, Right, Bottom, Left};
    }
}
