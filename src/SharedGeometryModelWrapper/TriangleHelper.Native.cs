/*
 * Wraps a SADM.Triangle behind the handle in _ptr. Every property resolves that handle through
 * Data, so reads and writes go straight to the native triangle, and the finalizer calls
 * Dispose(false).
 */
using System;
using System.Windows.Media.Media3D;

namespace SharedGeometryModelWrapper
{
    public partial class TriangleHelper
    {
        internal unsafe TriangleHelper(SADM.Triangle triangle)
        {
            _ptr = SADM.Handles.New<SADM.TriangleHelper>(triangle);
        }

        ~TriangleHelper()
        {
            Dispose(false);
        }

        internal unsafe SADM.Triangle Data
        {
            get { return SADM.Handles.Target<SADM.Triangle>(_ptr); }
        }

        public Tuple<Point3D, Point3D, Point3D> Vertices
        {
            get
            {
                var triangle = Data;
                // The vertices are copied into new Point3D values, so the tuple is a snapshot;
                // moving a vertex afterwards does not change it.
                return Tuple.Create(new Point3D(triangle.A.X, triangle.A.Y, triangle.A.Z),
                                    new Point3D(triangle.B.X, triangle.B.Y, triangle.B.Z),
                                    new Point3D(triangle.C.X, triangle.C.Y, triangle.C.Z));
            }
        }

        public string Description
        {
            get { return Data.Description; }
            set { Data.Description = value; }
        }
    }
}
