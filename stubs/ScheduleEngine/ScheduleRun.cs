// Stand-in for the product's scheduling engine: the schedule itself. Period by period, each
// resource works the tasks whose predecessors hold, in priority order (the lowest value first,
// then the order the tasks were added), where it has a capacity in the task's working units and
// the task's material has some of that measure, at its capacity per working hour capped by the task's rate
// and scaled by nominal availability, capacity factor and production factor, and no further than
// the group constraints let the tasks they limit mine that period. A mining task takes
// the blocks of its location in load order; each block's material, with the location's numeric user
// parameters, goes to the first movement that takes its class, else to the default stockpile.
// Everything done is written into the results
// writer, with the length developed for headings and the mining resources' capacities, and for
// each activity at a location that waited on another's finish, the one it waited on last, and the
// resources' working times. The locations of each kind, with the properties the run used, are
// written to Setup/locations_<kind>.csv in the results folder.
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.DevelopmentTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.PrecedenceTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.ScheduleEngine.Public.Loaders;

namespace MineSched.ScheduleEngine.Public.Scheduling
{
    internal class ScheduleRun : IScheduleEngine
    {
        private readonly ScheduleSetup setup;
        private readonly IScheduleResultsWriter writer;
        private readonly Dictionary<TaskCategorySetup, ActivityType> activityTypes = new Dictionary<TaskCategorySetup, ActivityType>();
        private readonly Dictionary<MiningLocationSetup, EngineBlock> lastBlocks = new Dictionary<MiningLocationSetup, EngineBlock>();
        private readonly Dictionary<Tuple<ActivityType, MiningLocation>, Tuple<DateTime, DateTime>> dateRanges = new Dictionary<Tuple<ActivityType, MiningLocation>, Tuple<DateTime, DateTime>>();
        private readonly Dictionary<Tuple<TaskSetup[], MaterialClassSubset, Quantity, Precedence>, double> groupMined = new Dictionary<Tuple<TaskSetup[], MaterialClassSubset, Quantity, Precedence>, double>();

        public ScheduleRun(ScheduleSetup setup)
        {
            this.setup = setup;
            writer = setup.ResultsWriter;
        }

        public void ProcessAll()
        {
            LoadBlocks();
            foreach (var resource in setup.resources)
            {
                foreach (var range in resource.workingTimes)
                {
                    writer.ResourceTable.AddResourceWorkingTime(new ResourceWorkingTime { Resource = resource.ResultsResource, Start = range.Item1, End = range.Item2 });
                }
            }
            // The mining resources' capacities, each from the date it holds from.
            foreach (var resource in setup.resources.Where(r => r.ResultsResource is MiningResource))
            {
                foreach (var capacity in resource.capacities.Where(c => c.Item2 is MiningTaskCategorySetup))
                {
                    writer.ResourceTable.AddMiningResourceCapacity(new MiningResourceCapacity((MiningResource)resource.ResultsResource, capacity.Item3,
                        capacity.Item1.Value, capacity.Item1.Units, capacity.Item4.HoldsFrom() ?? setup.ScheduleStart));
                }
            }
            foreach (var predecessor in setup.blockPredecessors)
            {
                foreach (var block in predecessor.Item1.Blocks)
                {
                    block.predecessors.Add(predecessor.Item2);
                }
            }

            foreach (var period in setup.periods)
            {
                if (setup.feedback.Cancelling)
                {
                    setup.feedback.Message("Schedule cancelled");
                    break;
                }
                lastBlocks.Clear();
                groupMined.Clear();
                FinishTasksWithoutWork(period);
                foreach (var resource in setup.resources)
                {
                    Work(resource, period);
                }
                FinishTasksWithoutWork(period);
                foreach (var last in lastBlocks.Values)
                {
                    writer.ActivityTable.AddLastBlockMined(new LastBlockMined(period, last.Results));
                }
                setup.feedback.PeriodComplete(period.Number);
            }
            // One date range for each activity at a location, from its first work to its last.
            foreach (var range in dateRanges)
            {
                writer.ActivityTable.AddActivityDateRange(new LocationActivityDateRange(range.Key.Item1, range.Key.Item2, range.Value.Item1, range.Value.Item2));
            }
            foreach (var pair in setup.tasks.Select(t => Tuple.Create(Worked(t.WhenCanStart.WaitsOn()), Worked(t))).Where(p => p.Item1 != null && p.Item2 != null && !p.Item1.Equals(p.Item2)).Distinct())
            {
                writer.PrecedenceTable.AddActivityPrecedence(new ActivityPrecedence(pair.Item1.Item1, pair.Item1.Item2, pair.Item2.Item1, pair.Item2.Item2));
            }
            WriteSetupFiles();
        }

