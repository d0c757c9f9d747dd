using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Exceptions;
using MineSched.Logic.Development;
using MineSched.Logic.GeoData;
using MineSched.Logic.ScheduleEngineConverter.Activities;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.PublishResults;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.ScheduleEngine;
using MineSched.ScheduleEngine.Public.GeologicalSetup;
using MineSched.ScheduleEngine.Public.GeologicalSetup.GeologicalModels;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter
{
    using ScheduleSetup = MineSched.ScheduleEngine.Public.Scheduling.ScheduleSetup;
    /// <summary>
    /// The converter is responsible for pulling data out of the scenario and setting up
    /// the problem.
    /// </summary>
    partial class Converter : IActivityScenarioView, ILocationsView
    {
        /// <summary>
        /// Marks whether a precedence refers to the start or the end of a task.
        /// </summary>
        public enum PointOnTask
        {
            AtStart,
            AtEnd
        }

        private const bool DEBUG_SHORTENING = false;

        private const bool V71_COMPATABILITY = true;

        /// <summary>
        /// The scenario being converted from.
        /// </summary>
        private readonly Scenario scenario;

        /// <summary>
        /// The schedule engine setup object being converted to.
        /// </summary>
        private readonly ScheduleSetup ss;

        // We create task categories for each type of task explicitly,
        // and track them directly here.
        MiningTaskCategorySetup miningTaskCategory;
        StockpileTaskCategorySetup stockpileTaskCategory;

        /// <summary>
        /// A reference to the user defined "undefined material"
        /// </summary>
        private MaterialClass undefined;

        /// <summary>
        /// Will be responsible for converting task completion events.
        /// </summary>
        private EventConverter events;

        //
        // Support material definitions.
        //
        // We create new MaterialClasses in the schedule engine based on material definitions in Scenario land.
        // Here we track that mapping.

        // A lookup by class name. This is mainly used
        // for mapping stockpile/haulage default Material class.
        private Dictionary<string, MaterialClass> materialClassLookup;

        /// <summary>
        /// Maps from a quality definition as defined in the scenario, to
        /// its schedule engine equivalent.
        /// </summary>
        private Dictionary<MaterialQualityDefinition, Quality> qualitiesMap;

        /// <summary>
        /// Maps from a string, to
        /// its schedule engine equivalent.
        /// </summary>
        private Dictionary<string, Quality> qualityLookup;

        /// <summary>
        /// Maps from a user calcualtion name string, to its schedule engine equivalent.
        /// </summary>
        private Dictionary<string, UserCalculation> userCalculationLookup;

        /// <summary>
        /// Maps from a user defined parameter type as defined in the scenario, to
        /// its schedule engine equivalent
        /// </summary>
        private Dictionary<UserDefinedParameterDefinition, TextUserParameter> textUserParameterMap;

        /// <summary>
        /// Maps from a user defined parameter type as defined in the scenario, to
        /// its schedule engine equivalent
        /// </summary>
        private Dictionary<UserDefinedParameterDefinition, NumericUserParameter> numericUserParameterMap;

        /// <summary>
        /// Maps from a user defined parameter name to its schedule engine equivalent.
        /// </summary>
        private Dictionary<string, NumericUserParameter> numericUserParameterLookup;
        /// <summary>
        /// "Quality ordering", for quality based "per" rules (e.g. processes which 
        /// ask for high quality materials from a production source that has lower quality materials)
        /// </summary>
        private Dictionary<Quality, int> qualityOrdering;

        /// <summary>
        /// A map producing Schedule Engine objects out of scenario
        /// objects.
        /// </summary>
        private ScenarioEngineMap<LocationDefinition, MiningLocationSetup> productionLocationLookup;

        /// <summary>
        /// A map producing Schedule Engine objects out of scenario
        /// objects.
        /// </summary>
        private ScenarioEngineMap<LocationDefinition, FillLocationSetup> fillLocationLookup;

        /// <summary>
        /// Stockpiles in schedule engine land.
        /// </summary>
        private List<StockpileSetup> stockpiles;

        /// <summary>
        /// Stockpiles in scenario land.
        /// We add stockpiles to this lookup as creating them in MineSched.ScheduleEngine.
        /// </summary>
        private Dictionary<StockpileDefinition, StockpileSetup> stockpileLookup;
        

        /// <summary>
        /// Processes in schedule engine land.
        /// </summary>
        private List<ProcessSetup> processes;

        /// <summary>
        /// A map producing Schedule Engine objects out of scenario
        /// objects, for all processes.
        /// We add processes to this set as creating them in MineSched.ScheduleEngine.
        /// </summary>
        private ScenarioEngineMap<ProcessDefinition, ProcessSetup> processLookup;

        /// <summary>
        /// Haulage routes in schedule engine land.
        /// </summary>
        private Dictionary<HaulageRouteExpression, HaulageRouteSetup> haulageLookup;
        /// <summary>
        /// This list holds the created routes, while haulageLookup maps each route expression to
        /// its engine route.
        /// </summary>
        private List<HaulageRouteSetup> haulageRoutes;

        /// <summary>
        /// Maps a task type to the set of possible MineSched.ScheduleEngine tasks.
        /// </summary>
        private Dictionary<TaskCategorySetup, List<TaskSetup>> taskTypeToTasks;

        /// <summary>
        /// Maps a mining to the set of possible MineSched.ScheduleEngine tasks.
        /// Note this has to be per location, since CreateBlast creates a new task category
        /// per blast.
        /// </summary>
        private Dictionary<MiningLocationSetup, Dictionary<TaskCategorySetup, TaskSetup[]>> locationTasks;

        /// <summary>
        /// The stockpile tasks are kept per stockpile and per task category, in the same way as
        /// locationTasks.
        /// </summary>
        private Dictionary<StockpileSetup, Dictionary<TaskCategorySetup, TaskSetup[]>> stockpileTasks;

        /// <summary>
        /// The default haulage route to use for material haulage to places that have
        /// not been explicitly linked.
        /// </summary>
        private HaulageRouteSetup defaultHaulageRoute;

        /// <summary>
        /// A hidden stockpile added after all scenario stockpiles.
        /// </summary>
        private StockpileSetup virtualStockpile;

        private List<FillLocationSetup> fillLocations;

        public Converter(Scenario scenario, ScheduleSetup s)
        {
            this.scenario = scenario;
            ss = s;
        }

        /// <summary>
        /// This runs the full conversion. It fills the engine setup passed to the constructor, and
        /// a converter instance is meant to convert once, since DoConvert writes into fields and
        /// the engine setup without clearing them.
        /// </summary>
        public void Convert()
        {
            DoConvert();
        }

        #region Data extraction from scenario

        /// <summary>
        /// Accessor method
        /// </summary>
        private ScheduleDefinition ScheduleDefinition
        {
            get
            {
                // This returns null while no scenario is attached. DoConvert dereferences the
                // scenario directly, so conversion itself requires a non-null scenario.
                if (scenario == null)
                    return null;
                else
                    return scenario.ScheduleDefinition;
            }
        }

        private readonly Dictionary<INamedObject, MiningLocationSetup> namedObjectToLocationLookup = new Dictionary<INamedObject, MiningLocationSetup>();
        private readonly Dictionary<MiningLocationsCollection, List<MiningLocationSetup>> collectionToLocationLookup = new Dictionary<MiningLocationsCollection, List<MiningLocationSetup>>();

        /// <summary>
        /// We've put all the mining locations in a list here, as we need to do spatial relationships with them.
        /// </summary>
        private readonly List<MiningLocationSetup> miningLocations = new List<MiningLocationSetup>();
        /// <summary>
        /// This records the production precedence pairs already created between mining locations.
        /// </summary>
        private readonly List<Tuple<MiningLocationSetup, MiningLocationSetup>> productionPrecedencesCreated = new List<Tuple<MiningLocationSetup, MiningLocationSetup>>();
        private readonly List<Tuple<Precedence, MiningLocationSetup>> developmentPrecedencesCreated = new List<Tuple<Precedence, MiningLocationSetup>>();
        private readonly Dictionary<AncillaryTaskSetup, HashSet<ResourceSetup>> resourcesOnTasks = new Dictionary<AncillaryTaskSetup, HashSet<ResourceSetup>>();
        /// <summary>
        /// The priorities are stored per mining location together with their precedence.
        /// </summary>
        private readonly Dictionary<MiningLocationSetup, List<Tuple<double, Precedence>>> storedPriorities = new Dictionary<MiningLocationSetup, List<Tuple<double, Precedence>>>();

        #region Periods

        /// <summary>
        /// The ends of periods, in ascending order.
        /// </summary>
        List<DateTime> periodEnds;
        #endregion
        #region Measures
        /// <summary>
        /// Measure names are matched with the scenario's own name comparer, so lookups follow the
        /// same name-equality rules as the scenario.
        /// </summary>
        private Dictionary<string, Measure> measures = new Dictionary<string, Measure>(Scenario.NameEqualityComparer);
        #endregion

        private Dictionary<string, List<MaterialClass>> gridMaterialClasses = new Dictionary<string, List<MaterialClass>>();

        #region Locations and Stockpiles

        /// <summary>
        /// Will be used to load information about files on disk, will be set based on
        /// relative paths in the scenario.
        /// </summary>
        protected ISimpleFileSystem WorkingDirectoryFileSystem => workingDirectoryFileSystem;
        private ISimpleFileSystem workingDirectoryFileSystem;

        #endregion

        /// <summary>
        /// Will be responsible for actually converting activities from the Scenario -> MineSched.ScheduleEngine
        /// </summary>
        private ActivityConverter activityConverter;

        /// <summary>
        /// Will convert ancillary activities
        /// </summary>
        private AncillaryActivitiesConverter ancillaryActivitiesConverter;

        /// <summary>
        /// Maps from ScenarioProduction land geological model definitions to MineSched.ScheduleEngine-land versions.
        /// </summary>
        private ScenarioEngineMap<GeologicalModelSource, GeologicalData> geologicalDataMap;

        private ScenarioEngineMap<BlockModelSource, BlockModel> blockModelMap;
        private ScenarioEngineMap<CSVModelSource, CSVModel> csvModelMap;
        private ScenarioEngineMap<StringCentroidModelSource, StringCentroidModel> stringCentroidModelMap;
        private ScenarioEngineMap<StringPolygonModelSource, StringPolygonModel> stringPolygonModelMap;
        private ScenarioEngineMap<GridModelSource, GridModel> gridModelMap;

        /// <summary>
        /// Maps from ScenarioProduction land heading to MineSched.ScheduleEngine-land mining location
        /// </summary>
        private Dictionary<Heading, MiningLocationSetup> headingLookup;
        private Dictionary<MiningLocationSetup, Heading> locationToHeading;
        private Dictionary<MiningLocationSetup, HeadingTaskPiece> headingTasks;

        private CentrelineCache lineCleaner;

        /// <summary>
        /// The MSI model converter passed to the MsiModelLoader when any mineable quantities need to be parsed 
        /// from MSI files
        /// </summary>
        private MsiModelLoaderProvider msiModelLoaderProvider;
        #endregion

        /// <summary>
        /// Keep track of a copy of the Ancillary activity task sets
        /// so that we can apply a minimum resource duration target if requested
        /// </summary>
        private ScenarioEngineMap<Activity, WorkBasedTaskCategorySetup> ancillaryActivities;

        /// <summary>
        /// Keep track of a copy of the all the activity task sets for when we need to apply
        /// global targets (and not all of them will be active)
        /// </summary>
        private ScenarioEngineMap<Activity, TaskCategorySetup> allActivities;

        /// <summary>
        /// The ancillary activity common unit defined in the scenario
        /// </summary>
        AncillaryActivityMeasure ancillaryActivityCommonUnit;

        /// <summary>
        /// The order of these steps matters. The working directory must be set before anything
        /// resolves relative files. Periods, geology, materials, qualities and parameters are
        /// needed by the locations, stockpiles, processes and haulage set up after them. The events
        /// converter needs those objects and must exist before the tasks, resource converters and
        /// constraints that use it.
        /// </summary>
        private void DoConvert()
        {
            ss.ScenarioPath = scenario.ScheduleDefinition.Scenario.WorkingDirectory.ToString();
            workingDirectoryFileSystem = new RelativeFileSystem(ss.ScenarioPath);

            MaterialView materialView = new MaterialView(this);
            ScheduleView scheduleView = new ScheduleView(this);
            MiningResourceView miningResourceView = new MiningResourceView(ScheduleDefinition);
            ActivityResourceView activityResourceView = new ActivityResourceView(ScheduleDefinition);
            HeadingsView headingsView = new HeadingsView(this);
            ConverterTaskView taskView = new ConverterTaskView(this, headingsView);
            EngineResourceView engineResourceView = new EngineResourceView(this);
            LocationConstraintsView locationConstraintsView = new LocationConstraintsView(ScheduleDefinition, ss);
            MaxActiveLocationsView maxActiveLocationsView = new MaxActiveLocationsView(ScheduleDefinition, ss, miningResourceView);
            MaxActiveBenchesView maxActiveBenchesView = new MaxActiveBenchesView(ScheduleDefinition, ss);
            MaxActiveBenchesPerPeriodView maxActiveBenchesPerPeriodView = new MaxActiveBenchesPerPeriodView(ScheduleDefinition, ss);
            MaxBenchDropView maxBenchDropView = new MaxBenchDropView(ScheduleDefinition, ss);
            MaxActiveGroupsView maxActiveGroupsView = new MaxActiveGroupsView(ScheduleDefinition, ss);

            // The priorities CSV is written first, from the scenario and the mining resource view
            // only. It therefore does not depend on any engine objects built below.
            WritePrioritiesCSV(miningResourceView);

            lineCleaner = new CentrelineCache();

            SetupPeriods();
            SetupGeologicalModels();
            SetupMaterialClasses();
            SetupMaterialQualities();
            SetupUserParameters();
            SetupUserCalculations();
            SetupActivityTypesAndQuantities();

            // The initial resource state is set before any tasks or resources are created.
            ss.SetResourceInitialState(ResourceInitialState.Available);

            // The MSI loader provider is created after the quality setup steps and is given
            // qualityOrdering. It has to exist before the locations that may parse mineable
            // quantities from MSI files.
            msiModelLoaderProvider = new MsiModelLoaderProvider(ss, ss.ResultsFolder, ss.ResultsWriter, ss.FileBlockMapping);
            msiModelLoaderProvider.SetQualityOrdering(qualityOrdering);

            SetupDevelopmentHeadings(headingsView);
            SetupMiningLocations();
            SetupFillLocations();
            SetupStockpiles();
            SetupProcesses();
            SetupSpatialRelationships();
            SetupPolygonPrecedences();
            SetupHaulageRoutes();

            // The event converter is created here because it needs the mining, fill and heading
            // objects that now exist. Every converter after this point takes it.
            events = new EventConverter(ss, scheduleView, new MiningView(this), headingsView, new FillView(this), taskView, materialView);

            SetupActivityTasks(scheduleView, materialView, engineResourceView, miningResourceView);

            new MiningResourceConverter(miningResourceView, taskView, scheduleView, materialView, engineResourceView, events, ss.MiningTaskType, ss.StockpileTaskType).Go();
            new ActivityResourceConverter(activityResourceView, taskView, scheduleView, materialView, engineResourceView, events).Go();

            SetupLocationParameters();
            SetupHeadingParameters(headingsView);
            SetupStockpileParameters();
            SetupProcessParameters();

            new LocationConstraintsConverter(locationConstraintsView, taskView, materialView, scheduleView, events).Go();

            SetupMaterialMovement();
            SetupPrecedencesLogicalAnd();
            SetupActivityPrecedences();
            SetupActivityPriorities();
            SetupGlobalTargetParameters();
            SetupQualityTargets();
            SetupRatioTargets();

            new MaxActiveLocationsConverter(maxActiveLocationsView, taskView, materialView, scheduleView, events).Go();
            new MaxActiveBenchesConverter(maxActiveBenchesView, events, this).Go();
            new MaxActiveBenchesConverter(maxActiveBenchesPerPeriodView, events, this).Go();
            new MaxActiveBenchesConverter(maxBenchDropView, events, this).Go();
            new MaxActiveGroupsConverter(maxActiveGroupsView, events, this).Go();

            SetupUserParameterLocationValues();
            SetupMiscellaneous();
        }

        private void SetupMiscellaneous()
        {
            int rounding;
            // Each active FORCE_ROUNDING rule whose value parses as an integer is applied in turn,
            // so the last valid one wins. Values that do not parse are ignored, and no rule means
            // no forced rounding.
            foreach (ProductionPropertyRule rule in ScheduleDefinition.ProductionProperties.Where(r => r.Active && r.Property == "FORCE_ROUNDING"))
            {
                // This reset has no effect on the outcome, because TryParse assigns the out
                // variable whether or not parsing succeeds.
                rounding = -1;
                if (int.TryParse(rule.Value, out rounding))
                {
                    ss.SetForcedRounding(rounding);
                }
            }
        }

        private void WritePrioritiesCSV(MiningResourceView view)
        {
            // Create mode replaces any priorities.csv left by an earlier run in the results
            // folder. The using block closes the writer even if writing throws.
            using (TextWriter writer = ss.ResultsFolder.GetTextWriter("priorities.csv", TextWriterMode.Create, Encoding.UTF8))
            {
                ConsolidatedPrioritiesCSV.Write(writer, ScheduleDefinition, view);
            }
        }

        private void SetupStockpiles()
        {
            stockpiles = new List<StockpileSetup>();
            stockpileLookup = new Dictionary<StockpileDefinition, StockpileSetup>();

            // Destinations of material movement rules are set up first, in the order they are used.
            List<IMaterialHolder> destinations = ScheduleDefinition.MaterialMovementRules
                .Where(r => r.Active && r.DestinationLocation != null && r.DestinationLocation.Active)
                .Select<MaterialMovementRule, IMaterialHolder>(rule => rule.DestinationLocation)
                .Distinct()
                .ToList();

            // Active stockpiles are sorted by name, so the stockpiles that are not movement
            // destinations are created in a stable, name-ordered sequence on every run.
            List<IMaterialHolder> activeStockpiles = ScheduleDefinition.Stockpiles
                .Where(r => r.Active)
                .OrderBy(p => p.Name)
                .OfType<IMaterialHolder>()
                .ToList();

            // Movement destinations go first, in the order the rules first name them. Distinct()
            // above keeps a stockpile named by several rules to one entry, and the Contains check
            // skips destinations that are not active stockpiles. Without that check, the cast to
            // StockpileDefinition would fail on any other material holder.
            foreach (IMaterialHolder destination in destinations)
            {
                if (activeStockpiles.Contains(destination))
                    SetupStockpile((StockpileDefinition)destination);
            }

            // The second pass adds the remaining active stockpiles, so each active stockpile is
            // set up exactly once. For example, with rule destinations [C, A] and stockpiles {A,
            // B, C}, the creation order is C, A, B.
            foreach (IMaterialHolder stockpile in activeStockpiles)
            {
                if (!destinations.Contains(stockpile))
                    SetupStockpile((StockpileDefinition)stockpile);
            }

            // The virtual stockpile is added last, after every scenario stockpile. It has zero
            // offsets and Hidden visibility. It is not put into the stockpiles list or
            // stockpileLookup, so loops over the scenario stockpiles never see it.
            virtualStockpile = ss.AddStockpile("__virtual_stockpile__", 0d, 0d, 0d, StockpileVisibility.Hidden);
        }

        private void SetupStockpile(StockpileDefinition scenarioStockpile)
        {
            StockpileSetup stockpile = ss.AddStockpile(scenarioStockpile.Name,
                System.Convert.ToDouble(scenarioStockpile.AnimationOptions.ObjectOffsetX),
                System.Convert.ToDouble(scenarioStockpile.AnimationOptions.ObjectOffsetY),
                System.Convert.ToDouble(scenarioStockpile.AnimationOptions.ObjectOffsetZ),
                StockpileVisibility.Normal);
            // The stockpile is registered in both the list and the lookup before its starting
            // balance is set. A second call with the same definition would overwrite the lookup
            // entry but add a duplicate to the list.
            stockpiles.Add(stockpile);
            stockpileLookup[scenarioStockpile] = stockpile;
            SetStockpileStartingBalance(scenarioStockpile, stockpile);
        }
    }
}
