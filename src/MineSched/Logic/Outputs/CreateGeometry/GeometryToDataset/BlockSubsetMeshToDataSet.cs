/*
 * Writes each incoming block-subset mesh into a named geometry dataset as a segment of points and,
 * when enabled, as a trisolation of triangles. The grouping id of each place names both the string
 * and the triobject that receive it, so places sharing an id accumulate segments and trisolations
 * under the same objects. Optional visitors get each new segment and trisolation once per name
 * pair until OnCompleted clears the visited sets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;
using SharedGeometryModelWrapper;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset
{
    /// <summary>
    /// This Class converts a Mesh into TriGeometry DataSet
    /// </summary>
    public class BlockSubsetMeshToDataSet : IObserver<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>>
    {
        public readonly BlockSubsetMeshToDataSetOptions Options;

        /// <summary>
        /// Called with the place, string and segment after the segment's points are created; may be
        /// null.
        /// </summary>
        private readonly Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor;
        /// <summary>
        /// Called with the place, triobject and trisolation before its triangles are created; may
        /// be null.
        /// </summary>
        private readonly Action<IBlockSubsetInPeriod, TriobjectHelper, TrisolationHelper> trisolationVisitor;

        public readonly DataSetHelper DataSet;
        /// <summary>
        /// Holds the (string name, segment index) keys already passed to the segment visitor; the
        /// trisolation set below holds (triobject name, trisolation name) keys.
        /// </summary>
        private readonly HashSet<Tuple<string, string>> visitedSegments = new HashSet<Tuple<string, string>>();
        private readonly HashSet<Tuple<string, string>> visitedTrisolations = new HashSet<Tuple<string, string>>();

        public BlockSubsetMeshToDataSet(BlockSubsetMeshToDataSetOptions options,
            Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor = null,
            Action<IBlockSubsetInPeriod, TriobjectHelper, TrisolationHelper> trisolationVisitor = null)
        {
            Options = options;

            GeometryModelManager.Initialize();

            // Fetching, removing and fetching again with the create flag leaves DataSet as the
            // dataset obtained after any earlier one of that name was removed.
            DataSet = DataSetManager.GetDataSet(options.DataSetName, true);
            DataSetManager.RemoveDataSet(DataSet);
            DataSet = DataSetManager.GetDataSet(options.DataSetName, true);

            DataSet.TransactionLimit = 1;

            this.segmentVisitor = segmentVisitor;
            this.trisolationVisitor = trisolationVisitor;
        }

        public void OnNext(IPlaceOfWorkAndMesh<IBlockSubsetInPeriod> value)
        {
            AddMeshToDataSet(Options.GroupingMethod.GetGroupingId(value.Place), value);
        }
        public void OnError(Exception error)
        {
        }
        public void OnCompleted()
        {
            visitedSegments.Clear();
            visitedTrisolations.Clear();
        }

        private void AddMeshToDataSet(int stringAndTriobjectId, IPlaceOfWorkAndMesh<IBlockSubsetInPeriod> value)
        {
            if (value.Mesh.Points.Count > 0)
            {
                // Strings are matched by the id written with invariant formatting, so id 12 finds
                // a string named "12".
                var str = DataSet.Strings.FirstOrDefault(s => s.Name == stringAndTriobjectId.ToString(NumberFormatInfo.InvariantInfo));
                if (str == null)
                {
                    str = DataSet.CreateString(stringAndTriobjectId);
                }

                // Taken before CreateSegment, so it is the new segment's zero-based position: with
                // two existing segments segId is 2.
                int segId = str.Segments.Count();
                var seg = str.CreateSegment();

                // The list forces creation of every point in mesh order, so movedMeshPoints[i]
                // matches Mesh.Points[i] and the triangles' A, B, C indices can address it.
                var movedMeshPoints = new List<PointHelper>(value.Mesh.Points.Select(meshPoint =>
                                                                                         seg.CreatePoint(meshPoint.X,
                                                                                                         meshPoint.Y,
                                                                                                         meshPoint.Z)));

                VisitSegment(value.Place, str, seg, segId);

                // Create the Triangulations if required
                if (Options.IsTriangulationCreationEnabled)
                {
                    var obj = DataSet.Triobjects.FirstOrDefault(s => s.Name == stringAndTriobjectId.ToString(NumberFormatInfo.InvariantInfo));
                    if (obj == null)
                    {
                        obj = DataSet.CreateTriobject(stringAndTriobjectId.ToString(NumberFormatInfo.InvariantInfo));
                    }

                    // Trisolation names count from 1: a triobject with no trisolations gets "1".
                    int tri = obj.Trisolations.Count() + 1;
                    var trisol = obj.CreateTrisolation(tri.ToString(NumberFormatInfo.InvariantInfo));

                    VisitTrisolation(value.Place, obj, trisol);

                    foreach (IndexedTriangle triangle in value.Mesh.Triangles)
                    {
                        // Vertices are passed as C, B, A, reversing each triangle's order relative
                        // to the mesh.
                        trisol.CreateTriangle(movedMeshPoints[triangle.C], movedMeshPoints[triangle.B],
                                              movedMeshPoints[triangle.A]);
                    }
                }
            }
        }

        private void VisitSegment(IBlockSubsetInPeriod value, StringHelper str, SegmentHelper seg, int segId)
        {
            if (segmentVisitor != null && !visitedSegments.Contains(Tuple.Create(str.Name, segId.ToString(CultureInfo.InvariantCulture))))
            {
                segmentVisitor(value, str, seg);
                visitedSegments.Add(Tuple.Create(str.Name, segId.ToString(CultureInfo.InvariantCulture)));
            }
        }

        private void VisitTrisolation(IBlockSubsetInPeriod value, TriobjectHelper triobject, TrisolationHelper trisolation)
        {
            if (trisolationVisitor != null && !visitedTrisolations.Contains(Tuple.Create(triobject.Name, trisolation.Name)))
            {
                trisolationVisitor(value, triobject, trisolation);
                visitedTrisolations.Add(Tuple.Create(triobject.Name, trisolation.Name));
            }
        }


    }

}
