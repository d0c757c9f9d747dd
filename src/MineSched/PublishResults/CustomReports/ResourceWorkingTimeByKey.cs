/*
 * Reports resource working time in days, both per key and over everything. The providers give the
 * resources and locations for a key, the reader supplies the working-time table, and getPeriodFunc
 * maps a key to its period. Both public sums go through one summing routine and differ only in the
 * filter they pass to it.
 */
using System;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class ResourceWorkingTimeByKey<TKey> : NumbersByKey<TKey>
    {
        public ResourceWorkingTimeByKey(IScheduleResultsReader reader,
            ILocationsProvider<TKey> locationProvider,
            IResourcesProvider<TKey> resourceProvider,
            Func<TKey, Period> getPeriodFunc)
        {
            this.reader = reader;
            this.locationProvider = locationProvider;
            resourcesProvider = resourceProvider;
            this.getPeriodFunc = getPeriodFunc;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            // Counts only rows in the key's period; getPeriodFunc is called again for each row
            // tested.
            return this.SumValuesForMatchingResourceWorkingTimes(
                this.resourcesProvider.GetResources(key).ToArray(),
                this.locationProvider.GetLocations(key).ToArray(),
                (wt, r, l) =>
                    wt.Period == this.getPeriodFunc(key) &&
                    wt.MiningLocation == l &&
                    wt.MiningResource == r);
        }

        public override decimal? GetNumericTotal()
        {
            // There is no period test here, so the total spans every period for all resources and
            // locations.
            return this.SumValuesForMatchingResourceWorkingTimes(
                this.resourcesProvider.GetAllResources().ToArray(),
                this.locationProvider.GetAllLocations().ToArray(),
                (wt, r, l) => wt.MiningLocation == l && wt.MiningResource == r);
        }

        /// <summary>
        /// Runs one pass over the table for each location and resource pair, so 2 locations and 3
        /// resources mean 6 passes; a resource or location listed twice is summed twice, and empty
        /// lists give 0.
        /// </summary>
        private decimal? SumValuesForMatchingResourceWorkingTimes(
            Resource[] resources,
            Location[] locations,
            Func<MiningResourceWorkingTime, Resource, Location, bool> workingTimeFilterFunc)
        {
            decimal value = 0.0m;
            // Snapshot of the table, taken once per call and reused by every pass.
            MiningResourceWorkingTime[] values =
                this.reader.ResourceTable.MiningResourceWorkingTimes.ToArray();
            foreach (Location location in locations)
            {
                foreach (Resource resource in resources)
                {
                    double sum = values
                        .Where(wt => workingTimeFilterFunc(wt, resource, location))
                        .Sum(u => u.TimeInDays);
                    value += (decimal) sum;
                }
            }
            return value;
        }

        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
            // Filtered totals are not produced for this column.
            return null;
        }

        private readonly IScheduleResultsReader reader;
        private readonly IResourcesProvider<TKey> resourcesProvider;
        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly Func<TKey, Period> getPeriodFunc;
    }
}
