/*
 * Builds chart series values for each requested series from the aggregator, one string per period,
 * and copies them into the caller's cache keyed by series. Each array holds the series' internal
 * name at index 0 and periods MinPeriod to MaxPeriod at indices 1 onward; for example MinPeriod 3
 * and MaxPeriod 5 give an array of length 4, with period 3 at index 1 and period 5 at index 3.
 * Missing, NaN and near-zero values become null, and the rest are formatted with four decimals in
 * the current culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Charting;


namespace MineSched.Logic.Outputs.SeriesCollectors
{
    public class DotNetSeriesValuesCollector : ISeriesValuesCollector
    {
        private Scenario scenario;
        private SeriesDefinition[] unknownColumns;
        private ResultsAggregator reporting;

        public DotNetSeriesValuesCollector(Scenario scenario, IEnumerable<SeriesDefinition> series, ResultsAggregator aggregator)
        {
            this.scenario     = scenario;
            this.unknownColumns = series.ToArray();
            this.reporting      = aggregator;
        }

        public void GetValues(IDictionary<CachedReportingColumn, String[]> cache)
        {
            // With no requested series the aggregator is never queried.
            if (unknownColumns.Any())
            {
                var values = CreateProductionChartReportsIntoCacheUsingInternalCode();

                foreach (SeriesDefinition column in unknownColumns)
                {
                    CachedReportingColumn key = new CachedReportingColumn(column);
                    // Only keys the computed dictionary holds are written, so when the period
                    // range is empty the cache is left unchanged.
                    if (values.ContainsKey(key))
                    {
                        cache[key] = values[key];
                    }
                }
            }
        }

        private Dictionary<CachedReportingColumn, String[]> CreateProductionChartReportsIntoCacheUsingInternalCode()
        {
            Dictionary<CachedReportingColumn, String[]> values = new Dictionary<CachedReportingColumn,string[]>();
            // A MaxPeriod below MinPeriod means no periods, and an empty dictionary is returned.
            if (reporting.MaxPeriod >= reporting.MinPeriod )
            {
                int                 numPeriods = reporting.MaxPeriod - reporting.MinPeriod + 1;

                foreach (SeriesDefinition reportingColumn in unknownColumns)
                {
                    Dictionary<int, Double?>        periodToQualityValue = reporting.GetValuesInPeriodForColumn(reportingColumn);

                    string[] returnValues = new string[numPeriods + 1];

                    for (int period = reporting.MinPeriod; period <= reporting.MaxPeriod; period++)
                    {
                        Double? value = periodToQualityValue.ContainsKey(period) ? periodToQualityValue[period] : (Double?)null;
                        // Values with magnitude at or below 0.00005 would print as zero at four
                        // decimals and are stored as null instead.
                        if (value != null && !Double.IsNaN(value.Value) && Math.Abs(value.Value) > 0.00005)
                        {
                            returnValues[period - reporting.MinPeriod + 1] = periodToQualityValue[period].Value.ToString("f4");
                        }
                        else
                        {
                            returnValues[period - reporting.MinPeriod + 1] = null;
                        }
                    }
                    returnValues[0] = reportingColumn.InternalName;
                    values[new CachedReportingColumn(reportingColumn)] = returnValues;
                }
            }
            return values;
        }


    }
}
