/*
 * Adapts an AncillaryActivityWorkAggregator to the NumbersByKey value source. Each per-key,
 * overall and key-filtered lookup goes straight to the matching GetTotal overload, and
 * NumbersByKey then blanks, scales and formats the result.
 */
using MineSched.PublishResults.CustomReports.Aggregators;

namespace MineSched.PublishResults.CustomReports
{
    public class ActivityWorkDataByKey<TKey> : NumbersByKey<TKey>
    {
        private readonly AncillaryActivityWorkAggregator<TKey> aggregator;

        public ActivityWorkDataByKey(AncillaryActivityWorkAggregator<TKey> aggregator)
        {
            this.aggregator = aggregator;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            return aggregator.GetTotal(key);
        }

        public override decimal? GetNumericTotal()
        {
            return aggregator.GetTotal();
        }

        public override decimal? GetNumericTotal(System.Func<TKey, bool> keyFilter)
        {
            return aggregator.GetTotal(keyFilter);
        }
    }
}
