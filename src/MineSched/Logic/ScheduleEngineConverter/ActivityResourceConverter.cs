/*
 * Turns each active scenario activity resource into an engine resource for the schedule engine. Go
 * is the entry point, and for each resource SetupResource adds the engine resource before anything
 * else, because every later step configures that returned handle. Capacity rules then set a
 * capacity per activity type, and rate rules apply a max rate, nominal availability or capacity
 * factor to the tasks of each matching mining location. Working-time ranges, computed from
 * calendars over the schedule span, are set last. All data comes through the views injected in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util;
using MineSched.Exceptions;

namespace MineSched.Logic.ScheduleEngineConverter
{
    class ActivityResourceConverter {
        private readonly IActivityResourceView scenarioResourceView;
        private readonly ITaskView taskView;
        private readonly IScheduleView scheduleView;
        private readonly IMaterialView materialView;
        private readonly IEngineResourceView resourceView;
        private readonly IEventConverterView eventView;

        public ActivityResourceConverter(IActivityResourceView scenarioResourceView, ITaskView taskView, IScheduleView scheduleView, IMaterialView materialView,
        IEngineResourceView engineResourceView, IEventConverterView eventView) {
            this.scenarioResourceView = scenarioResourceView;
            this.eventView = eventView; 
            this.resourceView = engineResourceView;
            this.materialView = materialView;
            this.scheduleView = scheduleView;
            this.taskView = taskView;
        }

        /// <summary>
        /// Inactive resources are skipped, so no engine resource is ever created for them.
        /// </summary>
        public void Go() {
            foreach (var r in scenarioResourceView.Resources)
                if (r.Active)
                    SetupResource(r, scheduleView, resourceView, scenarioResourceView.GlobalCalendars);
        }

        private void SetupResource(ActivityResource scenarioResource, IScheduleView schedule, IEngineResourceView resources, IEnumerable<Model.Calendar> globalCalendars)
        {
            // The handle returned here is passed to every later setter, so it must exist before
            // capacities, rates or working times are applied.
            var engineResource = resources.AddResourceForActivities(scenarioResource.Name);

            // Capacities.
            SetupResourceCapacities(scenarioResource, engineResource);

            // setup unit rates for mining resources
            SetupMiningResourceProperties(resourceView, scenarioResource, engineResource);

            //Calculate working times and add them to the resource.
            var start = schedule.Start;
            var end = schedule.End;
            // Working times cover only the span from schedule start to end and are derived from
            // the resource's own settings together with the global calendars.
            var timeLine = Calendars.CalculateActualWorkingTimes(scenarioResource, start, end, globalCalendars);

            resources.SetWorkingTimes(engineResource, timeLine.Ranges);
        }

        private void ApplyRuleToResourceAndTasks(IEngineResourceView ruleView, MiningRateRule rule, ResourceSetup engineResource,
            MineSched.Model.INamedObject defaultLocation, IEnumerable<TaskSetup> tasks) {
            // An inactive rule has no effect on the resource or the tasks.
            if (rule.Active)
            {
                var evt = eventView.GetEvent(rule, defaultLocation);
                // Parameter names match case-insensitively, so "max_rate" also matches; a rule
                // with any other parameter name is passed over without error.
                if (rule.Parameter.Equals("MAX_RATE", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Double.Parse throws on text that is not a number and reads the value using
                    // the current culture; MAX_RATE is passed on unscaled.
                    var maxRate = Double.Parse(rule.Value);
                    foreach (var task in tasks)
                    {
                        ruleView.SetResourceRate(engineResource, task, maxRate, evt);
                    }
                }
                else if (rule.Parameter.Equals("NOMAVAIL", StringComparison.InvariantCultureIgnoreCase))
                {
                    var nomAvail = Double.Parse(rule.Value);
                    foreach (var task in tasks)
                    {
                        // NOMAVAIL is given as a percentage, so a value of "85" becomes 0.85
                        // before it reaches the engine.
                        ruleView.SetResourceNominalAvailability(engineResource, task, nomAvail / 100, evt);
                    }
                }
                else if (rule.Parameter.Equals("CAPFACT", StringComparison.InvariantCultureIgnoreCase))
                {
                    var capFact = Double.Parse(rule.Value);
                    foreach (var task in tasks)
                    {
                        // CAPFACT is also a percentage and is scaled in the same way, so "120"
                        // becomes 1.2.
                        ruleView.SetResourceCapacityFactor(engineResource, task, capFact / 100, evt);
                    }
                }
            }
        }

        private IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForMiningLocations(ItemFilter filter, Activity activity) {
            return taskView.GetTasksForActivitiesOnMiningLocations(filter, activity);
        }

        void SetupMiningResourceProperties(IEngineResourceView ruleView, ActivityResource scenarioResource, ResourceSetup engineResource)
        {
            /* capacities and rates differ for different mining locations */
            foreach (var rule in scenarioResourceView.GetRates(scenarioResource))
            {
                // Each tuple pairs a matching mining location (Item1) with its tasks; the location
                // acts as the default location when resolving the rule's event.
                foreach (Tuple<IMaterialHolder, IEnumerable<TaskSetup>> locWT in GetTasksForMiningLocations(rule.LocationWildcard, rule.Activity)) {
                    ApplyRuleToResourceAndTasks(ruleView, rule, engineResource, locWT.Item1, locWT.Item2);
                }
            }
        }

        private void SetupResourceCapacities(ActivityResource scenarioResource, ResourceSetup engineResource)
        {
            foreach (var rule in scenarioResourceView.GetCapacities(scenarioResource))
            {
                // Every capacity is expressed in the ancillary measure, whatever the activity, and
                // is restricted to the material classes matched by the rule's wildcard.
                var measure = materialView.AncillaryMeasure;
                MaterialClassSubset classes = materialView.GetMaterialClasses(rule.ProductionMaterialsWildcard);

                var cap = Quantity.FromAggregate((Double)rule.Capacity.Value, measure);
                var activities = taskView.GetActivities(rule.Activities);

                foreach (var activityType in activities)
                {
                    // Unlike rate rules, the event here is resolved with no default location.
                    resourceView.SetResourceCapacity(engineResource, activityType, cap, classes, eventView.GetEvent(rule, null));
                }
            }
        }
    }
}
