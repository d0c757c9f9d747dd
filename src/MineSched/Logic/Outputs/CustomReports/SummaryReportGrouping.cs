using System.Collections.Generic;
using MineSched.PublishResults;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Util.Localization;
using MineSched.Results.Types.LocationTypes;


namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// underlying store for a custom report grouping for Summary reports
    /// </summary>
    internal class SummaryReportGrouping : ICustomReportOutputGrouping<Period>
    {
        /// <summary>
        /// Chosen once at construction; it decides only the title layout of the start-date column.
        /// </summary>
        private readonly PeriodColumnFormatOption periodColumnFormat;
        private readonly Period[] periods;

        #region Nested classes

        [NonLocalised]
        public enum PeriodColumnFormatOption
        {
            TitleOnOneLine,
            TitleOnTwoLines

        }

        #endregion

        /// <summary>
        /// create a Summary Report grouping
        /// </summary>
        /// <param name="periods">the list of periods that will be reported on</param>
        /// <param name="periodColumnFormat">the format for the Summary output Period column</param>
        public SummaryReportGrouping(Period[] periods, PeriodColumnFormatOption periodColumnFormat)
        {
            this.periods = periods;
            this.periodColumnFormat = periodColumnFormat;
        }

        #region Implementation of ICustomReportOutputGrouping

        /// <summary>
        /// all of the grouping keys used - note that order is important, thus must be deterministic
        /// </summary>
        public IEnumerable<Period> AllGroupingKeys
        {
            // Returns the array passed to the constructor as it stands, so the report follows the
            // caller's period order and reflects any later change to that array.
            get { return periods; }
        }

        /// <summary>
        /// get the keys for this movement
        /// </summary>
        /// <param name="movement">material movement</param>
        /// <returns>the groupings for which this movement is relevant</returns>
        public IEnumerable<Period> GetKeysForMovement(MaterialMovement movement)
        {
            // Each movement falls in exactly one group, its own period, so no movement is counted
            // twice across groups.
            return new[] { movement.Period };
        }

        /// <summary>
        /// get the keys for this work
        /// </summary>
        /// <param name="work">ancillary activity work</param>
        /// <returns>the keys for which this work is relevant</returns>
        public IEnumerable<Period> GetKeysForWork(LocationAncillaryActivityWork work)
        {
            // Location work is grouped by its own period only, the same one-group rule as
            // movements.
            return new[] { work.Period };
        }

        /// <summary>
        /// get the keys for this work
        /// </summary>
        /// <param name="work">ancillary activity work</param>
        /// <returns>the keys for which this work is relevant</returns>
        public IEnumerable<Period> GetKeysForWork(GroupAncillaryActivityWork work)
        {
            // Group work is grouped by its own period only, the same one-group rule as movements.
            return new[] { work.Period };
        }

        /// <summary>
        /// get the period for a grouping
        /// </summary>
        /// <param name="key">the grouping</param>
        /// <returns>the period of the grouping</returns>
        public Period GetPeriod(Period key)
        {
            // The grouping key is itself the period, so no lookup is needed.
            return key;
        }

        /// <summary>
        /// get the location for the grouping
        /// </summary>
        /// <param name="key">the grouping</param>
        /// <returns>the location of the grouping</returns>
        public Location GetLocation(Period key)
        {
            // Summary groups span all locations, so no single location applies.
            return null;
        }

        /// <summary>
        /// get the bench information for the grouping
        /// </summary>
        /// <param name="key">period grouping</param>
        /// <returns>bench for the grouping</returns>
        public decimal? GetBench(Period key)
        {
            return null;
        }

        /// <summary>
        /// get the polygon information for the grouping
        /// </summary>
        /// <param name="key">period grouping</param>
        /// <returns>polygon for the grouping</returns>
        public string GetPolygon(Period key)
        {
            return null;
        }

        /// <summary>
        /// account for materials need only be considered for a subset of periods
        /// </summary>
        /// <param name="key">the key of the grouping</param>
        /// <returns>which period(s) are required for calculating cumulative balances</returns>
        public IEnumerable<Period> GetKeysUsedForCumulativeBalance(Period key)
        {
            // Every key gets the full period list, so cumulative balances are always built from
            // all reported periods, whatever period is being grouped.
            return periods;
        }

        /// <summary>
        /// filter movements per period if not reporting on all material accounts
        /// </summary>
        /// <param name="key">the grouping</param>
        /// <param name="movement">movement</param>
        /// <returns>true = movement should be inculded in grouping</returns>
        public bool IncludeMaterialForKey(Period key, MaterialMovement movement)
        {
            // Matches on the period number, not the Period reference, so a movement whose Period
            // is a different object with the same number is still counted in this period's group.
            return key.Number == movement.Period.Number;
        }

        /// <summary>
        /// get the columns to be added for all groupings
        /// </summary>
        /// <returns>the columns to be added for groupings</returns>
        public IEnumerable<FixedDataByKey<Period>> GetGroupColumns()
        {
            // Each array element is one title line, so the two-line option splits the heading into
            // "Period" over "Start".
            var title = periodColumnFormat == PeriodColumnFormatOption.TitleOnOneLine
                            ? new[] {"Period Start"}
                            : new[] { "Period", "Start" };

            // One start-date cell per period with an empty fallback and no gap column after it.
            yield return new FixedDataByKey<Period>(
                     p => p.StartDate,
                     () => string.Empty,
                     periods) { GapAfter = 0, Title = title};
        }

        #endregion
    }
}
