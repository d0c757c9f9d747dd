/*
 * Wraps a SADM.Trisolation through two handles: _ptr for the geometry and _tagDataObject for its
 * attribute tables, which TagDataObject handles. Triangles follows the same lazy-list pattern as
 * the other helpers, and CreateTriangle adds to both the native and the cached list. The
 * validation methods wrap the native lists of failing triangles into new TriangleHelper lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// One trisolation (a set of triangles) of a triobject, with its attribute tables through
    /// <see cref="TagDataObject"/> and the model's solid and surface checks.
    /// </summary>
    public unsafe class TrisolationHelper : TagDataObject
    {
        /// <summary>
        /// This is the handle to the native trisolation. Every property reads through Data, so no
        /// copy of the geometry is kept here.
        /// </summary>
        internal SADM.TrisolationHelper* _ptr;
        private List<TriangleHelper> _triangles;

        internal TrisolationHelper(SADM.Trisolation trisolation)
        {
            _ptr = SADM.Handles.New<SADM.TrisolationHelper>(trisolation);
            // The tag handle points at the trisolation's own Tags, so edits made through
            // TagDataObject change this trisolation.
            _tagDataObject = SADM.Handles.New<SADM.TagDataObject>(trisolation.Tags);
        }

        internal SADM.Trisolation Data
        {
            get { return SADM.Handles.Target<SADM.Trisolation>(_ptr); }
        }

        public string Name
        {
            get { return Data.Name; }
        }

        public List<TriangleHelper> Triangles
        {
            get { return _triangles ?? (_triangles = Data.Triangles.Select(t => new TriangleHelper(t)).ToList()); }
        }

        public TriangleHelper CreateTriangle(PointHelper point1, PointHelper point2, PointHelper point3)
        {
            var triangle = new SADM.Triangle { A = point1.Data, B = point2.Data, C = point3.Data };
            Data.Triangles.Add(triangle);
            var helper = new TriangleHelper(triangle);
            if (_triangles != null)
            {
                _triangles.Add(helper);
            }
            return helper;
        }

        public bool IsValid
        {
            get { return Data.IsValid; }
        }

        public bool IsClosed
        {
            get { return Data.IsClosed; }
        }

        public bool IsLegitimateDTM
        {
            get { return Data.IsLegitimateDTM; }
        }

        public SolidValidationResults GetSolidValidationResults()
        {
            var trisolation = Data;
            // Each call reads the checks again and wraps new helpers, so two calls give distinct
            // helper objects even for the same triangle.
            return new SolidValidationResults
            {
                Holes = Wrap(trisolation.Holes),
                Duplicates = Wrap(trisolation.Duplicates),
                InvalidEdges = Wrap(trisolation.InvalidEdges),
                SelfIntersections = Wrap(trisolation.SelfIntersections)
            };
        }

        public SurfaceValidationResults GetSurfaceValidationResults()
        {
            return new SurfaceValidationResults { FoldBacks = Wrap(Data.FoldBacks) };
        }

        /// <summary>
        /// ToList creates the helpers, and their handles, at once, so enumerating the result does
        /// not wrap the triangles again.
        /// </summary>
        private static IList<TriangleHelper> Wrap(IEnumerable<SADM.Triangle> triangles)
        {
            return triangles.Select(t => new TriangleHelper(t)).ToList();
        }
    }

    /// <summary>
    /// The triangles of a trisolation that fail each solid check.
    /// </summary>
    public class SolidValidationResults
    {
        public IList<TriangleHelper> Holes { get; internal set; }
        public IList<TriangleHelper> Duplicates { get; internal set; }
        public IList<TriangleHelper> InvalidEdges { get; internal set; }
        public IList<TriangleHelper> SelfIntersections { get; internal set; }
    }

    /// <summary>
    /// The triangles of a trisolation that fold back, seen as a surface.
    /// </summary>
    public class SurfaceValidationResults
    {
        public IList<TriangleHelper> FoldBacks { get; internal set; }
    }
}
