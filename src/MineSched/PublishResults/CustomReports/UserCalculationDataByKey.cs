/*
 * Evaluates a user expression over aggregated material to give a decimal, both per key and for
 * totals. The aggregator supplies the combined quantity, which is narrowed to the chosen material
 * classes. ScheduleParameters, built from the period table and a period number, give the
 * expression its schedule context. Per-key values use the key's period, while both totals use the
 * last period.
 */
using System;
using MineSched.Expression;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables.Reading;

namespace MineSched.PublishResults.CustomReports
{
    public class UserCalculationDataByKey<TKey> : NumbersByKey<TKey>
    {
        public UserCalculationDataByKey(string expression, MaterialClassSubset materialClasses,
            ExpressionEvaluator evaluator,
            AddAndSubtractGroupedValueAggregator<TKey> aggregator,
            IPeriodTableReader periods, Func<TKey, int> getPeriodFunc)
        {
            this.expression = expression;
            this.evaluator = evaluator;
            this.aggregator = aggregator;
            this.periods = periods;
            this.getPeriodFunc = getPeriodFunc;
            this.materialClasses = materialClasses;
        }

        private decimal? Evaluate(ImmutableCombinedQuantity material, ScheduleParameters parameters)
        {
            double? value = this.evaluator.Evaluate(this.expression, material[materialClasses], parameters);
            // Missing, NaN or infinite results become null instead of reaching the decimal cast,
            // which would throw on them.
            if (!value.HasValue || double.IsNaN(value.Value) || double.IsInfinity(value.Value))
            {
                return null;
            }
            return (decimal) value.Value;
        }

        public override decimal? GetNumericValue(TKey key)
        {
            // getPeriodFunc maps the key to a period number; for example, a key for period 3 is
            // evaluated with ScheduleParameters for period 3.
            return this.Evaluate((ImmutableCombinedQuantity)this.aggregator.GetCombinedQuantityValue(key)[materialClasses], new ScheduleParameters(this.periods, this.getPeriodFunc(key)));
        }

        public override decimal? GetNumericTotal()
        {
            // Totals take the last period's number as their schedule context.
            return this.Evaluate((ImmutableCombinedQuantity)this.aggregator.GetCombinedQuantityTotal()[materialClasses], new ScheduleParameters(this.periods, this.periods.LastPeriod.Number));
        }

        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
                return this.Evaluate((ImmutableCombinedQuantity)this.aggregator.GetCombinedQuantityTotal(keyFilter)[materialClasses], new ScheduleParameters(this.periods, this.periods.LastPeriod.Number));
        }

        private readonly string expression;
        private readonly ExpressionEvaluator evaluator;
        private readonly AddAndSubtractGroupedValueAggregator<TKey> aggregator;
        private readonly IPeriodTableReader periods;
        private readonly Func<TKey, int> getPeriodFunc;
        private readonly MaterialClassSubset materialClasses;
    }
}
