/*
 * Reads the group location constraint rules and adds an engine constraint over given tasks and
 * materials, with a measure, a value and the precedence from which it applies.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface ILocationConstraintsView
    {
        IEnumerable<GroupLocationConstraintRule> Constraints { get; }
        void Add(TaskSetup[] allTasks, MaterialClassSubset materials, Measure units, decimal value, Precedence when);
    }
}
