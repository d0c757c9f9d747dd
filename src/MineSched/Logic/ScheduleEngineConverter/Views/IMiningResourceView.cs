/*
 * Gives the mining resources with their production and development rate rules, capacities and
 * priority definitions. It also gives the global calendars through ICalendarsView and an optional
 * development tracking finish date. GetConsolidatedPriority folds several decimal priorities into
 * one integer.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal interface IMiningResourceView : ICalendarsView
    {
        IEnumerable<MiningResource> Resources { get; }
        DateTime? DevelopmentTrackingFinishDate { get; }
        IEnumerable<MiningRateRule> GetProductionRules(MiningResource resource);
        IEnumerable<MiningRateRule> GetDevelopmentRules(MiningResource resource);
        IEnumerable<ResourceCapacityRule> GetCapacities(MiningResource resource);
        IEnumerable<PriorityDefinition> GetProductionPriorities(MiningResource scenarioResource, ProductionLocationType type);
        IEnumerable<PriorityDefinition> GetDevelopmentPriorities(MiningResource scenarioResource);
        int GetConsolidatedPriority(decimal[] priorities);
    }
}
