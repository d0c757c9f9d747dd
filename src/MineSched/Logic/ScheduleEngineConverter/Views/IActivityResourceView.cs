/*
 * Lists activity resources with their rate and capacity rules, and, through ICalendarsView, the
 * global calendars, so each resource's rules can be turned into engine settings.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Results.Types;
using MineSched.Results.Helpers.Material;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    internal interface IActivityResourceView: ICalendarsView
    {
        IEnumerable<ActivityResource> Resources { get; }
        IEnumerable<MiningRateRule> GetRates(ActivityResource resource);
        IEnumerable<ResourceCapacityRule> GetCapacities(ActivityResource resource);
    }
}
