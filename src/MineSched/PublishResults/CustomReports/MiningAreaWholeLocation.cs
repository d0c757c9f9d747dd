/*
 * Gives each key the summed mining area of its mining locations for the key's period, ignoring
 * locations of other kinds. Totals take a different route: they call the period-free GetMiningArea
 * overload on all locations, or on those the location provider picks for a key filter. Because of
 * this, a total need not equal the sum of the per-period values. An empty location set sums to
 * zero.
 */
using MineSched.PublishResults.CustomReports.Aggregators;
using System;
using System.Linq;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.CustomReports
{
    /// <summary>
    /// Mining area for each location in the set of locations defined by a key
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public class MiningAreaWholeLocation<TKey> : NumbersByKey<TKey>
    {
        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly IMiningAreaProvider miningAreaProvider;
        private readonly Func<TKey, MineSched.Results.Types.Period> getPeriodFunc;

        public MiningAreaWholeLocation(ILocationsProvider<TKey> locationProvider, IMiningAreaProvider miningAreaProvider, Func<TKey, MineSched.Results.Types.Period> getPeriodFunc)
        {
            this.locationProvider = locationProvider;
            this.miningAreaProvider = miningAreaProvider;
            this.getPeriodFunc = getPeriodFunc;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            var locations = this.locationProvider.GetLocations(key);

            // The key's period is evaluated once per mining location and passed along with it.
            return locations.OfType<MiningLocation>().Sum(location => miningAreaProvider.GetMiningArea(getPeriodFunc(key), location));
        }

        public override decimal? GetNumericTotal()
        {
            var allLocations = locationProvider.GetAllLocations();
            // The total spans every location the provider knows of, not just those reported, and
            // it carries no period.
            return allLocations.OfType<MiningLocation>().Sum(location => miningAreaProvider.GetMiningArea(location));
        }

        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
            // The key filter is handed to the location provider, which decides which locations it
            // selects.
            var allLocations = this.locationProvider.GetLocations(keyFilter);
            return allLocations.OfType<MiningLocation>().Sum(location => miningAreaProvider.GetMiningArea(location));
        }
    }
}
