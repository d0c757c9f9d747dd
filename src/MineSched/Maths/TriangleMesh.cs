using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Maths
{
    /// <summary>
    /// A triangle mesh.  To begin with we use the simplest thing possible; no adjacency queries,
    /// plus possible duplicates everywhere, because we're just generating 3d graphics and that's fine.
    /// 
    /// As we need more wonderful things we can make something more wonderful, but in the meantime
    /// we have the simple case sorted out.
    /// </summary>
    public class TriangleMesh
    {
        #region initialisation and serialisation

        #region Serialised Members

        /// <summary>Accessor for the set of points in this mesh.</summary>
        public List<Vector3> Points
        {
            // Returns the live list, so points changed through it bypass InvalidateCachedData and
            // can leave the cached bounds and centre out of date.
            get { return points; }
        }
        List<Vector3> points = new List<Vector3>();

        /// <summary>Accessor for the set of triangles in this mesh.</summary>
        public List<IndexedTriangle> Triangles
        {
            get { return triangles; }
        }
        List<IndexedTriangle> triangles = new List<IndexedTriangle>();

        #endregion Serialised Members

        #endregion

        #region Public API

        /// <summary>Returns the midpoint of bounding box of this mesh.</summary>
        public Vector3 Centre
        {
            get
            {
                // Cached until InvalidateCachedData, which Add, Scale and Translate call when
                // they change the geometry.
                if (!centre.HasValue)
                    centre = (BoundsMin + BoundsMax) / 2;
                return centre.Value;
            }
        }
        Vector3? centre;

        /// <summary>Returns the minimum point of the bounding box of this mesh.</summary>
        public Vector3 BoundsMin
        {
            get
            {
                Vector3 result = new Vector3();
                // For an empty mesh this returns the zero vector and not a real bound, so Centre
                // is also zero then.
                if ((this.min.HasValue) || (!IsEmpty && CalculateBounds()))
                {
                    result = this.min.Value;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the maximum point of the bounding box of this mesh.
        /// </summary>
        public Vector3 BoundsMax
        {
            get
            {
                Vector3 result = new Vector3();
                if ((this.max.HasValue) || ((false == this.IsEmpty) && this.CalculateBounds()))
                {
                    result = this.max.Value;
                }
                return result;
            }
        }


        /// <summary>Gets the mid point of the triangle nearest the bounds centre.</summary>
        public Vector3 TriangleMidPointNearestToCentre
        {
            get
            {
                if (!triangleMidPointNearestToCentre.HasValue)
                    triangleMidPointNearestToCentre = GetTriangleMidPointNearestTo(Centre);
                return triangleMidPointNearestToCentre.Value;
            }
        }
        Vector3? triangleMidPointNearestToCentre;

        /// <summary>
        /// returns true if this contains no geometry.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A mesh with points but no triangles counts as empty, so bounds for it report
                // zero.
                return this.points.Count == 0 || this.triangles.Count == 0;
            }
        }

        /// <summary>
        /// Returns the absolute value of the volume inside the solid.
        /// </summary>
        public double Volume
        {
            get
            {
                // The signed value depends on winding; Abs makes a consistently wound closed mesh
                // give a positive volume whichever way it faces.
                return Math.Abs(this.SignedVolume);
            }
        }

        /// <summary>
        /// Calculates the signed volume of this solid.  This can be used to calculate
        /// the mass of a solid, by multiplying by the density of a material.
        /// </summary>
        public double SignedVolume
        {
            get
            {
                double value = 0.0;
                foreach (var triangle in this.Triangles)
                {
                    // Adds up the signed tetrahedra between each triangle and the origin. This
                    // gives the enclosed volume only for a closed mesh with consistent winding.
                    value += TriangleMesh.SignedVolumeOfTriangle(
                        this.Points[triangle.A], this.Points[triangle.B], this.Points[triangle.C]);
                }
                return value;
            }
        }

        public void Add(int a, int b, int c)
        {
            // Indexes are not checked here; CheckMesh validates them afterwards.
            this.InvalidateCachedData();
            this.Triangles.Add(new IndexedTriangle(a, b, c));
        }

        /// <summary>
        /// Adds a point to this mesh; returns the index of the point in Points.
        /// </summary>
        public int Add(Vector3 point)
        {
            this.InvalidateCachedData();
            int count = this.Points.Count;
            this.Points.Add(point);
            // The index of the new point equals the count before the add.
            return count;
        }

        /// <summary>
        /// Adds another mesh to the end of this mesh.
        /// </summary>
        public void Add(TriangleMesh otherMesh)
        {
            this.InvalidateCachedData();
            int pointsCount = this.Points.Count;
            int triangleCount = this.Triangles.Count;

            this.Points.AddRange(otherMesh.Points);
            if (this.Triangles.Capacity < this.Triangles.Count + otherMesh.Triangles.Count)
            {
                this.Triangles.Capacity = this.Triangles.Count + otherMesh.Triangles.Count;
            }

            for (int i = 0; i < otherMesh.triangles.Count; ++i)
            {
                var point = otherMesh.triangles[i];
                // Offsets the other mesh's indexes by the old point count so they refer to its
                // points, which were appended after this mesh's.
                this.Triangles.Add(new IndexedTriangle(point.A + pointsCount, point.B + pointsCount, point.C + pointsCount));
            }
        }

        /// <summary>
        /// Sorts all of the triangles in this mesh - use this when you need a canonical version of a mesh, e.g. 
        /// to test against another.
        /// </summary>
        public void Canonicalize()
        {
            VertexAndIndex[] vertices = new VertexAndIndex[this.Points.Count];
            int[] vertexIndices = new int[this.Points.Count];

            for (int i = 0; i < this.Points.Count; ++i)
            {
                vertices[i] = new VertexAndIndex(this.Points[i], i);
            }

            // The comparer treats coordinates within its tolerance as equal, so nearly coincident
            // vertices sort next to each other; the tolerance is not transitive, so sort order is
            // not guaranteed for chains of close values.
            Array.Sort<VertexAndIndex>(vertices, new Canonicalizer());

            for (int i = 0; i < vertices.Length; ++i)
            {
                // Maps each old index to its new position so the triangles can be renumbered to
                // match.
                vertexIndices[vertices[i].Index] = i;
                this.Points[i] = vertices[i].Position;
            }

            for (int i = 0; i < this.Triangles.Count; ++i)
            {
                IndexedTriangle triangle = this.Triangles[i];
                triangle = new IndexedTriangle(vertexIndices[triangle.A], vertexIndices[triangle.B], vertexIndices[triangle.C]);
                // Sorting each triangle's indexes makes equal triangles compare equal, but it can
                // reverse their winding and so flip the sign of SignedVolume.
                this.Triangles[i] = triangle.GetSorted();
            }

            this.Triangles.Sort(new Canonicalizer());
        }

        /// <summary>
        /// Returns the mid point of the triangle whose mid point is nearest to otherPoint,
        /// or otherPoint itself if this mesh is empty.
        /// </summary>
        public Vector3 GetTriangleMidPointNearestTo(Vector3 otherPoint)
        {
            Vector3 returnPoint = otherPoint;

            if (!this.IsEmpty)
            {
                returnPoint = this.TriangleMidPoint(this.Triangles[0]); //get something to start with
                double distanceSquared = (returnPoint - otherPoint).LengthSquared;

                foreach (IndexedTriangle triangle in this.Triangles)
                {
                    Vector3 centre = this.TriangleMidPoint(triangle);
                    double newDistanceSquared = (centre - otherPoint).LengthSquared;
                    if (newDistanceSquared < distanceSquared)
                    {
                        returnPoint = centre;
                        distanceSquared = newDistanceSquared;
                    }
                 }
            }

            return returnPoint;
        }
        #endregion

        /// <summary>
        /// One sixth of the triple product p1 . (p2 x p3), the signed volume of the tetrahedron
        /// with the origin. Example: unit axis points (1,0,0), (0,1,0), (0,0,1) give 1/6.
        /// </summary>
        private static double SignedVolumeOfTriangle(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            double v321 = p3.X * p2.Y * p1.Z;
            double v231 = p2.X * p3.Y * p1.Z;
            double v312 = p3.X * p1.Y * p2.Z;
            double v132 = p1.X * p3.Y * p2.Z;
            double v213 = p2.X * p1.Y * p3.Z;
            double v123 = p1.X * p2.Y * p3.Z;
            return (1.0 / 6.0) * (-v321 + v231 + v312 - v132 - v213 + v123);
        }

        #region Non-api implementatino

        private void InvalidateCachedData()
        {
            this.min = null;
            this.max = null;
            this.centre = null;
            this.triangleMidPointNearestToCentre = null;
        }

        /// <summary>
        /// Clears the cache first so an empty mesh leaves min and max null and not stale.
        /// </summary>
        private bool CalculateBounds()
        {
            this.min = null;
            this.max = null;
            bool ret = false;
            if (!this.IsEmpty)
            {
                Vector3 min = this.points[0];
                Vector3 max = this.points[0];
                foreach (Vector3 v in this.points)
                {
                    min = Vector3.Min(min, v);
                    max = Vector3.Max(max, v);
                }

                this.min = min;
                this.max = max;
                ret = true;
            }
            return ret;
        }

        private Vector3 TriangleMidPoint(IndexedTriangle triangle)
        {
            return (this.points[triangle.A] + this.points[triangle.B] + this.points[triangle.C]) / 3;
        }

        #endregion

        #region Internal cache state for query acceleration

        /// <summary>
        /// Cached version of the bounds; currently computed on demand by the public get_BoundsMin,
        /// set to null by Add when new data is added.
        /// </summary>
        private Vector3? min;

        /// <summary>
        /// Cached version of the bounds; currently computed on demand by the public get_BoundsMax,
        /// set to null by Add when new data is added.
        /// </summary>
        private Vector3? max;

        #endregion

        public void Scale(Vector3 scaleCentre, double scaleX, double scaleY, double scaleZ)
        {
            this.InvalidateCachedData();
            for (int i = 0; i < points.Count; ++i)
            {
                // Scales about scaleCentre by moving to it, scaling each axis and moving back. A
                // negative factor mirrors the mesh and reverses the sign of SignedVolume.
                Vector3 point = points[i] - scaleCentre;
                point.X *= scaleX;
                point.Y *= scaleY;
                point.Z *= scaleZ;
                // The cached bounds are cleared before the loop, so BoundsMin, BoundsMax and
                // Centre are recalculated after scaling.
                points[i] = point + scaleCentre;
            }
       }

        public void Scale(Vector3 scaleCentre, double scaleFraction)
        {
            Scale(scaleCentre, scaleFraction, scaleFraction, scaleFraction);
        }

        public void AddConvexFace(params int[] points)
        {
            // Fans from the first index: n points give n - 2 triangles. This is correct only for a
            // convex face, and it keeps the winding of the given order.
            for (int i = 2; i < points.Length; ++i)
            {
                this.Add(points[0], points[i - 1], points[i]);
            }
        }

        public void Translate(Vector3 offset)
        {
            this.InvalidateCachedData();
            for (int i = 0; i < this.points.Count; i++)
            {
                // Like Scale, this clears the cached bounds and centre before moving points.
                this.points[i] = this.points[i] + offset;
            }
        }

        /// <summary>
        /// Returns true if every index in a triangle is in the right range, false otherwise.
        /// </summary>
        public bool CheckMesh()
        {
            int vertexCount = this.points.Count;
            foreach (IndexedTriangle triangle in this.triangles)
            {
                if (triangle.A < 0)
                {
                    return false;
                }
                if (triangle.B < 0)
                {
                    return false;
                }
                if (triangle.C < 0)
                {
                    return false;
                }
                else if (triangle.A >= vertexCount)
                {
                    return false;
                }
                else if (triangle.B >= vertexCount)
                {
                    return false;
                }
                else if (triangle.C >= vertexCount)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Private wrapper record that associates a vertex in this mesh with its position,
        /// for sorting in the Sort call.
        /// </summary>
        class VertexAndIndex
        {
            public readonly int Index;
            public readonly Vector3 Position;

            public VertexAndIndex(Vector3 position, int index)
            {
                this.Index = index;
                this.Position = position;
            }
        }

        /// <summary>
        /// Simple record class to deal with the many possible representations of coincident-but-
        /// bitwise-different vertices and triangles for seeking purposes.
        /// </summary>
        class Canonicalizer : IComparer<VertexAndIndex>, IComparer<IndexedTriangle>
        {
            /// <summary>
            /// Sort places the minimum first, so less than for x, less than for y and then less
            /// than for z.
            /// </summary>
            public int Compare(VertexAndIndex x, VertexAndIndex y)
            {
                if (Smidgen.Within00005.Equals(x.Position.X, y.Position.X))
                {
                    if (Smidgen.Within00005.Equals(x.Position.Y, y.Position.Y))
                    {
                        if (Smidgen.Within00005.Equals(x.Position.Z, y.Position.Z))
                        {
                            return 0;
                        }
                        else if (x.Position.Z < y.Position.Z)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if (x.Position.Y < y.Position.Y)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (x.Position.X < y.Position.X)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }


            /// <summary>
            /// Sort order on triangles makes them increasing in positions 1, 2 and 3 in turn.
            /// </summary>
            public int Compare(IndexedTriangle x, IndexedTriangle y)
            {
                if (x.A == y.A)
                {
                    if (x.B == y.B)
                    {
                        if (x.C == y.C)
                        {
                            return 0;
                        }
                        else if (x.C < y.C)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if (x.B < y.B)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (x.A < y.A)
                {
                    return -1;
                }
                else 
                {
                    return 1;
                }
            }
        }

    }
}
