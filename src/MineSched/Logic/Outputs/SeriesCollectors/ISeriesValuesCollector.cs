/*
 * A single method that fills or reads a dictionary mapping each CachedReportingColumn to a string
 * array.
 */
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.Logic.Outputs.SeriesCollectors
{
    public interface ISeriesValuesCollector
    {
        void GetValues(IDictionary<CachedReportingColumn, string[]> cache);
    }
}
