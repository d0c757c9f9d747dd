/*
 * Exposes one measure of moved material as decimal report numbers, both per key and as totals.
 * Every read goes to the shared aggregator, which returns a combined quantity. The public Measure
 * and MaterialClasses fields then pick the single number out of that quantity. Both fields are
 * read on each call, so changing them changes later results.
 */
using System;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class MaterialMovedDataByKey<TKey> : NumbersByKey<TKey>
    {
        private readonly AddAndSubtractGroupedValueAggregator<TKey> aggregator;

        public MaterialMovedDataByKey(AddAndSubtractGroupedValueAggregator<TKey> aggregator)
        {
            this.aggregator = aggregator;
            // Turns on the inherited ShowTotal flag for this column.
            ShowTotal = true;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            ImmutableCombinedQuantity combinedMovedMaterial = this.GetCombinedQuantityValue(key);
            // The double picked by class subset and measure is cast to decimal; NaN, infinity or a
            // value beyond decimal's range makes that cast throw OverflowException.
            double value = combinedMovedMaterial[MaterialClasses, Measure].Value;
            return (decimal)value;
        }

        public override decimal? GetNumericTotal()
        {
            ImmutableCombinedQuantity combinedMovedMaterial = this.GetCombinedQuantityTotal();
            double value = combinedMovedMaterial[MaterialClasses, Measure].Value;
            return (decimal) value;
        }

        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
            ImmutableCombinedQuantity combinedMovedMaterial = this.GetCombinedQuantityTotal(keyFilter);
            double value = combinedMovedMaterial[MaterialClasses, Measure].Value;
            return (decimal) value;
        }

        internal ImmutableCombinedQuantity GetCombinedQuantityTotal()
        {
            return this.aggregator.GetCombinedQuantityTotal();
        }

        internal ImmutableCombinedQuantity GetCombinedQuantityTotal(Func<TKey, bool> keyFilter)
        {
            return this.aggregator.GetCombinedQuantityTotal(keyFilter);
        }

        internal ImmutableCombinedQuantity GetCombinedQuantityValue(TKey key)
        {
            return this.aggregator.GetCombinedQuantityValue(key);
        }

        public Measure Measure;
        public MaterialClassSubset MaterialClasses;
    }
}
