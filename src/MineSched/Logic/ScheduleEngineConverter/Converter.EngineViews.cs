/*
 * Exposes the converter's lookup tables to the schedule engine through view interfaces.
 * ConverterTaskView turns filtered scenario mining locations, stockpiles and activities into pairs
 * of a scenario holder and its engine tasks, read from task tables keyed by engine location and
 * task category. MiningView and FillView map filtered scenario objects to engine block subsets.
 * EngineResourceView forwards resource changes to ResourceSetup, and also records ancillary
 * resources and mining priorities on the converter. The lookups and task tables must be filled
 * before any view is enumerated, because each one is indexed directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Util;
using Heading=MineSched.Model.Development.Heading;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal partial class Converter : IActivityScenarioView, ILocationsView
    {

        internal partial class ConverterTaskView : ITaskView
        {
            #region ITaskView Members

            /// <summary>
            /// The method is an iterator, so no lookup runs until the result is enumerated. A
            /// location missing from the lookup or the task table throws at that point.
            /// </summary>
            public IEnumerable<Tuple<IMaterialHolder, MiningTask>> GetMiningTasksForProductionLocations(ItemFilter filter, ProductionLocationType locationType)
            {
                // Only active locations of the requested configuration are taken; Any accepts
                // every configuration.
                foreach (var l in FilterHelper.Filter(converter.ScheduleDefinition.MiningLocations.Where(l => l.Active && IsLocationType(l, locationType)), filter))
                {
                    var location = converter.productionLocationLookup[l];
                    // Single throws if the location has zero tasks or more than one task in the
                    // mining category. A task that is not a MiningTask gives null from the cast
                    // and is skipped, not reported.
                    var task = converter.locationTasks[location][converter.miningTaskCategory].Single() as MiningTask;
                    if (task == null)
                        continue;

                    yield return new Tuple<IMaterialHolder, MiningTask>(l, task);
                }
            }

            /// <summary>
            /// Every filtered stockpile is returned, with no Active check. Each one carries its
            /// whole list of tasks in the stockpile category, not just one task.
            /// </summary>
            public IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForStockpiles(ItemFilter filter)
            {
                foreach (var s in FilterHelper.Filter(converter.ScheduleDefinition.Stockpiles, filter))
                {
                    var location = converter.stockpileLookup[s];

                    yield return new Tuple<IMaterialHolder, IEnumerable<TaskSetup>>(s, converter.stockpileTasks[location][converter.stockpileTaskCategory]);
                }
            }
            public IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForActivitiesOnMiningLocations(ItemFilter filter, Activity scenarioActivity)
            {
                // Because this is an iterator, the activity's category is looked up on the first
                // MoveNext, not when the method is called. An activity that is not registered
                // throws there.
                var category = converter.ancillaryActivities[scenarioActivity];

                foreach (var l in FilterHelper.Filter(converter.ScheduleDefinition.MiningLocations, filter).Where(l => l.Active))
                {
                    var location = converter.productionLocationLookup[l];
                    yield return new Tuple<IMaterialHolder, IEnumerable<TaskSetup>>(l, converter.locationTasks[location][category]);
                }
            }


            /// <summary>
            /// Only the engine-side categories registered for ancillary activities are walked. Each
            /// one is kept when the filter accepts its name.
            /// </summary>
            public IEnumerable<TaskCategorySetup> GetActivities(ItemFilter filter)
            {
                foreach (var activity in converter.ancillaryActivities.EngineObjects)
                {
                    if (filter.AcceptItem(activity.Name))
                        yield return activity;
                }
            }

            #endregion
        }

        internal class MiningView : IMiningView
        {
            private readonly Converter converter;
            public MiningView(Converter converter)
            {
                this.converter = converter;
            }


            public ISplittableSubsetOfBlocks GetSubsetOfMiningLocation(ItemFilter filter)
            {
                // The filter runs over every named object that is a key in the lookup, using the
                // INamedObject overload. Each accepted object is then mapped back to its engine
                // location before the subset is built.
                return converter.ss.GetMiningSubset(FilterHelper.Filter<INamedObject>(converter.namedObjectToLocationLookup.Keys, filter).Select(s => converter.namedObjectToLocationLookup[s]));
            }
        }

        internal class FillView : IFillView
        {
            private readonly Converter converter;
            public FillView(Converter converter)
            {
                this.converter = converter;
            }

            public ISplittableSubsetOfBlocks GetSubsetOfFillLocation(ItemFilter filter)
            {
                // Filters the scenario-side fill objects, then maps each one through the same
                // lookup to the engine location passed to GetFillSubset.
                return converter.ss.GetFillSubset(FilterHelper.Filter(converter.fillLocationLookup.ScenarioObjects, filter).Select(s => converter.fillLocationLookup[s]));
            }
        }

        internal class EngineResourceView : IEngineResourceView
        {
            private readonly Converter converter;
            public EngineResourceView(Converter converter)
            {
                this.converter = converter;
            }


            /// <summary>
            /// Capacity is changed per activity category, limited to the given material classes. It
            /// takes effect at the given precedence.
            /// </summary>
            public void SetResourceCapacity(ResourceSetup resource, TaskCategorySetup activity, Quantity quantity, MaterialClassSubset materialClasses, Precedence when)
            {
                resource.ChangeCapacity(quantity, activity, materialClasses, when);
            }

            /// <summary>
            /// For ancillary tasks, the resource is recorded on the converter before the rate
            /// change. All other tasks only get the rate change.
            /// </summary>
            public void SetResourceRate(ResourceSetup resource, TaskSetup task, double quantityValue, Precedence when)
            {
                if (task is AncillaryTaskSetup)
                {
                    converter.StoreAncillaryResourceOnTask((AncillaryTaskSetup)task, resource);
                }
                resource.ChangeRate(task, quantityValue, when);
            }
            /// <summary>
            /// A mining task's priority is mirrored on the converter under the task's location,
            /// with the same precedence. Then the engine priority is changed.
            /// </summary>
            public void SetResourcePriority(ResourceSetup resource, TaskSetup task, double priority, Precedence when)
            {
                if (task is MiningTask)
                {
                    converter.StoreMiningPriority(((MiningTask)task).Location, priority, when);
                }
                resource.ChangePriority(task, priority, when);
            }


            public void SetResourceCapacityFactor(ResourceSetup resource, TaskSetup task, double factor, Precedence when)
            {
                resource.ChangeCapacityFactor(task, factor, when);
            }

            public void SetResourceNominalAvailability(ResourceSetup resource, TaskSetup task, double factor, Precedence when)
            {
                resource.ChangeNominalAvailability(task, factor, when);
            }

            public void SetResourceProductionFactor(ResourceSetup resource, TaskSetup task, double factor, Precedence when)
            {
                resource.ChangeProductionFactor(task, factor, when);
            }

            /// <summary>
            /// This overload passes a list of qualities to ChangeProductionFactorQualities instead
            /// of one numeric factor.
            /// </summary>
            public void SetResourceProductionFactor(ResourceSetup resource, TaskSetup task, IEnumerable<Quality> qualityToUseAsFactors, Precedence when)
            {
                resource.ChangeProductionFactorQualities(task, qualityToUseAsFactors, when);
            }

            /// <summary>
            /// Each pair adds one working range, First as its start and Second as its end, in
            /// enumeration order. An empty sequence adds nothing.
            /// </summary>
            public void SetWorkingTimes(ResourceSetup resource, IEnumerable<Pair<DateTime, DateTime>> times)
            {
                foreach (var time in times)
                {
                    resource.AddWorkingTimeRange(time.First, time.Second);
                }
            }

            public ResourceSetup AddResourceForMining(string name)
            {
                return converter.ss.AddMiningResource(name);
            }

            public ResourceSetup AddResourceForActivities(string name)
            {
                return converter.ss.AddAncillaryActivityResource(name);
            }
        }

        /// <summary>
        /// Holds two lists of precedences, All and OneOf, for one point along a heading. This code
        /// only creates the lists; it never fills them.
        /// </summary>
        private class AllAndOneOfPrecedence
        {
            public readonly List<Precedence> All = new List<Precedence>();
            public readonly List<Precedence> OneOf = new List<Precedence>();
        }
        private class HeadingTaskPiece
        {
            public double Start;
            public double End;
            public MiningLocationSetup Location;
            public Heading Heading;

            /// <summary>
            /// Keyed by length along the heading. SortedList keeps the keys ascending, which
            /// AtLength relies on to stop early.
            /// </summary>
            public readonly SortedList<double, AllAndOneOfPrecedence> predecessors = new SortedList<double, AllAndOneOfPrecedence>();
            private MiningTask task;
            /// <summary>
            /// Task can be assigned only once. A second non-null assignment throws
            /// InvalidOperationException. Assigning null while it is still unset leaves it unset.
            /// </summary>
            public MiningTask Task
            {
                get { return task; }
                set
                {
                    if (task != null)
                        throw new InvalidOperationException();
                    task = value;
                }
            }

            /// <summary>
            /// For example, Start 0 and End 25 give a Length of 25.
            /// </summary>
            public double Length { get { return End - Start; } }
            /// <summary>
            /// A new piece covers the whole heading, from 0 to heading.Length.
            /// </summary>
            public HeadingTaskPiece(MiningLocationSetup location, Heading heading)
            {
                Location = location;
                Heading = heading;
                Start = 0;
                End = heading.Length;
            }

            public HeadingTaskPiece NextInHeading { get { return null; } }

            /// <summary>
            /// Walks the keys in ascending order and returns the entry whose key equals length
            /// within the Smidgen tolerance. It stops at the first key that is greater. Otherwise
            /// it adds a new entry at exactly length. Example: with keys 10 and 20, a query of 15
            /// passes 10, stops at 20, and adds an entry at 15. A query within the tolerance of 10
            /// returns the existing entry at 10.
            /// </summary>
            public AllAndOneOfPrecedence AtLength(double length)
            {
                foreach (var pair in predecessors)
                {
                    if (DistanceHelpers.Smidgen.Equals(pair.Key, length))
                        return pair.Value;
                    if (DistanceHelpers.Smidgen.Greater(pair.Key, length))
                        break;
                }

                var result = new AllAndOneOfPrecedence();
                predecessors[length] = result;
                return result;
            }

        }


        private partial class HeadingBlockLoader : BlockMakerBase, IMiningModelLoader, IMiningModelSummary, IMiningModelLoaderWithSummary, IDisposable
        {
            private Heading heading;
            private Converter converter;
            private Chunk[] chunks;
            /// <summary>
            /// Only stores the converter and the heading. The chunks field is not set here.
            /// </summary>
            public HeadingBlockLoader(Converter converter, Heading heading)
            {
                this.converter = converter;
                this.heading = heading;
            }
        }
    }
}
