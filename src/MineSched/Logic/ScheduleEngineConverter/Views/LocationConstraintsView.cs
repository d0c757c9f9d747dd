/*
 * Passes a schedule's group location constraint rules to callers and turns each constraint they
 * add into a group constraint on the engine setup. The limit reaches the engine as a quantity in
 * the caller's units.
 */
using System.Collections.Generic;
using MineSched.Model;
using Material = MineSched.Results.Helpers.Material;
using MaterialTypes = MineSched.Results.Types.MaterialTypes;
using MSSchedule=MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal class LocationConstraintsView : ILocationConstraintsView
    {
        private readonly ScheduleDefinition schedule;
        private readonly MSSchedule.ScheduleSetup ss;

        public LocationConstraintsView(ScheduleDefinition schedule, MSSchedule.ScheduleSetup ss)
        {
            this.schedule = schedule;
            this.ss = ss;
        }

        public IEnumerable<GroupLocationConstraintRule> Constraints
        {
            get { return this.schedule.GroupLocationConstraints; }
        }


        public void Add(MSSchedule.TaskSetup[] tasks, Material.MaterialClassSubset materials, MaterialTypes.Measure units, decimal value, MSSchedule.Precedence when)
        {
            // The decimal limit is cast to double before FromAggregate builds the quantity in the
            // given units, and the precedence is forwarded unchanged.
            this.ss.CreateGroupConstraint(tasks, materials, Material.Quantity.FromAggregate((double)value, units), when);
        }
    }
}
