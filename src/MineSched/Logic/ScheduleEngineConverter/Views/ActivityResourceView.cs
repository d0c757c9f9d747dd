/*
 * Read-only adapter over a schedule definition that serves activity resources, the rate and
 * capacity rules that apply to a resource, global calendars and the development tracking end date.
 * Every sequence is filtered lazily, so it reflects the schedule as it stands when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Activities;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class ActivityResourceView : IActivityResourceView, ICalendarsView
    {
        private readonly ScheduleDefinition schedule;

        public ActivityResourceView(ScheduleDefinition schedule)
        {
            this.schedule = schedule;
        }

        public IEnumerable<ActivityResource> Resources
        {
            get { return this.schedule.ActivitySetup.Resources; }
        }

        public IEnumerable<MiningRateRule> GetRates(ActivityResource resource)
        {
            // A rate applies only if it is active and its resource wildcard accepts the resource.
            foreach (MiningRateRule rate in this.schedule.ActivitySetup.Rates)
                if (rate.Active && rate.ResourceWildcard.AcceptItem(resource))
                    yield return rate;
        }
        
        public IEnumerable<ResourceCapacityRule> GetCapacities(ActivityResource resource)
        {
            // Capacity rules with no capacity value are skipped even when active and matching.
            foreach (ResourceCapacityRule capacity in this.schedule.ActivitySetup.Capacities)
                if (capacity.Active && capacity.ResourcesWildcard.AcceptItem(resource) && capacity.Capacity.HasValue)
                    yield return capacity;
        }

        public IEnumerable<Calendar> GlobalCalendars
        {
            get { return this.schedule.Calendars.Where(c => c.Global); }
        }


        public DateTime? DevelopmentTrackingFinishDate
        {
            get
            {
                // Gives null when tracking is disabled, whatever end date is stored.
                return this.schedule.DevelopmentSetup.TrackingEnabled ?
                    this.schedule.DevelopmentSetup.TrackingEndDate : 
                    (DateTime?)null;
            }
        }
    }
}
