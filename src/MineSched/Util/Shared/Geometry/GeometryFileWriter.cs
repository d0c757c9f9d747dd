namespace MineSched.Util.Shared.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using MineSched.Maths;
    using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

    using SharedGeometryModelWrapper;

    /// <summary>
    /// Geometry file writer is used to create and save triangle mesh into .DTM file
    /// </summary>
    public class GeometryFileWriter : IDisposable
    {
        /// <summary>
        /// Flag used to distinguish the first call from subsequent calls to Dispose.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Data set helper instance for writing the geometry.
        /// </summary>
        private DataSetHelper _dataSetHelper;

        /// <summary>
        /// Flag indicating whether to use unique string and triobject ID
        /// </summary>
        private readonly bool _useUniqueStringAndTriobjectIds;

        /// <summary>
        /// Used to generate unique string and triobject IDs
        /// </summary>
        private int _uniqueStringAndTriobjectId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryFileWriter"/> class.
        /// </summary>
        /// <param name="dataSetName">
        /// The data set name.
        /// </param>
        public GeometryFileWriter(string dataSetName)
        {
            GeometryModelManager.Initialize();

           // This writer owns its data set alone, with no reference counting, and Dispose removes
           // it from the manager.
           _dataSetHelper = DataSetManager.GetDataSet(dataSetName, true);
            _dataSetHelper.TransactionLimit = 1;
            _useUniqueStringAndTriobjectIds = false;
            _uniqueStringAndTriobjectId = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryFileWriter"/> class.
        /// </summary>
        /// <param name="dataSetName">
        /// The data set name.
        /// </param>
        /// <param name="useUniqueStringAndTriobjectIds">
        /// The use Unique String And Triobject Ids.
        /// </param>
        public GeometryFileWriter(string dataSetName, bool useUniqueStringAndTriobjectIds)
            : this(dataSetName)
        {
            // The chained constructor runs first, so the data set already exists when the flag is
            // set.
            this._useUniqueStringAndTriobjectIds = useUniqueStringAndTriobjectIds;
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose The Writer.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Set before the release, so a second Dispose call, or the finalizer after one, does
            // nothing.
            _disposed = true;

            if (disposing && _dataSetHelper != null)
            {
                DataSetManager.RemoveDataSet(_dataSetHelper);
                _dataSetHelper.Dispose();
                _dataSetHelper = null;
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~GeometryFileWriter()
        {
            // Passing false leaves the data set alone; only an explicit Dispose releases it.
            Dispose(false);
        }

        /// <summary>
        /// Adds a new mesh to the DataSetHelper geometry.  Mesh is scalar disaplaced using the specified parameters.
        /// </summary>
        /// <param name="mesh">
        /// Mesh to add.
        /// </param>
        /// <param name="stringAndTriobjectId">
        /// Object and String name.
        /// </param>
        /// <param name="trisolationNumber">
        /// Trisolation number on the Object.
        /// </param>
        /// <param name="stringDescriptionFields">
        /// Description fields.
        /// </param>
        /// <param name="dtmDescription">
        /// Description of the DTM.
        /// </param>
        /// <returns>
        /// The <see cref="TriobjectHelper"/>.
        /// </returns>
        public TriobjectHelper AddSolid(
            TriangleMesh mesh,
            int? stringAndTriobjectId,
            int trisolationNumber,
            string[] stringDescriptionFields,
            string dtmDescription)
        {
            if (_useUniqueStringAndTriobjectIds)
            {
                // Postfix increment: the caller's id is ignored and successive calls get 0, 1, 2,
                // and so on.
                stringAndTriobjectId = _uniqueStringAndTriobjectId++;
            }

            var triObjectHelper = _dataSetHelper.CreateTriobject(stringAndTriobjectId.ToString());
            var trisolationHelper = triObjectHelper.CreateTrisolation(
                trisolationNumber.ToString(NumberFormatInfo.InvariantInfo));
            // The string takes the same number as the triobject, so the two can be matched by ID.
            var stringHelper = _dataSetHelper.CreateString(stringAndTriobjectId);
            var segmentHelper = stringHelper.CreateSegment();

            // The fields are copied into a list because the point descriptions take a list.
            var stringDescriptionFieldsList = stringDescriptionFields != null
                                                  ? stringDescriptionFields.ToList()
                                                  : null;

            var points = new List<PointHelper>(
                mesh.Points.Select(
                    meshPoint => segmentHelper.CreatePoint(meshPoint.X, meshPoint.Y, meshPoint.Z)));
            // An empty mesh still creates the triobject and trisolation, but with no triangles and
            // no descriptions.
            if (points.Count > 0)
            {
                // add string and segment level descriptions to first point description only
                points[0].Descriptions = stringDescriptionFieldsList;

                foreach (var triangle in mesh.Triangles)
                {
                    // Note: Datamine requires wound triangles and points not indexes to correctly compute normals.
                    // The winding is reversed because the target uses inward facing normals.
                    var newTriangle = trisolationHelper.CreateTriangle(points[triangle.C], points[triangle.B], points[triangle.A]);
                    // A null or empty description leaves each triangle's description unset.
                    if (!string.IsNullOrEmpty(dtmDescription))
                    {
                        newTriangle.Description = dtmDescription;
                    }
                }
            }

            return triObjectHelper;
        }

        /// <summary>
        /// Saves the given geom file in the typeInfo format
        /// </summary>
        /// <param name="filename">
        /// Filename to save
        /// </param>
        /// <param name="typeInfo">
        /// The type info that helps write the correct output format.  If null, DTM is assumed.
        /// </param>
        public bool Save(string filename, GeometrySourceTypeInfo typeInfo)
        {
            var targetFormat = typeInfo ?? GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo;

            // if no extension provided, add the extension for this file format
            if (!Path.HasExtension(filename) && typeInfo is GeometryFileTypeInfo)
            {
                // The extension is added only when the caller passed a GeometryFileTypeInfo; a
                // null typeInfo saves in the default format with the name unchanged.
                filename = Path.ChangeExtension(filename, ((GeometryFileTypeInfo)targetFormat).Extension);
            }

            return _dataSetHelper.Save(filename, targetFormat);
        }

        /// <summary>
        /// Save geom file with GEMS workspace Url defined
        /// </summary>
        /// <param name="workspaceUrl">
        /// The workspace url for GEMS.
        /// </param>
        public bool SaveGems(string workspaceUrl)
        {
            // These are the same save parameters the reader uses, except that location is fixed
            // rather than taken from a file name.
            var saveParameters = new Dictionary<string, string>
                                     {
                                         { "binary", "off" },
                                         { "descriptions", "on" },
                                         { "location", "GEMS" },
                                         { "_DATE", DateTime.Now.ToString("dd-MMM-yyyy") },
                                         { "_DESC", "" },
                                         { "styles_filename", "SSI_STYLES:styles.ssi" }
                                     };

            return _dataSetHelper.SaveDataSet(
                workspaceUrl,
                saveParameters,
                SharedGeometryModelWrapper.GeometryDataType.SurfaceType);
        }
    }
}
