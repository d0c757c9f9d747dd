/*
 * For each active scenario mining resource, creates a matching engine resource and sets it up in
 * three steps: capacities, then rate and priority rules, then working times. Rate and priority
 * rules are matched to tasks through each rule's location wildcard. The matched locations are
 * production locations, stockpiles and development headings, and the task view supplies the tasks.
 * Each match is applied through the engine resource view, with an event that eventView builds from
 * the rule and the matched location. When a development tracking finish date is set, development
 * rules get that date added to a copy of their DateOrEvent before use.
 */
using System;
using MineSched.Results.Types.MaterialTypes;
using System.Collections.Generic;
using MineSched.Results.Helpers.Material;
using System.Linq;
using MineSched.Model;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter {

    internal class MiningResourceConverter {
        private readonly IMiningResourceView scenarioResourceView;
        /// <summary>
        /// Task view used only to look up tasks by wildcard: production-location tasks, stockpile
        /// task groups and development-heading tasks.
        /// </summary>
        private readonly ITaskView converter;
        private readonly IScheduleView scheduleView;
        private readonly IMaterialView materialView;
        private readonly IEngineResourceView resourceView;
        private readonly IEventConverterView eventView;
        /// <summary>
        /// Task category for mining; each capacity is set against it and against
        /// stockpileMiningActivity with the same quantity and classes.
        /// </summary>
        private TaskCategorySetup miningActivity;
        private readonly TaskCategorySetup stockpileMiningActivity;

        public MiningResourceConverter(IMiningResourceView scenarioResourceView, ITaskView converter, IScheduleView scheduleView, IMaterialView materialView, IEngineResourceView engineResourceView, IEventConverterView eventView, TaskCategorySetup miningActivity, TaskCategorySetup stockpileMiningActivity) {
            this.scenarioResourceView = scenarioResourceView;
            this.eventView = eventView;
            this.miningActivity = miningActivity;
            this.stockpileMiningActivity = stockpileMiningActivity;
            resourceView = engineResourceView;
            this.materialView = materialView;
            this.scheduleView = scheduleView;
            this.converter = converter;
        }

        /// <summary>
        /// Entry point; inactive resources are skipped entirely, so they get no engine resource at
        /// all.
        /// </summary>
        public void Go() {
            foreach(MiningResource resource in scenarioResourceView.Resources) {
                if(resource.Active) {
                    // The Where is deferred, so the active-calendar filter is run again each time
                    // the sequence is enumerated, once per resource or more.
                    SetupMiningResource(resource, scheduleView, resourceView, scenarioResourceView.GlobalCalendars.Where(c => c.Active));
                }
            }
        }

        /// <summary>
        /// Working times are set last, after capacities and rule properties, and they come from the
        /// resource's calendars together with the active global calendars within the schedule's
        /// start and end.
        /// </summary>
        private void SetupMiningResource(MiningResource scenarioResource, IScheduleView schedule, IEngineResourceView resources, IEnumerable<Calendar> globalCalendars) {
            ResourceSetup engineResource = resources.AddResourceForMining(scenarioResource.Name);
            SetupResourceCapacities(scenarioResource, engineResource);
            // Passes the resourceView field rather than the resources parameter; Go supplies that
            // same field as resources, so both refer to one object.
            SetupMiningResourceProperties(resourceView, materialView, scenarioResource, engineResource);
            DateTime start = schedule.Start;
            DateTime finish = schedule.End;
            TimeLine timeline = Calendars.CalculateActualWorkingTimes(scenarioResource, start, finish, globalCalendars);
            resources.SetWorkingTimes(engineResource, timeline.Ranges);
        }

        /// <summary>
        /// Does nothing for an inactive rule or an unrecognised Parameter; Parameter names are
        /// matched case-insensitively. The event is built once and shared by every task in the
        /// call. Numeric values go through double.Parse with the current culture, so a non-numeric
        /// Value throws FormatException.
        /// </summary>
        private void ApplyMiningRuleToResourceAndTasks(IEngineResourceView ruleView, IMaterialView materialView, MiningRateRule rule, ResourceSetup miningResource, INamedObject defaultLocation, IEnumerable<TaskSetup> tasks) 
        {
            if (rule.Active)
            {
                var rateEvent = eventView.GetEvent(rule, defaultLocation);
                if (rule.Parameter.Equals("MAX_RATE", StringComparison.InvariantCultureIgnoreCase))
                {
                    double rate = double.Parse(rule.Value);
                    foreach (TaskSetup task in tasks)
                    {
                        ruleView.SetResourceRate(miningResource, task, rate, rateEvent);
                    }
                }
                else if (rule.Parameter.Equals("NOMAVAIL", StringComparison.InvariantCultureIgnoreCase))
                {
                    double value = double.Parse(rule.Value);
                    foreach (TaskSetup task in tasks)
                    {
                        // Value is a percentage; for example "85" becomes 0.85.
                        ruleView.SetResourceNominalAvailability(miningResource, task, value / 100.0, rateEvent);
                    }
                }
                else if (rule.Parameter.Equals("CAPFACT", StringComparison.InvariantCultureIgnoreCase))
                {
                    double value = double.Parse(rule.Value);
                    foreach (TaskSetup component in tasks)
                    {
                        // Also a percentage, converted the same way: "120" becomes 1.2.
                        ruleView.SetResourceCapacityFactor(miningResource, component, value / 100.0, rateEvent);
                    }
                }
                else if (rule.Parameter.Equals("PRODFACT", StringComparison.InvariantCultureIgnoreCase))
                {
                    double value = double.Parse(rule.Value);
                    foreach (TaskSetup component in tasks)
                    {
                        // Unlike NOMAVAIL and CAPFACT, the value is used as given, so "1.2" stays
                        // 1.2.
                        ruleView.SetResourceProductionFactor(miningResource, component, value, rateEvent);
                    }
                } else if (rule.Parameter.Equals("PRODFACT_ATTRIBUTES", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Here Value is a wildcard over quality names, not a number; the qualities it
                    // matches go to the SetResourceProductionFactor overload that takes qualities.
                    var qualities = materialView.GetQualities(new WildcardFilter(rule.Value));
                    foreach (TaskSetup component in tasks)
                    {
                        ruleView.SetResourceProductionFactor(miningResource, component, qualities, rateEvent);
                    }
                }
            }
        }

        /// <summary>
        /// The priority number comes from the caller, which computes it once per rule, so every
        /// task gets the same value; only the event depends on defaultLocation.
        /// </summary>
        private void ApplyMiningPriorityRuleToResourceAndTasks(IEngineResourceView ruleView, PriorityDefinition rule, ResourceSetup miningResource, INamedObject defaultLocation, IEnumerable<TaskSetup> tasks, int consolidatedPriority) {
            if(rule.Active) {
                var priorityEvent = eventView.GetEvent(rule, defaultLocation);
                foreach(TaskSetup task in tasks) {
                    ruleView.SetResourcePriority(miningResource, task, consolidatedPriority, priorityEvent);
                }               
            }
        }

        /// <summary>
        /// Each tuple pairs a location with its single mining task; the location serves as the
        /// default location when the rule's event is resolved.
        /// </summary>
        private IEnumerable<Tuple<IMaterialHolder, MiningTask>> GetTasksForProductionLocations(ItemFilter filter, ProductionLocationType type) {
            return converter.GetMiningTasksForProductionLocations(filter, type);
        }

        /// <summary>
        /// Unlike production locations, a stockpile can carry several tasks, and all of them get
        /// the same rule.
        /// </summary>
        private IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForStockpiles(ItemFilter filter) {
            return converter.GetTasksForStockpiles(filter);
        }

        private IEnumerable<Tuple<INamedObject, TaskSetup>> GetTasksForDevelopmentHeadings(ItemFilter filter) {
            return converter.GetTasksForDevelopmentHeadings(filter);
        }

        /// <summary>
        /// Runs four passes in this order: production rate rules, development rate rules,
        /// production priorities, then development priorities. Each rule is applied to every task
        /// its LocationWildcard matches.
        /// </summary>
        private void SetupMiningResourceProperties(IEngineResourceView ruleView, IMaterialView materialView, MiningResource scenarioResource, ResourceSetup miningResource) 
        {
            foreach (MiningRateRule rule in scenarioResourceView.GetProductionRules(scenarioResource))
            {
                // ProductionLocationType.Any means rate rules cover both surface and underground
                // locations; each task is wrapped in a one-element array to fit the shared apply
                // method.
                foreach (Tuple<IMaterialHolder, MiningTask> tuple in GetTasksForProductionLocations(rule.LocationWildcard, ProductionLocationType.Any))
                {
                    ApplyMiningRuleToResourceAndTasks(ruleView, materialView, rule, miningResource, tuple.Item1, new MiningTask[] { tuple.Item2 });
                }
                // The same rate rule is also matched against stockpiles, so one wildcard can hit
                // both kinds of location.
                foreach (Tuple<IMaterialHolder, IEnumerable<TaskSetup>> tuple in GetTasksForStockpiles(rule.LocationWildcard))
                {
                    ApplyMiningRuleToResourceAndTasks(ruleView, materialView, rule, miningResource, tuple.Item1, tuple.Item2);
                }
            }

            foreach (MiningRateRule rule in scenarioResourceView.GetDevelopmentRules(scenarioResource))
            {
                MiningRateRule rateRule;
                // With a finish date set, the rule and its DateOrEvent are copied and the date is
                // added to the copied event list. The list held by the scenario rule is left as it
                // was.
                if (scenarioResourceView.DevelopmentTrackingFinishDate != null)
                {
                    rateRule = rule.Clone();
                    var withFinishEvent = rateRule.DateOrEvent.Clone();
                    withFinishEvent.Add(SchedulingEvent.FromDate(scenarioResourceView.DevelopmentTrackingFinishDate.Value));
                    rateRule.DateOrEvent = withFinishEvent;
                }
                else
                {
                    rateRule = rule;
                }

                foreach (Tuple<INamedObject, TaskSetup> tuple in GetTasksForDevelopmentHeadings(rateRule.LocationWildcard))
                {
                    ApplyMiningRuleToResourceAndTasks(ruleView, materialView, rateRule, miningResource, tuple.Item1, new TaskSetup[] { tuple.Item2 });
                }
            }

            // Priorities are fetched and matched separately for surface and for underground.
            // Stockpiles are visited only in the surface pass, so underground priority rules never
            // reach stockpile tasks.
            foreach (ProductionLocationType type in new ProductionLocationType[] { ProductionLocationType.Surface, ProductionLocationType.Underground }) {
                foreach(PriorityDefinition priorityRule in scenarioResourceView.GetProductionPriorities(scenarioResource, type)) {
                    // Computed once per rule, before matching, and reused for every matched task.
                    int consolidatedPriority = scenarioResourceView.GetConsolidatedPriority(priorityRule.Priorities);
                    foreach (Tuple<IMaterialHolder, MiningTask> tuple in GetTasksForProductionLocations(priorityRule.LocationWildcard, type)) {
                        ApplyMiningPriorityRuleToResourceAndTasks(ruleView, priorityRule, miningResource, tuple.Item1, new MiningTask[] { tuple.Item2 },consolidatedPriority);
                    }
                    if(type == ProductionLocationType.Surface) {
                        foreach (Tuple<IMaterialHolder, IEnumerable<TaskSetup>> tuple in GetTasksForStockpiles(priorityRule.LocationWildcard)) {
                            ApplyMiningPriorityRuleToResourceAndTasks(ruleView, priorityRule, miningResource, tuple.Item1, tuple.Item2, consolidatedPriority);
                        }
                    }
                }
            }

            foreach(PriorityDefinition priorityRule in scenarioResourceView.GetDevelopmentPriorities(scenarioResource)) {
                PriorityDefinition priorityDefinition;
                // Same finish-date handling as for development rate rules, working on a copy of
                // the priority definition and of its event list.
                if(scenarioResourceView.DevelopmentTrackingFinishDate != null) {
                    priorityDefinition = priorityRule.Clone();
                    var withFinishEvent = priorityDefinition.DateOrEvent.Clone();
                    withFinishEvent.Add(SchedulingEvent.FromDate(scenarioResourceView.DevelopmentTrackingFinishDate.Value));
                    priorityDefinition.DateOrEvent = withFinishEvent;
                } else {
                    priorityDefinition = priorityRule;
                }
                int consolidatedPriority = scenarioResourceView.GetConsolidatedPriority(priorityDefinition.Priorities);
                foreach(Tuple<INamedObject, TaskSetup> tuple in GetTasksForDevelopmentHeadings(priorityDefinition.LocationWildcard)) {
                    ApplyMiningPriorityRuleToResourceAndTasks(ruleView, priorityDefinition, miningResource, tuple.Item1, new TaskSetup[] { tuple.Item2 }, consolidatedPriority);
                }
            }

        }

        /// <summary>
        /// One capacity entry becomes two engine capacities, one for the mining category and one
        /// for the stockpile mining category.
        /// </summary>
        private void SetupResourceCapacities(MiningResource scenarioResource, ResourceSetup engineResource) 
        {
            foreach (var capacity in scenarioResourceView.GetCapacities(scenarioResource))
            {
                // An empty or null unit defaults to mass. MASS, VOLUME and LENGTH are matched
                // case-insensitively, and any other text is looked up as a quality name, so "Cu"
                // asks materialView for a quality called Cu.
                string unit = !String.IsNullOrEmpty(capacity.ProductionUnit) ? capacity.ProductionUnit : "mass";
                Measure measure;
                if (unit.Equals("MASS", StringComparison.InvariantCultureIgnoreCase))
                {
                    measure = StandardMeasure.Mass;
                }
                else if (unit.Equals("VOLUME", StringComparison.InvariantCultureIgnoreCase))
                {
                    measure = StandardMeasure.Volume;
                }
                else if (unit.Equals("LENGTH", StringComparison.InvariantCultureIgnoreCase))
                {
                    measure = StandardMeasure.Length;
                } else
                {
                    measure = materialView.GetQuality(unit);
                }

                var classes = materialView.GetMaterialClasses(capacity.ProductionMaterialsWildcard);
                var quantity = Quantity.FromAggregate((double)(double)capacity.Capacity.Value, measure);

                // The event gets a null default location because a capacity belongs to the
                // resource, not to a matched location.
                resourceView.SetResourceCapacity(engineResource, miningActivity, quantity, classes, eventView.GetEvent(capacity, null));
                resourceView.SetResourceCapacity(engineResource, stockpileMiningActivity, quantity, classes, eventView.GetEvent(capacity, null));
            }
        }

        enum PriorityChange {
            SetWithRate,
            DontSet,
        }


    }
}
