/*
 * Implements the active-locations view by filtering the schedule definition's production property
 * rules and forwarding settings to the engine's schedule setup. Each rule property keeps only
 * rules that are Active and whose Property string equals one fixed key. A rule with Active false
 * or any other key is never returned. Setters pass straight to ss with the caller's precedence,
 * wrapping a single task in a one-element array where the engine call takes a sequence. Priority
 * lookups are delegated to the mining resource view.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;
using System.Linq;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    using ScheduleSetup = MineSched.ScheduleEngine.Public.Scheduling.ScheduleSetup;
    internal class MaxActiveLocationsView : IMaxActiveLocationsView
    {
        /// <summary>
        /// Holds the ProductionProperties rules that the five rule properties filter.
        /// </summary>
        private readonly ScheduleDefinition schedule;
        /// <summary>
        /// Engine schedule setup that receives every Set, Unset and recalculation call made through
        /// this view.
        /// </summary>
        private readonly ScheduleSetup ss;
        /// <summary>
        /// Used only for production priorities and for consolidating priority values.
        /// </summary>
        private readonly MiningResourceView resourceView;
        public MaxActiveLocationsView(ScheduleDefinition schedule, ScheduleSetup ss, MiningResourceView resourceView)
        {
            this.schedule = schedule;
            this.ss = ss;
            this.resourceView = resourceView;
        }

        #region IMaxActiveLocationsView Members

        public IEnumerable<ProductionPropertyRule> MaxActiveLocationsRules
        {
            get
            {
                // Where runs lazily, so each enumeration re-reads ProductionProperties and sees
                // rules added or toggled since the property was read.
                return schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "MAX_ACTIVE_LOCATIONS");
            }
        }

        public IEnumerable<ProductionPropertyRule> LocationPriorityRules
        {
            get
            {
                // Same filter with the location priority key; string equality here is ordinal and
                // case-sensitive, so a key in lower case would not match.
                return schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "LOCATION_PRIORITY");
            }
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveLocationsScopeLevelRules
        {
            get
            {
                // Same filter with the scope-level key.
                return schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "SCOPE_LEVELS_ACTIVE_LOCATION_CALCS");
            }
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveLocationsForceRecalculateRules
        {
            get
            {
                // Same filter with the forced-recalculation key.
                return schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "RECALC_ACTIVE_LOCATIONS");
            }
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveLocationsRecalculateAtPeriodStartRules
        {
            get
            {
                // Same filter with the period-start recalculation key, which differs from the
                // forced-recalculation key only by its suffix.
                return schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "RECALC_ACTIVE_LOCATIONS_AT_PERIOD_START");
            }
        }

        public void ForceRecalculateMaximumActiveLocations(Precedence when)
        {
            ss.ForceRecalculateMaximumActiveLocations(when);
        }

        public void SetGlobalMaximumActiveLocations(int count, Precedence when)
        {
            ss.SetGlobalMaximumActiveLocations(count, when);
        }

        public void UnsetGlobalMaximumActiveLocations(Precedence when)
        {
            ss.UnsetGlobalMaximumActiveLocations(when);
        }

        public void SetMaximumActiveLocations(GroupOfTasksSetup tasks, int count, Precedence when)
        {
            ss.SetMaximumActiveLocations(tasks, count, when);
        }

        public void UnsetMaximumActiveLocations(GroupOfTasksSetup tasks, Precedence when)
        {
            ss.UnsetMaximumActiveLocations(tasks, when);
        }

        public void SetPriority(TaskSetup task, double priority, Precedence when)
        {
            // Wraps the one task in an array so that both overloads reach the same engine method
            // with the same priority and precedence.
            ss.SetMaxActiveLocationPriority(new[] { task }, priority, when);
        }

        public void SetPriority(IEnumerable<TaskSetup> tasks, double priority, Precedence when)
        {
            ss.SetMaxActiveLocationPriority(tasks, priority, when);
        }

        public void SetMaximumActiveLocationsScopeLevels(TaskSetup task, int scopeLevels, Precedence when)
        {
            ss.SetMaxActiveLocationPriority(new[] { task }, scopeLevels, when);
        }

        public void SetMaximumActiveLocationsScopeLevels(IEnumerable<TaskSetup> tasks, int scopeLevels, Precedence when)
        {
            ss.SetMaxActiveLocationPriority(tasks, scopeLevels, when);
        }

        public IEnumerable<PriorityDefinition> GetProductionPriorities(ProductionLocationType type)
        {
            // Passes null for the resource argument, so the result is whatever MiningResourceView
            // returns for a call not tied to one mining resource, filtered by location type.
            return resourceView.GetProductionPriorities(null, type);
        }

        public int GetConsolidatedPriority(decimal[] priorities)
        {
            // Delegates unchanged, so this view and the mining resource view fold priorities the
            // same way.
            return resourceView.GetConsolidatedPriority(priorities);
        }

        public void SetRecalculateMaximumActiveLocationsAtPeriodStart(bool enabled, Precedence when)
        {
            // Passes the enabled flag with its precedence, so the switch takes effect from that
            // point in the schedule.
            ss.SetRecalculateMaximumActiveLocationsAtPeriodStart(enabled, when);
        }

        #endregion
    }
}
