// Stand-in for the product's scheduling engine: the setup of a schedule, which MineSched.Logic.ScheduleEngineConverter fills from
// a scenario. Periods, locations, stockpiles, processes, resources, material classes and measures
// go into the results writer as they are added. Constraints, targets and block factors are taken
// and kept out of the schedule, but the group constraints (a quantity mined a period at most): the
// stand-in mines by precedence, priority and rate, within the group constraints.
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    public class ScheduleSetup
    {
        internal readonly IEngineFeedback feedback;
        internal readonly List<Period> periods = new List<Period>();
        internal readonly List<MiningLocationSetup> miningLocations = new List<MiningLocationSetup>();
        internal readonly List<TaskSetup> tasks = new List<TaskSetup>();
        internal readonly List<ResourceSetup> resources = new List<ResourceSetup>();
        internal readonly List<Tuple<LocationSetup, LocationSetup, MaterialClassSubset, HaulageRouteSetup, Precedence>> movements = new List<Tuple<LocationSetup, LocationSetup, MaterialClassSubset, HaulageRouteSetup, Precedence>>();
        internal readonly List<Tuple<SubsetOfBlocks, Precedence>> blockPredecessors = new List<Tuple<SubsetOfBlocks, Precedence>>();
        internal readonly List<Tuple<MiningTask, Precedence, Precedence>> stopStarts = new List<Tuple<MiningTask, Precedence, Precedence>>();
        internal readonly List<Tuple<TaskSetup[], MaterialClassSubset, Quantity, Precedence>> groupConstraints = new List<Tuple<TaskSetup[], MaterialClassSubset, Quantity, Precedence>>();
        private readonly IScheduleResultsReader reader;
        private readonly MiningTaskCategorySetup miningTaskType;
        private readonly StockpileTaskCategorySetup stockpileTaskType;
        private HaulageRouteSetup undefinedHaulageRoute;
        private readonly TargetSchedulingSetup targetScheduling = new TargetSchedulingSetup();

        public ScheduleSetup(IEngineFeedback feedback, ISimpleFileSystem resultsFolder, IScheduleResultsWriter writer, IScheduleResultsReader reader)
        {
            this.feedback = feedback;
            this.reader = reader;
            ResultsFolder = resultsFolder;
            ResultsWriter = writer;
            miningTaskType = new MiningTaskCategorySetup(this);
            stockpileTaskType = new StockpileTaskCategorySetup(this);
        }

        #region Context

        public string ScenarioPath { get; set; }

        public ISimpleFileSystem ResultsFolder { get; private set; }

        public IScheduleResultsWriter ResultsWriter { get; private set; }

        /// <summary>
        /// Block numbering of model files; the stand-in numbers blocks itself.
        /// </summary>
        public object FileBlockMapping
        {
            get { return null; }
        }

        internal IMaterialTableReader Materials
        {
            get { return reader.MaterialTable; }
        }

        internal ILocationTableReader Locations
        {
            get { return reader.LocationTable; }
        }

        internal StockpileSetup DefaultStockpile { get; private set; }

        internal int ForcedRounding { get; private set; }

        internal ResourceInitialState ResourceInitialState { get; private set; }

        public DateTime ScheduleStart
        {
            get { return periods.Count == 0 ? DateTime.MinValue : periods[0].StartDate; }
        }

        public DateTime ScheduleEnd
        {
            get { return periods.Count == 0 ? DateTime.MinValue : periods[periods.Count - 1].EndDate; }
        }

        public IScheduleEngine GetEngine(object options)
        {
            return new ScheduleRun(this);
        }

        public void SetForcedRounding(int decimals)
        {
            ForcedRounding = decimals;
        }

        public void SetResourceInitialState(ResourceInitialState state)
        {
            ResourceInitialState = state;
        }

        #endregion

        #region Periods and materials

        public void AddPeriod(DateTime start, DateTime end)
        {
            var period = new Period(periods.Count + 1, start, end);
            periods.Add(period);
            ResultsWriter.PeriodTable.AddPeriod(period);
        }

        public MaterialClass AddMaterialClass(string name, MaterialClassOptions options)
        {
            var materialClass = new MaterialClass(name, options);
            ResultsWriter.MaterialTable.AddMaterialClass(materialClass);
            return materialClass;
        }

        public Quality AddAggregateQuality(string name)
        {
            var quality = new Quality(name, AggregationType.Sum, WeightingType.Mass);
            ResultsWriter.MaterialTable.AddQuality(quality);
            return quality;
        }

        public Quality AddAveragedQuality(string name, WeightingType weightBy)
        {
            var quality = new Quality(name, AggregationType.Average, weightBy);
            ResultsWriter.MaterialTable.AddQuality(quality);
            return quality;
        }

        public AncillaryActivityMeasure AddAncillaryQuality(string units)
        {
            var measure = new AncillaryActivityMeasure(units);
            ResultsWriter.MaterialTable.AddAncillaryActivityMeasure(measure);
            return measure;
        }

        public NumericUserParameter AddNumericUserParameter(string name, WeightingType weightBy, decimal background)
        {
            var parameter = new NumericUserParameter(name, weightBy, (double)background);
            ResultsWriter.MaterialTable.AddNumericUserParameter(parameter);
            return parameter;
        }

        public TextUserParameter AddTextUserParameter(string name, string background)
        {
            var parameter = new TextUserParameter(name, background);
            ResultsWriter.MaterialTable.AddTextUserParameter(parameter);
            return parameter;
        }

        public MaterialClassSubset AllMaterials
        {
            get { return Materials.AllMaterials(); }
        }

        public MaterialClassSubset NoMaterials
        {
            get { return Materials.NoMaterials(); }
        }

        public IEnumerable<MaterialMeasure> AllMaterialMeasures
        {
            get { return Materials.MaterialMeasures; }
        }

        #endregion

        #region Locations, stockpiles, processes and haulage

        public MiningLocationSetup AddProductionLocation(string name, SpatialLocationDescription description, IMiningModelLoaderWithSummary loader, IBlockPrecedenceLoader precedences)
        {
            var location = new ProductionLocation(name, description);
            ResultsWriter.LocationTable.AddProductionLocation(location);
            return AddMiningLocation(new MiningLocationSetup(location, loader, ResultsWriter));
        }

        public MiningLocationSetup AddDevelopmentLocation(string name, IMiningModelLoaderWithSummary loader, double length)
        {
            var location = new DevelopmentLocation(name, length);
            ResultsWriter.LocationTable.AddDevelopmentLocation(location);
            return AddMiningLocation(new MiningLocationSetup(location, loader, ResultsWriter));
        }

        private MiningLocationSetup AddMiningLocation(MiningLocationSetup location)
        {
            miningLocations.Add(location);
            return location;
        }

        public FillLocationSetup AddFillLocation(string name, SpatialLocationDescription description, IFillModelLoader loader, IBlockPrecedenceLoader precedences)
        {
            var location = new FillLocation(name, description);
            ResultsWriter.LocationTable.AddFillLocation(location);
            return new FillLocationSetup(location);
        }

        public StockpileSetup AddStockpile(string name, double x, double y, double z, StockpileVisibility visibility)
        {
            var stockpile = new Stockpile(name, x, y, z, visibility);
            ResultsWriter.LocationTable.AddStockpile(stockpile);
            return new StockpileSetup(stockpile);
        }

        public ProcessSetup AddProcess(string name, int x, int y, int z)
        {
            var process = new Process(name, x, y, z);
            ResultsWriter.LocationTable.AddProcess(process);
            return new ProcessSetup(process);
        }

        /// <summary>
        /// Where material goes that no movement sends anywhere.
        /// </summary>
        public void SetDefaultStockpile(StockpileSetup stockpile)
        {
            DefaultStockpile = stockpile;
        }

        public HaulageRouteSetup AddHaulageRoute(string name)
        {
            return CreateHaulageRoute(name);
        }

        public HaulageRouteSetup CreateHaulageRoute(string filterText)
        {
            var route = new HaulageRouteSetup(new HaulageRouteExpression(filterText));
            ResultsWriter.MaterialMovementTable.AddHaulageRoute(route.Expression);
            return route;
        }

        public HaulageRouteSetup UndefinedHaulageRoute
        {
            get { return undefinedHaulageRoute ?? (undefinedHaulageRoute = CreateHaulageRoute(string.Empty)); }
        }

        /// <summary>
        /// Sends the materials from the source to the destination while the condition holds. The
        /// first movement added that fits a block's material class takes it.
        /// </summary>
        public void SetMaterialMovement(LocationSetup source, LocationSetup destination, decimal ratioOrPriority, MaterialClassSubset materials, HaulageRouteSetup route, Precedence when)
        {
            movements.Add(Tuple.Create(source, destination, materials, route, when));
        }

        public IBlockPrecedenceLoader GetBlockPrecedenceCalculator(BlockPrecedenceDescription description)
        {
            return new BlocksInSequence();
        }

        /// <summary>
        /// Model updates (cut-off changes) during the schedule; the stand-in keeps the first model.
        /// </summary>
        public void UpdateModelDuringSchedule(MiningLocationSetup location, IMiningModelUpdater updater, Precedence when)
        {
        }

        public ISplittableSubsetOfBlocks GetMiningSubset(MiningLocationSetup location)
        {
            return GetMiningSubset(new[] { location });
        }

        public ISplittableSubsetOfBlocks GetMiningSubset(IEnumerable<MiningLocationSetup> locations)
        {
            var all = locations.ToArray();
            return new SubsetOfBlocks(this, () => all.SelectMany(l => l.Blocks), string.Join(", ", all.Select(l => l.Name)));
        }

        public ISplittableSubsetOfBlocks GetFillSubset(IEnumerable<FillLocationSetup> locations)
        {
            var all = locations.ToArray();
            return new SubsetOfBlocks(this, () => all.SelectMany(l => l.Blocks), string.Join(", ", all.Select(l => l.Name)));
        }

        #endregion

        #region Tasks

        public MiningTaskCategorySetup MiningTaskType
        {
            get { return miningTaskType; }
        }

        public StockpileTaskCategorySetup StockpileTaskType
        {
            get { return stockpileTaskType; }
        }

        public WorkBasedTaskCategorySetup AddWorkBasedTaskType(string name)
        {
            return new WorkBasedTaskCategorySetup(this, name);
        }

        public GroupOfTasksSetup CreateGroup(IEnumerable<MiningTask> tasks)
        {
            return new GroupOfTasksSetup(tasks.ToArray());
        }

        public TaskTrackingGroupSetup CreateTrackingGroup()
        {
            return new TaskTrackingGroupSetup();
        }

        public void SetDateWhenTrackingIsDone(DateTime date)
        {
        }

        /// <summary>
        /// The task stops once the first condition holds and goes on once the second one does.
        /// </summary>
        public void AddStopStart(MiningTask task, Precedence stopWhen, Precedence restartWhen)
        {
            stopStarts.Add(Tuple.Create(task, stopWhen, restartWhen));
        }

        #endregion

        #region Precedences

        public Precedence AtStart
        {
            get { return new Precedence(() => ScheduleStart, "start"); }
        }

        public Precedence When(DateTime date)
        {
            return new Precedence(() => date, date.ToString("s"));
        }

        public Precedence WhenAll(Precedence[] precedences)
        {
            return Precedence.All(precedences);
        }

        public Precedence WhenAnyOneOf(Precedence[] precedences)
        {
            return Precedence.Any(precedences);
        }

        public Precedence AndAfter(Precedence precedence, TimeSpan delay)
        {
            return precedence.AndAfter(delay);
        }

        public Precedence WhenQuantityReached(TaskSetup task, Quantity quantity, MaterialClassSubset materials)
        {
            return new Precedence(() => task.WhenDone(quantity.Value, quantity.Units, materials), string.Format("{0} reached {1}", task, quantity));
        }

        public Precedence WhenFractionReached(TaskSetup task, double fraction, Measure measure, MaterialClassSubset materials)
        {
            return new Precedence(() => task.WhenDone(fraction * task.Total(measure, materials), measure, materials), string.Format("{0} reached {1:P0}", task, fraction));
        }

        #endregion

        #region Resources

        public ResourceSetup AddMiningResource(string name)
        {
            var resource = new MiningResource(name);
            ResultsWriter.ResourceTable.AddMiningResource(resource);
            return AddResource(new ResourceSetup(resource));
        }

        public ResourceSetup AddAncillaryActivityResource(string name)
        {
            var resource = new AncillaryActivityResource(name);
            ResultsWriter.ResourceTable.AddAncillaryActivityResource(resource);
            return AddResource(new ResourceSetup(resource));
        }

        private ResourceSetup AddResource(ResourceSetup resource)
        {
            resources.Add(resource);
            return resource;
        }

        #endregion

        #region Constraints and targets (kept, not applied, but the group constraints)

        public void SetGlobalMaximumActiveLocations(int count, Precedence when)
        {
        }

        public void UnsetGlobalMaximumActiveLocations(Precedence when)
        {
        }

        public void SetMaximumActiveLocations(GroupOfTasksSetup tasks, int count, Precedence when)
        {
        }

        public void UnsetMaximumActiveLocations(GroupOfTasksSetup tasks, Precedence when)
        {
        }

        public void SetMaxActiveLocationPriority(IEnumerable<TaskSetup> tasks, double priority, Precedence when)
        {
        }

        public void SetRecalculateMaximumActiveLocationsAtPeriodStart(bool recalculate, Precedence when)
        {
        }

        public void ForceRecalculateMaximumActiveLocations(Precedence when)
        {
        }

        public void SetMaximumActiveElevations(LocationWithBlocks location, int count, Precedence when)
        {
        }

        public void UnsetMaximumActiveElevations(LocationWithBlocks location, Precedence when)
        {
        }

        public void SetMaximumActiveElevationsPerPeriod(LocationWithBlocks location, int count, Precedence when)
        {
        }

        public void UnsetMaximumActiveElevationsPerPeriod(LocationWithBlocks location, Precedence when)
        {
        }

        public void SetMaximumElevationDrop(LocationWithBlocks location, int count, Precedence when)
        {
        }

        public void UnsetMaximumElevationDrop(LocationWithBlocks location, Precedence when)
        {
        }

        public void SetMaximumActiveGroups(MiningLocationSetup location, int count, Precedence when)
        {
        }

        public void UnsetMaximumActiveGroups(MiningLocationSetup location, Precedence when)
        {
        }

        /// <summary>
        /// A limit shared by the tasks: together they mine at most the quantity of the materials a
        /// period while the limit holds.
        /// </summary>
        public void CreateGroupConstraint(TaskSetup[] tasks, MaterialClassSubset materials, Quantity quantity, Precedence when)
        {
            groupConstraints.Add(Tuple.Create(tasks, materials, quantity, when));
        }

        public TargetSchedulingSetup TargetScheduling
        {
            get { return targetScheduling; }
        }

        #endregion
    }

    /// <summary>
    /// Actual progress of tasks before the schedule starts; the stand-in schedules from nothing.
    /// </summary>
    public class TaskTrackingGroupSetup
    {
        internal TaskTrackingGroupSetup()
        {
        }

        public void SetAllTasks(MiningTask[] tasks, StandardMeasure measure)
        {
        }

        public void SetActualFinishDateForQuantity(Quantity quantity, DateTime date)
        {
        }
    }

    /// <summary>
    /// Quality, ratio and user calculation targets; kept, not applied by the stand-in.
    /// </summary>
    public class TargetSchedulingSetup
    {
        internal TargetSchedulingSetup()
        {
        }

        public void SetQualityTarget(LocationSetup destination, MaterialClassSubset materials, Quantity target, Quantity upperTolerance, Quantity lowerTolerance, Priority priority, Precedence when)
        {
        }

        public void SetUserCalculationTarget(LocationSetup destination, MaterialClassSubset materials, UserCalculation calculation, double target, double? upper, double? lower, Priority priority, Precedence when)
        {
        }

        public void SetRatioTarget(MaterialDestination[] from, MaterialClassSubset fromMaterials, MaterialDestination[] to, MaterialClassSubset toMaterials, MaterialMeasure measure, Quantity target, Priority priority, Precedence when)
        {
        }

        public void SetMethod1PeriodPortion(double portion, Precedence when)
        {
        }

        public void SetAdditiveLoadSize(double size, Precedence when)
        {
        }
    }
}
