/*
 * Selects the active production property rules for the overall active bench limit and forwards set
 * and unset calls to the engine setup's maximum active elevations. It implements the same
 * interface as the per-period and bench drop views, so one caller can apply all three kinds.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MSSchedule = MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class MaxActiveBenchesView : IMaxActiveBenchesView
    {
        private readonly ScheduleDefinition schedule;
        private readonly MSSchedule.ScheduleSetup setup;

        public MaxActiveBenchesView(ScheduleDefinition schedule, MSSchedule.ScheduleSetup setup)
        {
            this.schedule = schedule;
            this.setup = setup;
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveBenchesRules
        {
            // Matches the property string exactly, so "MAX_BENCHES_PER_PERIOD" rules go to the
            // per-period view instead.
            get { return this.schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "MAX_ACTIVE_BENCHES"); }
        }

        public void SetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, int count, MSSchedule.Precedence when)
        {
            this.setup.SetMaximumActiveElevations(engineLocation, count, when);
        }

        public void UnsetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, MSSchedule.Precedence when)
        {
            this.setup.UnsetMaximumActiveElevations(engineLocation, when);
        }
    }
}
