/*
 * Produces, for each report key, a list of text values taken from the last block mined at each of
 * the key's locations. The caller-supplied func turns a block into a value, and the optional
 * noBlockfunc supplies one when a location has no block or the key has no locations. Values are
 * converted to strings and duplicates are removed before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class LastBlockByKey<TKey> : TextListByKey<TKey>
    {
        private readonly Func<TKey, MiningBlock, object> func;
        private readonly Func<TKey, object> noBlockfunc;

        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly ILastBlockMinedProvider<TKey> lastBlockProvider;

        public LastBlockByKey(ILocationsProvider<TKey> locationProvider, ILastBlockMinedProvider<TKey> lastBlockProvider, Func<TKey, MiningBlock, object> func, Func<TKey, object> noBlockFunc = null)
        {
            this.locationProvider = locationProvider;
            this.lastBlockProvider = lastBlockProvider;
            this.func = func;
            noBlockfunc = noBlockFunc;
        }

        /// <summary>
        /// Tries in order: the last block through func, then noBlockfunc for the key, then an empty
        /// string.
        /// </summary>
        public object GetLocationValue(TKey key, Location location)
        {
            var block = lastBlockProvider.GetLastBlock(key, location);
            if (block != null)
            {
                return func(key, block);
            }

            if (noBlockfunc != null)
            {
                return noBlockfunc(key);
            }

            return String.Empty;
        }

        public override string[] GetTextListValues(TKey key)
        {
            var values = new List<string>();
            var locations = locationProvider.GetLocations(key).ToArray();
            // With no locations the list is empty unless noBlockfunc is set, which adds a single
            // entry.
            if (locations.Any())
            {
                foreach (var location in locations)
                {
                    var value = GetLocationValue(key, location);
                    // A null value from func becomes an empty string rather than being skipped.
                    values.Add(value != null ? value.ToString() : String.Empty);
                }
            }
            else if (noBlockfunc != null)
            {
                values.Add(noBlockfunc(key).ToString());
            }

            // Locations sharing the same text, such as two with no block, give one entry.
            return values.Distinct().ToArray();
        }
    }
}
