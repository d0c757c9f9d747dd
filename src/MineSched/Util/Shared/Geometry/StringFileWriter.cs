namespace MineSched.Util.Shared.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using MineSched.Maths;
    using MineSched.Util.Geometry;
    using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

    using SharedGeometryModelWrapper;

    /// <summary>
    /// Collects strings (polylines with point descriptions D1, D2, ...) in a data set of its own
    /// and saves them as a string file or into a GEMS workspace. The sibling of StringFileReader.
    /// </summary>
    public class StringFileWriter : IDisposable
    {
        private DataSetHelper _dataSetHelper;

        private readonly bool _useUniqueStringIds;

        private int _uniqueStringId;

        public StringFileWriter(string dataSetName)
        {
            GeometryModelManager.Initialize();

            _dataSetHelper = DataSetManager.GetDataSet(dataSetName, true);
            _dataSetHelper.TransactionLimit = 1;
        }

        /// <summary>
        /// With useUniqueStringIds the strings are numbered 1, 2, 3 ... in the order added, and
        /// the ids given are ignored.
        /// </summary>
        public StringFileWriter(string dataSetName, bool useUniqueStringIds)
            : this(dataSetName)
        {
            _useUniqueStringIds = useUniqueStringIds;
        }

        /// <summary>
        /// Writes every polyline group of the layer as a string of that id, one segment per
        /// polyline; without a type the Dratato string format is used.
        /// </summary>
        public static void Save(Layer layer, string filename, GeometrySourceTypeInfo typeInfo = null)
        {
            using (var writer = new StringFileWriter("layerwriter"))
            {
                foreach (var group in layer.PolylineGroups)
                {
                    writer.AddString(group.Key, group.Value.Polylines);
                }

                writer.Save(filename, typeInfo);
            }
        }

        /// <summary>
        /// Adds one string whose single segment runs through the points. The first point carries
        /// the descriptions, followed by the extra ones.
        /// </summary>
        public StringHelper AddString(int stringId, IEnumerable<Vector3> points, List<string> pointDescriptions = null, string[] extraInfos = null)
        {
            var stringHelper = _dataSetHelper.CreateString(NextStringId(stringId));
            var segmentHelper = stringHelper.CreateSegment();

            var descriptions = (pointDescriptions ?? new List<string>()).Concat(extraInfos ?? new string[0]).ToList();
            bool first = true;
            foreach (var point in points)
            {
                var pointHelper = segmentHelper.CreatePoint(point.X, point.Y, point.Z);
                if (first && descriptions.Count > 0)
                {
                    pointHelper.Descriptions = descriptions;
                }

                first = false;
            }

            return stringHelper;
        }

        /// <summary>
        /// Adds one string with a segment per polyline; every point keeps its own descriptions.
        /// </summary>
        public StringHelper AddString(int stringId, IEnumerable<Polyline> polylines)
        {
            var stringHelper = _dataSetHelper.CreateString(NextStringId(stringId));
            foreach (var polyline in polylines)
            {
                var segmentHelper = stringHelper.CreateSegment();
                foreach (var point in polyline.Points)
                {
                    segmentHelper.CreatePoint(point.X, point.Y, point.Z).Descriptions = GetPointDescriptions(point);
                }
            }

            return stringHelper;
        }

        /// <summary>
        /// The point's D1, D2, ... attributes in order, up to the last one it has; missing ones in
        /// between are empty.
        /// </summary>
        public List<string> GetPointDescriptions(Point3D point)
        {
            int last = point.Attributes.Keys
                .Select(key => key.StartsWith("D", StringComparison.Ordinal) && int.TryParse(key.Substring(1), out int number) ? number : 0)
                .DefaultIfEmpty(0)
                .Max();

            return Enumerable.Range(1, last).Select(number => point["D" + number] ?? string.Empty).ToList();
        }

        /// <summary>
        /// Saves in the type's format, adding its extension to a name without one.
        /// </summary>
        public bool Save(string filename, GeometrySourceTypeInfo typeInfo)
        {
            var targetFormat = typeInfo ?? GeometrySourceTypeInfoManager.DratatoStringFileTypeInfo;

            if (!Path.HasExtension(filename) && targetFormat is GeometryFileTypeInfo)
            {
                filename = Path.ChangeExtension(filename, ((GeometryFileTypeInfo)targetFormat).Extension);
            }

            return _dataSetHelper.Save(filename, targetFormat);
        }

        /// <summary>
        /// Saves the strings into the GEMS workspace at workspaceUrl.
        /// </summary>
        public bool SaveGems(string workspaceUrl)
        {
            var saveParameters = new Dictionary<string, string>
                                     {
                                         { "binary", "off" },
                                         { "descriptions", "on" },
                                         { "location", "GEMS" },
                                         { "_DATE", DateTime.Now.ToString("dd-MMM-yyyy") },
                                         { "_DESC", "" },
                                         { "styles_filename", "SSI_STYLES:styles.ssi" }
                                     };

            return _dataSetHelper.SaveDataSet(workspaceUrl, saveParameters, SharedGeometryModelWrapper.GeometryDataType.StringType);
        }

        public void Dispose()
        {
            if (_dataSetHelper != null)
            {
                DataSetManager.RemoveDataSet(_dataSetHelper);
                _dataSetHelper.Dispose();
                _dataSetHelper = null;
            }
        }

        private int NextStringId(int stringId)
        {
            return _useUniqueStringIds ? ++_uniqueStringId : stringId;
        }
    }
}
