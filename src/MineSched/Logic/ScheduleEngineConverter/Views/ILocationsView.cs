/*
 * Declares how to retrieve mining and fill locations, paired with their engine objects, whose
 * names pass a filter.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface ILocationsView
    {
        IEnumerable<Tuple<LocationDefinition, LocationWithBlocks>> GetMiningOrFillLocations(ItemFilter locationsWildcard);
    }
}
