/*
 * Gives each key the summed mining area of its mining locations, measured for the key's period and
 * its group name; locations of other kinds are ignored. Both total overloads return null, so this
 * item contributes no totals. A key with no mining locations yields a sum of zero rather than
 * null.
 */
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types;
using System;
using System.Linq;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.CustomReports
{
    /// <summary>
    /// Mining area of the group associated with the key, for each location defined by the key
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public class MiningAreaIndividualGroups<TKey> : NumbersByKey<TKey>
    {
        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly IMiningAreaProvider miningAreaProvider;
        private readonly Func<TKey, MineSched.Results.Types.Period> getPeriodFunc;
        private readonly Func<TKey, string> getGroupNameFunc;

        public MiningAreaIndividualGroups(ILocationsProvider<TKey> locationProvider, IMiningAreaProvider miningAreaProvider, Func<TKey, MineSched.Results.Types.Period> getPeriodFunc, Func<TKey, string> getGroupNameFunc)
        {
            this.locationProvider = locationProvider;
            this.miningAreaProvider = miningAreaProvider;
            this.getPeriodFunc = getPeriodFunc;
            this.getGroupNameFunc = getGroupNameFunc;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            var locations = this.locationProvider.GetLocations(key);
            // The period and group name are recomputed from the key for every location in the sum.
            return locations.OfType<MiningLocation>().Sum(location => this.miningAreaProvider.GetMiningArea(getPeriodFunc(key), location, getGroupNameFunc(key)));
        }

        public override decimal? GetNumericTotal()
        {
            // Totals don't make sense
            return null;
        }

        /// <summary>
        /// The filtered total used for per-period and per-row totals is null too, so filtering
        /// never produces a value.
        /// </summary>
        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
            // Totals don't make sense
            return null;
        }
    }
}