        /// <summary>
        /// The locations the run used, a file each kind: mining locations with their method and
        /// blocks, fill locations with their method, stockpiles and processes with their position.
        /// </summary>
        private void WriteSetupFiles()
        {
            var locations = setup.Locations;
            WriteSetupFile("locations_mining.csv", "NAME,TYPE,MINING METHOD,BLOCKS,VOLUME", setup.miningLocations.Select(l => new object[]
            {
                l.Name, l.ResultsLocation is DevelopmentLocation ? "Development" : "Production", Method(((SpatialLocation)l.ResultsLocation).Description),
                l.Blocks.Count, l.Blocks.Sum(b => b.Results.Volume)
            }));
            WriteSetupFile("locations_fill.csv", "NAME,MINING METHOD", locations.FillLocations.Select(l => new object[] { l.Name, Method(l.Description) }));
            WriteSetupFile("locations_stockpile.csv", "NAME,X,Y,Z,HIDDEN", locations.Stockpiles.Select(l => new object[] { l.Name, l.X, l.Y, l.Z, l.Hidden }));
            WriteSetupFile("locations_process.csv", "NAME,X,Y,Z", locations.Processes.Select(l => new object[] { l.Name, l.X, l.Y, l.Z }));
        }

        private static string Method(SpatialLocationDescription description)
        {
            return description == null || description.MiningMethod == null ? string.Empty : description.MiningMethod.GetType().Name;
        }

