/*
 * Writes each incoming block-subset polygon into a named geometry dataset as one new segment of
 * points, under a string named by the place's grouping id. Empty polygons are skipped and no
 * triangles are written. The optional segment visitor runs once per (string name, segment index)
 * until OnCompleted clears that record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryToDataset
{
    public class BlockSubsetPolygon2DToDataSet : IObserver<IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod>>
    {
        public readonly BlockSubsetPolygon2DToDataSetOptions Options;

        public readonly DataSetHelper DataSet;
        private readonly Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor;


        private readonly HashSet<Tuple<string, string>> visitedSegments = new HashSet<Tuple<string, string>>();
        public BlockSubsetPolygon2DToDataSet(BlockSubsetPolygon2DToDataSetOptions options, Action<IBlockSubsetInPeriod, StringHelper, SegmentHelper> segmentVisitor = null)
        {
            Options = options;

            GeometryModelManager.Initialize();

            // The dataset is fetched, removed and fetched again with the create flag, and the
            // later helper is the one kept.
            DataSet = DataSetManager.GetDataSet(options.DataSetName, true);
            DataSetManager.RemoveDataSet(DataSet);
            DataSet = DataSetManager.GetDataSet(options.DataSetName, true);

            DataSet.TransactionLimit = 1;

            this.segmentVisitor = segmentVisitor;
        }

        public void OnNext(IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod> value)
        {
            AddMeshToDataSet(Options.GroupingMethod.GetGroupingId(value.Place), value);
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
            visitedSegments.Clear();
        }

        private void AddMeshToDataSet(int stringAndTriobjectId, IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod> value)
        {
            if (value.Polygon.Any())
            {
                var str = DataSet.Strings.FirstOrDefault(s => s.Name == stringAndTriobjectId.ToString(NumberFormatInfo.InvariantInfo));
                if (str == null)
                {
                    str = DataSet.CreateString(stringAndTriobjectId);
                }

                // Counted before CreateSegment, so it is the new segment's zero-based position,
                // e.g. 0 for a string's first polygon.
                int segId = str.Segments.Count();
                var seg = str.CreateSegment();

                // Unlike the mesh writer, the visitor sees the segment before any polygon points
                // are added to it.
                VisitSegment(value.Place, str, seg, segId);

                // Each polygon vertex becomes a segment point with its own X, Y and Z, in
                // enumeration order.
                foreach (var point in value.Polygon)
                {
                    seg.CreatePoint(point.X, point.Y, point.Z);
                }
            }
        }


        private void VisitSegment(IBlockSubsetInPeriod value, StringHelper str, SegmentHelper seg, int segId)
        {
            if (segmentVisitor != null && !visitedSegments.Contains (Tuple.Create(str.Name, segId.ToString(CultureInfo.InvariantCulture))))
            {
                segmentVisitor(value, str, seg);
                visitedSegments.Add(Tuple.Create(str.Name, segId.ToString(CultureInfo.InvariantCulture)));
            }
        }
    }
}
