/*
 * Builds per-period solids that show how each mining location is mined out over the schedule. Each
 * location that passes CanCreateSolidUsingCarve has its cached triangle mesh enclosed in a box
 * aligned with the location's azimuth. Cumulative mined volume per period is turned into height
 * fractions using probe intersections that sample how mesh volume spreads through that box. The
 * box is then cut into one slice per period, and each slice is intersected with the mesh and
 * written as a solid. Locations not sliced this way, including carvable ones whose slicing
 * declined, go to a TCL script whose parameters come from the scenario's block output settings.
 */
namespace MineSched.Logic.Outputs
{
    using Carve;
    using Logic.DataPresentation;
    using Logic.DataPresentation.Location;
    using Logic.ScheduleDefinitionHelpers;
    using Logic.Scheduling;
    using Maths;
    using Model;
    using Model.Charting;
    using Model.GraphicalOutput;
    using Model.Results.Material;
    using Results;
    using Results.Types.SpatialTypes;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Util;
    using Util.IO;
    using Util.MineSchedTasks;
    using Util.Scripting;
    using Util.Shared.Geometry;
    using Util.Shared.Geometry.GeometrySourceTypes;

    /// <summary>
    /// Instance state is fixed at construction. The static slicing helpers take all their inputs as
    /// arguments and share no state with it.
    /// </summary>
    public class MiningLocationBlockCreator
    {
        private readonly Scenario scenario;
        /// <summary>
        /// Absolute path: a relative outputFolder argument is resolved against the scenario's
        /// working directory.
        /// </summary>
        private readonly string outputFolder;
        private readonly GeometryFileTypeInfo geometrySourceType;
        private readonly string dateFormat;
        private readonly IScriptedTaskHost host;
        /// <summary>
        /// Temporary folder; GenerateBlocks creates an "intersect" subfolder here as the
        /// intersector's working area.
        /// </summary>
        private readonly string trashPath;
        private readonly string resultsPath;
        /// <summary>
        /// Cached schedule period count; it sizes the cumulative volume array at periodCount + 1
        /// entries.
        /// </summary>
        private readonly int periodCount;


        public MiningLocationBlockCreator(
            Scenario scenario,
            string outputFolder,
            GeometryFileTypeInfo geometrySourceType,
            string dateFormat,
            IScriptedTaskHost host)
        {
            this.periodCount = scenario.ScheduleDefinition.TotalPeriodCount;
            this.scenario = scenario;
            this.outputFolder = FileTools.GetAbsolutePath(scenario.WorkingDirectory, outputFolder);
            this.geometrySourceType = geometrySourceType;
            this.dateFormat = dateFormat;
            this.host = host;
            // Both paths are obtained once here, so later methods reuse them without asking the
            // scenario again.
            this.trashPath = scenario.EnsureTrashPath();
            this.resultsPath = scenario.EnsureResultsPath();
        }

        /// <summary>
        /// True when every location qualifies for mesh slicing, so nothing would be left for the
        /// TCL script. An empty sequence gives true, because All holds vacuously on no elements.
        /// </summary>
        public static bool CanCreateSolidsWithoutTcl(Scenario scenario, IEnumerable<LocationDefinition> locations)
            => locations.All(l => CanCreateSolidUsingCarve(l, scenario));

        public void CreateBlocks(
            IEnumerable<LocationDefinition> locations,
            bool copyToOutputFolder,
            IProgressFeedback progress)
        {
            // The carve pass runs first, and it returns only the locations it actually wrote a
            // file for.
            var locationsCreatedWithCarve = this.CreateSolidsForUndergroundLocations(locations, copyToOutputFolder, progress);
            // Except also drops duplicate locations. Anything the carve pass skipped or failed on,
            // including carvable locations whose slicing returned false, falls through to the
            // script.
            List<LocationDefinition> locationsRemaining =
                locations
                    .Except(locationsCreatedWithCarve.Select(l => l.Location))
                    .ToList();
            this.GenerateBlocksUsingTcl(locationsRemaining);
        }

