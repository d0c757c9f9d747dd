/*
 * Couples the production property rules about active locations with the engine calls that apply
 * them. The five rule properties supply the input. The setters each take a precedence for when
 * they apply. They set or clear a global or per-group maximum of active locations, set priorities
 * and scope levels on tasks, or control recalculation. Priority lookups by location type, and
 * folding several decimal priorities into one integer, are also offered here.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal interface IMaxActiveLocationsView
    {
        IEnumerable<ProductionPropertyRule> MaxActiveLocationsRules { get; }
        IEnumerable<ProductionPropertyRule> LocationPriorityRules { get; }
        IEnumerable<ProductionPropertyRule> MaxActiveLocationsScopeLevelRules { get; }
        IEnumerable<ProductionPropertyRule> MaxActiveLocationsForceRecalculateRules { get; }
        IEnumerable<ProductionPropertyRule> MaxActiveLocationsRecalculateAtPeriodStartRules { get; }

        /// <summary>
        /// Asks the engine to recalculate active-location limits at the given precedence, separate
        /// from the period-start switch below.
        /// </summary>
        void ForceRecalculateMaximumActiveLocations(Precedence when);
        void SetRecalculateMaximumActiveLocationsAtPeriodStart(bool enabled, Precedence when);
        void SetGlobalMaximumActiveLocations(int count, Precedence when);
        void UnsetGlobalMaximumActiveLocations(Precedence when);
        void SetMaximumActiveLocations(GroupOfTasksSetup tasks, int count, Precedence when);
        void UnsetMaximumActiveLocations(GroupOfTasksSetup tasks, Precedence when);
        void SetPriority(TaskSetup tasks, double priority, Precedence when);
        void SetPriority(IEnumerable<TaskSetup> tasks, double priority, Precedence when);
        void SetMaximumActiveLocationsScopeLevels(TaskSetup tasks, int scopeLevels, Precedence when);
        void SetMaximumActiveLocationsScopeLevels(IEnumerable<TaskSetup> tasks, int scopeLevels, Precedence when);
        IEnumerable<PriorityDefinition> GetProductionPriorities(ProductionLocationType type);
        /// <summary>
        /// Folds several decimal priority values into a single integer priority.
        /// </summary>
        int GetConsolidatedPriority(decimal[] priorities);
    }
}
