namespace MineSched.Util.Shared.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using MineSched.Maths;
    using MineSched.Util.Geometry;
    using MineSched.Util.Properties;
    using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

    using SharedGeometryModelWrapper;

    /// <summary>
    /// Geometry File Reader used for reading Dratato Dtm File
    /// </summary>
    public class GeometryFileReader : IDisposable
    {
        // This class uses a reference counting scheme so that the same geometry file can be open twice (by a reader and a writer, for example).  The first
        // step of the initialization code is to check the reference map, so that the geometry source is only open once.

        /// <summary>
        /// The geometry source being read.
        /// </summary>
        private readonly IGeometrySource _geometrySource;

        /// <summary>
        /// Helper class for reading the geometry.
        /// </summary>
        private readonly DataSetHelper _dataSetHelper;

        /// <summary>
        /// Whether this reader has already released its reference.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// A Dictionary for the geometry sources with reference count.
        /// </summary>
        private static Dictionary<string, DataSetHelperReference> _openGeometrySources;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryFileReader"/> class.
        /// </summary>
        /// <param name="geometrySource">
        /// The geometry Source.
        /// </param>
        /// <param name="handleErrors">
        /// The handle Errors.
        /// </param>
        public GeometryFileReader(IGeometrySource geometrySource, bool handleErrors = true)
        {
            // Each constructed reader takes one reference on the shared data set for its source,
            // so each reader must be disposed once for the count to reach zero.
            _geometrySource = geometrySource;
            _dataSetHelper = OpenGeometrySource(_geometrySource, handleErrors);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~GeometryFileReader()
        {
            // Passing false skips the release, so a reader collected without Dispose leaves its
            // reference counted and the shared data set stays open.
            Dispose(false);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Dispose flag</param>
        public void Dispose(bool disposing)
        {
            if (disposing && _dataSetHelper != null && !_disposed)
            {
                _disposed = true;
                // The release goes through the source key rather than the helper, so it reaches
                // the same shared entry every other reader of this source uses.
                CloseGeometrySource(_geometrySource);
            }
        }

        /// <summary>
        /// Dispose The Reader.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the data set helper.
        /// </summary>
        public DataSetHelper DataSetHelper
        {
            get
            {
                return _dataSetHelper;
            }
        }


        /// <summary>
        /// Gets geometry file key based on absolute path serialized value
        /// </summary>
        /// <param name="geometrySource">
        /// The geometry Source.
        /// </param>
        /// <returns>
        /// The key <see cref="string"/>.
        /// </returns>
        private static string GetKey(IGeometrySource geometrySource)
        {
            // Open and close must derive the key the same way; a key mismatch on close would miss
            // the entry and the count would never drop.
            return GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource);
        }

        /// <summary>
        /// Gets open geometry sources (dratatoDtmFiles)
        /// </summary>
        private static Dictionary<string, DataSetHelperReference> OpenGeometrySources
        {
            get
            {
                // Created on first use and static, so every reader in the process shares one map.
                return _openGeometrySources ??
                       (_openGeometrySources = new Dictionary<string, DataSetHelperReference>());
            }
        }

        /// <summary>
        /// Open geometry source for reading geometry
        /// </summary>
        /// <param name="geometrySource">
        /// The geometry Source.
        /// </param>
        /// <param name="handleErrors">
        /// Flag indicating whether to handle exception
        /// </param>
        /// <returns>
        /// The <see cref="DataSetHelper"/>.
        /// </returns>
        /// <exception cref="Exception">
        /// Throws exception if handle error set to false
        /// </exception>
        private static DataSetHelper OpenGeometrySource(IGeometrySource geometrySource, bool handleErrors)
        {
            var key = GetKey(geometrySource);

            // this geometry source might already be open - check this first
            DataSetHelperReference dataSetHelperReference;
            // For a source that is already open, the count rises and the loaded helper is returned
            // as is; this call's handleErrors and filters are not applied, because only the first
            // opener loads.
            if (OpenGeometrySources.TryGetValue(key, out dataSetHelperReference))
            {
                dataSetHelperReference.ReferenceCount += 1;
                return dataSetHelperReference.DataSetHelper;
            }

            GeometryModelManager.Initialize();

            var dataSetHelper = DataSetManager.GetDataSet(
                GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource),
                true);
            dataSetHelper.TransactionLimit = 1;
            try
            {
                // The using block ends the message capture even when Load throws.
                using (GeometryModelManager.CaptureMessages())
                {
                    dataSetHelper.Load(geometrySource.FinalAddress, geometrySource.Filters);
                }
            }
            catch (Exception ex)
            {
                // When errors are handled the failure is only logged, and the helper is still
                // registered and returned below, so later readers of the same key share it without
                // a reload.
                if (handleErrors)
                {
                    MSLog.Error(
                        Resources.GeometryFileReader_Error_Title,
                        Resources.GeometryFileReader_Error_Header,
                        ex.Message);
                }
                else
                {
                    // On this path nothing is registered, so a later open of the same key starts a
                    // fresh load.
                    throw ex;
                }
            }

            // The key was checked absent above, so Add cannot hit a duplicate here.
            OpenGeometrySources.Add(key, new DataSetHelperReference { DataSetHelper = dataSetHelper, ReferenceCount = 1 });
            return dataSetHelper;
        }

        /// <summary>
        /// Stops reading the given geometry source.
        /// </summary>
        /// <param name="geometrySource">
        /// The geometry Source.
        /// </param>
        private static void CloseGeometrySource(IGeometrySource geometrySource)
        {
            var key = GetKey(geometrySource);
            DataSetHelperReference dataSetHelperReference;
            // Closing a source that is not open, or is already fully closed, does nothing.
            if (!OpenGeometrySources.TryGetValue(key, out dataSetHelperReference))
            {
                return;
            }

            // Entries start at 1 and are removed when they reach 0, so the unsigned count is at
            // least 1 here and cannot wrap.
            dataSetHelperReference.ReferenceCount--;
            if (dataSetHelperReference.ReferenceCount != 0)
            {
                return;
            }

            // On the last reference the helper is unregistered and disposed, and the key is
            // removed, so the next open reloads from the source.
            DataSetManager.RemoveDataSet(dataSetHelperReference.DataSetHelper);
            dataSetHelperReference.DataSetHelper.Dispose();
            OpenGeometrySources.Remove(key);
        }

        /// <summary>
        /// Saves current data to geometry source
        /// </summary>
        /// <param name="geometryDataType">
        /// The geometry Data Type.
        /// </param>
        public void SaveChanges(SharedGeometryModelWrapper.GeometryDataType geometryDataType)
        {
            // "location" is the file name without folder or extension, e.g. "pit/stage2.dtm" gives
            // "stage2"; the date uses the current culture's month abbreviation because no culture
            // is given.
            var saveParameters = new Dictionary<string, string>
                                     {
                                         { "binary", "off" },
                                         { "descriptions", "on" },
                                         { "location", Path.GetFileNameWithoutExtension(_geometrySource.RelativeAddress) },
                                         { "_DATE", DateTime.Now.ToString("dd-MMM-yyyy") },
                                         { "_DESC", "" },
                                         { "styles_filename", "SSI_STYLES:styles.ssi" }
                                     };

            _dataSetHelper.SaveDataSet(_geometrySource.FinalAddress, saveParameters, geometryDataType);
        }

        /// <summary>
        /// Reads the objects list from the source geometry
        /// </summary>
        /// <returns>
        /// The <see cref="List{Int32}"/>.
        /// </returns>
        public List<int> ReadObjectsList()
        {
            var objectsList = new List<int>();
            int objectId;
            foreach (var triobject in _dataSetHelper.Triobjects)
            {
                // Triobject names must be integer text: Convert.ToInt32 throws FormatException for
                // other text and returns 0 for a null name.
                objectId = Convert.ToInt32(triobject.Name);
                objectsList.Add(objectId);
            }
            return objectsList;
        }

        /// <summary>
        /// Gets a value indicating whether geometry has trisolations
        /// </summary>
        public bool HasTrisolations
        {
            get
            {
                // Needs at least one trisolation somewhere; an empty data set gives false.
                return _dataSetHelper.Triobjects.Any(t => t.Trisolations.Any());
            }
        }

        /// <summary>
        /// Returns true if all objects and all of their trisolations are valid and closed.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if all object and all of its trisolations are valid and closed; otherwise, <c>false</c>.
        /// </returns>
        public bool ValidateSolids()
        {
            // All is true on empty sequences, so a data set with no objects or no trisolations
            // passes.
            return _dataSetHelper.Triobjects.All(a => a.Trisolations.All(aa => aa.IsValid && aa.IsClosed));
        }

        /// <summary>
        /// Returns true if all the provided objects and their trisolations are valid and closed.
        /// </summary>
        /// <param name="objectRange">
        /// Null or empty to search all strings.
        /// </param>
        /// <param name="trisolationRange">
        /// Null or empty to search all trisolations.
        /// </param>
        /// <returns>
        ///  <c>true</c> if all the provided objects and their trisolations are valid and closed; otherwise, <c>false</c>.
        /// </returns>
        public bool ValidateSolids(IEnumerable<int> objectRange, IEnumerable<int> trisolationRange)
        {
            // Ids match names by their decimal text, ignoring case: 7 matches "7" but not "007".
            // An empty range means all objects, not none.
            var objects = objectRange == null || objectRange.Count() == 0 ? _dataSetHelper.Triobjects : _dataSetHelper.Triobjects.Where(s => objectRange.Any(a => string.Equals(a.ToString(), s.Name, StringComparison.OrdinalIgnoreCase)));
            foreach (var triobject in objects)
            {
                // An object that holds none of the listed trisolations passes, because nothing is
                // left to check.
                var tsToScan = trisolationRange != null && trisolationRange.Any() ? triobject.Trisolations.Where(w => trisolationRange.Any(a => string.Equals(a.ToString(), w.Name, StringComparison.OrdinalIgnoreCase))) : triobject.Trisolations;
                if (!tsToScan.All(a => a.IsValid && a.IsClosed))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Saves the validation results to the DataSetHelper.  Solid objects will be checked for holes, duplicate faces, invalid edges and self intersections.  Surface objects
        /// will be checked for fold backs.  The new DataSet will be saved to the file provided.
        /// </summary>
        /// <param name="fileName">
        /// Filename to save the validation results to.
        /// </param>
        /// <param name="isSolid">
        /// Flag indicating whether to save the solid or surface validation results
        /// </param>
        /// <param name="targetFormat">
        /// Target format used for validation warnings
        /// </param>
        public bool SaveValidationResults(string fileName, bool isSolid, GeometryFileTypeInfo targetFormat)
        {
            var extension = targetFormat ?? GeometrySourceTypeInfoManager.DratatoDtmFileTypeInfo;
            if (!Path.HasExtension(fileName))
            {
                extension.EnsureExtension(fileName);
            }

            var validationDataSetHelper = GetDataSetHelperFromValidationResults(isSolid);
            return validationDataSetHelper.Save(fileName, targetFormat);
        }

        /// <summary>
        /// Gets validation results in geometry file as DataSetHelper
        /// </summary>
        /// <param name="isSolid">
        /// The is solid.
        /// </param>
        /// <returns>
        /// The <see cref="DataSetHelper"/>.
        /// </returns>
        private DataSetHelper GetDataSetHelperFromValidationResults(bool isSolid)
        {
            // Results go into a separate data set with one triobject, where each failing check
            // becomes a trisolation named after the check.
            DataSetManager.Cleanup();
            var dataSetHelper = DataSetManager.GetDataSet("MyDataset", true);
            dataSetHelper.TransactionLimit = 1;
            var triobjectHelper = dataSetHelper.CreateTriobject("MyTriobject");
            // String IDs start at 1 and advance only after a trisolation that produced faults, so
            // all checks of one trisolation share an ID; e.g. faults in the first and third
            // trisolations get IDs 1 and 2.
            var stringID = 1;
            foreach (var triobject in _dataSetHelper.Triobjects)
            {
                foreach (var triSolation in triobject.Trisolations)
                {
                    var validationResultsFound = false;
                    if (isSolid)
                    {
                        var currentValidationResults = triSolation.GetSolidValidationResults();

                        // Null or empty lists are skipped, so no empty trisolation is created for
                        // a check that found nothing.
                        if (currentValidationResults.Holes != null && currentValidationResults.Holes.Count > 0)
                        {
                            AddValidationResultsToTriobjectHelper(
                                dataSetHelper,
                                triobjectHelper,
                                currentValidationResults.Holes,
                                "Holes",
                                stringID);
                            validationResultsFound = true;
                        }

                        if (currentValidationResults.Duplicates != null && currentValidationResults.Duplicates.Count > 0)
                        {
                            AddValidationResultsToTriobjectHelper(
                                dataSetHelper,
                                triobjectHelper,
                                currentValidationResults.Duplicates,
                                "Duplicates",
                                stringID);
                            validationResultsFound = true;
                        }

                        if (currentValidationResults.InvalidEdges != null
                            && currentValidationResults.InvalidEdges.Count > 0)
                        {
                            AddValidationResultsToTriobjectHelper(
                                dataSetHelper,
                                triobjectHelper,
                                currentValidationResults.InvalidEdges,
                                "InvalidEdges",
                                stringID);
                            validationResultsFound = true;
                        }

                        if (currentValidationResults.SelfIntersections != null
                            && currentValidationResults.SelfIntersections.Count > 0)
                        {
                            AddValidationResultsToTriobjectHelper(
                                dataSetHelper,
                                triobjectHelper,
                                currentValidationResults.SelfIntersections,
                                "SelfIntersections",
                                stringID);
                            validationResultsFound = true;
                        }
                    }
                    else
                    {
                        var currentValidationResults = triSolation.GetSurfaceValidationResults();
                        if (currentValidationResults.FoldBacks != null && currentValidationResults.FoldBacks.Count > 0)
                        {
                            AddValidationResultsToTriobjectHelper(
                                dataSetHelper,
                                triobjectHelper,
                                currentValidationResults.FoldBacks,
                                "FoldBacks",
                                stringID);
                            validationResultsFound = true;
                        }
                    }

                    if (validationResultsFound)
                    {
                        stringID++;
                    }
                }
            }

            return dataSetHelper;
        }

        /// <summary>
        /// Adds validation results to the given data set helper and triobject helper.  Each TriangleHelper corresponds to a TrianlgeHelper in the new dataset.  This was done
        /// because Datamine does not expose a constructor that takes a list of triangles, only points.  We need to have a way to manipulate (select, move, and delete) these
        /// triangles in the ViewWindow because these triangles tell the user where the solid has failed to validate as a solid.
        /// </summary>
        /// <param name="dataSetHelper">
        /// The data Set Helper
        /// </param>
        /// <param name="triobjectHelper">
        /// The triobject Helper
        /// </param>
        /// <param name="invalidTriangles">
        /// The invalid Triangles
        /// </param>
        /// <param name="name">
        /// The name of the new trisolation
        /// </param>
        /// <param name="stringID">
        /// The seed for the new string name in Datamine.
        /// </param>
        private static void AddValidationResultsToTriobjectHelper(
            DataSetHelper dataSetHelper,
            TriobjectHelper triobjectHelper,
            IList<TriangleHelper> invalidTriangles,
            string name,
            int stringID)
        {
            var trisolationHelper = triobjectHelper.CreateTrisolation(name);

            var stringHelper = dataSetHelper.CreateString(stringID);
            // Triangles are built from points, so each vertex is added as a new point on one
            // segment; four faulty triangles add twelve points, with shared corners repeated.
            var segmentHelper = stringHelper.CreateSegment();

            foreach (var validationTriangle in invalidTriangles)
            {
                var point1 = segmentHelper.CreatePoint(validationTriangle.Vertices.Item1.X, validationTriangle.Vertices.Item1.Y, validationTriangle.Vertices.Item1.Z);
                var point2 = segmentHelper.CreatePoint(validationTriangle.Vertices.Item2.X, validationTriangle.Vertices.Item2.Y, validationTriangle.Vertices.Item2.Z);
                var point3 = segmentHelper.CreatePoint(validationTriangle.Vertices.Item3.X, validationTriangle.Vertices.Item3.Y, validationTriangle.Vertices.Item3.Z);

                var newTriangle = trisolationHelper.CreateTriangle(point1, point2, point3);
                // Each output triangle keeps the description of the fault it marks.
                newTriangle.Description = validationTriangle.Description;
            }
        }

        /// <summary>
        /// Returns true if the current mesh is legitimate in every trisolation
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the current mesh is surface and legitimate in every trisolation. Otherwise <c>false</c>
        /// </returns>
        public bool ValidateSurface()
        {
            // All is true on empty sequences, so a data set with no trisolations passes.
            return _dataSetHelper.Triobjects.All(a => a.Trisolations.All(aa => aa.IsLegitimateDTM));
        }

        /// <summary>
        /// Returns true if the current mesh is legitimate in given object and trisolation
        /// </summary>
        /// <param name="objectId">
        /// The object Id.
        /// </param>
        /// <param name="trisolationId">
        /// The trisolation Id.
        /// </param>
        /// <returns>
        ///  <c>true</c> if the current mesh is surface and legitimate in every trisolation. Otherwise <c>false</c>
        /// </returns>
        public bool ValidateSurface(int? objectId, int? trisolationId)
        {
            // A null id means all objects. An id that matches no object or trisolation gives true,
            // because the loop has nothing to reject.
            var objects = !objectId.HasValue ? _dataSetHelper.Triobjects : _dataSetHelper.Triobjects.Where(s => string.Equals(objectId.Value.ToString(), s.Name, StringComparison.OrdinalIgnoreCase));
            foreach (var triobject in objects)
            {
                var tsToScan = trisolationId.HasValue ? triobject.Trisolations.Where(w => string.Equals(trisolationId.Value.ToString(), w.Name, StringComparison.OrdinalIgnoreCase)) : triobject.Trisolations;
                if (!tsToScan.All(a => a.IsLegitimateDTM))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Gets the dratato point 3d.
        /// </summary>
        /// <param name="pointCache">
        /// The point Cache.
        /// </param>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// The <see cref="Point3D"/>.
        /// </returns>
        private static Point3D GetDratatoPoint3D(Dictionary<System.Windows.Media.Media3D.Point3D, Point3D> pointCache, System.Windows.Media.Media3D.Point3D point)
        {
            Point3D retPoint;
            // Vertices with equal coordinates map to one Point3D instance, so triangles that share
            // a corner share the object; matching is by exact value, so 1.0 and 1.0000001 stay
            // distinct.
            if (!pointCache.TryGetValue(point, out retPoint))
            {
                retPoint = new Point3D(point.X, point.Y, point.Z);
                pointCache.Add(point, retPoint);
            }

            return retPoint;
        }

        /// <summary>
        /// Read current geometry source to triangles
        /// </summary>
        /// <returns>
        /// The <see cref="Dictionary"/>.
        /// </returns>
        public Dictionary<int, Triangle[]> ReadToTriangles()
        {
            var geomTriangles = new Dictionary<int, Triangle[]>();
            // One cache spans every object, so a corner shared by two objects is also shared.
            var pointCache = new Dictionary<System.Windows.Media.Media3D.Point3D, Point3D>();
            int objId;
            foreach (var triobject in _dataSetHelper.Triobjects)
            {
                // Names must be integer text, and two objects whose names give the same integer
                // make the Add below throw ArgumentException.
                objId = Convert.ToInt32(triobject.Name);
                var triangles = new List<Triangle>();

                foreach (var tsolation in triobject.Trisolations)
                {
                    foreach (var triangle in tsolation.Triangles)
                    {
                        var triangleVertices = triangle.Vertices;
                        var p1 = GetDratatoPoint3D(pointCache, triangleVertices.Item1);
                        var p2 = GetDratatoPoint3D(pointCache, triangleVertices.Item2);
                        var p3 = GetDratatoPoint3D(pointCache, triangleVertices.Item3);

                        // Vertex order is kept as read from the source.
                        var newTriangle = new Triangle(p1, p2, p3);
                        triangles.Add(newTriangle);
                    }
                }

                geomTriangles.Add(objId, triangles.ToArray());
            }

            return geomTriangles;
        }

        /// <summary>
        /// Returns true if all explicit polygons are closed
        /// </summary>
        /// <param name="stringRange">Null or empty to search all strings</param>
        /// <param name="segmentRange">Null or empty to search all segments</param>
        /// <returns><c>true</c> if all explicit polygons are closed, <c>false</c> otherwise</returns>
        public bool ValidatePolygons(IEnumerable<int> stringRange, IEnumerable<int> segmentRange)
        {
            // Strings are matched by name, while segments are selected by zero-based position in
            // the string.
            var stringsToScan = stringRange == null || stringRange.Count() == 0 ? _dataSetHelper.Strings : _dataSetHelper.Strings.Where(s => stringRange.Any(a => string.Equals(a.ToString(), s.Name, StringComparison.OrdinalIgnoreCase)));
            foreach (var s in stringsToScan)
            {
                for (var i = 0; i < s.Segments.Count; i++)
                {
                    // An empty or null segment range checks every segment; the range is enumerated
                    // again for each segment.
                    if (segmentRange == null || segmentRange.Count() == 0 || segmentRange.Contains(i))
                    {
                        if (!s.Segments[i].IsClosed)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Data set helper reference used for reference counting while reading geom sources
        /// </summary>
        private class DataSetHelperReference
        {
            /// <summary>
            /// Gets or sets data set helper
            /// </summary>
            public DataSetHelper DataSetHelper { get; set; }

            /// <summary>
            /// Gets or sets ref count
            /// </summary>
            public uint ReferenceCount { get; set; }
        }
    }
}