        /// <summary>
        /// Splits the input with CanCreateSolidUsingCarve and slices only the carvable locations.
        /// The result holds a location and its written file for each success.
        /// </summary>
        internal IEnumerable<LocationDefinitionAndFile> CreateSolidsForUndergroundLocations(
            IEnumerable<LocationDefinition> allLocations,
            bool copyToOutputFolder,
            IProgressFeedback progress)
        {
            var locationsNotCarvable = new List<LocationDefinition>();
            var locationsCarvable = new List<LocationDefinition>();

            foreach (var location in allLocations)
            {
                if (CanCreateSolidUsingCarve(location, this.scenario))
                {
                    locationsCarvable.Add(location);
                }
                else
                {
                    locationsNotCarvable.Add(location);
                }
            }

            var createdLocations = this.CreateLocationsWithCarve(locationsCarvable, copyToOutputFolder, progress);

            return createdLocations;
        }
        /// <summary>
        /// All five flags must hold, and the location's cached triangle mesh must exist with at
        /// least one triangle. A diagonal direction, a string geometry source or unconsolidated
        /// blocks each send the location to the TCL path.
        /// </summary>
        private static bool CanCreateSolidUsingCarve(LocationDefinition l, Scenario scenario)
        {
            var isCutAndFill = l.Configuration == LocationDefinition.LocationConfiguration.Underground;
            var isMechanized = l.MiningMethod == LocationDefinition.MiningMethods.Mechanized;
            var isNotSpatialFile = l.StringGeometrySource == null;
            var isNonDiagonalDirection = l.Direction == LocationDefinition.Directions.North
                                         || l.Direction == LocationDefinition.Directions.East
                                         || l.Direction == LocationDefinition.Directions.South
                                         || l.Direction == LocationDefinition.Directions.West
                                         || l.Direction == LocationDefinition.Directions.Undefined;
            var blocksConsolidated = l.ConsolidateBlocksConsideringMiningDirection;

            if (isCutAndFill
                && isMechanized
                && isNotSpatialFile
                && isNonDiagonalDirection
                && blocksConsolidated)
            {
                // The cache lookup only happens after the cheaper flag checks have all passed.
                var mesh = TriangleMeshCache.Get(l);
                var hasTriangles = mesh != null && mesh.Triangles.Count > 0;
                if (hasTriangles)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Volumes are gathered for all locations before any slicing. Each location is then sliced
        /// into the animations folder, and also into the output folder when copying is requested.
        /// </summary>
        private IEnumerable<LocationDefinitionAndFile> CreateLocationsWithCarve(
            IEnumerable<LocationDefinition> locationsToCreateWithCarve,
            bool copyToOutputFolder,
            IProgressFeedback progress)
        {
            var createdLocations = new List<LocationDefinitionAndFile>();
            var locationVolumes = new Dictionary<LocationDefinition, double>();
            var locationDataProvider = new LocationDataProvider(this.scenario, locationsToCreateWithCarve, SummaryDataFormat.Detail);
            // The refresh runs before the volume loop, which reads each location's detail data.
            locationDataProvider.RefreshData(host);
            foreach (LocationDefinition locToCreate in locationsToCreateWithCarve)
            {
                locationVolumes[locToCreate] = this.GetLocationVolume(locToCreate);
            }

            {
                // The path is working directory / results folder / Animations / Mining. It is
                // always the first output directory, so the recorded file path points here.
                var outputGraphicalResultsFolder = FileTools.CombinePath(this.scenario.WorkingDirectory,
                    SchedulingHelper.GetResultsFolder(this.scenario), "Animations", "Mining");


                var outputDirectories = new List<string> { outputGraphicalResultsFolder };
                if (copyToOutputFolder)
                {
                    outputDirectories.Add(this.outputFolder);
                }

                foreach (LocationDefinition location in locationsToCreateWithCarve)
                {
                    // A false return (zero volume, no azimuth, a blank directory) leaves the
                    // location out of the result.
                    if (this.CreateBlocks(
                        location,
                        locationVolumes[location],
                        outputDirectories,
                        host.Progress))
                    {
                        // This must match the name GenerateBlocks writes: both use
                        // GetSolidsGraphicaResultsBaseFilename plus the geometry type's extension.
                        var dtmPath = FileTools.GetAbsolutePath(outputGraphicalResultsFolder, this.GetSolidsGraphicaResultsBaseFilename(location) + this.geometrySourceType.Extension);
                        createdLocations.Add(new LocationDefinitionAndFile(location, dtmPath));
                    }
                }

                return createdLocations;
            }

        }
        /// <summary>
        /// Pairs a sliced location with the path of its file in the animations folder.
        /// </summary>
        internal class LocationDefinitionAndFile
        {
            public readonly LocationDefinition Location;
            public readonly FileReference DTMFile;
            public LocationDefinitionAndFile(LocationDefinition location, FileReference dtmFile)
            {
                this.Location = location;
                this.DTMFile = dtmFile;
            }
        }

        /// <summary>
        /// Sums Volume over every entry of the location's detail data. Null data gives 0, which
        /// later makes CreateBlocks skip the location.
        /// </summary>
        private double GetLocationVolume(LocationDefinition location)
        {
            double locationVolume = 0;
            var data = location.GetLocationDetailData();
            if (data != null)
            {
                foreach (var summaryData in data)
                {                    
                    locationVolume += summaryData.Value.Volume;
                }
            }

            return locationVolume;
        }

        /// <summary>
        /// Repeats the mechanized, consolidated and no-string-source checks, and also requires a
        /// positive volume before computing per-period removal and slicing.
        /// </summary>
        private bool CreateBlocks(
            LocationDefinition location,
            double totalVolume,
            IList<string> outputDirectories,
            IProgressFeedback progress)
        {
            bool success = false;

            if (location.MiningMethod == LocationDefinition.MiningMethods.Mechanized &&
                location.ConsolidateBlocksConsideringMiningDirection &&
                location.StringGeometrySource == null &&
                totalVolume > 0)
            {
                var totalVolumeRemoved = this.GetVolumeRemovedPerPeriod(location);
                success = this.GenerateBlocks(location, totalVolume, totalVolumeRemoved, outputDirectories, progress);
            }

            return success;
        }

        /// <summary>
        /// Builds a running total of the location's output volume per period. Index 0 is always 0,
        /// and index p holds the volume removed in periods 1..p. E.g. three periods removing 100,
        /// nothing and 50 give [0, 100, 100, 150].
        /// </summary>
        private double[] GetVolumeRemovedPerPeriod(LocationDefinition location)
        {
            var resultsAggregator = new ResultsAggregator(this.scenario, 1, this.periodCount);
            var definition = new SeriesDefinition
            {
                ChartedQuality = (ChartableQuality)"Volume",
                Movement = CustomReportMaterialMovement.Output,
                ProductionStockpileAndFillLocations = new SpecificItemFilter(location),
                DevelopmentLocations = FilterHelper.Nothing,
            };

            var aggregatedSeries = resultsAggregator.GetValuesInPeriodForColumn(definition);
            // The extra slot makes index 0 the starting boundary. GetBoxes later turns each
            // adjacent pair of entries into one period's box.
            var totalVolumeRemoved = new double[this.periodCount + 1];

            totalVolumeRemoved[0] = 0d;
            for (int period = 1; period <= this.periodCount; period++)
            {
                // A period missing from the series, or with a null value, adds 0, so the running
                // total carries over unchanged.
                aggregatedSeries.TryGetValue(period, out var volRemovedThisPeriod);
                totalVolumeRemoved[period] = totalVolumeRemoved[period - 1] + (volRemovedThisPeriod.HasValue ? volRemovedThisPeriod.Value : 0);
            }

            return totalVolumeRemoved;
        }

        /// <summary>
        /// Returns false without writing when any output directory is blank or the location has no
        /// azimuth. Otherwise it creates the directories, names one file per directory and slices
        /// the cached mesh into them.
        /// </summary>
        private bool GenerateBlocks(
            LocationDefinition location,
            double totalVolume,
            double[] totalVolumeRemoved,
            IList<string> outputDirectories,
            IProgressFeedback progress)
        {
            if (outputDirectories.Any(string.IsNullOrEmpty))
            {
                return false;
            }

            var azimuth = location.GetAzimuth();
            if (!azimuth.HasValue)
            {
                return false;
            }

            var azimuthValue = azimuth.Value;
            var mesh = TriangleMeshCache.Get(location);
            IList<string> dtmOutputFilenames = new List<string>();

            foreach (var outputDirectory in outputDirectories)
            {
                // Each directory is created before its file name is built, so that SliceMesh can
                // later save into every one.
                Directory.CreateDirectory(outputDirectory);
                var dtmOutputFile = FileTools.CombinePath(outputDirectory, $"{this.GetSolidsGraphicaResultsBaseFilename(location)}{this.geometrySourceType.Extension}");
                dtmOutputFilenames.Add(dtmOutputFile);
            }

            progress.Task = string.Format("Generating blocks for {0}", location.Name);

            var intersectPath = Path.Combine(this.trashPath, "intersect");
            Directory.CreateDirectory(intersectPath);


            using (MSLog.Block(
                "Slicing location {0} into {1} pieces along azimuth {2}. Outputting to {3}",
                location.Name,
                totalVolumeRemoved.Length - 1,
                azimuthValue,
                ListTools.ToString(dtmOutputFilenames, ", ")))
            {
                SliceMesh(
                    mesh,
                    azimuthValue,
                    dtmOutputFilenames,
                    totalVolumeRemoved,
                    totalVolume,
                    intersectPath,
                    progress,
                    this.geometrySourceType);
            }

            return true;
        }

        /// <summary>
        /// The base name is the configured prefix, an underscore and the lowercased safe form of
        /// the location name. CreateLocationsWithCarve relies on this to find the file
        /// GenerateBlocks wrote.
        /// </summary>
        private string GetSolidsGraphicaResultsBaseFilename(LocationDefinition location)
        {
            var fileNamePrefix = this.scenario.DefaultSettings.GraphicalOutputBlocks.FilenamePrefix;
            return $"{fileNamePrefix}_{FileTools.MakeSafeFilename(location.Name).ToLower()}";
        }


        /// <summary>
        /// A null or facetless mesh returns an empty array. Otherwise it takes the along direction
        /// from the azimuth, a right direction from azimuth plus 90 and a vertical up, then
        /// delegates to the axis-based overload.
        /// </summary>
        public static TriangleMesh[] SliceMesh(
            string name,
            Polyhedron mesh,
            double azimuth,
            double[] cumulativeFractions,
            string tempPath,
            IProgressFeedback progress)
        {
            if (mesh != null
                && mesh.Facets.Length > 0)
            {
                var along = Vector3.GetDirectionForAzimuth(azimuth);
                var right = Vector3.GetDirectionForAzimuth(azimuth + 90);
                var up = new Vector3(0, 0, 1);
                return SliceMesh(name, mesh, right, up, along, cumulativeFractions, tempPath, progress);
            }
            return new TriangleMesh[0];
        }

        /// <summary>
        /// Encloses the mesh in a box with the given axes and cuts it into one box per adjacent
        /// pair of cumulativeFractions, measured as fractions of box height along ZAxis. Each box
        /// is intersected with the mesh; entries for zero-height slices stay null.
        /// </summary>
        public static TriangleMesh[] SliceMesh(
            string name,
            Polyhedron mesh,
            Vector3 right,
            Vector3 up,
            Vector3 along,
            double[] cumulativeFractions,
            string tempPath,
            IProgressFeedback progress)
        {
            var meshBox = Box.ThatEnclosesPoints(GetPoints(mesh), right, up, along);
            var boxes = GetBoxes(meshBox, cumulativeFractions);

            var carve = new Intersector(tempPath);
            // The mesh operand is disposed only after all box intersections finish, since every
            // box is intersected against it.
            using (var meshOperand = carve.Operand(ConvertToPolygonalMesh(mesh), name))
            {
                return IntersectWithBoxes(carve, name + "_volume", meshBox, boxes, meshOperand, progress);
            }
        }

        /// <summary>
        /// A point shared between facets is added once, keyed by Point equality, and each polygon
        /// stores indices into the shared list. E.g. two facets sharing an edge reuse the same two
        /// indices.
        /// </summary>
        private static PolygonalMesh ConvertToPolygonalMesh(Polyhedron mesh)
        {
            PolygonalMesh polygonalMesh = new PolygonalMesh();
            var createdPoints = new Dictionary<Point, int>();
            foreach (var facet in mesh.Facets)
            {
                var points = new int[facet.Points.Length];
                for (int iPoint = 0; iPoint < points.Length; iPoint++)
                {
                    var point = facet.Points[iPoint];
                    int vectorIndex;
                    if (!createdPoints.TryGetValue(point, out vectorIndex))
                    {
                        vectorIndex = polygonalMesh.Points.Count;
                        polygonalMesh.Points.Add(new Vector3(point.X, point.Y, point.Z));
                        createdPoints[point] = vectorIndex;
                    }
                    points[iPoint] = vectorIndex;
                }

                polygonalMesh.Polygons.Add(new IndexedPolygon
                {
                    Points = points
                });
            }

            return polygonalMesh;
        }

        /// <summary>
        /// Lazily yields every facet's points, repeats included; that is enough for computing an
        /// enclosing box.
        /// </summary>
        private static IEnumerable<Vector3> GetPoints(Polyhedron mesh)
        {
            foreach (var polygon in mesh.Facets)
            {
                foreach (var point in polygon.Points)
                {
                    yield return new Vector3(point.X, point.Y, point.Z);
                }
            }
        }

        /// <summary>
        /// Returns silently on a null or pointless mesh, no output files, or a blank filename.
        /// Otherwise it measures how mesh volume spreads along the slicing axis and maps each
        /// cumulative removal to a height fraction. It then writes one solid per mined period into
        /// a single geometry file and saves that file to every filename.
        /// </summary>
        public static void SliceMesh(
            TriangleMesh mesh,
            double azimuth,
            IList<string> outputFilenames,
            double[] totalVolumeRemoved,
            double totalVolume,
            string tempPath,
            IProgressFeedback progress,
            GeometrySourceTypeInfo geometrySourceType = null)
        {
            if (mesh == null
                || mesh.Points.Count == 0
                || outputFilenames.Count == 0
                || outputFilenames.Any(string.IsNullOrEmpty))
            {
                return;
            }

            var carve = new Intersector(tempPath);
            // Operand and box names derive from the first output filename, without its extension.
            var name = Path.GetFileNameWithoutExtension(outputFilenames[0]);
            using (var meshOperand = carve.Operand(mesh, name))
            {
                var along = Vector3.GetDirectionForAzimuth(azimuth);
                // The box axes are passed as perpendicular-to-azimuth, vertical, then the azimuth
                // direction. GetFractionOfBoxInZ later divides the box along its Z axis.
                var meshBox = Box.ThatEnclosesPoints(mesh.Points, Vector3.GetDirectionForAzimuth(azimuth + 90), new Vector3(0, 0, 1), along);

                var piecewiseLinearMappingFunction = MeasureApproximateVolumeDistribution(
                    carve,
                    name,
                    meshBox,
                    meshOperand,
                    mesh.Volume,
                    totalVolume,
                    GetGoodNumberOfApproximations(totalVolumeRemoved),
                    progress);

                // The fractions array has the same length as totalVolumeRemoved, which gives one
                // box per period.
                var volumeFractions = GetVolumeFractions(totalVolumeRemoved, piecewiseLinearMappingFunction);

                using (var geometryFileWriter = new GeometryFileWriter("myDataSet"))
                {
                    var boxes = GetBoxes(meshBox, volumeFractions);
                    IntersectWithBoxes(carve, name + "_volume", meshBox, boxes, meshOperand, geometryFileWriter, progress);

                    // The same writer contents are saved to each filename, so all copies are
                    // identical.
                    foreach (string outputFilename in outputFilenames)
                    {
                        geometryFileWriter.Save(outputFilename, geometrySourceType);
                    }
                }
            }
        }

        /// <summary>
        /// Converts each cumulative volume to a height fraction through the mapping, rounded to
        /// four decimals. A period that adds no volume gives two equal consecutive fractions, hence
        /// a zero-height box that IntersectWithBoxes skips.
        /// </summary>
        private static double[] GetVolumeFractions(double[] totalVolumeRemoved, PiecewiseLinearMappingFunction piecewiseLinearMappingFunction)
        {
            var volumeFractions = new double[totalVolumeRemoved.Length];
            for (var i = 0; i < totalVolumeRemoved.Length; ++i)
            {
                volumeFractions[i] = piecewiseLinearMappingFunction.GetRightForLeft(totalVolumeRemoved[i]);
                volumeFractions[i] = Math.Round(volumeFractions[i], 4);
            }

            return volumeFractions;
        }

        /// <summary>
        /// Counts the periods whose cumulative volume rises. Three or fewer gives 0 probes, which
        /// leaves only the two end pairs. Otherwise there is one probe per four rising periods, by
        /// integer division: e.g. 10 rising periods give 2 probes and 7 give 1.
        /// </summary>
        private static int GetGoodNumberOfApproximations(double[] totalVolumeRemoved)
        {
            int uniqueVolumes = 0;
            for (var i = 1; i < totalVolumeRemoved.Length; ++i)
            {
                if (totalVolumeRemoved[i] > totalVolumeRemoved[i - 1])
                {
                    uniqueVolumes++;
                }
            }

            if (uniqueVolumes <= 3)
            {
                return 0;
            }

            return uniqueVolumes / 4;
        }

        /// <summary>
        /// Builds n + 2 pairs of (mined volume, height fraction): (0, 0), one pair per probe, and
        /// (totalMinedVolume, 1). Probe i spans the box from the previous pair's fraction up to (i
        /// + 1) / (n + 1). E.g. n = 2 and totalMined 1000: if the probe up to 1/3 holds 40% of mesh
        /// volume and the next up to 2/3 holds 25%, the pairs are (0,0), (400,1/3), (650,2/3),
        /// (1000,1).
        /// </summary>
        private static PiecewiseLinearMappingFunction MeasureApproximateVolumeDistribution(
            Intersector carve,
            string name,
            Box meshBox,
            IntersectOperand meshOperand,
            double totalMeshVolume,
            double totalMinedVolume,
            int numberOfApproximations,
            IProgressFeedback progress)
        {
            var mappingPairs = new MappingPair[numberOfApproximations + 2];
            mappingPairs[0] = new MappingPair(0, 0);
            mappingPairs[numberOfApproximations+1] = new MappingPair(totalMinedVolume, 1);

            for (var i = 0; i < numberOfApproximations; ++i)
            {
                var fractionAbove = (i + 1.0) / (numberOfApproximations + 1);
                // Reads the pair written in the previous iteration, so the probes tile the box
                // without gaps or overlap and must be filled in order.
                var fractionBelow = (mappingPairs[i].Right);
                var approxBox = GetFractionOfBoxInZ(meshBox, fractionBelow, fractionAbove);

                using (var approxOperand = carve.Operand(approxBox.EnsurePositiveVolume(), name + "_approxbox" + i))
                {
                    var approxVolume = carve.Intersect(meshOperand, approxOperand, progress);
                    // The share of mesh volume found in the probe is scaled onto the mined total.
                    // So the left side is in mined volume, accumulated from the previous pair, and
                    // the right side is the probe's target fraction of box height.
                    var approxFraction = approxVolume.Volume / totalMeshVolume;
                    mappingPairs[i + 1] = new MappingPair(mappingPairs[i].Left + (approxFraction * totalMinedVolume), fractionAbove);
                }
            }


            return new PiecewiseLinearMappingFunction(mappingPairs);
        }

        /// <summary>
        /// Returns one entry per box. Boxes whose ZExtent is zero within the Smidgen.Within00005
        /// tolerance are skipped and leave null; the rest are widened before intersection.
        /// </summary>
        private static TriangleMesh[] IntersectWithBoxes(
            Intersector carve,
            string name,
            Box meshBox,
            Box[] boxes,
            IntersectOperand meshOperand,
            IProgressFeedback progress)
        {
            var triangleMeshes = new TriangleMesh[boxes.Length];
            for (int period = 0; period < boxes.Length; period++)
            {
                var box = boxes[period];
               
                if (!Smidgen.Within00005.Equals(box.ZExtent, 0.0))
                {
                    progress.SubTask = string.Format("Period {0}", period + 1);
                    // The third Extend argument is 0, so only the two axes across the slicing
                    // direction grow. Slice boundaries therefore stay where the fractions put
                    // them.
                    box = box.Extend(10, 10, 0);
                    triangleMeshes[period] = IntersectWithBox(period + 1, name + "_box" + period, box, carve, meshOperand, progress);
                }
            }

            return triangleMeshes;
        }

        /// <summary>
        /// Same loop, but each non-empty result is written into the geometry file. Solid ids are
        /// period + 1, so the first period is 1, and skipped periods leave gaps in the ids.
        /// </summary>
        private static void IntersectWithBoxes(
            Intersector carve,
            string name,
            Box meshBox,
            Box[] boxes,
            IntersectOperand meshOperand,
            GeometryFileWriter geometryFileWriter,
            IProgressFeedback progress)
        {
            for (int period = 0; period < boxes.Length; period++)
            {
                var box = boxes[period];
                if (!Smidgen.Within00005.Equals(box.ZExtent, 0.0))
                {
                    progress.SubTask = string.Format("Period {0}", period + 1);

                    box = box.Extend(10, 10, 0);
                    IntersectWithBox(period + 1, name + "_box" + period, box, carve, meshOperand, geometryFileWriter, progress);
                }
            }
        }

        private static TriangleMesh IntersectWithBox(
            int id,
            string boxName,
            Box box,
            Intersector carve,
            IntersectOperand meshOperand,
            IProgressFeedback progress)
        {
            // The box operand is disposed right after its single intersection, while the mesh
            // operand stays open for the next box.
            using (var boxOperand = carve.Operand(box.EnsurePositiveVolume(), boxName))
            {
                return carve.Intersect(meshOperand, boxOperand, progress);
            }
        }
        private static void IntersectWithBox(
            int id,
            string boxName,
            Box box,
            Intersector carve,
            IntersectOperand meshOperand,
            GeometryFileWriter geometryFileWriter,
            IProgressFeedback progress)
        {
            // Null results are dropped; any other result is canonicalized before being added under
            // the period id.
            var result = IntersectWithBox(id, boxName, box, carve, meshOperand, progress);
            if (result != null)
            {
                result.Canonicalize();
                geometryFileWriter.AddSolid(result, id, 1, null, null);
            }
        }

        /// <summary>
        /// Produces one box fewer than there are fractions; box k spans fractions[k] to fractions[k
        /// + 1]. With fractions starting at 0, the box for period p sits at index p - 1.
        /// </summary>
        private static Box[] GetBoxes(Box meshBox, double[] volumeFractions)
        {
            var boxes = new Box[volumeFractions.Length - 1];
            for (int period = 1; period < volumeFractions.Length; period++)
            {
                var fractionBelow = volumeFractions[period - 1];
                var fractionAbove = volumeFractions[period];

                var boxInZ = GetFractionOfBoxInZ(meshBox, fractionBelow, fractionAbove);
                boxes[period - 1] = boxInZ;
            }

            return boxes;
        }

        /// <summary>
        /// ZExtent is half the box height. The centre moves down to the bottom face, then up by the
        /// midpoint fraction times the full height, and the new half height is (to - from) times
        /// the old one. E.g. ZExtent 50, from 0.2 to 0.5: the centre ends 35 above the bottom with
        /// half height 15, spanning 20 to 50 from the bottom.
        /// </summary>
        private static Box GetFractionOfBoxInZ(Box meshBox, double fractionFrom, double fractionTo)
        { 
            var meshBoxHeight = meshBox.ZExtent * 2;
            Box boxInZ = meshBox;
            boxInZ.Centre = boxInZ.Centre
                - (meshBox.ZExtent * meshBox.ZAxis)
                + (((fractionFrom + fractionTo) / 2.0) * meshBoxHeight) * meshBox.ZAxis;
            boxInZ.ZExtent = (fractionTo - fractionFrom) * meshBox.ZExtent;
            return boxInZ;
        }

        /// <summary>
        /// Passes the remaining locations, filtered by settings.Locations, to the named TCL script
        /// along with folder, format and quality parameters. Nothing runs if the filter leaves no
        /// names.
        /// </summary>
        private void GenerateBlocksUsingTcl(IEnumerable<LocationDefinition> sourceLocations)
        {
            var builder = new FunctionScriptBuilder("Create Production Block Graphical Results");
            Blocks settings = scenario.DefaultSettings.GraphicalOutputBlocks;

            builder.WorkingDirectory = scenario.WorkingDirectory;
            builder.SetFileParameter("LegacyParametersFolder", trashPath);
            builder.SetFileParameter("TrashFolder", trashPath);
            builder.SetFileParameter("ResultsFolder", this.resultsPath);
            builder.SetFileParameter("GraphicalResultsFolder", this.outputFolder);
            builder.SetParameter("FileNamePrefix", settings.FilenamePrefix);
            // Invariant culture keeps the decimal separator as '.' whatever the machine's locale.
            builder.SetParameter("DecimalPlaces", settings.DecimalPlaces.ToString(CultureInfo.InvariantCulture));
            builder.SetParameter("CreateSolids", settings.CreateSolids ? "true" : "false");
            builder.SetParameter("DrapeBlocksOverDTMs", settings.DrapeBlocksOnDTMs ? "true" : "false");
            // The date format is escaped for TCL string syntax before insertion.
            builder.SetParameter("DateFormat", ScriptBuilder.EscapeTCLString(this.dateFormat));
            builder.SetParameter("PluginPrefix", this.geometrySourceType.PluginPrefix);
            builder.SetParameter("FileExtension", this.geometrySourceType.Extension);

            var locationsToSolidify = FilterHelper.Filter(sourceLocations, settings.Locations)
                                                  .Select(l => l.Name)
                                                  .ToArray();
            // The location names are joined with ';' into a single parameter value.
            builder.SetParameter("Locations", string.Join(";", locationsToSolidify.ToArray()));
            builder.SetParameter("Shrinkage", settings.Shrinkage.ToString(CultureInfo.InvariantCulture));
            // Sets one flag parameter per selected generic value, keyed by quality name. User
            // calculations get the same treatment under a different key.
            foreach (var quality in FilterHelper.Filter<INamedObject>(scenario.ScheduleDefinition.GenericValues, settings.Qualities))
            {
                builder.SetParameter($"MaterialQualityOutput({quality.Name})", "1");
            }

            foreach (var quality in FilterHelper.Filter(scenario.ScheduleDefinition.UserCalculations, settings.Qualities))
            {
                builder.SetParameter($"UserCalculationOutput({quality.Name})", "1");
            }
            if (locationsToSolidify.Length > 0)
            {
                this.host.Scripts.RunScript(builder.Script);
            }
        }
    }
}
