/*
 * An immutable value that pairs a Triangle and its integer index with two string ids, all set once
 * by the constructor. The fields are readonly, so a copy cannot be changed after construction.
 */
using MineSched.Util.Geometry;

namespace MineSched.Util.Shared.Geometry
{
    public struct TriangleReference
    {
        public readonly string TriobjectId;
        public readonly string TrisolationId;
        public readonly Triangle Triangle;
        public readonly int TriangleIndex;

        public TriangleReference(string triobjectId, string trisolationId, Triangle tri, int triIndex)
        {
            this.TriobjectId = triobjectId;
            this.TrisolationId = trisolationId;
            this.Triangle = tri;
            this.TriangleIndex = triIndex;
        }
    }
}
