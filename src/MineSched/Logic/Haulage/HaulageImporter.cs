/*
 * Builds haul lines, haul line collections and haul routes in a scenario's schedule definition
 * from polyline string files, mostly from legacy haulage route definitions.
 * ImportLegacyHaulageRoutes clears the instance caches and reads each definition's string file
 * through GetOrCreateCachedLayer. It then imports ramp and bench collections per string number
 * through ImportLayer, builds one route per ramp haul line, and attaches bench collections and
 * point velocities. The two collection caches are keyed by file and string number and shared by
 * every definition in a run, so a pair that yielded lines is imported once and reused. Finally,
 * each material movement rule whose definition produced routes gets a wildcard naming those
 * routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Development;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Dratato;

namespace MineSched.Logic.Haulage
{
    public class HaulageImporter : IHaulageImporter
    {
        /// <summary>
        /// Reports the string file's last-modified time, which is stamped on every imported haul
        /// line.
        /// </summary>
        private readonly IFileTools fileTools;
        /// <summary>
        /// Turns an existing geometry source into a Layer whose PolylineGroups are keyed by string
        /// number.
        /// </summary>
        private readonly IStringFileReader stringFileReader;
        private readonly IGeometrySourceProvider geometrySourceProvider;

        public HaulageImporter(
            IFileTools fileTools,
            IStringFileReader stringFileReader,
            IGeometrySourceProvider geometrySourceProvider)
        {
            this.fileTools = fileTools;
            this.stringFileReader = stringFileReader;
            this.geometrySourceProvider = geometrySourceProvider;
        }

        /// <summary>
        /// Caches parsed layers by string file name, ignoring case, so several definitions that
        /// share a file read it once; only files that exist are stored.
        /// </summary>
        private readonly Dictionary<string, Layer> filenameToLayerMap = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Bench collections that yielded at least one line, keyed by "file|string number" from
        /// CreateCollectionKey; the case-insensitive comparer matches the OrdinalIgnoreCase check
        /// in CollectionKeyMatchesStringFile.
        /// </summary>
        private readonly Dictionary<string, ImportedCollection> importedBenchCollectionsMap = 
            new Dictionary<string, ImportedCollection>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Ramp collections that yielded at least one line, keyed the same way;
        /// ImportHaulRoutesFromLegacyDefinition reads routes only from entries found here.
        /// </summary>
        private readonly Dictionary<string, ImportedCollection> importedRampCollectionsMap =
            new Dictionary<string, ImportedCollection>(StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Returns true only when at least one haul route was created for some definition; a
        /// missing file or an empty range gives no routes, not an error.
        /// </summary>
        public bool ImportLegacyHaulageRoutes(Scenario scenario)
        {
            if (scenario == null)
                throw new ArgumentException("Cannot extract haul lines from null scenario.", "scenario");

            // The caches are cleared only here, so each legacy import run starts from freshly read
            // files.
            filenameToLayerMap.Clear();
            importedBenchCollectionsMap.Clear();
            importedRampCollectionsMap.Clear();

            var legacyDefToCreatedHaulRoutesMap = new Dictionary<LegacyHaulageRouteDefinition, List<HaulRoute>>();
            var legacyHaulageConfig = scenario.ScheduleDefinition.LegacyHaulageConfiguration;

            foreach (var legacyHaulDef in legacyHaulageConfig.LegacyHaulageRouteDefinitions)
            {
                var layer = GetOrCreateCachedLayer(scenario, legacyHaulDef.StringFile);
                CreateHaulRouteWithStringImport(scenario, layer, legacyHaulDef, legacyDefToCreatedHaulRoutesMap);
            }

            foreach (var rule in scenario.ScheduleDefinition.MaterialMovementRules)
            {
                // The indexer may give null for a rule with no legacy definition; such rules, and
                // rules whose definition created no routes, keep their existing wildcard.
                LegacyHaulageRouteDefinition legacyDef = legacyHaulageConfig[rule];
                List<HaulRoute> importedRoutes;
                if (legacyDef != null && legacyDefToCreatedHaulRoutesMap.TryGetValue(legacyDef, out importedRoutes) && importedRoutes.Any())
                {
                    var routeTagMap = importedRoutes.SafeToDictionary(h => h.Name);
                    // Example: routes "Main" and "Main_1" give the wildcard text "Main Main_1",
                    // resolved against the routes keyed by name.
                    string routeTags = String.Join(" ", importedRoutes.Select(h => h.Name));
                    rule.HaulageRouteWildcard = FilterHelper.WildcardToFilter(routeTags, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, routeTagMap, false);
                }
            }

            return legacyDefToCreatedHaulRoutesMap.Any();
        }

        /// <summary>
        /// Imports every string of the layer (stringId -1) or just one, with lines named after the
        /// destination collection and no velocity fields; the lines are returned but not added to
        /// the schedule definition here.
        /// </summary>
        public IList<HaulLine> ImportHaulLines(Scenario scenario, Layer layer, HaulLineCollection destinationCollection, string geometrySourceName, int stringId = -1)
        {
            var importedCollection = ImportLayer(scenario, layer, destinationCollection, geometrySourceName, stringId, string.Empty, string.Empty, string.Empty);
            return importedCollection.HaulLines;
        }

        /// <summary>
        /// Uses the instance caches without clearing them, so a layer or a file/string collection
        /// already imported by an earlier call is reused rather than read again.
        /// </summary>
        public void  CreateHaulageRoutesByGeometryImport(Scenario scenario, LegacyHaulageRouteDefinition legacyHaulageRouteDefinition)
        {
            var legacyDefToCreatedHaulRoutesMap = new Dictionary<LegacyHaulageRouteDefinition, List<HaulRoute>>();
            var layer = GetOrCreateCachedLayer(scenario, legacyHaulageRouteDefinition.StringFile);
            CreateHaulRouteWithStringImport(scenario, layer, legacyHaulageRouteDefinition, legacyDefToCreatedHaulRoutesMap);
        }


        private void CreateHaulRouteWithStringImport(Scenario scenario, Layer layer, LegacyHaulageRouteDefinition legacyHaulageRouteDefinition, Dictionary<LegacyHaulageRouteDefinition, List<HaulRoute>> importedHaulRoutesMap)
        {
            // A missing file yields an empty Layer from GetOrCreateCachedLayer, so nothing is
            // imported and no exception is raised.
            if (layer != null && layer.PolylineGroups.Any())
            {
                // A non-blank RampStringId switches to explicit mode, in which BenchStringId is
                // also parsed; otherwise no bench strings are used.
                bool isSpecificStringRange = !String.IsNullOrWhiteSpace(legacyHaulageRouteDefinition.RampStringId);

                // The explicit range is parsed and expanded into single string numbers; without
                // one, the range runs from 1 to the last polyline group key, e.g. last key 5 gives
                // 1,2,3,4,5, and numbers with no group are later skipped.
                int[] rampStringRange = isSpecificStringRange
                    ? DratatoRange.Parse(legacyHaulageRouteDefinition.RampStringId).Expand().Select(n => (int)n).ToArray()
                    : Enumerable.Range(1, layer.PolylineGroups.Keys.Last()).ToArray();


                List<int> actualExistingStringRange = new List<int>();
                if (isSpecificStringRange)
                {
                    // Thrown before anything is imported when none of the requested ramp strings
                    // exist in the layer.
                    actualExistingStringRange = rampStringRange.Where(s => layer.PolylineGroups.ContainsKey(s)).ToList();
                    if (!actualExistingStringRange.Any())
                        throw new StringRangeNotFoundException(legacyHaulageRouteDefinition.StringFile, StringRangeNotFoundException.ErrorType.NoRangeFound);
                }

                int[] benchStringRange = isSpecificStringRange
                    ? DratatoRange.Parse(legacyHaulageRouteDefinition.BenchStringId).Expand().Select(n => (int)n).ToArray()
                    : new int[0];

                // Ramp collections must be imported and cached before the route step, which reads
                // routes only from importedRampCollectionsMap; bench collections get the "bench_"
                // name prefix.
                ImportCollectionsFromLegacyDefinition(scenario, layer, legacyHaulageRouteDefinition, rampStringRange,
                    HaulLineCollection.Types.Ramp, importedRampCollectionsMap, string.Empty);
                ImportCollectionsFromLegacyDefinition(scenario, layer, legacyHaulageRouteDefinition, benchStringRange,
                    HaulLineCollection.Types.Bench, importedBenchCollectionsMap, "bench_");

                using (scenario.ScheduleDefinition.HaulRoutes.UpdateBlock(false))
                {
                    // The result is a lazy iterator, so routes are created and added to HaulRoutes
                    // only as this foreach pulls them, which keeps every addition inside the
                    // update block.
                    var createdHaulRoutes = ImportHaulRoutesFromLegacyDefinition(scenario, legacyHaulageRouteDefinition,
                        rampStringRange, benchStringRange);

                    foreach (var haulRoute in createdHaulRoutes)
                    {
                        List<HaulRoute> importedHaulRoutes;
                        if (!importedHaulRoutesMap.TryGetValue(legacyHaulageRouteDefinition, out importedHaulRoutes))
                        {
                            importedHaulRoutes = new List<HaulRoute>();
                            importedHaulRoutesMap[legacyHaulageRouteDefinition] = importedHaulRoutes;
                        }
                        importedHaulRoutes.Add(haulRoute);
                    }
                }

                // Routes for the strings that did exist have already been added to the schedule
                // when this exception is thrown.
                bool failedToImportAllStrings = isSpecificStringRange && actualExistingStringRange.Count < rampStringRange.Count();
                if (failedToImportAllStrings)
                    throw new StringRangeNotFoundException(legacyHaulageRouteDefinition.StringFile, StringRangeNotFoundException.ErrorType.MissingOneOrMoreStrings);
            }
        }


        /// <summary>
        /// Converts each non-empty polyline of the chosen strings into a HaulLine and records
        /// per-point velocities; a stringId that has no polyline group yields an empty collection.
        /// </summary>
        private ImportedCollection ImportLayer(Scenario scenario, Layer layer, HaulLineCollection destinationCollection, string stringFile,
            int stringId, string lineNamePrefix, string fullVelocityDField, string emptyVelocityDField)
        {
            if (scenario == null)
                throw new ArgumentException("Cannot extract haul lines from null scenario.", "scenario");

            // An empty prefix falls back to the destination collection's name; the reserved-word
            // check happens before the try block, so that exception is not wrapped in
            // LayerConversionException.
            lineNamePrefix = String.IsNullOrEmpty(lineNamePrefix) ? destinationCollection.Name : lineNamePrefix;
            if (SchedulingHelper.IsReservedWord(lineNamePrefix))
                throw new MineSchedReservedWordException(() => Properties.Resources.Validation_LineName_ErrorText);

            var newImportedCollection = new ImportedCollection
            {
                BaseCollectionName = lineNamePrefix, 
                Collection = destinationCollection, 
                HaulLines = new List<HaulLine>(), 
                LinesToVelocitiesMap = new Dictionary<HaulLine, IList<ImportedPointVelocity>>()
            };

            try
            {
                var stringsToProcess = new List<int>();
                var lastModifiedTime = fileTools.GetLastModifiedOn(stringFile);
                // Names from the schedule plus names created during this call are tracked so every
                // new line name is unique.
                var existingHaulLineNames = scenario.ScheduleDefinition.HaulLines.Select(line => line.Name).ToList();

                bool importAllStrings = stringId == -1;
                if (importAllStrings)
                {
                    // All strings are processed in ascending string number so that line names and
                    // their order are stable.
                    stringsToProcess.AddRange(layer.PolylineGroups.Keys.OrderBy(key => key));
                }
                else if (layer.PolylineGroups.ContainsKey(stringId))
                {
                    stringsToProcess.Add(stringId);
                }

                foreach (int currentStringId in stringsToProcess)
                {
                    var polylineGroup = layer.PolylineGroups[currentStringId];
                    var polylines = polylineGroup.Polylines.Where(poly => poly.Points.Count > 0).ToList();

                    // polyIndex counts only non-empty polylines, starting at 1, so the names
                    // become e.g. "Main_3_1", "Main_3_2", made unique where taken.
                    int polyIndex = 1;
                    foreach (var polyline in polylines)
                    {
                        string name = ScheduleDefinition.GetUniqueName(existingHaulLineNames,
                            string.Format("{0}_{1}_{2}", lineNamePrefix, currentStringId, polyIndex), null, false, -1, 1);
                        polyIndex++;

                        var haulLine = new HaulLine
                        {
                            Name = name,
                            Collection = destinationCollection,
                            SourcePath = stringFile,
                            SourceLastModifiedOn = lastModifiedTime,
                            Length = polyline.Length3D
                        };

                        ImportPolylinePointsAndVelocities(polyline, haulLine, fullVelocityDField, emptyVelocityDField, 
                            newImportedCollection.LinesToVelocitiesMap);

                        if (polyline.Points.Any())
                        {
                            // DeltaZ is the end point's elevation minus the start point's, so it
                            // is negative for a line that descends in point order.
                            haulLine.DeltaZ = polyline.Points.Last().Z - polyline.Points.First().Z;
                        }

                        existingHaulLineNames.Add(haulLine.Name);
                        newImportedCollection.HaulLines.Add(haulLine);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure inside the conversion, including the file-time lookup, is logged
                // with the file name and rethrown as a LayerConversionException.
                MSLog.Error("Exception while running the layer conversion:" + e, string.Format("Filename: {0}", stringFile), string.Empty);
                throw new LayerConversionException(() => Properties.Resources.LayerConverter_FailToConvert_Error, stringFile);
            }

            return newImportedCollection;
        }

        /// <summary>
        /// Copies all points onto the haul line and, when a full or empty velocity attribute name
        /// is given, records the velocities found at each point.
        /// </summary>
        private void ImportPolylinePointsAndVelocities(Polyline polyline, HaulLine haulLine, 
            string fullVelocityDField, string emptyVelocityDField, IDictionary<HaulLine, IList<ImportedPointVelocity>> linesToVelocitiesMap)
        {
            bool populateVelocitiesList = !string.IsNullOrEmpty(fullVelocityDField) || !string.IsNullOrEmpty(emptyVelocityDField);

            int polylineIndex = 0;
            foreach (var point3D in polyline.Points)
            {
                var point3 = point3D.ToPoint3();
                haulLine.Points.Add(point3);

                if (populateVelocitiesList)
                {
                    var fullVelocity = GetPointVelocity(point3D, fullVelocityDField);
                    var emptyVelocity = GetPointVelocity(point3D, emptyVelocityDField);

                    // A map entry is made lazily, so lines without any valid velocity have no
                    // entry and later velocity steps skip them.
                    if (fullVelocity.HasValue || emptyVelocity.HasValue)
                    {
                        IList<ImportedPointVelocity> pointVelocities;
                        if (!linesToVelocitiesMap.TryGetValue(haulLine, out pointVelocities))
                        {
                            pointVelocities = new List<ImportedPointVelocity>();
                            linesToVelocitiesMap[haulLine] = pointVelocities;
                        }

                        pointVelocities.Add(new ImportedPointVelocity { PointIndex = polylineIndex, FullVelocity = fullVelocity, EmptyVelocity = emptyVelocity});
                    }
                }
                // The index advances for every point, so PointIndex is the point's position in the
                // line, not its position among the velocity points.
                polylineIndex++;
            }
        }

        /// <summary>
        /// Imports one collection per string number in the range and adds only non-empty ones to
        /// the schedule and cache; empty results are not cached, so a later definition retries that
        /// key.
        /// </summary>
        private void ImportCollectionsFromLegacyDefinition(Scenario scenario, Layer layer, LegacyHaulageRouteDefinition legacyHaulDef, 
            int[] stringRange, HaulLineCollection.Types collectionType, Dictionary<string, ImportedCollection> collectionsMap, string collectionNamePrefix)
        {
            bool isFirstIteration = true;
            using (scenario.ScheduleDefinition.HaulLines.UpdateBlock(false))
            {
                foreach (int stringNumber in stringRange)
                {
                    var cacheKey = CreateCollectionKey(legacyHaulDef.StringFile, stringNumber);
                    ImportedCollection importedCollection;
                    if (!collectionsMap.TryGetValue(cacheKey, out importedCollection))
                    {
                        // Only the first number in the range, cached or not, omits the suffix:
                        // definition "Main" with range 3,4 gives base names "Main" and "Main-4",
                        // collections "Main_imported" and "Main-4_imported" made unique.
                        string baseCollectionName = string.Format(isFirstIteration ? "{0}{1}" : "{0}{1}-{2}", collectionNamePrefix, legacyHaulDef.Name, stringNumber);
                        var haulLineCollection = CreateUniqueHaulCollection(scenario, string.Format("{0}_imported", baseCollectionName), collectionType);
                        importedCollection = ImportLayer(scenario, layer, haulLineCollection, legacyHaulDef.StringFile, stringNumber, baseCollectionName, legacyHaulDef.FullVelocityDField, legacyHaulDef.EmptyVelocityDField);

                        if (importedCollection.HaulLines.Any())
                        {
                            collectionsMap[cacheKey] = importedCollection;
                            scenario.ScheduleDefinition.HaulLineCollections.Add(importedCollection.Collection);
                            scenario.ScheduleDefinition.HaulLines.AddRange(importedCollection.HaulLines);
                        }
                    }
                    isFirstIteration = false;
                }
            }
        }

        /// <summary>
        /// Lazy iterator creating one route per haul line of each cached ramp collection in the
        /// range; numbers with no cached collection are skipped silently.
        /// </summary>
        private IEnumerable<HaulRoute> ImportHaulRoutesFromLegacyDefinition(Scenario scenario, LegacyHaulageRouteDefinition legacyHaulDef,
            IEnumerable<int> rampStringRange, int[] benchStringRange)
        {
            foreach (int rampStringNum in rampStringRange)
            {
                var cacheKey = CreateCollectionKey(legacyHaulDef.StringFile, rampStringNum);
                ImportedCollection importedCollection;
                if (!importedRampCollectionsMap.TryGetValue(cacheKey, out importedCollection))
                {
                    continue;
                }

                int idx = 0;
                foreach (var line in importedCollection.HaulLines)
                {
                    var haulRoute = new HaulRoute
                    {
                        Name = idx == 0 ? string.Format("{0}", importedCollection.BaseCollectionName) : string.Format("{0}_{1}", importedCollection.BaseCollectionName, idx),
                        TruckDefinition = legacyHaulDef.Truck
                    };
                    idx++;

                    // The same ramp line serves as both the full and the empty path; the empty
                    // path's velocities are measured from the line's far end.
                    haulRoute.FullHaulLines.Add(line);
                    haulRoute.EmptyHaulLines.Add(line);

                    PopulateHaulPathVelocities(haulRoute, importedCollection.LinesToVelocitiesMap, HaulPathType.Full);
                    PopulateHaulPathVelocities(haulRoute, importedCollection.LinesToVelocitiesMap, HaulPathType.Empty);

                    // Every cached bench collection for the same file whose string number is in
                    // this definition's bench range is attached, including collections first
                    // imported by other definitions.
                    foreach (var benchCacheKey in importedBenchCollectionsMap.Keys)
                    {
                        var benchCollection = importedBenchCollectionsMap[benchCacheKey];
                        int importedBenchStringNum;
                        if (CollectionKeyMatchesStringFile(benchCacheKey, legacyHaulDef.StringFile, out importedBenchStringNum)
                            && benchStringRange.Contains(importedBenchStringNum))
                        {
                            haulRoute.BenchLineCollections.Add(benchCollection.Collection);
                            PopulateBenchCollectionVelocities(haulRoute, benchCollection.HaulLines, benchCollection.LinesToVelocitiesMap);
                        }
                    }

                    // The route is added to the schedule before it is yielded, so the caller sees
                    // only routes already added.
                    scenario.ScheduleDefinition.HaulRoutes.Add(haulRoute);
                    yield return haulRoute;
                }
            }
        }

        /// <summary>
        /// Turns recorded point velocities into distance-based route velocities along the full or
        /// empty path; null and zero velocities are dropped, and negatives were already rejected by
        /// GetPointVelocity.
        /// </summary>
        private void PopulateHaulPathVelocities(HaulRoute haulRoute, IDictionary<HaulLine, IList<ImportedPointVelocity>> linesToVelocitiesMap, HaulPathType haulPathType)
        {
            var currentLines = haulPathType == HaulPathType.Full ? haulRoute.FullHaulLines : haulRoute.EmptyHaulLines;
            var currentVelocities = haulPathType == HaulPathType.Full ? haulRoute.FullVelocities : haulRoute.EmptyVelocities;
            foreach (var line in currentLines)
            {
                IList<ImportedPointVelocity> pointVelocities;
                if (linesToVelocitiesMap.TryGetValue(line, out pointVelocities))
                {
                    var vectors = line.Points.ToVectors();

                    // If the velocity defined in the EmptyVelocityDField, then it follows the reverse logic.
                    if (haulPathType == HaulPathType.Empty)
                    {
                         vectors = vectors.Reverse().ToArray();
                    }

                    foreach (var pointVelocity in pointVelocities)
                    {
                        double? velocity = haulPathType == HaulPathType.Full ? pointVelocity.FullVelocity : pointVelocity.EmptyVelocity;
                        if ((velocity ?? 0.0) != 0.0)
                        {
                            // On the empty path the points are taken in reverse, so the index is
                            // mirrored: with 5 points, recorded index 1 becomes 3, and the
                            // distance is measured back from the line's last point.
                            int pointIndex = haulPathType == HaulPathType.Full ? pointVelocity.PointIndex : line.Points.Count - pointVelocity.PointIndex - 1;
                            var distance = DistanceHelpers.GetLengthAlong(vectors, 0, pointIndex);

                            currentVelocities.Add(new HaulRouteVelocity
                            {
                                HaulLine = line,
                                Velocity = velocity ?? 0.0,
                                Distance = distance
                            });
                        }
                    }
                }
            }

            HaulageGeometryHelper.UpdateVelocitiesList(currentVelocities, currentLines, LinesRequiringStartPoint.First, true);
        }

        /// <summary>
        /// Copies each recorded point's raw index and both velocities, nulls included, with no
        /// distance conversion or zero filtering.
        /// </summary>
        private void PopulateBenchCollectionVelocities(HaulRoute haulRoute, IList<HaulLine> benchLines, IDictionary<HaulLine, IList<ImportedPointVelocity>> linesToVelocitiesMap)
        {
            foreach (var line in benchLines)
            {
                IList<ImportedPointVelocity> pointVelocities;
                if (linesToVelocitiesMap.TryGetValue(line, out pointVelocities))
                {
                    foreach (var pointVelocity in pointVelocities)
                    {
                        var benchVelocity = new BenchVelocity(line, pointVelocity.PointIndex)
                        {
                            FullVelocity = pointVelocity.FullVelocity,
                            EmptyVelocity = pointVelocity.EmptyVelocity
                        };
                        haulRoute.BenchVelocities.Add(benchVelocity);
                    }
                }
            }
        }

        /// <summary>
        /// Keys have the form "file|number"; CollectionKeyMatchesStringFile splits them again at
        /// the first '|'.
        /// </summary>
        private string CreateCollectionKey(FileReference stringFile, int stringNumber)
        {
            return string.Format("{0}|{1}", stringFile, stringNumber);
        }

        private bool CollectionKeyMatchesStringFile(string key, string filename, out int stringNumber)
        {
            if (key != null && filename != null)
            {
                // Splitting into at most two parts keeps everything after the first '|' as the
                // number text; only a positive number counts as a match.
                var splitKey = key.Split(new[] { '|' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (splitKey.Length == 2 &&
                    filename.Equals(splitKey[0], StringComparison.OrdinalIgnoreCase) &&
                    Int32.TryParse(splitKey[1], out stringNumber) && stringNumber > 0)
                {
                    return true;
                }
            }

            stringNumber = -1;
            return false;
        }

        private HaulLineCollection CreateUniqueHaulCollection(Scenario scenario, string name, HaulLineCollection.Types collectionType)
        {
            string uniqueName = ScheduleDefinition.GetUniqueName(scenario.ScheduleDefinition.HaulLineCollections, name);
            return new HaulLineCollection(uniqueName, collectionType);
        }

        /// <summary>
        /// A file that does not exist is not cached, so each later call checks for it again and
        /// gets a new empty Layer.
        /// </summary>
        private Layer GetOrCreateCachedLayer(Scenario scenario, FileReference filename)
        {
            Layer cachedLayer;
            if (!filenameToLayerMap.TryGetValue(filename, out cachedLayer))
            {
                var geometrySource = geometrySourceProvider.CreateFileGeometrySource(scenario.WorkingDirectory, filename);
                if (geometrySource.Exists())
                {
                    cachedLayer = stringFileReader.Read(geometrySource);
                    filenameToLayerMap[filename] = cachedLayer;
                }
            }

            return cachedLayer ?? new Layer();
        }

        /// <summary>
        /// The attribute must be present and parse as a non-negative number; otherwise the point
        /// has no velocity of this kind.
        /// </summary>
        private double? GetPointVelocity(Point3D point3D, string dField)
        {
            string velocityValueString;
            double velocityValue;
            if (point3D.Attributes.TryGetValue(dField, out velocityValueString)
                && Double.TryParse(velocityValueString, out velocityValue)
                && velocityValue >= 0.0)
            {
                return velocityValue;
            }
            return null;
        }

        /// <summary>
        /// As a struct it is copied when assigned, but its list and dictionary fields are
        /// references, so every copy shares the same lines and velocity map.
        /// </summary>
        private struct ImportedCollection
        {
            public string BaseCollectionName;
            public HaulLineCollection Collection;
            public IList<HaulLine> HaulLines;
            public IDictionary<HaulLine, IList<ImportedPointVelocity>> LinesToVelocitiesMap;
        }

        private struct ImportedPointVelocity
        {
            /// <summary>
            /// Position of the point in the haul line's full point list, in file order.
            /// </summary>
            public int PointIndex;
            public double? FullVelocity;
            public double? EmptyVelocity;
        }
    }
}
