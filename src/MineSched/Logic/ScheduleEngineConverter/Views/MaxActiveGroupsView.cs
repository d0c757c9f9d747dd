/*
 * Selects the active production property rules that limit active groups and forwards set and unset
 * calls to the engine setup for a mining location. Rule selection and applying the limit stay
 * separate, so callers decide which location and precedence each rule reaches.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MSSchedule=MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class MaxActiveGroupsView : IMaxActiveGroupsView
    {
        private readonly ScheduleDefinition schedule;
        private readonly MSSchedule.ScheduleSetup setup;

        public MaxActiveGroupsView(ScheduleDefinition schedule, MSSchedule.ScheduleSetup setup)
        {
            this.schedule = schedule;
            this.setup = setup;
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveGroupsRules
        {
            // Inactive rules and those with any other property string are left out, and the filter
            // runs anew on each enumeration.
            get { return this.schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "MAX_ACTIVE_GROUPS"); }
        }

        public void SetMaximumActiveGroups(MSSchedule.MiningLocationSetup engineLocation, int count, MSSchedule.Precedence when)
        {
             this.setup.SetMaximumActiveGroups(engineLocation, count, when);
        }

        public void UnsetMaximumActiveGroups(MSSchedule.MiningLocationSetup engineLocation, MSSchedule.Precedence when)
        {
            this.setup.UnsetMaximumActiveGroups(engineLocation, when);
        }
    }
}
