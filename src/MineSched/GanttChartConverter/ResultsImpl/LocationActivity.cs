/*
 * Represents one results activity type at one mining location for the Gantt chart, answering each
 * query by filtering the results tables reached through Reader on that activity and location pair.
 * The date range comes from the activity table's location date ranges. Assigned resources and
 * default work quantity take one of two paths. Mining activities read material movements and the
 * location's removed quantity, while ancillary activities read the location ancillary work rows.
 * Predecessors come from precedence entries whose location-typed secondary side is this pair.
 */
namespace MineSched.GanttChartConverter.ResultsImpl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Results.Tables;
    using Results.Types.ActivityTypes;
    using Results.Types.ActivityTypes.AncillaryActivityTypes;
    using Results.Types.LocationTypes;
    using Results.Types.MaterialMovementTypes;
    using Results.Types.PrecedenceTypes;
    using Results.Types.ResourceTypes;
    using Results.Types.MaterialTypes;
    using GanttChartConverter.Schedule;
    using Utilities;
    using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;

    public class LocationActivity : Activity, ILocationActivity
    {
        public LocationActivity(IScheduleResultsReader reader, ResultsActivityType resultActivityType, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache, ActivityUnitNames defaultUnitNames)
            : base(reader, resultActivityType, resultMiningLocation, stringFileCache, defaultUnitNames)
        {
        }

        public ILocation Location => Schedule.GetLocationFromResultsMiningLocation(Reader, ResultMiningLocation, StringFileCache);

        public override ActivityDateRange GetDateRange()
        {
            // FirstOrDefault yields null when no location date range matches both the activity and
            // the location, so callers receive null rather than an exception.
            return Reader.ActivityTable.ActivityDateRanges.OfType<LocationActivityDateRange>().FirstOrDefault(ad => ad.Activity == ResultActivityType && ad.Location == ResultMiningLocation);
        }

        public override IEnumerable<IActivityResource> AssignedResources
        {
            get
            {
                if (ResultActivityType.IsMining)
                {
                    // If it is a mining activity, then the material movements table on the results will have the assigned resources.
                    var materialMovements = Reader.MaterialMovementTable.MaterialMovement.Where(p => p.SourceLocation == ResultMiningLocation);
                    // Distinct collapses a resource that appears in many movements from this
                    // location to a single entry; the ActivityResource wrappers are built anew
                    // each time the deferred sequence is enumerated.
                    var resources = materialMovements.Select(m => m.Resource).Distinct();
                    return resources.Select(r => new ActivityResource(r, Reader));
                }
                else
                {
                    // If it is an ancillary activity, then the location/activity work table will have the assigned resources.
                    var locationWork = Reader.ActivityTable.LocationAncillaryActivityWork.Where(p => p.Activity == ResultActivityType && p.Location == ResultMiningLocation);
                    // Ancillary work rows are matched on both activity and location, and a
                    // resource logging several rows is yielded once.
                    var resources = locationWork.Select(a => a.Resource).Distinct();
                    return resources.Select(r => new ActivityResource(r, Reader));
                }
            }
        }

        public override IEnumerable<IActivity> PredecessorActivities
        {
            get
            {
                // Only entries whose secondary side is a location-type entry for this exact
                // location and activity are kept; the matching entries are handed to ToActivities
                // for conversion.
                var dependencies =
                    Reader.PrecedenceTable.ActivityPrecedences.Where(
                        p =>
                        p.SecondaryType == ActivityPrecedenceType.Location &&
                        p.SecondaryLocation == ResultMiningLocation && p.SecondaryActivity == ResultActivityType);

                return ToActivities(dependencies);
            }
        }

        public bool Equals(ILocationActivity other)
        {
            // The as cast returns null for a null argument or any other ILocationActivity
            // implementation, so those always compare unequal; otherwise equality rests only on
            // the location and activity type.
            var otherResultsActivity = other as LocationActivity;
            return otherResultsActivity != null &&
                   otherResultsActivity.ResultMiningLocation == ResultMiningLocation &&
                   otherResultsActivity.ResultActivityType == ResultActivityType;
        }

        public override double DefaultWorkQuantity
        {
            get
            {
                var defaultMeasure = this.GetDefaultMeasureByResourceCapacity();
                // Without a default measure derived from resource capacity, the quantity is 0 for
                // both mining and ancillary activities.
                if (defaultMeasure == null)
                {
                    return 0.0;
                }

                if (ResultActivityType.IsMining)
                {
                    var defaultMaterialClasses = this.GetDefaultMaterialClassesByResourceCapacity();

                    // The results measure is cast and wrapped, and the location reports the
                    // quantity removed for that measure across the default material classes.
                    return Location.GetQuantityRemoved(
                        new MaterialMeasure((Results.Types.MaterialTypes.MaterialMeasure)defaultMeasure), 
                        defaultMaterialClasses.Select(m => new MaterialClass(m)));
                }
                else
                {
                    // Sums WorkCompleted across every matching work row; with no rows the sum is
                    // 0.
                    return Reader.ActivityTable.LocationAncillaryActivityWork.Where(w => w.Location == ResultMiningLocation && w.Activity == ResultActivityType).Sum(w => w.WorkCompleted);
                }
            }
        }

        public override string ToString()
        {
            // Location is resolved again on every call, as the property does no caching.
            return string.Format("Activity: {0} in Location: {1}", Type.Name, Location.Name);
        }
    }
}