        private void WriteSetupFile(string name, string header, IEnumerable<object[]> rows)
        {
            using (var file = setup.ResultsFolder.GetTextWriter(System.IO.Path.Combine("Setup", name), MineSched.PublishResults.TextWriterMode.Create, System.Text.Encoding.UTF8))
            {
                MineSched.Util.IO.CSVTools.SaveCSV(file, new[] { header.Split(',') }.Concat(rows.Select(r => r.Select(v => System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray())));
            }
        }

        /// <summary>
        /// The activity and location of a task that did work, or null.
        /// </summary>
        private Tuple<ActivityType, MiningLocation> Worked(TaskSetup task)
        {
            ActivityType type;
            var location = task is MiningTask ? ((MiningTask)task).Location : task is AncillaryTaskSetup ? ((AncillaryTaskSetup)task).Location : null;
            var key = location != null && activityTypes.TryGetValue(task.Category, out type) ? Tuple.Create(type, location.MiningLocation) : null;
            return key != null && dateRanges.ContainsKey(key) ? key : null;
        }

        private void AddDateRange(ActivityType type, MiningLocation location, DateTime start, DateTime end)
        {
            var key = Tuple.Create(type, location);
            Tuple<DateTime, DateTime> range;
            dateRanges[key] = dateRanges.TryGetValue(key, out range)
                ? Tuple.Create(range.Item1 < start ? range.Item1 : start, range.Item2 > end ? range.Item2 : end)
                : Tuple.Create(start, end);
        }

        private void LoadBlocks()
        {
            var subsets = new HashSet<BlockSubset>();
            foreach (var location in setup.miningLocations)
            {
                var container = new WritableMiningBlockContainer();
                location.Loader.Load(container, setup.feedback);
                // A subset a bench (the location's blocks at one elevation) of the loader's one group, as
                // the results' readers take a subset's elevation and bench height from its first block.
                var benches = new Dictionary<double, BlockSubset>();
                // A consolidated location's bench is shown sliced from its shape, the box its blocks fill.
                var shapes = container.blocks.GroupBy(b => b.Bounds.Centre.Z).ToDictionary(g => g.Key, g => location.MiningLocation.Description.ConsolidateBlocks
                    ? TriangleMeshCreator.CreateCube(Box.ThatEnclosesPointsAndAxisAligned(g.SelectMany(b => new[] { b.Bounds.Min, b.Bounds.Max }))).ToPolyhedron() : null);
                foreach (var loaded in container.blocks)
                {
                    var box = loaded.Bounds;
                    var subset = loaded.ResultsSubset;
                    if (subset == null && !benches.TryGetValue(box.Centre.Z, out subset))
                    {
                        subset = new BlockSubset(box.Centre.Z.ToString(System.Globalization.CultureInfo.InvariantCulture), "1", location.ResultsLocation, 0, shapes[box.Centre.Z]);
                        benches.Add(box.Centre.Z, subset);
                    }
                    if (subsets.Add(subset))
                    {
                        writer.LocationTable.AddBlockSubset(subset);
                    }
                    var volume = loaded.material.Where(m => m.Item2.Units == StandardMeasure.Volume).Sum(m => m.Item2.Value);
                    var results = new MiningBlock(subset, location.Blocks.Count + 1, volume, box.Centre.X, box.Centre.Y, box.Centre.Z, box.Size.X, box.Size.Y, box.Size.Z);
                    writer.LocationTable.AddMiningBlock(results);
                    var block = new EngineBlock { Results = results, Group = subset.LegacyName, Elevation = box.Centre.Z };
                    block.material.AddRange(loaded.material);
                    location.Blocks.Add(block);
                }
            }
        }

        /// <summary>
        /// A task with nothing to do (no blocks left, no quantity of work) is done as soon as it may
        /// start, with no resource; tasks waiting on it may then follow.
        /// </summary>
        private void FinishTasksWithoutWork(Period period)
        {
            bool finished = true;
            while (finished)
            {
                finished = false;
                foreach (var task in setup.tasks.Where(t => !t.Finished.HasValue))
                {
                    var miningTask = task as MiningTask;
                    var ancillaryTask = task as AncillaryTaskSetup;
                    var nothingToDo = miningTask != null ? miningTask.Location.Blocks.All(b => b.Remaining <= 0) : ancillaryTask != null && ancillaryTask.Quantity.Value - ancillaryTask.Done <= 0;
                    var canStart = task.WhenCanStart.HoldsFrom();
                    if (nothingToDo && canStart.HasValue && canStart.Value <= period.EndDate)
                    {
                        task.Started = task.Started ?? (canStart.Value < period.StartDate ? period.StartDate : canStart.Value);
                        task.Finished = task.Started;
                        finished = true;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the resource work through the period, one task after the other.
        /// </summary>
        private void Work(ResourceSetup resource, Period period)
        {
            var time = period.StartDate;
            var done = new HashSet<TaskSetup>();
            while (time < period.EndDate)
            {
                var candidates = setup.tasks.Where(t => !t.Finished.HasValue && !done.Contains(t) && CanWork(resource, t, time)).ToArray();
                var ready = candidates.Where(t => t.WhenCanStart.Holds(time) && !Stopped(t, time)).ToArray();
                if (ready.Length == 0)
                {
                    // Waits for the next task to become free within the period.
                    var next = candidates.Select(t => t.WhenCanStart.HoldsFrom()).Where(d => d.HasValue && d.Value > time && d.Value < period.EndDate).Min();
                    if (!next.HasValue)
                    {
                        break;
                    }
                    time = next.Value;
                    continue;
                }
                var task = ready.OrderBy(t => Priority(resource, t, time)).ThenBy(t => setup.tasks.IndexOf(t)).First();
                var after = task is MiningTask ? Mine(resource, (MiningTask)task, time, period) : DoWork(resource, (AncillaryTaskSetup)task, time, period);
                if (!task.Finished.HasValue)
                {
                    done.Add(task);
                }
                time = after;
            }
        }

        private bool CanWork(ResourceSetup resource, TaskSetup task, DateTime time)
        {
            var miningTask = task as MiningTask;
            if (miningTask != null)
            {
                // A capacity counts only in the task's working units, where the task has them, and
                // only on material that has some of its measure.
                var capacity = Capacity(resource, task, time);
                return capacity != null && (miningTask.WorkingUnits == null || miningTask.WorkingUnits.Contains(capacity.Item1.Units))
                    && miningTask.Total(capacity.Item1.Units, capacity.Item3) > 0 && ResourceSetup.Latest(resource.rates, task, time, 1) > 0;
            }
            return task is AncillaryTaskSetup && ResourceSetup.Latest(resource.rates, task, time, 0) > 0;
        }

        private bool Stopped(TaskSetup task, DateTime time)
        {
            return setup.stopStarts.Any(s => s.Item1 == task && s.Item2.Holds(time) && !s.Item3.Holds(time));
        }

        private double Priority(ResourceSetup resource, TaskSetup task, DateTime time)
        {
            var miningTask = task as MiningTask;
            double? locationPriority = miningTask == null ? null : miningTask.Location.Priority(time);
            return ResourceSetup.Latest(resource.priorities, task, time, locationPriority ?? 0);
        }

        private Tuple<Quantity, TaskCategorySetup, MaterialClassSubset, Precedence> Capacity(ResourceSetup resource, TaskSetup task, DateTime time)
        {
            return resource.capacities.LastOrDefault(c => c.Item2 == task.Category && c.Item4.Holds(time));
        }

        private static double Factors(ResourceSetup resource, TaskSetup task, DateTime time)
        {
            return ResourceSetup.Latest(resource.availabilities, task, time, 1) * ResourceSetup.Latest(resource.capacityFactors, task, time, 1)
                * ResourceSetup.Latest(resource.productionFactors, task, time, 1);
        }

        /// <summary>
        /// Moves on by the given working hours of the resource.
        /// </summary>
        private static DateTime Advance(ResourceSetup resource, DateTime from, double hours)
        {
            if (resource.workingTimes.Count == 0)
            {
                return from.AddHours(hours);
            }
            var end = from;
            foreach (var range in resource.workingTimes.Where(w => w.Item2 > from).OrderBy(w => w.Item1))
            {
                var start = range.Item1 > from ? range.Item1 : from;
                var available = (range.Item2 - start).TotalHours;
                if (available >= hours)
                {
                    return start.AddHours(hours);
                }
                hours -= available;
                end = range.Item2;
            }
            return end;
        }

        /// <summary>
        /// Mines the task's blocks in order until the period or the task ends; a block waits while
        /// its own predecessors don't hold.
        /// </summary>
        private DateTime Mine(ResourceSetup resource, MiningTask task, DateTime time, Period period)
        {
            var capacity = Capacity(resource, task, time);
            var rate = Math.Min(capacity.Item1.Value, ResourceSetup.Latest(resource.rates, task, time, double.MaxValue)) * Factors(resource, task, time);
            var blocks = task.Location.Blocks;
            while (time < period.EndDate)
            {
                var block = blocks.FirstOrDefault(b => b.Remaining > 0 && b.predecessors.All(p => p.Holds(time)));
                if (block == null)
                {
                    break;
                }
                var amount = block.Amount(capacity.Item1.Units, capacity.Item3) * block.Remaining;
                var hoursLeft = resource.WorkingHours(time, period.EndDate);
                double fraction;
                var start = time;
                var limit = GroupLimit(task, block, time);
                if (rate <= 0 || limit < 1e-9)
                {
                    break;
                }
                if (limit < block.Remaining && amount / rate * limit / block.Remaining <= hoursLeft)
                {
                    fraction = limit;
                    time = Advance(resource, time, amount / rate * limit / block.Remaining);
                }
                else if (amount / rate <= hoursLeft)
                {
                    fraction = block.Remaining;
                    time = Advance(resource, time, amount / rate);
                }
                else
                {
                    fraction = block.Remaining * hoursLeft / (amount / rate);
                    time = period.EndDate;
                }
                Record(resource, task, block, fraction, start, time, period);
            }
            if (blocks.All(b => b.Remaining <= 0))
            {
                task.Finished = blocks.Select(b => b.Finished).DefaultIfEmpty(time).Max();
            }
            return time;
        }

        /// <summary>
        /// The fraction of the block the group constraints that hold let the task mine in what is
        /// left of their quantity this period.
        /// </summary>
        private double GroupLimit(MiningTask task, EngineBlock block, DateTime time)
        {
            var limit = double.MaxValue;
            foreach (var constraint in setup.groupConstraints.Where(c => c.Item1.Contains(task) && c.Item4.Holds(time)))
            {
                double mined;
                groupMined.TryGetValue(constraint, out mined);
                var amount = block.Amount(constraint.Item3.Units, constraint.Item2);
                if (amount > 0)
                {
                    limit = Math.Min(limit, (constraint.Item3.Value - mined) / amount);
                }
            }
            return limit;
        }

        private void Record(ResourceSetup resource, MiningTask task, EngineBlock block, double fraction, DateTime start, DateTime end, Period period)
        {
            var location = task.Location;
            foreach (var constraint in setup.groupConstraints.Where(c => c.Item1.Contains(task)))
            {
                double mined;
                groupMined.TryGetValue(constraint, out mined);
                groupMined[constraint] = mined + block.Amount(constraint.Item3.Units, constraint.Item2) * fraction;
            }
            block.Started = block.Started ?? start;
            task.Started = task.Started ?? start;
            block.Remaining -= fraction;
            if (block.Remaining < 1e-9)
            {
                block.Remaining = 0;
                block.Finished = end;
            }
            lastBlocks[location] = block;
            writer.ActivityTable.AddMiningBlockFraction(new MiningBlockFraction(period, block.Results, resource.ResultsResource, fraction));
            AddDateRange(ActivityTypeOf(task), location.MiningLocation, start, end);
            var heading = location.ResultsLocation as DevelopmentLocation;
            if (heading != null)
            {
                writer.ActivityTable.AddHeadingDevelopment(new DevelopmentDetail(heading, end, block.Amount(StandardMeasure.Length, null) * fraction));
            }

            foreach (var byClass in block.material.GroupBy(m => m.Item1))
            {
                var material = byClass.Select(m => m.Item2).ToArray();
                var quantities = material.Concat(location.UserParameters(setup.Materials.NumericUserParameters, material, start)).Select(q => q * fraction).ToArray();
                var movement = setup.movements.FirstOrDefault(m => m.Item1 == location && (m.Item3 == null || m.Item3.Contains(byClass.Key)) && m.Item5.Holds(start));
                var destination = movement != null ? movement.Item2 : setup.DefaultStockpile;
                var route = movement != null && movement.Item4 != null ? movement.Item4 : setup.UndefinedHaulageRoute;
                writer.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(period, location.ResultsLocation, block.Results,
                    destination == null ? null : destination.ResultsLocation, resource.ResultsResource, byClass.Key, quantities,
                    location.SwellFactor(byClass.Key, start), route.Expression));
                foreach (var quantity in quantities)
                {
                    task.progress.Add(Tuple.Create(end, byClass.Key, quantity));
                    var stockpile = destination as StockpileSetup;
                    if (stockpile != null)
                    {
                        stockpile.received.Add(Tuple.Create(end, quantity));
                    }
                }
            }
        }

        /// <summary>
        /// Works an ancillary task at the resource's rate for it, in the task's units per hour.
        /// </summary>
        private DateTime DoWork(ResourceSetup resource, AncillaryTaskSetup task, DateTime time, Period period)
        {
            var rate = ResourceSetup.Latest(resource.rates, task, time, 0) * Factors(resource, task, time);
            var left = task.Quantity.Value - task.Done;
            var hoursLeft = resource.WorkingHours(time, period.EndDate);
            var start = time;
            double work;
            if (left / rate <= hoursLeft)
            {
                work = left;
                time = Advance(resource, time, left / rate);
                task.Finished = time;
            }
            else
            {
                work = rate * hoursLeft;
                time = period.EndDate;
            }
            task.Started = task.Started ?? start;
            task.Done += work;
            task.progress.Add(Tuple.Create(time, task.MaterialClass, Quantity.FromAggregate(work, task.Quantity.Units)));
            if (task.Location != null)
            {
                AddDateRange(ActivityTypeOf(task), task.Location.MiningLocation, start, time);
            }
            return time;
        }

        private ActivityType ActivityTypeOf(TaskSetup task)
        {
            ActivityType type;
            if (!activityTypes.TryGetValue(task.Category, out type))
            {
                type = new ActivityType(task.Category.Name, task is MiningTask);
                writer.ActivityTable.AddActivityType(type);
                activityTypes.Add(task.Category, type);
            }
            return type;
        }
    }
}
