/*
 * Collects chart series values for a scenario over a period range. It hands a ResultsAggregator
 * for that range and a fixed array of the series definitions to a DotNetSeriesValuesCollector,
 * which fills the caller's cache. Each GetValues call first asks HaulageHelper for the detailed
 * CSV haulage report.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Charting;

namespace MineSched.Logic.Outputs.SeriesCollectors
{
    public class AutomaticSeriesValuesCollector : ISeriesValuesCollector
    {
        private readonly Scenario scenario;
        private readonly SeriesDefinition[] series;
        private readonly ResultsAggregator aggregator;
        private readonly DotNetSeriesValuesCollector dotNetCollector;

        public AutomaticSeriesValuesCollector(Scenario scenario, IEnumerable<SeriesDefinition> series, int minPeriod, int maxPeriod)
        {
            aggregator = new ResultsAggregator(scenario, minPeriod, maxPeriod);

            this.scenario = scenario;
            this.series = series.ToArray();
            this.dotNetCollector = new DotNetSeriesValuesCollector(this.scenario, this.series, aggregator);
        }

        public void GetValues(IDictionary<CachedReportingColumn, string[]> cache)
        {
            // This runs before delegation so the report is in place when values are collected.
            HaulageHelper.CreateHaulageReportIfNeeded(scenario, HaulageHelper.ReportTypes.DetailedCsv);
            dotNetCollector.GetValues(cache);
        }
    }
}
