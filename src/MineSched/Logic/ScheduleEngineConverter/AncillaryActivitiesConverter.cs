/*
 * Turns the scenario's non-mining activities into schedule-engine activity tasks for every
 * production location, then passes activity, spatial, production and development precedences to
 * the shared ActivityConverter. SetupActivityTasks adds a mining task per location and converts
 * each other activity through ConvertActivity. ConvertActivity chooses between polygon splits and
 * a single whole-location quantity. Each quantity is a fixed number, an expression evaluated over
 * the location's model summary, or a CSV lookup. CreatedTasks exposes whatever the converter
 * built.
 */
using MineSched.Expression;
using MineSched.Logic.ScheduleEngineConverter.Activities;
using MineSched.Logic.ScheduleEngineConverter.Exceptions;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal class AncillaryActivitiesConverter
    {
        /// <summary>
        /// Collects all task and precedence additions; its SetupTasks and SetupPrecedences are
        /// called once each batch has been added.
        /// </summary>
        private readonly ActivityConverter converter;
        private readonly IActivityScenarioView scenarioview;
        private readonly IActivityConverterView activitiesView;
        /// <summary>
        /// Wrapped in Lazy so the CSV cache is only built from scenarioPath when an activity
        /// actually uses the CSV quantity method.
        /// </summary>
        private readonly Lazy<CSVActivityQuantityCache> csvQuantityCache;
        private readonly Measure activityUnits;
        private readonly ExpressionEvaluator evaluator;

        public AncillaryActivitiesConverter(IActivityScenarioView scenarioview, ActivityConverter converter,
            IActivityConverterView activitiesView, string scenarioPath, Measure activityUnits, ExpressionEvaluator evaluator)
        {
            this.scenarioview = scenarioview;
            this.activitiesView = activitiesView;
            this.converter = converter;
            this.activityUnits = activityUnits;
            this.evaluator = evaluator;
            // The factory captures scenarioPath and runs on the first read of
            // CSVActivityQuantityCache, not here.
            csvQuantityCache = new Lazy<CSVActivityQuantityCache>(() => new CSVActivityQuantityCache(scenarioPath));
        }

        public void SetupActivityTasks()
        {
            // Item1 is the scenario location, Item2 its engine counterpart and Item3 the task
            // setup used for the location's mining task.
            foreach (Tuple<LocationDefinition, MiningLocationSetup, TaskSetup> locationInfo in scenarioview.GetProductionLocations())
            {
                LocationDefinition scenarioLocation = locationInfo.Item1;
                MiningLocationSetup engineLocation = locationInfo.Item2;
                TaskSetup engineTask = locationInfo.Item3;
                // The location's mining task is added before its ancillary activities, whatever
                // order the scenario lists activities in.
                converter.Add(new MiningOnLocation(activitiesView.MiningTaskType, scenarioLocation, engineLocation, engineTask));

                foreach (Activity scenarioActivity in scenarioview.ScenarioActivities)
                {
                    // Mining activities are skipped because the MiningOnLocation added above
                    // already represents them.
                    if (scenarioActivity.Type != ActivityType.Mining)
                    {
                        ActivityLocationProperties scenarioProperties;
                        // TryGetValue leaves scenarioProperties null when the location has no
                        // settings for this activity, and the ?? below then substitutes a zero
                        // fixed quantity.
                        scenarioLocation.ActivityProperties.TryGetValue(scenarioActivity, out scenarioProperties);
                        converter.Add(ConvertActivity(scenarioLocation, engineLocation, scenarioActivity, scenarioProperties ?? CreateEmptyActivity()));
                    }
                }
            }
            // Runs only after every location and activity has been added.
            converter.SetupTasks();
        }

        public void SetupActivityPrecedences()
        {
            // precedences

            foreach (ActivityPrecedence ap in scenarioview.AncillaryActivityPrecedences)
            {
                // A precedence with either end unset is skipped, with no error.
                if (ap.Predecessor != null && ap.Successor != null)
                {
                    converter.AddPrecedence(scenarioview.GetEngineActivity(ap.Predecessor), scenarioview.GetEngineActivity(ap.Successor));
                }
            }

            foreach (var spatialPid in scenarioview.SpatialRelationships)
            {
                converter.AddSpatialRelationship(spatialPid.Item1, spatialPid.Item2);
            }

            foreach (var productionPid in scenarioview.ProductionPrecedences)
            {
                converter.AddProductionPrecedence(productionPid.Item1, productionPid.Item2);
            }

            foreach (var developmentPid in scenarioview.DevelopmentPrecedences)
            {
                converter.AddDevelopmentPrecedence(developmentPid.Item1, developmentPid.Item2);
            }

            converter.SetupPrecedences();
        }

        /// <summary>
        /// Fallback properties: a fixed numeric quantity of 0 over all materials; other settings
        /// keep the type's defaults.
        /// </summary>
        private ActivityLocationProperties CreateEmptyActivity()
        {
            return new ActivityLocationProperties()
            {
                QuantityEntryMethod = ActivityLocationProperties.QuantityMethod.FixedNumeric,
                QuantityMaterials = FilterHelper.All,
                FixedNumericQuantity = 0,
            };
        }

        private ActivityOnLocation ConvertActivity(LocationDefinition scenarioLocation, MiningLocationSetup engineLocation,
            Activity scenarioActivity, ActivityLocationProperties scenarioActivityProperties)
        {
            var engineActivity = new ActivityOnLocation(scenarioview.GetEngineActivity(scenarioActivity), engineLocation);

            // Inactive properties give zero delays; active ones convert the stored decimal delays
            // to double.
            engineActivity.DelayBeforeActivity = scenarioActivityProperties.Active ? (double)scenarioActivityProperties.DelayBeforeActivity : 0;
            engineActivity.DelayAfterActivity = scenarioActivityProperties.Active ? (double)scenarioActivityProperties.DelayAfterActivity : 0;
            engineActivity.DelayBetweenSplits = scenarioActivityProperties.Active ? (double)scenarioActivityProperties.DelayBetweenPolygons : 0;


            // Each of these references is requested only when its Use or Honour flag is set, and
            // can still be null if GetActivityReference finds no engine activity.
            engineActivity.SplitsOnSpatialLocationPrecedences = scenarioActivityProperties.UseActivityOnOtherLocationForSplitPrecedences
                ? GetActivityReference(scenarioActivityProperties.ActivityOnOtherLocationForSplitPrecedences, scenarioActivityProperties.ActivityOnOtherLocationForSplitPrecedencesPercent)
                : null;
            engineActivity.SplitsOnSameLocationPrecedences = scenarioActivityProperties.UseActivityOnSameLocationForSplitPrecedences
                ? GetActivityReference(scenarioActivityProperties.ActivityOnSameLocationForSplitPrecedences, scenarioActivityProperties.ActivityOnSameLocationForSplitPrecedencesPercent)
                : null;
            engineActivity.ProductionPrecedences = scenarioActivityProperties.UseProductionPrecedences
                ? GetActivityReference(scenarioActivityProperties.ProductionPrecedencesActivity, scenarioActivityProperties.ProductionPrecedencesActivityPercent)
                : null;
            // Development precedences always point at the location's mining task at factor 1,
            // which is 100% on the same scale GetActivityReference produces by dividing a percent
            // by 100.
            engineActivity.DevelopmentPrecedences = scenarioActivityProperties.HonourDevelopmentPrec
                ? new ActivityReference(activitiesView.MiningTaskType, 1)
                : null;

            // Polygon splitting needs all three conditions: splitting enabled, the BySplits mode,
            // and a slicing mining method; anything else falls to the whole-location NotSplit
            // branch.
            if (scenarioActivity.SplittingEnabled 
                && scenarioActivity.Splitting == ActivitySplitting.BySplits 
                && IsMiningWithGroups(scenarioLocation))
            {
                string[] groups;
                if (scenarioActivityProperties.PolygonSequence == ActivityLocationProperties.PolygonSequenceType.EngineSplits)
                {
                    // Group names come from the location's GroupRange, falling back to the engine
                    // model's own group names when the lookup yields null or nothing.
                    groups = scenarioview.GetGroups(scenarioLocation.GroupRange);
                    // the line above may contain an invalid expression and resulting in zero splits
                    if (groups == null || groups.Length == 0)
                    {
                        // revert to engine splits
                        groups = engineLocation.ModelGroupNames;
                    }
                }
                else
                {
                    groups = scenarioview.GetGroups(scenarioActivityProperties.PolygonSequenceUser);
                }

                var splits = new List<PolygonSplit>();

                // Groups are taken in consecutive chunks of SplitByObjectCount; with 7 groups and
                // a count of 3 the chunks are groups 0–2, 3–5 and 6.
                for (int i = 0; i < groups.Length; i += scenarioActivity.SplitByObjectCount)
                {
                    string[] split = groups.Skip(i).Take(scenarioActivity.SplitByObjectCount).ToArray();

                    // remove those with Zero volume
                    split = split.Select((groupName) => new
                                {
                                    groupName = groupName,
                                    total = engineLocation.ModelSummary.GetTotal(GetSubsets(engineLocation, new [] { groupName })),
                                })
                                .Where(a => a.total.TotalVolume.Value > 0)
                                .Select(a => a.groupName)
                                .ToArray();

                    // A chunk whose groups all have zero volume produces no PolygonSplit, so there
                    // can be fewer splits than chunks.
                    if (split.Length > 0)
                    {
                        // The quantity is computed from the filtered names, so zero-volume groups
                        // add nothing to a fixed per-polygon quantity.
                        splits.Add( new PolygonSplit(GetPolygonQuantity(scenarioLocation, engineLocation, scenarioActivity, scenarioActivityProperties, split), split));
                    }
                }

                // The delays held as day counts are turned into TimeSpans here, while NotSplit
                // below receives the raw double values.
                engineActivity.Splitting = new SplitByPolygon(
                    TimeSpan.FromDays(engineActivity.DelayBeforeActivity),
                    TimeSpan.FromDays(engineActivity.DelayAfterActivity),
                    splits.ToArray());
            }
            else
            {
                engineActivity.Splitting = new NotSplit(
                    GetWholeLocationQuantity(scenarioLocation, engineLocation, scenarioActivity, scenarioActivityProperties),
                    engineActivity.DelayBeforeActivity,
                    engineActivity.DelayAfterActivity);
            }

            return engineActivity;
        }

        /// <summary>
        /// Returns null when no activity is given or it has no engine activity; otherwise the
        /// percent becomes a fraction, so 50 gives 0.5.
        /// </summary>
        private ActivityReference GetActivityReference(Activity scenarioActivity, decimal percent)
        {
            WorkBasedTaskCategorySetup activity = scenarioActivity == null ? null : scenarioview.GetEngineActivity(scenarioActivity);
            if (activity == null)
            {
                return null;
            }
            return new ActivityReference(activity, (double)(percent / 100));
        }

        private Quantity GetPolygonQuantity(LocationDefinition scenarioLocation, MiningLocationSetup engineLocation,
            Activity scenarioActivity, ActivityLocationProperties scenarioActivityProperties, string[] polygons)
        {
            return GetLocationQuantity(scenarioLocation, engineLocation, scenarioActivity, scenarioActivityProperties, polygons);
        }

        private Quantity GetWholeLocationQuantity(LocationDefinition scenarioLocation, MiningLocationSetup engineLocation,
            Activity scenarioActivity, ActivityLocationProperties scenarioActivityProperties)
        {
            return GetLocationQuantity(scenarioLocation, engineLocation, scenarioActivity, scenarioActivityProperties, null);
        }

        /// <summary>
        /// A null groups array means the whole location; otherwise the quantity covers only the
        /// named groups.
        /// </summary>
        private Quantity GetLocationQuantity(LocationDefinition scenarioLocation, MiningLocationSetup engineLocation,
            Activity scenarioActivity, ActivityLocationProperties scenarioActivityProperties, string[] groups)
        {
            // Inactive properties yield a zero quantity whatever the entry method.
            if (!scenarioActivityProperties.Active)
            {
                return Quantity.Zero(ActivityUnits);
            }

            switch (scenarioActivityProperties.QuantityEntryMethod)
            {
                // The fixed value is per polygon: 10 with a 3-group split gives 30, while null,
                // empty or single-group input gives 10.
                case ActivityLocationProperties.QuantityMethod.FixedNumeric:
                    // fixed value for each polygon - so multiply by count.
                    double splitCountMult = (groups != null && groups.Length > 1) ? groups.Length : 1;
                    return Quantity.FromAggregate((double)scenarioActivityProperties.FixedNumericQuantity * splitCountMult, ActivityUnits);
                case ActivityLocationProperties.QuantityMethod.RelativeExpression:
                    // Evaluates the expression against the summary for the given groups, or the
                    // whole location when groups is null.
                    return GetLocationQuantityExpression(engineLocation, scenarioActivityProperties, groups);
                case ActivityLocationProperties.QuantityMethod.CSVFile:
                    return GetLocationQuantityCSV(engineLocation, scenarioActivity, scenarioActivityProperties, groups);
                default:
                    // Reached only for an enum value not handled above; the message names the
                    // activity.
                    throw new UnknownActivityQuantityException("Activity " + scenarioActivity.Name + " had an unknown quantity method.");
            }
        }

        /// <summary>
        /// With groups, the per-group CSV values are summed; without any, one lookup is made with a
        /// null group name for the whole-location value.
        /// </summary>
        private Quantity GetLocationQuantityCSV(MiningLocationSetup engineLocation, Activity scenarioActivity, 
            ActivityLocationProperties scenarioActivityProperties, string[] groups)
        {
            Quantity value;
            if (groups != null && groups.Length > 0)
            {
                // Sum the values from all polygons
                value = Quantity.Zero(ActivityUnits);
                foreach (string groupName in groups)
                {
                    value += GetValueFromCSV(scenarioActivityProperties.CSVFileQuantity,
                        scenarioActivity.Name,
                        engineLocation.Name,
                        groupName,
                        ActivityUnits);
                }
            }
            else
            {
                // Just get the whole value.
                value = GetValueFromCSV(scenarioActivityProperties.CSVFileQuantity,
                    scenarioActivity.Name,
                    engineLocation.Name,
                    null,
                    ActivityUnits);
            }
            return value;
        }

        /// <summary>
        /// The expression is evaluated against the summary restricted to the materials selected in
        /// QuantityMaterials, with a new ScheduleParameters instance; a null result becomes 0.
        /// </summary>
        private Quantity GetLocationQuantityExpression(MiningLocationSetup engineLocation, ActivityLocationProperties scenarioActivityProperties, string[] groups)
        {
            // Default to a whole location. 
            string expression = scenarioActivityProperties.RelativeExpressionQuantity;

            var parameters = new ScheduleParameters();
            ImmutableCombinedQuantity summary;

            if (groups == null)
            {
                summary = engineLocation.ModelSummary.GetTotal();
            }
            else
            {
                // Only the groups that GetSubsets can resolve contribute to this total.
                summary = engineLocation.ModelSummary.GetTotal(GetSubsets(engineLocation, groups));
            }

            double value = evaluator.Evaluate(expression, summary[scenarioview.GetMaterials(scenarioActivityProperties.QuantityMaterials)], parameters) ?? 0;
            return Quantity.FromAggregate(value, ActivityUnits);
        }

        /// <summary>
        /// Groups whose WithGroup result is not a GroupSubset are dropped, so the result can be
        /// shorter than the input.
        /// </summary>
        private GroupSubset[] GetSubsets(MiningLocationSetup engineLocation, string[] groups)
        {
            return groups
                .Select(g => new { groupName = g, groupSubset = activitiesView.GetMiningSubset(engineLocation).WithGroup(g) as GroupSubset })
                .Where(a => a.groupSubset != null)
                .Select(a => a.groupSubset)
                .ToArray();
        }

        protected Measure ActivityUnits
        {
            get { return activityUnits; }
        }

        /// <summary>
        /// Only the three slicing methods count as mining by groups; every other method leads to an
        /// unsplit activity.
        /// </summary>
        private bool IsMiningWithGroups(LocationDefinition scenarioLocation)
        {
            return scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.SlicingWide
                || scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.SlicingFlitch
                || scenarioLocation.MiningMethod == LocationDefinition.MiningMethods.SlicingNarrow;
        }

        private Quantity GetValueFromCSV(string csvFilename, string activity, string location, string groupName, Measure units)
        {
            // The cache is keyed by file, activity name, location name and group name, with a null
            // group for the whole location.
            return Quantity.FromAggregate(this.CSVActivityQuantityCache[csvFilename, activity, location, groupName], units);
        }

        protected CSVActivityQuantityCache CSVActivityQuantityCache
        {
            // The first read builds the cache; later reads reuse the same instance.
            get { return csvQuantityCache.Value; }
        }


        /// <summary>
        /// Passes the converter's list through, so it is only filled once SetupActivityTasks has
        /// run.
        /// </summary>
        public IEnumerable<Tuple<MiningLocationSetup, TaskCategorySetup, TaskSetup[]>> CreatedTasks
        {
            get { return converter.CreatedTasks; }
        }
    }
}
