// Stand-in for the product's scheduling engine: tasks and task categories.
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    /// <summary>
    /// Work that resources carry out. It can start once all its predecessors hold, and it keeps
    /// a log of what it has done, which the conditions on it read.
    /// </summary>
    public class TaskSetup
    {
        internal readonly List<Precedence> predecessors = new List<Precedence>();
        internal readonly List<Tuple<DateTime, MaterialClass, Quantity>> progress = new List<Tuple<DateTime, MaterialClass, Quantity>>();

        internal TaskSetup(TaskCategorySetup category, string name)
        {
            Category = category;
            Name = name;
        }

        internal TaskCategorySetup Category { get; private set; }

        internal string Name { get; private set; }

        internal DateTime? Started { get; set; }

        internal DateTime? Finished { get; set; }

        public void AddPredecessor(Precedence precedence)
        {
            predecessors.Add(precedence);
        }

        public Precedence WhenCanStart
        {
            get { return Precedence.All(predecessors.ToArray()); }
        }

        public Precedence WhenFinished
        {
            get { return new Precedence(() => Finished, Name + " finished", () => this); }
        }

        /// <summary>
        /// The moment the task has done the given quantity of the materials, or null.
        /// </summary>
        internal DateTime? WhenDone(double value, Measure measure, MaterialClassSubset materials)
        {
            double done = 0;
            foreach (var step in progress)
            {
                if (step.Item3.Units == measure && (materials == null || materials.Contains(step.Item2)))
                {
                    done += step.Item3.Value;
                    if (done >= value - 1e-9)
                    {
                        return step.Item1;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The whole quantity of the given measure this task has to do.
        /// </summary>
        internal virtual double Total(Measure measure, MaterialClassSubset materials)
        {
            return 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Mines the blocks of a location in their load order.
    /// </summary>
    public class MiningTask : TaskSetup
    {
        internal MiningTask(TaskCategorySetup category, MiningLocationSetup location, string name)
            : base(category, name ?? location.Name)
        {
            Location = location;
        }

        public MiningLocationSetup Location { get; private set; }

        internal StandardMeasure[] WorkingUnits { get; private set; }

        public void AddPredecessorAllOf(List<Precedence> precedences)
        {
            AddPredecessor(Precedence.All(precedences.ToArray()));
        }

        public void AddPredecessorAnyOneOf(List<Precedence> precedences)
        {
            AddPredecessor(Precedence.Any(precedences.ToArray()));
        }

        public void SetWorkingUnits(StandardMeasure[] units)
        {
            WorkingUnits = units;
        }

        internal override double Total(Measure measure, MaterialClassSubset materials)
        {
            return Location.Blocks.Sum(b => b.Amount(measure, materials));
        }
    }

    /// <summary>
    /// A quantity of work (drilling, backfilling...) done at a location by a resource at its rate.
    /// </summary>
    public class AncillaryTaskSetup : TaskSetup
    {
        internal AncillaryTaskSetup(TaskCategorySetup category, string name, MiningLocationSetup location, MaterialClass materialClass, Quantity quantity)
            : base(category, name)
        {
            Location = location;
            MaterialClass = materialClass;
            Quantity = quantity;
        }

        public MiningLocationSetup Location { get; private set; }

        internal MaterialClass MaterialClass { get; private set; }

        internal Quantity Quantity { get; private set; }

        internal double Done { get; set; }

        internal override double Total(Measure measure, MaterialClassSubset materials)
        {
            return Quantity.Units == measure ? Quantity.Value : 0;
        }
    }

    /// <summary>
    /// Reclaiming from a stockpile. The stand-in doesn't reclaim; its conditions follow the
    /// stockpile's balance.
    /// </summary>
    public class StockpileTask : TaskSetup
    {
        internal StockpileTask(TaskCategorySetup category, StockpileSetup stockpile, string name)
            : base(category, name ?? stockpile.Name)
        {
            Stockpile = stockpile;
        }

        internal StockpileSetup Stockpile { get; private set; }

        public Precedence WhenMaximumCapacityReached
        {
            get { return new Precedence(() => Stockpile.WhenBalanceReaches(Stockpile.MaximumCapacity), Name + " full"); }
        }

        /// <summary>
        /// Without reclaiming a balance never falls, so this holds from the start only when the
        /// stockpile starts at or below its minimum.
        /// </summary>
        public Precedence WhenMinimumCapacityReached
        {
            get { return new Precedence(() => Stockpile.StartsAtOrBelow(Stockpile.MinimumCapacity), Name + " at minimum"); }
        }
    }

    /// <summary>
    /// A kind of task; resource capacities are given per category.
    /// </summary>
    public class TaskCategorySetup
    {
        internal TaskCategorySetup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        internal Measure[] Units { get; set; }
    }

    public class WorkBasedTaskCategorySetupBase : TaskCategorySetup
    {
        internal WorkBasedTaskCategorySetupBase(string name) : base(name)
        {
        }

        public bool AllowReducedWorkingRates { internal get; set; }

        public bool AllowTaskSplit { internal get; set; }

        public bool EqualRatesForEqualPriorities { internal get; set; }
    }

    public class WorkBasedTaskCategorySetup : WorkBasedTaskCategorySetupBase
    {
        internal readonly ScheduleSetup setup;

        internal WorkBasedTaskCategorySetup(ScheduleSetup setup, string name) : base(name)
        {
            this.setup = setup;
        }

        public void SetUnits(AncillaryActivityMeasure[] units)
        {
            Units = units;
        }

        public AncillaryTaskSetup AddAncillaryTask(string name, MiningLocationSetup location, MaterialClass materialClass, Quantity quantity)
        {
            var task = new AncillaryTaskSetup(this, name, location, materialClass, quantity);
            setup.tasks.Add(task);
            return task;
        }

        /// <summary>
        /// The task is done on the given parts of the location; the stand-in does the whole
        /// quantity once the task may start.
        /// </summary>
        public AncillaryTaskSetup AddPolygonAncillaryTask(string name, MiningLocationSetup location, ISubsetOfBlocks[] subsets, MaterialClass materialClass, Quantity quantity)
        {
            return AddAncillaryTask(name, location, materialClass, quantity);
        }
    }

    public class MiningTaskCategorySetup : WorkBasedTaskCategorySetup
    {
        internal MiningTaskCategorySetup(ScheduleSetup setup) : base(setup, "Mining")
        {
        }

        public MiningTask AddTask(MiningLocationSetup location, string name)
        {
            var task = new MiningTask(this, location, name);
            location.Tasks.Add(task);
            setup.tasks.Add(task);
            return task;
        }

        public void SetUnits(IEnumerable<Measure> units)
        {
            Units = units.ToArray();
        }
    }

    public class StockpileTaskCategorySetup : TaskCategorySetup
    {
        private readonly ScheduleSetup setup;

        internal StockpileTaskCategorySetup(ScheduleSetup setup) : base("Stockpile")
        {
            this.setup = setup;
        }

        public StockpileTask AddTask(StockpileSetup stockpile, string name)
        {
            var task = new StockpileTask(this, stockpile, name);
            setup.tasks.Add(task);
            return task;
        }

        public void SetUnits(IEnumerable<Measure> units)
        {
            Units = units.ToArray();
        }
    }
}
