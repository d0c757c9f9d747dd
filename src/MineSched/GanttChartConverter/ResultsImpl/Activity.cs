/*
 * Adapts one activity at one mining location from the schedule results tables to the Gantt chart's
 * IActivity interface. Subclasses supply the date range, assigned resources, predecessors and work
 * quantity. The base class derives the start and end dates, the display measure and the material
 * classes from those members and from the reader's period, material and resource tables.
 * Predecessor precedences become location or sub-location activities that share this instance's
 * reader, string cache and unit-name overrides.
 */
namespace MineSched.GanttChartConverter.ResultsImpl
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using MineSched.GanttChartConverter.ResultsImpl.Utilities;
  using MineSched.GanttChartConverter.Schedule;
  using MineSched.Results.Helpers;
  using MineSched.Results.Tables;
  using MineSched.Results.Types.ActivityTypes;
  using MineSched.Results.Types.LocationTypes;
  using MineSched.Results.Types.MaterialTypes;
  using MineSched.Results.Types.PrecedenceTypes;
  using MineSched.Results.Types.ResourceTypes;

  using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;
  using ResultsMaterialClass = MineSched.Results.Types.MaterialTypes.MaterialClass;

  public abstract class Activity : IActivity
    {
        protected readonly IScheduleResultsReader Reader;

        protected readonly MiningLocation ResultMiningLocation;

        protected readonly GanttChartStringFileCache StringFileCache;

        protected readonly ResultsActivityType ResultActivityType;

        /// <summary>
        /// Measure-name overrides keyed by location and activity type, checked before any resource
        /// capacity; passed on unchanged to every predecessor activity built in ToActivities.
        /// </summary>
        private readonly ActivityUnitNames defaultUnitNames;

        protected Activity(IScheduleResultsReader reader, ResultsActivityType resultActivityType, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache, ActivityUnitNames defaultUnitNames)
        {
            this.Reader = reader;
            this.ResultActivityType = resultActivityType;
            this.StringFileCache = stringFileCache;
            this.defaultUnitNames = defaultUnitNames;
            this.ResultMiningLocation = resultMiningLocation;
        }

        /// <summary>
        /// A new wrapper is built on each access; ActivityType.Equals compares the wrapped results
        /// type, so repeated reads still compare equal.
        /// </summary>
        public IActivityType Type
        {
            get
            {
                return new ActivityType(this.ResultActivityType);
            }
        }

        public DateTime StartDate
        {
            get
            {
                // StartDate and EndDate each call GetDateRange, so each property does its own
                // table lookup.
                var result = this.GetDateRange();

                // With no date range, the activity collapses to a zero-length span at the end of
                // the last period, because EndDate falls back to the same date.
                return result != null ? result.StartDate : this.Reader.PeriodTable.LastPeriod.EndDate;
            }
        }

        public DateTime EndDate
        {
            get
            {
                var result = this.GetDateRange();

                return result != null ? result.EndDate : this.Reader.PeriodTable.LastPeriod.EndDate;
            }
        }

        public string DefaultMeasureName
        {
            get
            {
                // An explicit override wins; otherwise the name comes from the measure of the
                // first assigned resource's latest capacity.
                if (defaultUnitNames.Contains(this.ResultMiningLocation, this.ResultActivityType))
                {
                    return defaultUnitNames[this.ResultMiningLocation, this.ResultActivityType];
                }

                var measure = this.GetDefaultMeasureByResourceCapacity();

                if (measure == null)
                {
                    return string.Empty;
                }

                // Standard measure names are upper-cased, so a standard measure named abc is shown
                // as ABC; other measure names pass through unchanged.
                if (measure is StandardMeasure)
                {
                    return measure.Name.ToUpper();
                }

                return measure.Name;
            }
        }

        public abstract ActivityDateRange GetDateRange();

        public abstract IEnumerable<IActivityResource> AssignedResources { get; }

        public abstract IEnumerable<IActivity> PredecessorActivities { get; }

        public abstract double DefaultWorkQuantity { get; }

        /// <summary>
        /// Lazily maps each precedence to the activity on its primary side; the sequence is rebuilt
        /// on every enumeration, and precedence types not handled below yield nothing.
        /// </summary>
        protected IEnumerable<Activity> ToActivities(IEnumerable<ActivityPrecedence> precedences)
        {
            foreach (var precedence in precedences)
            {
                switch (precedence.PrimaryType)
                {
                    case ActivityPrecedenceType.Location:
                        yield return new LocationActivity(
                            this.Reader, precedence.PrimaryActivity, precedence.PrimaryLocation, this.StringFileCache, this.defaultUnitNames);
                        break;

                    case ActivityPrecedenceType.Bench:
                        // A bench precedence always yields a block-subset activity, using the
                        // primary location's subset at that bench elevation.
                        var blockSubsetByElevation = this.Reader.GetBlockSubsetByElevation(precedence.PrimaryLocation, precedence.PrimaryBench);
                        yield return
                            new ActivityTypes.SubLocationActivityWithBlockSubset(
                                this.Reader,
                                precedence.PrimaryActivity,
                                blockSubsetByElevation,
                                precedence.PrimaryLocation,
                                this.StringFileCache,
                                this.defaultUnitNames);
                        break;

                    case ActivityPrecedenceType.Group:
                        // Group precedences are dropped entirely unless the primary location is
                        // mined by sub-location.
                        if (precedence.PrimaryLocation.IsMiningMethodBySubLocation() == false) break;
                        var blockSubsetByGroupName = this.Reader.GetBlockSubsetByGroupName(precedence.PrimaryLocation, precedence.PrimaryGroup);
                        // When the group has no block subset, the activity is keyed by the group
                        // name instead.
                        if (blockSubsetByGroupName != null)
                        {
                            yield return
                                new ActivityTypes.SubLocationActivityWithBlockSubset(
                                    this.Reader,
                                    precedence.PrimaryActivity,
                                    blockSubsetByGroupName,
                                    precedence.PrimaryLocation,
                                    this.StringFileCache,
                                    this.defaultUnitNames);
                        }
                        else
                        {
                            yield return
                                new ActivityTypes.SubLocationActivityWithOutBlockSubset(
                                    this.Reader,
                                    precedence.PrimaryActivity,
                                    precedence.PrimaryGroup,
                                    precedence.PrimaryLocation,
                                    this.StringFileCache,
                                    this.defaultUnitNames);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Non-mining activities report every material class in the results. Mining activities
        /// report the classes of the first assigned resource's latest mining capacity, or an empty
        /// array when there is no resource or no capacity.
        /// </summary>
        protected IEnumerable<ResultsMaterialClass> GetDefaultMaterialClassesByResourceCapacity()
        {
            if (this.ResultActivityType.IsMining == false)
            {
                return this.Reader.MaterialTable.MaterialClasses;
            }

            var firstAssignedResource = this.AssignedResources.FirstOrDefault();

            if (firstAssignedResource != null)
            {
                var miningResourceCapacity = this.GetLastMiningResourceCapacity(firstAssignedResource);

                if (miningResourceCapacity != null)
                {
                    return miningResourceCapacity.MaterialClasses;
                }
            }

            return new ResultsMaterialClass[0];
        }

        protected Measure GetDefaultMeasureByResourceCapacity()
        {
            // A mining activity with no resource or capacity still reports mass. An ancillary one
            // ends with no measure, so DefaultMeasureName returns an empty string.
            Measure result = this.ResultActivityType.IsMining ? StandardMeasure.Mass : null;

            // Only the first assigned resource is considered; others never affect the measure.
            var firstAssignedResource = this.AssignedResources.FirstOrDefault();

            if (firstAssignedResource != null)
            {
                ResourceCapacity resourceCapacity;

                if (this.ResultActivityType.IsMining)
                {
                    resourceCapacity = this.GetLastMiningResourceCapacity(firstAssignedResource);
                }
                else
                {
                    resourceCapacity = this.GetLastAncillaryActivityResourceCapacity(firstAssignedResource);
                }

                if (resourceCapacity != null)
                {
                    result = resourceCapacity.Measure;
                }
            }

            return result;
        }

        private MiningResourceCapacity GetLastMiningResourceCapacity(IActivityResource resource)
        {
            // Sorting by DateEffective and taking the last matching entry picks the most recently
            // effective capacity; OrderBy is stable, so among equal dates the later table entry
            // wins. Resources are matched by name, not by object.
            return Reader.ResourceTable.MiningResourceCapacities.OrderBy(
                                                        c => c.DateEffective).LastOrDefault(
                                                        c => c.Resource.Name == resource.Name);
        }

        private AncillaryActivityResourceCapacity GetLastAncillaryActivityResourceCapacity(IActivityResource resource)
        {
            // Same latest-by-DateEffective lookup, over ancillary activity capacities.
            return Reader.ResourceTable.AncillaryActivityResourceCapacities.OrderBy(
                                                        c => c.DateEffective).LastOrDefault(
                                                        c => c.Resource.Name == resource.Name);
        }
    }
}
