/*
 * Exposes the scenario data that activity conversion reads: production locations paired with their
 * engine mining location and task, ancillary activity precedences, and scenario activities. It
 * also gives spatial, production and development precedence pairs, plus lookups from an activity
 * to its engine category, from a group range to group names, and from a filter to materials.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Results.Types;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Helpers;

namespace MineSched.Logic.ScheduleEngineConverter
{
    interface IActivityScenarioView
    {
        IEnumerable<Tuple<LocationDefinition, MiningLocationSetup, TaskSetup>> GetProductionLocations();
        IEnumerable<ActivityPrecedence> AncillaryActivityPrecedences { get; }
        IEnumerable<Activity> ScenarioActivities { get; }
        IEnumerable<Tuple<MiningLocationSetup, MiningLocationSetup>> SpatialRelationships { get; }
        IEnumerable<Tuple<MiningLocationSetup, MiningLocationSetup>> ProductionPrecedences { get; }
        IEnumerable<Tuple<Precedence, MiningLocationSetup>> DevelopmentPrecedences { get; }
        WorkBasedTaskCategorySetup GetEngineActivity(Activity activity);
        string[] GetGroups(string groupRange);
        MaterialClassSubset GetMaterials(ItemFilter materials);
    }
}
