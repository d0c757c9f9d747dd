/*
 * Selects the active production property rules for the per-period bench limit and forwards set and
 * unset calls to the engine setup's per-period maximum active elevations. Through the shared
 * bench-limit interface, callers apply this rule kind the same way as the other elevation limits.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MSSchedule = MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class MaxActiveBenchesPerPeriodView : IMaxActiveBenchesView
    {
        private readonly ScheduleDefinition schedule;
        private readonly MSSchedule.ScheduleSetup setup;

        public MaxActiveBenchesPerPeriodView(ScheduleDefinition schedule, MSSchedule.ScheduleSetup setup)
        {
            this.schedule = schedule;
            this.setup = setup;
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveBenchesRules
        {
            // Only rules whose property is exactly "MAX_BENCHES_PER_PERIOD" are kept, and the
            // filter runs each time the sequence is enumerated.
            get { return this.schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "MAX_BENCHES_PER_PERIOD"); }
        }

        public void SetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, int count, MSSchedule.Precedence when)
        {
            this.setup.SetMaximumActiveElevationsPerPeriod(engineLocation, count, when);
        }

        public void UnsetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, MSSchedule.Precedence when)
        {
            this.setup.UnsetMaximumActiveElevationsPerPeriod(engineLocation, when);
        }
    }
}
