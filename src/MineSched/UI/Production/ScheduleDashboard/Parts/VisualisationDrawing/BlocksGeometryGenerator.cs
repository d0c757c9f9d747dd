/*
 * Turns each block-subset mesh made for a scheduling period into a coloured, tagged MeshForPeriod
 * for the dashboard animation. GenerateAnimationObjects builds a BlockSubsetMeshInPeriodGenerator
 * over the scenario's results, subscribes this object's OnNext and OnCompleted, then calls
 * Generate, so meshes arrive through OnNext. For each mesh, OnNext finds the schedule's location
 * definition by name to pick a colour and opacity. It builds tooltip lines from the period and the
 * kind of subset, and marks the mesh as mining for a ProductionLocation and as development
 * otherwise. The result goes to the base class OnNext.
 */
using System;
using System.Drawing;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration;
using MineSched.Logic.Scheduling;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results3D;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using Color = System.Drawing.Color;

namespace MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing
{
    class BlocksGeometryGenerator: AnimationObjectGenerator,
        IObserver<Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry.IPlaceOfWorkAndMesh
            <Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod>>
    {
        public BlocksGeometryGenerator(
            Scenario scenario, IScheduleResultsReader results, ITaskQueue taskQueue, IProgressFeedback progress)
            : base(scenario, results, taskQueue, progress)
        {
        }

        protected override void GenerateAnimationObjects()
        {
            // The generator reads the current scenario's results, reports through this object's
            // progress feedback, and gets a trash path from SchedulingHelper.EnsureTrashPath keyed
            // by this generator's name.
            var meshInPeriodGenerator = 
                new BlockSubsetMeshInPeriodGenerator(CurrentScenario.ResultsReader, progress, 
                SchedulingHelper.EnsureTrashPath(CurrentScenario, "BlocksGeometryGenerator"), 0.9, 0.9);
            // Only OnNext and OnCompleted are attached here, and that happens before Generate is
            // called; OnError is not passed to the generator.
            meshInPeriodGenerator.Subscribe(OnNext, OnCompleted);

            meshInPeriodGenerator.Generate();
        }

        private Color GetLocationColor(Location location)
        {
            LocationDefinition scheduleLocation = GetScenarioLocationByName(location);
            return GetLocationColor(scheduleLocation);
        }

        /// <summary>
        /// Colour rules: a found location's ImageColor wins. A matching mining animation supplies
        /// DisplayColour only when ImageColor is null, but it always supplies the opacity. Plain
        /// blue is used when nothing gives a colour. Example: ImageColor null and a matching
        /// animation with a green DisplayColour and SolidsOpacity 128 give green at alpha 128; with
        /// no location found, the result is opaque blue at alpha 255.
        /// </summary>
        private Color GetLocationColor(LocationDefinition scheduleLocation)
        {
            Color? color = null;
            var colorOpacity = 255;

            if (scheduleLocation != null)
            {
                color = scheduleLocation.ImageColor;
      
                // Only animations whose activity is non-null and of Mining type, and whose
                // mining-location filter accepts this location's name, are considered.
                // LastOrDefault means the last such definition wins when several match.
                ActivityAnimationDefinition activityAnimation =
                    CurrentSchedule.ActivityAnimationDefinitions.LastOrDefault(a => (a.Activity != null)
                        && (a.Activity.Type == ActivityType.Mining) && a.MiningLocationNames.AcceptItem(scheduleLocation.Name));

                if (activityAnimation != null)
                {
                    color = color ?? activityAnimation.DisplayColour;
                    colorOpacity = activityAnimation.SolidsOpacity;
                }
            }

            color = color ?? Color.Blue;
            // FromArgb keeps the red, green and blue of the chosen colour and replaces only its
            // alpha with the opacity.
            color = Color.FromArgb(colorOpacity, (Color) color);

            return (Color) color;
        }

        /// <summary>
        /// Compares every schedule location with the scenario's name comparer. The loop does not
        /// stop early, so the last match wins, and null comes back when none match, which
        /// GetLocationColor turns into the default blue.
        /// </summary>
        private LocationDefinition GetScenarioLocationByName(Location location)
        {
            LocationDefinition scenarioLocation = null;
            foreach (LocationDefinition loc in CurrentSchedule.Locations)
            {
                if (Scenario.NameEqualityComparer.Equals(loc.Name, location.Name))
                {
                    scenarioLocation = loc;
                }
            }
            return scenarioLocation;
        }

        /// <summary>
        /// Every tooltip has the period and location lines. A polygon subset adds its polygon, a
        /// bench subset adds its Z elevation, and a bench-polygon subset adds both. The checks run
        /// in this order and the first type test that passes decides the result; any other subset
        /// type gets only the two common lines.
        /// </summary>
        private AnimationTag CreateAnimationTag(int period, BlockSubset subset)
        {
            if (subset is PolygonSubset)
            {
                return new AnimationTag(
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, subset.ContainingLocation.Name),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Polygon,
                                     ((PolygonSubset)subset).Polygon));
            }
            if(subset is BenchSubset)
            {
                return new AnimationTag(
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, subset.ContainingLocation.Name),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Bench,
                                     ((BenchSubset)subset).ZElevation));
            }
            if(subset is BenchPolygonSubset)
            {
                return new AnimationTag(
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, subset.ContainingLocation.Name),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Bench,
                                     ((BenchPolygonSubset)subset).ZElevation),
                    Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Polygon,
                                     ((BenchPolygonSubset)subset).Polygon));
            }
            return new AnimationTag(
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Period, period),
                Localizer.Format(() => Resources.Dashboard_Visualisation_Item_Tooltip_Location, subset.ContainingLocation.Name));
        }

        #region IObserver
        /// <summary>
        /// Both handlers are empty, so completion and any error delivered here cause no action.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        public void OnNext(Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry.IPlaceOfWorkAndMesh
                               <Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod> value)
        {
            Color color = GetLocationColor(value.Place.Location);
            var tag = CreateAnimationTag(value.Period.Number, value.Place.BlockSubset);
            // Any location that is not a ProductionLocation is drawn as development.
            var type = value.Place.Location is ProductionLocation
                    ? AnimationTypeEnum.Mining : AnimationTypeEnum.Development;
            base.OnNext(new MeshForPeriod(value.Period.Number, value.Mesh, type, tag, color));
        }
        #endregion
    }
}
