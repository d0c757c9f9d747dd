/*
 * Holds a quantity as a weighted value and a weight, so measures that average combine by weight
 * while measures that sum simply add. Value divides the two and reads 0 when the weight is at or
 * below SmallestAllowedWeight. The factory methods pick the representation from the measure's
 * AggregationType, and the arithmetic operators follow the same split. Addition and the
 * comparisons require the same Units and throw otherwise.
 */
namespace MineSched.Results.Helpers.Material
{
    using System;
    using Results.Types.MaterialTypes;

    [Serializable]
    public class Quantity
    {
        public const double SmallestAllowedWeight = 1e-06;

        /// <summary>
        /// A summed quantity carries weight 1, so Value equals the given value.
        /// </summary>
        public static Quantity FromAggregate(double value, Measure units)
        {
            return new Quantity(value, 1, units);
        }

        public static Quantity FromAveragedValueNoWeight(double value, Measure units)
        {
            var weight = 1;
            var weightedValue = value * weight;
            return new Quantity(weightedValue, weight, units);
        }

        /// <summary>
        /// Stores value times weight, so Value reads the value back: 2.5 with weight 4 is stored as
        /// 10 over 4.
        /// </summary>
        public static Quantity FromAveragedActualValue(double value, double weight, Measure units)
        {
            var weightedValue = value * weight;
            return new Quantity(weightedValue, weight, units);
        }

        public static Quantity FromAveragedWeightedValue(double weightedValue, double weight, Measure units)
        {
            return new Quantity(weightedValue, weight, units);
        }

        public static Quantity FromWeightedValue(double weightedValue, double weight, Measure measure)
        {
            // For a summed measure the weight is dropped, and the weighted value becomes the plain
            // value with weight 1.
            return measure.Aggregation == AggregationType.Sum
                ? FromAggregate(weightedValue, measure)
                : FromAveragedWeightedValue(weightedValue, weight, measure);
        }

        public static Quantity Zero(Measure units)
        {
            return units.Zero;
        }

        /// <summary>
        /// A weight of 0 is below SmallestAllowedWeight, so this quantity's Value reads 0.
        /// </summary>
        internal static Quantity CreateZeroInstance(Measure units)
        {
            return new Quantity(0, 0, units);
        }

        /// <summary>
        /// Leaves Units null; only the constructor below rejects a null measure.
        /// </summary>
        internal Quantity()
        {
        }

        private Quantity(double weightedValue, double weight, Measure units)
        {
            if (units == null)
            {
                throw new InvalidOperationException();
            }
            WeightedValue = weightedValue;
            Weight = weight;
            Units = units;
        }

        public double WeightedValue { get; internal set; }
        public double Weight { get; internal set; }
        public Measure Units { get; internal set; }

        public double Value
        {
            // The threshold keeps a near-zero weight out of the division: a weighted value of 5
            // over a weight of 1e-7 reads 0, not 5e7.
            get { return Weight > SmallestAllowedWeight ? WeightedValue / Weight : 0; }
        }

        /// <summary>
        /// A numeric user parameter has no meaningful average where the material there has none of
        /// its weight (one weighted by length in material with no length), so it reads its
        /// background value, as the detailed reports write it; with no material of classes that
        /// calculate grades it stays 0.
        /// </summary>
        internal Quantity OrBackgroundValue(Func<bool> gradedMaterialThere)
        {
            var parameter = Units as NumericUserParameter;
            // The delegate is called last, and only for a numeric user parameter whose weight is
            // at or below the threshold; the replacement has weight 1.
            return parameter == null || Weight > SmallestAllowedWeight || !gradedMaterialThere() ? this : FromAveragedValueNoWeight(parameter.BackgroundValue, Units);
        }

        public bool IsAboveZero => Value > 0;

        public bool IsBelowZero => Value < 0;

        /// <summary>
        /// Exact comparison on Value, which also reads 0 for any quantity without weight.
        /// </summary>
        public bool IsZero => Value == 0;

        public bool IsZeroOrAbove => Value >= 0;

        public bool IsZeroOrBelow => Value <= 0;

        public override string ToString()
        {
            return $"{{quantity:{Units.Name} = {Value:n3} | Weighted Value = {WeightedValue:n3} | Weight = {Weight:n3} }}";
        }

        public static Quantity operator /(Quantity x, double y)
        {
            // An averaged quantity keeps its value and scales only its weight, so 2.5 over weight
            // 4 divided by 2 is still 2.5, now over weight 2; a summed one divides the value
            // itself, so 10 / 2 gives 5.
            return x.Units == null || x.Units.Aggregation == AggregationType.Average
                ? FromAveragedActualValue(x.Value, x.Weight/y, x.Units)
                : FromAggregate(x.Value/y, x.Units);
        }

        public static Quantity operator *(Quantity x, double y)
        {
            return x.Units == null || x.Units.Aggregation == AggregationType.Average
                ? FromAveragedActualValue(x.Value, x.Weight*y, x.Units)
                : FromAggregate(x.Value*y, x.Units);
        }

        public static Quantity operator +(Quantity x, Quantity y)
        {
            if (x.Units == y.Units)
            {
                // Averaged operands add weighted values and weights: 2.5 over 4 (10/4) plus 1 over
                // 2 (2/2) gives 12 over 6, a value of 2. Summed operands add their values.
                return x.Units.Aggregation == AggregationType.Average
                    ? FromAveragedWeightedValue(x.WeightedValue + y.WeightedValue, x.Weight + y.Weight, x.Units)
                    : FromAggregate(x.Value + y.Value, x.Units);
            }

            throw new InvalidOperationException($"Can't add different units: {x.Units} + {y.Units}");
        }

        public static Quantity operator -(Quantity x, Quantity y)
        {
            if (x.Units == y.Units)
            {
                // Subtraction mirrors addition by taking weighted values and weights apart; a null
                // Units falls to the summed branch.
                return x.Units != null && x.Units.Aggregation == AggregationType.Average
                    ? FromAveragedWeightedValue(x.WeightedValue - y.WeightedValue, x.Weight - y.Weight, x.Units)
                    : FromAggregate(x.Value - y.Value, x.Units);
            }

            return x;
        }
        
        public static bool operator <(Quantity x, Quantity y)
        {
            // The comparisons look only at Value, after the same units check as addition.
            if (x.Units == y.Units)
            {
                return x.Value < y.Value;
            }

            throw new InvalidOperationException($"Can't compare (<) different units: {x.Units} + {y.Units}");
        }

        public static bool operator >(Quantity x, Quantity y)
        {
            if (x.Units == y.Units)
            {
                return x.Value > y.Value;
            }

            throw new InvalidOperationException($"Can't compare (>) different units: {x.Units} + {y.Units}");
        }

        public static bool operator <=(Quantity x, Quantity y)
        {
            if (x.Units == y.Units)
            {
                return x.Value <= y.Value;
            }

            throw new InvalidOperationException($"Can't compare (<=) different units: {x.Units} + {y.Units}");
        }

        public static bool operator >=(Quantity x, Quantity y)
        {
            if (x.Units == y.Units)
            {
                return x.Value >= y.Value;
            }

            throw new InvalidOperationException($"Can't compare (>=) different units: {x.Units} + {y.Units}");
        }
    }
}
