/*
 * Groups schedule results by a (period, location) pair for a custom report. The key set is fixed
 * when the grouping is built. Each material movement maps to a key for each of its non-null ends,
 * and ancillary work maps to its own period and location. Cumulative balances gather every key
 * that shares a location, across all periods. Bench and polygon are not part of the key, so both
 * come back as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Util;

namespace MineSched.Logic.Outputs.CustomReports
{
    internal class LocationReportGrouping : ICustomReportOutputGrouping<Tuple<Period, Location>>
    {
        public LocationReportGrouping(IEnumerable<Tuple<Period, Location>> keys)
        {
            // ToArray materializes the keys once, so AllGroupingKeys and the filters below don't
            // re-enumerate a lazy source on each call.
            this.keys = keys.ToArray();
        }

        /// <summary>
        /// A movement with both ends set yields two keys, so it is counted under its source and
        /// under its destination. A movement with neither end set yields nothing.
        /// </summary>
        public IEnumerable<Tuple<Period, Location>> GetKeysForMovement(MaterialMovement movement)
        {
            if (movement.SourceLocation != null)
                yield return new Tuple<Period, Location>(movement.Period, movement.SourceLocation);
            if (movement.DestinationLocation != null)
                yield return new Tuple<Period, Location>(movement.Period, movement.DestinationLocation);
        }

        public IEnumerable<Tuple<Period, Location>> GetKeysForWork(LocationAncillaryActivityWork work)
        {
            return new[] { new Tuple<Period, Location>(work.Period, work.Location) };
        }

        public IEnumerable<Tuple<Period, Location>> GetKeysForWork(GroupAncillaryActivityWork work)
        {
            return new[] { new Tuple<Period, Location>(work.Period, work.Location) };
        }

        public Period GetPeriod(Tuple<Period, Location> key)
        {
            return key.Item1;
        }

        public IEnumerable<Tuple<Period, Location>> AllGroupingKeys { get { return keys; } }

        public Location GetLocation(Tuple<Period, Location> key)
        {
            return key.Item2;
        }

        public decimal? GetBench(Tuple<Period, Location> key)
        {
            return null;
        }

        public string GetPolygon(Tuple<Period, Location> key)
        {
            return null;
        }

        public IEnumerable<Tuple<Period, Location>> GetKeysUsedForCumulativeBalance(Tuple<Period, Location> key)
        {
            // Only the location is compared, so the result holds keys from every period for that
            // location, in construction order.
            return keys.Where(k => k.Item2 == key.Item2);
        }

        public bool IncludeMaterialForKey(Tuple<Period, Location> key, MaterialMovement movement)
        {
            // The key's period is not checked here; a movement is included if either of its ends
            // matches the key's location.
            return (movement.SourceLocation == key.Item2 || movement.DestinationLocation == key.Item2);
        }

        public IEnumerable<FixedDataByKey<Tuple<Period, Location>>> GetGroupColumns()
        {
            return new[]
            {
                new FixedDataByKey<Tuple<Period, Location>>(p => p.Item1.StartDate, () => string.Empty, keys)
                {
                    GapAfter = 0,
                    Title = new[] { "DATE" }
                }
            };
        }

        private readonly Tuple<Period, Location>[] keys;
    }
}
