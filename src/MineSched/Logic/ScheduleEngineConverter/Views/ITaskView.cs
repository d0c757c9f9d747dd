/*
 * Looks up engine tasks for what a filter selects. These are mining tasks of production locations,
 * optionally limited to surface or underground, and task lists for stockpiles, development
 * headings, and a scenario activity on mining locations. It also joins mining tasks into one
 * engine group and resolves a filter of activities to task categories.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Results.Types;
using MineSched.Model.Activities;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util.Localization;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface ITaskView
    {
        IEnumerable<Tuple<IMaterialHolder, MiningTask>> GetMiningTasksForProductionLocations(ItemFilter filter, ProductionLocationType locationType=ProductionLocationType.Any);
        IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForStockpiles(ItemFilter filter);
        IEnumerable<Tuple<INamedObject, TaskSetup>> GetTasksForDevelopmentHeadings(ItemFilter filter);
        GroupOfTasksSetup CreateGroup(IEnumerable<MiningTask> tasks);
        IEnumerable<Tuple<IMaterialHolder, IEnumerable<TaskSetup>>> GetTasksForActivitiesOnMiningLocations(ItemFilter filter, Activity scenarioActivity);
        IEnumerable<TaskCategorySetup> GetActivities(ItemFilter activities);
    }

    /// <summary>
    /// Any is the default location type in GetMiningTasksForProductionLocations.
    /// </summary>
    [NonLocalised]
    enum ProductionLocationType
    {
        Surface,
        Underground,
        Any
    }
}
