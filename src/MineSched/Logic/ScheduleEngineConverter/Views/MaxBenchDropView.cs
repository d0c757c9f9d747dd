/*
 * Selects the active rules that limit bench drop per period and serves them through the active
 * bench interface. Its set and unset calls go to the engine's maximum elevation drop, not to an
 * active elevation count, so a caller using that interface applies a drop limit here.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MSSchedule = MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class MaxBenchDropView : IMaxActiveBenchesView
    {
        private readonly ScheduleDefinition schedule;
        private readonly MSSchedule.ScheduleSetup setup;

        public MaxBenchDropView(ScheduleDefinition schedule, MSSchedule.ScheduleSetup setup)
        {
            this.schedule = schedule;
            this.setup = setup;
        }

        public IEnumerable<ProductionPropertyRule> MaxActiveBenchesRules
        {
            get { return this.schedule.ProductionProperties.Where(rule => rule.Active && rule.Property == "MAX_BENCH_DROP_PER_PERIOD"); }
        }

        public void SetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, int count, MSSchedule.Precedence when)
        {
            // The count from the interface is passed as the allowed elevation drop for the
            // location.
            this.setup.SetMaximumElevationDrop(engineLocation, count, when);
        }

        public void UnsetMaximumActiveElevations(MSSchedule.LocationWithBlocks engineLocation, MSSchedule.Precedence when)
        {
            this.setup.UnsetMaximumElevationDrop(engineLocation, when);
        }
    }
}
