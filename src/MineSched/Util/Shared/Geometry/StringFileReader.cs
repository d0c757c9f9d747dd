/*
 * Reads the strings of a geometry source into polylines and publishes each segment as a
 * SegmentReference through a Reactive subject. Read and Observe create a reader, subscribe an
 * observer to Segments, run ReadGeometrySource synchronously and dispose the reader, so Read's
 * Layer is filled when it returns. Each segment of a numeric string becomes a Polyline whose point
 * descriptions are stored as attributes D1 to D106. Cancellation is checked between segments, and
 * the subject is completed in a finally block whether the read succeeds, is cancelled or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;

using MineSched.Util.Geometry;
using MineSched.Util.GEMS;
using MineSched.Util.Shared.Geometry;

using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    public class StringFileReader : IDisposable, IStringFileReader
    {
        /// <summary>
        /// A plain Subject replays nothing, so observers must subscribe before a read starts; once
        /// a read completes it, later notifications are ignored, which makes each reader good for
        /// one read.
        /// </summary>
        private readonly Subject<MineSched.Util.Geometry.SegmentReference > segmentSubject
            = new Subject<MineSched.Util.Geometry.SegmentReference >();

        private readonly Subject<MineSched.Util.Geometry.StringHeader> headerSubject
            = new Subject<MineSched.Util.Geometry.StringHeader>();

        /// <summary>
        /// Callers cancel through this source; the read loop checks it after each emitted segment,
        /// and Dispose sets it to null.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        private int percentRead;

        /// <summary>
        /// Gets the cancellation token source.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource
        {
            get { return cancellationTokenSource; }
        }

        /// <summary>
        /// Returns null when the source does not exist or when reading throws anything, including
        /// GeometryReaderException and StopCountingException.
        /// </summary>
        public static Layer TryRead(IGeometrySource geometrySource)
        {
            try
            {
                if (!geometrySource.Exists())
                {
                    return null;
                }

                return Read(geometrySource);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the geometry source and returns a <see cref="Layer"/> containing the
        /// strings contained in the source.
        /// </summary>
        /// <param name="geometrySource">The geometry source.</param>
        public static Layer Read(
            IGeometrySource geometrySource,
            IEnumerable<string> stringIdFilters = null)
        {
            var result = new Layer();

            // Observe runs to completion before returning, so result already holds every emitted
            // segment.
            StringFileReader.Observe(geometrySource, new DratatoStringsToLayer(result), stringIdFilters);

            return result;
        }

        Layer IStringFileReader.Read(IGeometrySource geometrySource)
        {
            return Read(geometrySource);
        }

        public IObservable<SegmentReference> Segments
        {
            get { return segmentSubject; }
        }

        public IObservable<MineSched.Util.Geometry.StringHeader> Header
        {
            get { return headerSubject; }
        }

        internal static void Observe(IGeometrySource geometrySource, IObserver<SegmentReference> observer, IEnumerable<string> stringIdFilters = null)
        {
            using (var reader = new StringFileReader())
            {
                reader.Segments.Subscribe(observer);
                reader.ReadGeometrySource(geometrySource, stringIdFilters);
            }
        }

        /// <summary>
        /// The read has already completed the subjects before Observe disposes them, so observers
        /// get OnCompleted first.
        /// </summary>
        public void Dispose()
        {
            segmentSubject.Dispose();
            headerSubject.Dispose();

            cancellationTokenSource.Dispose();
            cancellationTokenSource = null;
        }

        /// <summary>
        /// Reads with no filters; subscribe to Segments beforehand.
        /// </summary>
        public void ReadFile(IGeometrySource geometrySource)
        {
            ReadGeometrySource(geometrySource);
        }

        private void ReadGeometrySource(IGeometrySource geometrySource, IEnumerable<string> stringIdFilters = null)
        {
            percentRead = 0;

            // Filters match string names ignoring case; null or an empty set lets every string
            // through.
            var filters = stringIdFilters == null
                ? null
                : new HashSet<string>(stringIdFilters, StringComparer.OrdinalIgnoreCase);

            GeometryModelManager.Initialize();

            using (var dataSetHelper = DataSetManager.GetDataSet("myObject", true))
            {
                try
                {
                    dataSetHelper.TransactionLimit = 1;

                    // Profile sources load one named profile from a profile group; any other
                    // source loads by its final address.
                    var profile = geometrySource as GemsProfileGeometrySource;
                    bool isLoaded = profile != null
                        ? dataSetHelper.Load(profile.FinalAddress, profile.ProfileGroup, new[] { profile.ProfileName })
                        : dataSetHelper.Load(geometrySource.FinalAddress);

                    if (!isLoaded)
                    {
                        // Thrown inside the try, so the general catch below wraps it again in a
                        // new GeometryReaderException carrying this one's message.
                        throw new GeometryReaderException(GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource), string.Empty);
                    }

                    // Point descriptions map to these names by position: the first gets D1, the
                    // third D3, up to D106.
                    var propertyNames = new string[106];
                    for (var index = 0; index < propertyNames.Length; index++)
                    {
                        propertyNames[index] = string.Format("D{0}", index + 1);
                    }

                    var gemsSource = geometrySource as GemsGeometrySource;
                    // Header rows are read only for GEMS sources with a tunnel workspace;
                    // otherwise the default table name goes unused.
                    bool readHeaderInfo = gemsSource != null && gemsSource.WorkspaceType == WorkspaceType.TYPE_TUNNEL;
                    // Declared outside the loops, so it stays null until a header row is found,
                    // and a segment whose header table is missing or empty reuses the previous
                    // segment's value.
                    int? gemsIndexPk = null;
                    string gemsHeaderTableName = "HEADER";
                    if (readHeaderInfo)
                    {
                        var ws = new Workspace(gemsSource.FinalAddress);
                        gemsHeaderTableName = ws.HeaderTableName;
                    }

                    foreach (var stringInfo in dataSetHelper.Strings)
                    {
                        if ((filters == null || filters.Count == 0) || filters.Contains(stringInfo.Name))
                        {
                            int stringId = -1;
                            // Only names that parse as positive integers are read, so "A1" or "0"
                            // are skipped; a filter "007" matches the name "007", which is then
                            // emitted with id "7".
                            if (int.TryParse(stringInfo.Name, out stringId) && stringId > 0)
                            {
                                var currentSegmentIndex = 0;
                                foreach (var segment in stringInfo.Segments)
                                {
                                    Polyline currentPolyline = new Polyline();

                                    foreach (var pointInfo in segment.Points)
                                    {
                                        var point = currentPolyline.AddPoint(pointInfo.Point.X, pointInfo.Point.Y, pointInfo.Point.Z);
                                        point.SetAttributes(propertyNames, pointInfo.Descriptions.ToArray());
                                    }

                                    if (readHeaderInfo)
                                    {
                                        var headerInfoTable = segment.DataSet.Tables[gemsHeaderTableName];
                                        if (headerInfoTable != null && headerInfoTable.Rows.Count > 0)
                                        {
                                            // The header IO sheet can define multiple rows that share
                                            // the same INDEX_PK. It the user has created more than one
                                            // row record for a segment we can ignore them, since they all
                                            // have the index value, and we'll just use the first one we
                                            // encounter to associate with the string segment.
                                            var subsetHeaderRow = headerInfoTable.Rows[0];
                                            // The unboxing cast needs the column to hold an int;
                                            // anything else throws and is wrapped below.
                                            gemsIndexPk = (int)subsetHeaderRow["Index_PK"];
                                        }
                                    }

                                    FinishedSegment(stringId, currentSegmentIndex++, ref currentPolyline, gemsIndexPk);

                                    // Returning here still runs the finally block, so the segment
                                    // just emitted stays delivered and observers receive
                                    // completion.
                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (StopCountingException)
                {
                    // Passed through unwrapped so callers can catch this type directly.
                    throw;
                }
                catch (Exception exception)
                {
                    // Every other failure, including an observer throwing from the synchronous
                    // OnNext, becomes a GeometryReaderException with the absolute source path and
                    // the original message.
                    throw new GeometryReaderException(GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource), exception.Message);
                }
                finally
                {
                    DataSetManager.RemoveDataSet(dataSetHelper);
                    // Runs on success, cancellation and failure alike; observers get OnCompleted,
                    // never OnError.
                    segmentSubject.OnCompleted();
                }
            }
        }

        /// <summary>
        /// Emits the finished polyline and clears the caller's reference through ref, so the same
        /// polyline cannot be sent twice.
        /// </summary>
        private void FinishedSegment(int stringId, int segmentIndex, ref Polyline polyline, int? gemsIndexPk)
        {
            if (polyline != null && stringId > 0)
            {
                // The id is the parsed number written back with the invariant culture, so leading
                // zeros in the original name are lost.
                segmentSubject.OnNext(new SegmentReference(stringId.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentIndex, polyline, gemsIndexPk));
                polyline = null;
            }
        }

        /// <summary>
        /// Gets the percent read.
        /// </summary>
        public int PercentRead
        {
            // Reset to 0 at the start of each read.
            get { return percentRead; }
        }
    }
}
