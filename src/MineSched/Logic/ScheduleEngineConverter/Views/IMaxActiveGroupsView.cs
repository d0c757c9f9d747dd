/*
 * Reads the active-group rules and sets or clears, on an engine mining location, a maximum count
 * of active groups from a given precedence onward.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IMaxActiveGroupsView
    {
        IEnumerable<ProductionPropertyRule> MaxActiveGroupsRules { get; }

        void SetMaximumActiveGroups(MiningLocationSetup engineLocation, int count, Precedence when);
        void UnsetMaximumActiveGroups(MiningLocationSetup engineLocation, Precedence when);
    }
}
