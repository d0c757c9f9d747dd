/*
 * Reads the active-bench rules and sets or clears, on an engine location with blocks, a maximum
 * count of active elevations from a given precedence onward.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IMaxActiveBenchesView
    {
        IEnumerable<ProductionPropertyRule> MaxActiveBenchesRules { get; }

        void SetMaximumActiveElevations(LocationWithBlocks engineLocation, int count, Precedence when);
        void UnsetMaximumActiveElevations(LocationWithBlocks engineLocation, Precedence when);
    }
}
