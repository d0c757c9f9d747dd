/*
 * Turns the scheduled progress of ancillary activities into animated meshes, one set per schedule
 * period. It reads the fraction completed per period from the results activity table, first for
 * location work and then for group work. It keys the fractions by activity name, location and
 * group string. For each key it finds a matching animation definition and the group numbers, then
 * builds geometry by display style. Line style sweeps a tube along string polylines. Solid style
 * slices DTM meshes or the location's block polyhedra. Polygon style slices thin slabs extruded
 * from polylines. Every mesh is pushed out through OnNext as a MeshForPeriod carrying a tooltip
 * tag, a colour and a visibility mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Logic.Outputs;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results3D;
using MineSched.ScheduleEngine.Public;
using MineSched.UI.Properties;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Dratato;

namespace MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing
{
    internal class ActivitiesGeometryGenerator : AnimationObjectGenerator
    {
        public ActivitiesGeometryGenerator(Scenario scenario, IScheduleResultsReader results, ITaskQueue taskQueue, IProgressFeedback progress) :
            base(scenario, results, taskQueue, progress)
        {
        }

        /// <summary>
        /// Cancellation is checked once, before both passes start. After that, only the slicing
        /// calls receive the progress object.
        /// </summary>
        protected override void GenerateAnimationObjects()
        {
            if (!progress.Cancelling)
            {
                CreateActivitiesForLocations();
                CreateActivitiesForGroups();
            }
        }

        private void CreateActivitiesForLocations()
        {
            var fractionProgress = GetFractionProgressForLocations();
            CreateActivityFractionProgress(fractionProgress);
        }

        private void CreateActivitiesForGroups()
        {
            var fractionProgress = GetFractionProgressForGroups();
            CreateActivityFractionProgress(fractionProgress);           
        }

        /// <summary>
        /// A key is skipped when no active definition matches its location and activity, or when
        /// its group string holds no parsable number. An empty group string, which every
        /// location-pass key has, gives an empty array and is still drawn.
        /// </summary>
        private void CreateActivityFractionProgress(Dictionary<Tuple<string, Location, string>, SortedDictionary<int, double>> fractionProgress)
        {
            foreach (var progress in fractionProgress)
            {
                var miningLocation = progress.Key.Item2;
                var activityName = progress.Key.Item1;
                var miningLocationGroup = progress.Key.Item3;

                // The lookup uses only the location and activity names, so every group of the same
                // location and activity shares one definition.
                var animDef = FindAnimationDefinition(miningLocation.Name, activityName);
                int[] groupNumbers;
                if (animDef != null && GetGroupNumbers(miningLocationGroup, out groupNumbers))
                {
                    this.CreateActivity(progress, miningLocation, activityName, animDef, groupNumbers);
                }
            }
        }

        /// <summary>
        /// The scenario activity may be null when no name matches. Line style passes the name on
        /// and resolves the activity itself. A style other than the three listed produces nothing.
        /// </summary>
        private void CreateActivity(KeyValuePair<Tuple<string, Location, string>, SortedDictionary<int, double>> progress, Location miningLocation, string activityName, ActivityAnimationDefinition animDef, int[] groupNumbers)
        {
            var scenarioActivity = GetScenarioActivity(activityName);
            if (animDef.Style == ActivityAnimationDefinition.DisplayStyle.Line)
                CreateLineActivity(progress, miningLocation, activityName, animDef, groupNumbers);
            else if (animDef.Style == ActivityAnimationDefinition.DisplayStyle.Solid)
                CreateSolidActivity(progress, miningLocation, scenarioActivity, animDef, groupNumbers);
            else if (animDef.Style == ActivityAnimationDefinition.DisplayStyle.Polygon)
                CreatePolygonActivity(progress, miningLocation, scenarioActivity, animDef, groupNumbers);
        }

        /// <summary>
        /// Returns silently when there is no string source or the file does not exist. Every
        /// polyline in each selected group is extruded and sliced on its own.
        /// </summary>
        private void CreatePolygonActivity(KeyValuePair<Tuple<string, Location, string>, SortedDictionary<int, double>> progress, Location location, Activity activity, ActivityAnimationDefinition animDef, int[] groupNumbers)
        {
            if (animDef.StringGeometrySource == null || !animDef.StringGeometrySource.Exists())
                return;

            var layer = StringFileReader.Read(animDef.StringGeometrySource);
            var keysAvailableInGeometry = layer.PolylineGroups.Keys;

            var numbersToUse = GetNumbersToUse(groupNumbers, keysAvailableInGeometry, animDef.StringRange);
            foreach (var id in numbersToUse)
            {
                if (layer.PolylineGroups.ContainsKey(id))
                {
                    var polyline = layer.PolylineGroups[id];
                    // Every id uses the same progress, so all polygons of a key advance through
                    // the periods in step.
                    var cumulativeFractions = GetCumulativeFractions(progress);
                    foreach (var polygon in polyline.Polylines)
                    {
                        CreatePolygonActivityOnePolygon(location, activity, animDef, polygon, cumulativeFractions, groupNumbers);
                    }
                }
            }
        }

        private bool CreatePolygonActivityOnePolygon(Location location, Activity activity, ActivityAnimationDefinition animDef, Polyline polyline, double[] cumulativeFractions, int[] groupNumbers)
        {
            var anyMeshesWritten = false;

            // The slab spans one unit, centred on the first point's elevation. For example, a
            // first point at Z=120 gives a slab from 119.5 to 120.5, so the polygon is treated as
            // flat at that height.
            var polyhedron = PolylineHelper.ExtrudeSegments(new[] { polyline }, polyline.Points[0].Z + 0.5, polyline.Points[0].Z - 0.5);
            var name = "polygon_" + "_" + activity.Name + "_" + location.Name;
            Vector3 x, y, z;
            // z is the direction in which progress advances through the shape. x and y complete
            // the frame passed to SliceMesh.
            GetAnimationDirection(animDef.Direction, out x, out y, out z);
            // The cumulative-fraction array holds the starting fraction at index 0, so slice
            // numbering is offset by one from period numbering.
            var slices = MiningLocationBlockCreator.SliceMesh(name, polyhedron, x, y, z, cumulativeFractions, TempPath, progress);
            for (int i = 0; i < slices.Length; i++)
            {
                var mesh = slices[i];
                int period = i + 1;
                // Slices that come back null or empty are skipped, so periods without progress
                // emit no item.
                if (mesh != null && mesh.Points.Count > 0 && mesh.Triangles.Count > 0)
                {
                    var animationTag = CreateAnimationTag(period, location, activity, groupNumbers);
                    var item = new MeshForPeriod(period, mesh, AnimationTypeEnum.Activity, animationTag, GetActivityColor(activity, animDef), GetDisplay(animDef));
                    OnNext(item);
                    anyMeshesWritten = true;
                }
            }
            return anyMeshesWritten;
        }

        /// <summary>
        /// Meshes from the definition's DTM source are preferred. When none load, the polyhedra of
        /// block subsets whose containing location matches by the scenario name comparer are used
        /// instead. Each block is sliced separately with the same cumulative fractions.
        /// </summary>
        private void CreateSolidActivity(KeyValuePair<Tuple<string, Location, string>, SortedDictionary<int, double>> progress, Location location, Activity activity, ActivityAnimationDefinition animDef, int[] groupNumbers)
        {
            var cumulativeFractions = GetCumulativeFractions(progress);
            var blocks = GetDTMFromAnimationOptions(animDef, groupNumbers);
            if (blocks == null || blocks.Length == 0)
            {
                blocks = Results.LocationTable.BlockSubsets
                    .Where(subset => Scenario.NameComparer.Equals(subset.ContainingLocation.Name, location.Name))
                    .Where(subset => subset.Shape != null && subset.Shape.Polyhedron != null)
                    .Select(subset => Tuple.Create(subset.Name, subset.Shape.Polyhedron))
                    .ToArray();
            }

            foreach (var block in blocks)
            {
                Vector3 x, y, z;
                GetAnimationDirection(animDef.Direction, out x, out y, out z);
                // The block name becomes the slice name. For DTM items this is the serialized
                // source, so all ids from one source share it.
                var slices = MiningLocationBlockCreator.SliceMesh(block.Item1, block.Item2, x, y, z, cumulativeFractions, TempPath, this.progress);
                for (int i = 0; i < slices.Length; i++)
                {
                    var mesh = slices[i];
                    int period = i + 1;
                    if (mesh != null && mesh.Points.Count > 0 && mesh.Triangles.Count > 0)
                    {
                        var animationTag = CreateAnimationTag(period, location, activity, groupNumbers);
                        var item = new MeshForPeriod(period, mesh, AnimationTypeEnum.Activity, animationTag, GetActivityColor(activity, animDef), GetDisplay(animDef));
                        OnNext(item);
                    }
                }

            }
        }

        /// <summary>
        /// Loads the triangle meshes keyed by id through the cache, picks ids with GetNumbersToUse
        /// and converts each non-null mesh to a polyhedron. Any exception, including a missing or
        /// null source, is swallowed. Whatever was collected before it is returned, which may be an
        /// empty array.
        /// </summary>
        private Tuple<string, Polyhedron>[] GetDTMFromAnimationOptions(ActivityAnimationDefinition animDef, int[] groupNumbers)
        {
            var result = new List<Tuple<string, Polyhedron>>();
            try
            {
                var trianglemeshes = Logic.ScheduleDefinitionHelpers.TriangleMeshCache.LoadTriangleMeshes(animDef.StringGeometrySource);
                var numbersToUse = GetNumbersToUse(groupNumbers, trianglemeshes.Keys, animDef.StringRange);
                foreach (var id in numbersToUse)
                {
                    TriangleMesh mesh;
                    if (trianglemeshes.TryGetValue(id, out mesh) && mesh != null)
                    {
                        result.Add(Tuple.Create(
                            GeometrySourceFactory.ToSerialized(animDef.StringGeometrySource),
                            mesh.ToPolyhedron()));
                    }
                }
            }
            catch
            {
                // Skip missing file, missing DTM, and so forth. 
            }
            return result.ToArray();
        }

        /// <summary>
        /// The tube profile is a nine-point circle whose width and height both equal LineThickness.
        /// Unlike GetNumbersToUse, id selection here keeps non-positive ids, and groupNumbers must
        /// be non-null.
        /// </summary>
        private void CreateLineActivity(KeyValuePair<Tuple<string, Location, string>, SortedDictionary<int, double>> progress, Location miningLocation, string activityName, ActivityAnimationDefinition animDef, int[] groupNumbers)
        {
            var profile = new Profile
            {
                Type = ProfileType.Circle,
                Width = (double)animDef.LineThickness,
                Height = (double)animDef.LineThickness,
                CirclePointCount = 9,
            };
            if (animDef.StringGeometrySource == null || !animDef.StringGeometrySource.Exists())
                return;           
                
            var layer = StringFileReader.Read(animDef.StringGeometrySource);

            var ids = new List<int>();
            if (groupNumbers.Length > 0)
            {
                ids.AddRange(groupNumbers);
            }
            else
            {
                // An empty range accepts every polyline group in the file.
                var range = DratatoRange.Parse(animDef.StringRange);
                foreach (var poly in layer.PolylineGroups)
                    if (range.IsEmpty || range.Contains(poly.Key))
                        ids.Add(poly.Key);
            }                

            foreach (var id in ids)
            {
                if (layer.PolylineGroups.ContainsKey(id))
                {
                    var polyline = layer.PolylineGroups[id];
                    // Fractions are walked in ascending period order and accumulate, so each
                    // period covers the next stretch of the line. For example, {3: 0.25, 5: 0.5}
                    // makes period 3 cover 0 to 0.25 of the length and period 5 cover 0.25 to
                    // 0.75.
                    double startFraction = 0.0;
                    foreach (var item in progress.Value)
                    {
                        var periodNumber = item.Key;
                        var fractionForPeriod = item.Value;
                        var color = GetActivityColor(GetScenarioActivity(activityName), animDef);
                        // The alpha is forced to 255, overriding the SolidsOpacity alpha applied
                        // by GetActivityColor, so lines are always drawn opaque.
                        color = Color.FromArgb(255, color);
                        GenerateMeshForFractionOfLine(periodNumber, activityName, miningLocation, profile, polyline, startFraction, fractionForPeriod, GetDisplay(animDef), groupNumbers, color);
                        startFraction += fractionForPeriod;
                    }
                }
            }  
        }

        /// <summary>
        /// Each polyline in the group gets the same fractional window of its own length. The solids
        /// built for the window are merged into one mesh, and at most one item is emitted per
        /// period.
        /// </summary>
        private void GenerateMeshForFractionOfLine(int periodNumber, string activityName, Location miningLocation, Profile profile, PolylineGroup polylines, double startFraction, double fractionForPeriod, VisibilityEnum? visibility, int[] groupNumbers, Color color)
        {
            var meshToRender = new TriangleMesh();
            foreach (var polyline in polylines.Polylines)
            {
                IPointsArray points = new PointWrapper(polyline.Points);
                // Collinear points are removed before measuring, so the length and the chunk
                // boundaries come from the simplified path.
                points = new PointsArray(DistanceHelpers.RemoveCollinearPoints(points));
                var path = PointOnPath.FromPoints(points);

                var chunk = new Chunk { Points = path };
                var totalLength = DistanceHelpers.GetLengthAlong(points);
                var from = startFraction * totalLength;
                // Converts the fractions to distances. For example, a 200-unit line with
                // startFraction 0.25 and fractionForPeriod 0.5 gives from=50 and until=150.
                var until = from + fractionForPeriod * totalLength;
                var chunks = Chunking.SplitChunk(chunk, new[] { from, until }, GeometrySettings.CHUNKING_TOLERANCE);
                WallGeneration.EnsureProfilePoints(CurrentScenario, profile);
                foreach (var currentChunk in chunks)
                {
                    // A chunk is dropped if it ends before from plus the tolerance, or starts
                    // after until minus the tolerance. Neighbours that merely touch the window
                    // through rounding are excluded, leaving only the chunk between the two split
                    // points.
                    if (!((currentChunk.StartDistanceAlongHeading + currentChunk.Length - GeometrySettings.CHUNKING_TOLERANCE) < from ||
                          (currentChunk.StartDistanceAlongHeading + GeometrySettings.CHUNKING_TOLERANCE) > until))
                    {
                        var mesh = WallGeneration.CreateSolid(currentChunk.Points, profile);
                        // Solids that are null, have no triangles or fail CheckMesh are left out
                        // silently.
                        if (mesh != null && mesh.Triangles.Count > 0 && mesh.CheckMesh())
                            meshToRender.Add(mesh);
                    }
                }
            }

            if (meshToRender.Triangles.Count > 0)
            {
                var scenarioActivity = GetScenarioActivity(activityName);
                var animationTag = CreateAnimationTag(periodNumber, miningLocation, scenarioActivity, groupNumbers);
                var item = new MeshForPeriod(periodNumber, meshToRender, AnimationTypeEnum.Activity, animationTag, color, visibility);
                OnNext(item);
            }
        }

        /// <summary>
        /// Explicit group numbers are returned unchanged and unchecked against the geometry;
        /// callers check each id before use. Otherwise, only positive ids present in the geometry
        /// and inside the range are taken, and an empty range accepts all positive ids.
        /// </summary>
        private static int[] GetNumbersToUse(int[] groupNumbers, IEnumerable<int> keysAvailableInGeometry, string stringRange)
        {
            int[] result = groupNumbers;
            if (result == null || result.Length == 0)
            {
                var range = DratatoRange.Parse(stringRange);
                result = keysAvailableInGeometry
                    .Where(id => id > 0)
                    .Where(id => range.IsEmpty || range.Contains(id))
                    .ToArray();
            }
            return result;
        }

        /// <summary>
        /// Location work is keyed with an empty group string. Each work location must be a
        /// MiningLocation, or the cast throws. A repeated period for the same key keeps the last
        /// fraction read.
        /// </summary>
        private Dictionary<Tuple<string, Location, string>, SortedDictionary<int, double>> GetFractionProgressForLocations()
        {
            var fractionProgress = new Dictionary<Tuple<string, Location, string>, SortedDictionary<int, double>>();
            foreach (var activity in Results.ActivityTable.LocationAncillaryActivityWork)
            {
                var miningLocation = (MiningLocation)activity.Location;
                var activityName = activity.Activity.Name;
                var key = new Tuple<string, Location, string>(activityName, miningLocation, string.Empty);
                if (!fractionProgress.ContainsKey(key))
                    fractionProgress[key] = new SortedDictionary<int, double>();
                fractionProgress[key][activity.Period.Number] = activity.FractionCompleted;
            }
            return fractionProgress;
        }

        /// <summary>
        /// The group string stays in the key, so each group of one location and activity keeps its
        /// own per-period fractions.
        /// </summary>
        private Dictionary<Tuple<string, Location, string>, SortedDictionary<int, double>> GetFractionProgressForGroups()
        {
            var fractionProgress = new Dictionary<Tuple<string, Location, string>, SortedDictionary<int, double>>();
            foreach (var activity in Results.ActivityTable.GroupAncillaryActivityWork)
            {
                var miningLocation = (MiningLocation)activity.Location;
                var miningLocationGroup = activity.Group;
                var activityName = activity.AncillaryActivity.Name;
                var key = new Tuple<string, Location, string>(activityName, miningLocation, miningLocationGroup);
                if (!fractionProgress.ContainsKey(key))
                    fractionProgress[key] = new SortedDictionary<int, double>();
                fractionProgress[key][activity.Period.Number] = activity.FractionCompleted;
            }
            return fractionProgress;
        }

        /// <summary>
        /// Index 0 holds the starting fraction, and index periodNumber holds the running total
        /// clamped to [0, 1]. Periods without work add zero. For example, periods 1 to 3 with {1:
        /// 0.4, 3: 0.7} give [0, 0.4, 0.4, 1.0], where 1.1 is clamped to 1.0. Period numbers must
        /// run 1..N to fit the array.
        /// </summary>
        private double[] GetCumulativeFractions(KeyValuePair<Tuple<string, Location, string>, SortedDictionary<int, double>> progress)
        {
            var result = new double[results.PeriodTable.Periods.Length + 1];
            double cumulativeFraction = 0;
            result[0] = Math.Max(Math.Min(cumulativeFraction, 1.0), 0.0);
            for (int i = 0; i < results.PeriodTable.Periods.Length; i++)
            {
                int periodNumber = results.PeriodTable.Periods[i].Number;
                double fractionForPeriod;
                progress.Value.TryGetValue(periodNumber, out fractionForPeriod);
                cumulativeFraction += fractionForPeriod;
                result[periodNumber] = Math.Max(Math.Min(cumulativeFraction, 1.0), 0.0);
            }
            return result;
        }

        /// <summary>
        /// Maps animation direction to x,y,z directions.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        private void GetAnimationDirection(ActivityAnimationDefinition.DisplayDirection direction, out Vector3 x, out Vector3 y, out Vector3 z)
        {
            // z points in the named direction and x × y = z in every case, so each frame is
            // right-handed. For example, Down gives (-1,0,0) × (0,1,0) = (0,0,-1).
            switch (direction)
            {
                case ActivityAnimationDefinition.DisplayDirection.Up: // Up
                    x = V(1, 0, 0);
                    y = V(0, 1, 0);
                    z = V(0, 0, 1);
                    break;
                case ActivityAnimationDefinition.DisplayDirection.Down: // Down
                    x = V(-1, 0, 0);
                    y = V(0, 1, 0);
                    z = V(0, 0, -1);
                    break;
                case ActivityAnimationDefinition.DisplayDirection.South: // South
                    x = V(1, 0, 0);
                    y = V(0, 0, 1);
                    z = V(0, -1, 0);
                    break;
                case ActivityAnimationDefinition.DisplayDirection.North: // North
                    x = V(1, 0, 0);
                    y = V(0, 0, -1);
                    z = V(0, 1, 0);
                    break;
                case ActivityAnimationDefinition.DisplayDirection.East:
                    x = V(0, 1, 0);
                    y = V(0, 0, 1);
                    z = V(1, 0, 0);
                    break;
                // Any unlisted direction falls through to the West mapping.
                default:
                case ActivityAnimationDefinition.DisplayDirection.West:
                    x = V(0, 1, 0);
                    y = V(0, 0, -1);
                    z = V(-1, 0, 0);
                    break;
            }
        }

        /// <summary>
        /// With group numbers, a fourth tooltip line lists them space-separated in invariant
        /// format, so [3, 7] becomes "3 7". That line reuses the activity tooltip resource as its
        /// format.
        /// </summary>
        private AnimationTag CreateAnimationTag(int period, Location location, Activity activity, int[] groupNumbers)
        {
            if (groupNumbers != null && groupNumbers.Length > 0)
            {
                string text = string.Join(" ", groupNumbers.Select(g => g.ToString(CultureInfo.InvariantCulture)));
                return new AnimationTag(
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Activity, activity.Name),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, location.Name),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Activity, text));
            }
            return new AnimationTag(
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Activity, activity.Name),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, location.Name));
        }

        private static Vector3 V(double x, double y, double z)
        {
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Any other mode returns null, which leaves the visibility unset on the emitted item.
        /// </summary>
        private VisibilityEnum? GetDisplay(ActivityAnimationDefinition animDef)
        {
            if (animDef.Mode == ActivityAnimationDefinition.DisplayMode.Add)
                return VisibilityEnum.NewPiecesAreAdded;
            else if (animDef.Mode == ActivityAnimationDefinition.DisplayMode.Remove)
                return VisibilityEnum.NewPiecesAreRemoved;
            else if (animDef.Mode == ActivityAnimationDefinition.DisplayMode.AlwaysVisible)
                return VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
            else
                return null;
        }

        /// <summary>
        /// A blank group string means no group filter and succeeds with an empty array. Otherwise
        /// tokens split on '|' are parsed and unparsable ones ignored, so "12|x|15" gives [12, 15].
        /// The method fails when nothing parses, which makes the caller skip the key.
        /// </summary>
        private static bool GetGroupNumbers(string miningLocationGroup, out int[] groupNumbers)
        {
            if (string.IsNullOrWhiteSpace(miningLocationGroup))
            {
                groupNumbers = new int[0];
                return true;
            }
            var result = new List<int>();
            var parsed = 0;
            foreach (var group in miningLocationGroup.Split('|'))
            {
                if (int.TryParse(group, out parsed))
                {
                    result.Add(parsed);
                }
            }
            groupNumbers = result.ToArray();
            return groupNumbers.Length > 0;
        }

        /// <summary>
        /// Falls back to blue when there is no activity or no ImageColor. SolidsOpacity becomes the
        /// alpha and must lie within 0–255 for Color.FromArgb.
        /// </summary>
        private static Color GetActivityColor(Activity activity, ActivityAnimationDefinition animDef)
        {
            var colour = activity != null ? activity.ImageColor ?? Color.Blue : Color.Blue;
            colour = animDef != null ? Color.FromArgb(animDef.SolidsOpacity, colour) : colour;
            return colour;
        }

        /// <summary>
        /// When several active definitions match, the last one in the list wins. The activity name
        /// comparison here is exact, not the scenario's name comparer.
        /// </summary>
        private ActivityAnimationDefinition FindAnimationDefinition(string locationName, string activityName)
        {
            return CurrentSchedule.ActivityAnimationDefinitions
                .LastOrDefault(a => a.Active && a.Activity != null && a.Activity.Name == activityName && a.MiningLocationNames.AcceptItem(locationName));
        }

        /// <summary>
        /// Matches with the scenario name comparer and returns null when no activity has the name.
        /// </summary>
        private Activity GetScenarioActivity(string name)
        {
            return CurrentSchedule.ActivitySetup.Activities
                .Where(a => Scenario.NameEqualityComparer.Equals(a.Name, name)).FirstOrDefault();
        }

    }
}
