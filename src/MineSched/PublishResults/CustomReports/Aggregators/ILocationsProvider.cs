/*
 * Declares location lookups grouped by a TGroupKey: for one key, for every key a predicate
 * accepts, or all locations regardless of key.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Types.LocationTypes;
using MineSched.Util;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    public interface ILocationsProvider<TGroupKey>
    {
        IEnumerable<Location> GetLocations(TGroupKey key);

        IEnumerable<Location> GetAllLocations();

        IEnumerable<Location> GetLocations(Func<TGroupKey, bool> keyFilter);
    }
}
