// Stand-in for the product's scheduling engine: locations, stockpiles, processes and resources.
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Util;

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    /// <summary>
    /// Anything material comes from or goes to, with its row in the results.
    /// </summary>
    public abstract class LocationSetup
    {
        internal LocationSetup(Location resultsLocation)
        {
            ResultsLocation = resultsLocation;
        }

        internal Location ResultsLocation { get; private set; }

        public string Name
        {
            get { return ResultsLocation.Name; }
        }

        public MaterialDestination AsDestination
        {
            get { return new MaterialDestination(this); }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A block of a location as the engine mines it: its material and what is left of it.
    /// </summary>
    internal class EngineBlock
    {
        internal readonly List<Tuple<MaterialClass, Quantity>> material = new List<Tuple<MaterialClass, Quantity>>();
        internal readonly List<Precedence> predecessors = new List<Precedence>();

        internal MiningBlock Results;
        internal string Group;
        internal double Elevation;
        internal double Remaining = 1;
        internal DateTime? Started;
        internal DateTime? Finished;

        internal double Amount(Measure measure, MaterialClassSubset materials)
        {
            return material.Where(m => m.Item2.Units == measure && (materials == null || materials.Contains(m.Item1))).Sum(m => m.Item2.Value);
        }

        /// <summary>
        /// The weight of an averaged measure in some material: its mass, volume or length as the
        /// measure is weighted, else 1.
        /// </summary>
        internal static double Weight(WeightingType weightBy, Func<StandardMeasure, double> amount)
        {
            return weightBy == WeightingType.None ? 1 : amount(weightBy == WeightingType.Mass ? StandardMeasure.Mass : weightBy == WeightingType.Volume ? StandardMeasure.Volume : StandardMeasure.Length);
        }
    }

    public abstract class LocationWithBlocks : LocationSetup
    {
        internal readonly List<EngineBlock> Blocks = new List<EngineBlock>();
        internal readonly List<LocationWithBlocks> spatiallyPreceding = new List<LocationWithBlocks>();

        internal LocationWithBlocks(SpatialLocation resultsLocation) : base(resultsLocation)
        {
        }

        public SpatialLocationDescription Description
        {
            get { return ((SpatialLocation)ResultsLocation).Description; }
        }

        /// <summary>
        /// The stand-in keeps spatial and polygon precedences without applying them; block order
        /// and the task precedences decide when blocks are mined.
        /// </summary>
        public void AddSpatiallyPrecedingLocation(LocationWithBlocks location)
        {
            spatiallyPreceding.Add(location);
        }

        public void AddPolygonPrecedence(LocationWithBlocks location)
        {
            spatiallyPreceding.Add(location);
        }
    }

    public interface IHasBlockFactorSetup
    {
        void SetBlockFactor(MaterialClassSubset materials, double factor, Precedence when);
    }

    public interface IHasBlockVolumeSetup
    {
        void SetBlockVolume(MaterialClassSubset materials, double volume);
    }

    public interface IHasSwellFactorSetup
    {
        void SetSwellFactor(MaterialClassSubset materials, double factor, Precedence when);
    }

    public interface IHasProductionFactorsSetup
    {
        void SetProductionFactor(MaterialClassSubset materials, double factor, Precedence when);

        void SetProductionFactorQualities(Quality[] qualities, Precedence when);
    }

    public interface IHasLocationPrioritySetup
    {
        void SetLocationPriority(double priority, Precedence when);
    }

    /// <summary>
    /// A production or development location whose blocks come from its loader. Swell factors,
    /// location priorities and user parameter values are applied; the other settings are kept by
    /// the stand-in only.
    /// </summary>
    public class MiningLocationSetup : LocationWithBlocks, IHasBlockFactorSetup, IHasBlockVolumeSetup, IHasSwellFactorSetup, IHasProductionFactorsSetup, IHasLocationPrioritySetup
    {
        public enum TargetMethod
        {
            ScopeLevels,
            Method1
        }

        internal readonly List<MiningTask> Tasks = new List<MiningTask>();
        internal readonly List<Tuple<MaterialClassSubset, double, Precedence>> swellFactors = new List<Tuple<MaterialClassSubset, double, Precedence>>();
        internal readonly List<Tuple<double, Precedence>> priorities = new List<Tuple<double, Precedence>>();
        internal readonly List<Tuple<NumericUserParameter, double, Precedence>> userParameters = new List<Tuple<NumericUserParameter, double, Precedence>>();
        private readonly IMiningModelLoaderWithSummary loader;
        private readonly IScheduleResultsWriter writer;

        internal MiningLocationSetup(MiningLocation resultsLocation, IMiningModelLoaderWithSummary loader, IScheduleResultsWriter writer) : base(resultsLocation)
        {
            this.loader = loader;
            this.writer = writer;
        }

        internal IMiningModelLoader Loader
        {
            get { return loader.Loader; }
        }

        public MiningLocation MiningLocation
        {
            get { return (MiningLocation)ResultsLocation; }
        }

        public string[] ModelGroupNames
        {
            get { return loader.Loader.GroupNames; }
        }

        public IMiningModelSummary ModelSummary
        {
            get { return loader.Summary; }
        }

        internal double SwellFactor(MaterialClass materialClass, DateTime at)
        {
            var factor = swellFactors.LastOrDefault(f => f.Item1.Contains(materialClass) && f.Item3.Holds(at));
            return factor == null ? 1.0 : factor.Item2;
        }

        internal double? Priority(DateTime at)
        {
            var priority = priorities.LastOrDefault(p => p.Item2.Holds(at));
            return priority == null ? (double?)null : priority.Item1;
        }

        /// <summary>
        /// The numeric user parameters in one class's material mined at the moment, as qualities:
        /// each the location's value that holds from the latest moment, else its background value,
        /// weighted by the material's mass, volume or length as the parameter is weighted.
        /// </summary>
        internal IEnumerable<Quantity> UserParameters(IEnumerable<NumericUserParameter> parameters, IEnumerable<Quantity> material, DateTime at)
        {
            return parameters.Select(p => Quantity.FromAveragedActualValue(
                userParameters.Where(v => v.Item1 == p && v.Item3.Holds(at)).OrderBy(v => v.Item3.HoldsFrom()).Select(v => v.Item2).DefaultIfEmpty(p.BackgroundValue).Last(),
                EngineBlock.Weight(p.WeightBy, s => material.Where(q => q.Units == s).Sum(q => q.Value)), p));
        }

        public void SetSwellFactor(MaterialClassSubset materials, double factor, Precedence when)
        {
            swellFactors.Add(Tuple.Create(materials, factor, when));
        }

        public void SetLocationPriority(double priority, Precedence when)
        {
            priorities.Add(Tuple.Create(priority, when));
        }

        public void SetBlockFactor(MaterialClassSubset materials, double factor, Precedence when)
        {
        }

        public void SetBlockVolume(MaterialClassSubset materials, double volume)
        {
        }

        public void SetProductionFactor(MaterialClassSubset materials, double factor, Precedence when)
        {
        }

        public void SetProductionFactorQualities(Quality[] qualities, Precedence when)
        {
        }

        public void SetNumericUserParameterValue(NumericUserParameter parameter, double value, Precedence when)
        {
            userParameters.Add(Tuple.Create(parameter, value, when));
        }

        public void SetTextUserParameterValue(TextUserParameter parameter, string value)
        {
            writer.LocationTable.AddMiningLocationTextUserParameterValue(new MiningLocationTextUserParameterValue(MiningLocation, parameter, value));
        }

        public void SetTargetMaximumScopeLevelsAllDirections(int levels, Precedence when)
        {
        }

        public void SetTargetMaximumScopeLevelsHorizontalDirection(int levels, Precedence when)
        {
        }

        public void SetTargetMaximumScopeLevelsVerticalDirection(int levels, Precedence when)
        {
        }

        public void SetTargetScopeLevelFactorAllDirections(int level, double factor, Precedence when)
        {
        }

        public void SetTargetScopeLevelFactorHorizontalDirection(int level, double factor, Precedence when)
        {
        }

        public void SetTargetScopeLevelFactorVerticalDirection(int level, double factor, Precedence when)
        {
        }

        public void SetTargetMethod(TargetMethod method, Precedence when)
        {
        }
    }

    /// <summary>
    /// A location that takes material back in.
    /// </summary>
    public class FillLocationSetup : LocationWithBlocks
    {
        internal FillLocationSetup(FillLocation resultsLocation) : base(resultsLocation)
        {
        }
    }

    /// <summary>
    /// A stockpile; it keeps the log of what it received, which its capacity conditions read.
    /// </summary>
    public class StockpileSetup : LocationSetup, IHasSwellFactorSetup, IHasProductionFactorsSetup
    {
        internal readonly List<Tuple<DateTime, Quantity>> received = new List<Tuple<DateTime, Quantity>>();
        internal CombinedQuantity StartBalance;

        internal StockpileSetup(Stockpile resultsLocation) : base(resultsLocation)
        {
        }

        internal Quantity MaximumCapacity { get; private set; }

        internal Quantity MinimumCapacity { get; private set; }

        internal DateTime? WhenBalanceReaches(Quantity capacity)
        {
            if (capacity == null)
            {
                return null;
            }
            double balance = StartBalance == null ? 0 : StartBalance[capacity.Units].Value;
            if (balance >= capacity.Value)
            {
                return DateTime.MinValue;
            }
            foreach (var step in received.Where(r => r.Item2.Units == capacity.Units))
            {
                balance += step.Item2.Value;
                if (balance >= capacity.Value)
                {
                    return step.Item1;
                }
            }
            return null;
        }

        internal DateTime? StartsAtOrBelow(Quantity capacity)
        {
            if (capacity == null)
            {
                return null;
            }
            double balance = StartBalance == null ? 0 : StartBalance[capacity.Units].Value;
            return balance <= capacity.Value ? DateTime.MinValue : (DateTime?)null;
        }

        public void SetMaximumCapacity(Quantity capacity, Precedence when)
        {
            MaximumCapacity = capacity;
        }

        public void SetMinimumCapacity(Quantity capacity, Precedence when)
        {
            MinimumCapacity = capacity;
        }

        public void SetStartBalance(CombinedQuantity balance)
        {
            StartBalance = balance;
        }

        public void SetMaximumDraw(double draw, Precedence when)
        {
        }

        public void SetMinimumDraw(double draw, Precedence when)
        {
        }

        public void SetUseAsAdditive(bool additive, Precedence when)
        {
        }

        public void SetSwellFactor(MaterialClassSubset materials, double factor, Precedence when)
        {
        }

        public void SetProductionFactor(MaterialClassSubset materials, double factor, Precedence when)
        {
        }

        public void SetProductionFactorQualities(Quality[] qualities, Precedence when)
        {
        }
    }

    /// <summary>
    /// A process plant. Material sent to it is taken in full; rates and blending are kept only.
    /// </summary>
    public class ProcessSetup : LocationSetup
    {
        internal ProcessSetup(Process resultsLocation) : base(resultsLocation)
        {
        }

        public void SetWorkingTimes(IEnumerable<Pair<DateTime, DateTime>> times)
        {
        }

        public void SetRate(Quantity rate, MaterialClassSubset materials, Precedence when)
        {
        }

        public void SetProcessFactor(MaterialClassSubset materials, MaterialMeasure measure, double factor, Precedence when)
        {
        }

        public void SetRehandling(bool rehandling, Precedence when)
        {
        }

        public void SetStockpileBlendingSampleSize(double size, Precedence when)
        {
        }

        public void SetMaximumDraw(double draw, Precedence when)
        {
        }

        public void SetMinimumDraw(double draw, Precedence when)
        {
        }

        public void AlwaysNewBlendingMethod(bool always, Precedence when)
        {
        }

        public void SetUseAdditiveOnlyAsBuffer(bool buffer, Precedence when)
        {
        }

        public void SetVariableThroughput(bool variable, Precedence when)
        {
        }
    }

    /// <summary>
    /// A machine or crew. Its capacity per working hour is given per task category and material;
    /// a rate per task caps it, and nominal availability, capacity and production factors scale it.
    /// </summary>
    public class ResourceSetup
    {
        internal readonly List<Tuple<Quantity, TaskCategorySetup, MaterialClassSubset, Precedence>> capacities = new List<Tuple<Quantity, TaskCategorySetup, MaterialClassSubset, Precedence>>();
        internal readonly List<Tuple<TaskSetup, double, Precedence>> rates = new List<Tuple<TaskSetup, double, Precedence>>();
        internal readonly List<Tuple<TaskSetup, double, Precedence>> priorities = new List<Tuple<TaskSetup, double, Precedence>>();
        internal readonly List<Tuple<TaskSetup, double, Precedence>> capacityFactors = new List<Tuple<TaskSetup, double, Precedence>>();
        internal readonly List<Tuple<TaskSetup, double, Precedence>> availabilities = new List<Tuple<TaskSetup, double, Precedence>>();
        internal readonly List<Tuple<TaskSetup, double, Precedence>> productionFactors = new List<Tuple<TaskSetup, double, Precedence>>();
        internal readonly List<Tuple<DateTime, DateTime>> workingTimes = new List<Tuple<DateTime, DateTime>>();

        internal ResourceSetup(Resource resultsResource)
        {
            ResultsResource = resultsResource;
        }

        internal Resource ResultsResource { get; private set; }

        internal static double Latest(List<Tuple<TaskSetup, double, Precedence>> values, TaskSetup task, DateTime at, double otherwise)
        {
            var value = values.LastOrDefault(v => v.Item1 == task && v.Item3.Holds(at));
            return value == null ? otherwise : value.Item2;
        }

        public void ChangeCapacity(Quantity capacity, TaskCategorySetup category, MaterialClassSubset materials, Precedence when)
        {
            capacities.Add(Tuple.Create(capacity, category, materials, when));
        }

        public void ChangeRate(TaskSetup task, double rate, Precedence when)
        {
            rates.Add(Tuple.Create(task, rate, when));
        }

        public void ChangePriority(TaskSetup task, double priority, Precedence when)
        {
            priorities.Add(Tuple.Create(task, priority, when));
        }

        public void ChangeCapacityFactor(TaskSetup task, double factor, Precedence when)
        {
            capacityFactors.Add(Tuple.Create(task, factor, when));
        }

        public void ChangeNominalAvailability(TaskSetup task, double availability, Precedence when)
        {
            availabilities.Add(Tuple.Create(task, availability, when));
        }

        public void ChangeProductionFactor(TaskSetup task, double factor, Precedence when)
        {
            productionFactors.Add(Tuple.Create(task, factor, when));
        }

        /// <summary>
        /// Production factors read from the blocks' qualities; kept, not applied by the stand-in.
        /// </summary>
        public void ChangeProductionFactorQualities(TaskSetup task, IEnumerable<Quality> qualities, Precedence when)
        {
        }

        public void AddWorkingTimeRange(DateTime start, DateTime end)
        {
            workingTimes.Add(Tuple.Create(start, end));
        }

        /// <summary>
        /// Working hours between the two moments; without working times the resource always works.
        /// </summary>
        internal double WorkingHours(DateTime from, DateTime to)
        {
            if (workingTimes.Count == 0)
            {
                return (to - from).TotalHours;
            }
            return workingTimes.Sum(w => Math.Max(0, ((w.Item2 < to ? w.Item2 : to) - (w.Item1 > from ? w.Item1 : from)).TotalHours));
        }
    }
}
