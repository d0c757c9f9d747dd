/*
 * Maps material movements and ancillary work onto report row keys made of a period, a location, a
 * polygon string taken from the block group, and a bench taken from the block's Z centre. A
 * movement gives up to two keys, one for its source end and one for its destination end; an end
 * counts only when both its location and its block are set. The key set is fixed when the object
 * is built. It supplies the cumulative-balance lookups and the single period-start column, and
 * other accessors unpack the tuple parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Util;

namespace MineSched.Logic.Outputs.CustomReports
{
    internal class DetailedReportGrouping : ICustomReportOutputGrouping<Tuple<Period, Location, string, double>>
    {
        private readonly Tuple<Period, Location, string, double>[] keys;

        public DetailedReportGrouping(IEnumerable<Tuple<Period, Location, string, double>> keys)
        {
            // ToArray evaluates the incoming sequence once, so later changes to that source do not
            // affect the grouping.
            this.keys = keys.ToArray();
        }

        public IEnumerable<Tuple<Period, Location, string, double>> GetKeysForMovement(MaterialMovement movement)
        {
            if (movement.SourceLocation != null && movement.SourceBlock != null)
            {
                // For example, a movement from group "A" at Z 105 into a destination block of
                // group "B" at Z 90 yields (period, source, "A", 105) and then (period,
                // destination, "B", 90).
                yield return new Tuple<Period, Location, string, double>(movement.Period, movement.SourceLocation, movement.SourceBlock.Group, movement.SourceBlock.ZCentre);
            }

            if (movement.DestinationLocation != null && movement.DestinationBlock != null)
            {
                yield return new Tuple<Period, Location, string, double>(movement.Period, movement.DestinationLocation, movement.DestinationBlock.Group, movement.DestinationBlock.ZCentre);
            }
        }

        public IEnumerable<Tuple<Period, Location, string, double>> GetKeysForWork(LocationAncillaryActivityWork work)
        {
            // Location-level work has no block group, so the polygon is the literal "1" and the
            // bench is 0.
            return new[] { new Tuple<Period, Location, string, double>(work.Period, work.Location, "1", 0) };
        }

        public IEnumerable<Tuple<Period, Location, string, double>> GetKeysForWork(GroupAncillaryActivityWork work)
        {
            return new[] { new Tuple<Period, Location, string, double>(work.Period, work.Location, work.Group, 0) };
        }

        public Period GetPeriod(Tuple<Period, Location, string, double> key)
        {
            return key.Item1;
        }

        public IEnumerable<Tuple<Period, Location, string, double>> AllGroupingKeys
        {
            get
            {
                return keys;
            }
        }

        public Location GetLocation(Tuple<Period, Location, string, double> key)
        {
            return key.Item2;
        }

        public string GetPolygon(Tuple<Period, Location, string, double> key)
        {
            return key.Item3;
        }

        public decimal? GetBench(Tuple<Period, Location, string, double> key)
        {
            // The cast never yields null; it throws OverflowException when the double is NaN,
            // infinite or outside decimal range. Work keys always give 0.
            return (decimal)key.Item4;
        }

        public IEnumerable<Tuple<Period, Location, string, double>> GetKeysUsedForCumulativeBalance(Tuple<Period, Location, string, double> key)
        {
            // Only location and polygon are compared, so the result spans every period and bench
            // stored for that pair.
            return keys.Where(k => k.Item2 == key.Item2 && k.Item3 == key.Item3);
        }

        public bool IncludeMaterialForKey(Tuple<Period, Location, string, double> key, MaterialMovement movement)
        {
            // Period and bench are not checked, so a movement counts for every key that shares its
            // source or destination location and group.
            return
                (movement.SourceLocation == key.Item2 && movement.SourceBlock != null && movement.SourceBlock.Group == key.Item3) ||
                (movement.DestinationLocation == key.Item2 && movement.DestinationBlock != null && movement.DestinationBlock.Group == key.Item3);
        }

        public IEnumerable<FixedDataByKey<Tuple<Period, Location, string, double>>> GetGroupColumns()
        {
            return new[]
                {
                    new FixedDataByKey<Tuple<Period, Location, string, double>>(p => p.Item1.StartDate, () => string.Empty, keys, true) { GapAfter = 0, Title = new[] { "Period Start" } }
                };
        }
    }
}
