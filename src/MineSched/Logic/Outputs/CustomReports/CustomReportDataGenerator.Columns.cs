/*
 * Builds the column objects of a custom report, one method per kind of column code. Each method
 * that aggregates takes an aggregator from the shared aggregators for the column's code group and
 * location. It wraps that aggregator in a data-by-key object that reads its values through the
 * grouping's key lookups. It then copies the column's factor, gap and display-title settings and
 * sets the title through ConvertTitle. The methods differ mainly in which aggregator they request
 * and which providers or key functions they pass in.
 */
using System;
using System.Linq;
using MineSched.Model;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.PublishResults.CustomReports;
using DateRange = MineSched.Results.Types.ActivityTypes.ActivityDateRange;

namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// The column conversions of <see cref="CustomReportDataGenerator{TKey}"/>: each turns one report code into
    /// its data column, registering the aggregator it reads with the generator's aggregators.
    /// </summary>
    internal partial class CustomReportDataGenerator<TKey>
    {
        private MaterialMovedDataByKey<TKey> ConvertSimpleQualityColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Measure measure, Location location)
        {
            // The add-and-subtract aggregator receives the grouping's cumulative-balance key
            // lookup. The area, date, haulage and last-block columns use simple aggregators
            // without it.
            var aggregator = aggregators.GetAddAndSubtractAggregator(codeGroup, column, grouping.GetKeysUsedForCumulativeBalance, location);
            var data = new MaterialMovedDataByKey<TKey>(aggregator);
            data.Measure = measure;
            data.MaterialClasses = ToMaterialClasses(column.Materials);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, ToTitle(measure), location, codeGroup);
            return data;
        }

        private UserCalculationDataByKey<TKey> ConvertUserCalcColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            UserCalculation userCalc, Location location)
        {
            var aggregator = aggregators.GetAddAndSubtractAggregator(codeGroup, column, grouping.GetKeysUsedForCumulativeBalance, location);
            // The final lambda gives the period number for a key. It uses the key's own period, or
            // the number of the results' last period when GetPeriod returns null for that key.
            // GetPeriod is called a second time to read the number.
            var data = new UserCalculationDataByKey<TKey>(userCalc.Expression, ToMaterialClasses(column.Materials), evaluator, aggregator,
                results.PeriodTable, k => grouping.GetPeriod(k) != null ? grouping.GetPeriod(k).Number : results.PeriodTable.LastPeriod.Number);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, userCalc.Name, location, codeGroup);
            return data;
        }

        private ActivityWorkDataByKey<TKey> ConvertActivityColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            ActivityType activity, Location location)
        {
            // The ancillary aggregator is the only one here that is also given the activity type.
            var aggregator = aggregators.GetAncillaryAggregator(codeGroup, column, grouping.GetKeysUsedForCumulativeBalance, location, activity);
            var data = new ActivityWorkDataByKey<TKey>(aggregator);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, activity.Name, location, codeGroup);
            return data;
        }

        private LastBlockByKey<TKey> ConvertLastBlockColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Func<TKey, MiningBlock, object> func, Location location)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // The last-block provider looks up a key's period and location through the grouping.
            // The func then turns the key and the block into the cell value.
            var data = new LastBlockByKey<TKey>(aggregator, new LastBlockProvider(results, grouping.GetPeriod, grouping.GetLocation), func);
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            // Passes the column code as the title source, where the quality, calculation and
            // activity columns pass a measure or name. No Factor is copied for this kind of
            // column.
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        /// <summary>
        /// Uses no aggregator: each cell is func applied to a key. Unlike the other methods,
        /// ConvertTitle is called without a code group.
        /// </summary>
        private FixedDataByKey<TKey> ConvertPeriodColumn(CustomReportColumnDefinition column, Func<TKey, object> func, Location location)
        {
            // ToList copies the grouping's keys at this point, so keys added to the grouping later
            // are not part of this column.
            var data = new FixedDataByKey<TKey>(func, () => string.Empty, grouping.AllGroupingKeys.ToList());
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location);
            return data;
        }

        private FixedDataByKey<TKey> ConvertTextColumn(CustomReportColumnDefinition column, Location location)
        {
            // "TEXT=abc" writes "abc" in every row.
            var text = column.Code.Name.Substring("TEXT=".Length);
            // Substring skips the five characters of the 'TEXT=' prefix. For example, 'TEXT=abc'
            // gives 'abc' and 'TEXT=' gives an empty string. A name shorter than five characters
            // makes Substring throw ArgumentOutOfRangeException.
            return ConvertPeriodColumn(column, k => text, location);
        }

        private ActivityDateByKey<TKey> ConvertActivityDateColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Func<TKey, DateRange[], DateTime> func, Location location)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // Date ranges are found by the key's polygon and bench. The report's date format and
            // the last period's end date are passed in with func, which reduces a key's ranges to
            // one date.
            var data = new ActivityDateByKey<TKey>(aggregator, new ActivityDateRangeProvider(results, grouping.GetPolygon, grouping.GetBench),
                reportOutputOptions.DateFormat, results.PeriodTable.LastPeriod.EndDate, func);
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        private MiningAreaIndividualGroups<TKey> ConvertAreaColumnForEachGroup(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Location location)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // Differs from ConvertAreaColumnAllGroups only in the type it builds and in also
            // passing the grouping's polygon lookup.
            var data = new MiningAreaIndividualGroups<TKey>(aggregator, miningAreaProvider.Value, grouping.GetPeriod, grouping.GetPolygon);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        private MiningAreaWholeLocation<TKey> ConvertAreaColumnAllGroups(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Location location)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            var data = new MiningAreaWholeLocation<TKey>(aggregator, miningAreaProvider.Value, grouping.GetPeriod);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        private HaulageByKey<TKey> ConvertHaulageColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Location location)
        {
            HaulageByKey<TKey>.HaulageProperty property;
            decimal? gradientFrom, gradientTo;
            // The out values are filled by ParseHaulageCode before any data object exists, and
            // they decide which haulage property and gradient bounds the column uses.
            HaulageByKey<TKey>.ParseHaulageCode(column.Code, out property, out gradientFrom, out gradientTo);
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // The same aggregator instance is passed for both of the aggregator parameters.
            var data = new HaulageByKey<TKey>(aggregator, aggregator, haulageProvider.Value, property,
                grouping.GetPeriod, grouping.GetPolygon, grouping.GetBench, gradientFrom, gradientTo);
            data.Factor = column.Factor;
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }
    }
}
