/*
 * Describes an interval of doubles whose lower and upper bounds are each optional and each either
 * open or closed, and tests whether a value falls inside it. The static factories pick the kind of
 * each bound and the constructors store them in readonly fields. IsInside needs both
 * IsInsideMinimum and IsInsideMaximum to pass. A null bound accepts every value, so its behaviour
 * field has no effect.
 */
namespace MineSched.Model.Validation
{
    public class DoubleRange
    {
        public readonly double? MinimumValue;
        public readonly double? MaximumValue;
        public readonly MinimumNumericRangeBehaviour MinimumBehaviour;
        public readonly MaximumNumericRangeBehaviour MaximumBehaviour;

        #region static constructors

        /// <summary>
        /// Open lower bound and no upper bound; the LessThanOrEqual passed for the missing maximum
        /// is never read. GreaterThan(0) accepts 0.1 but rejects 0.
        /// </summary>
        public static DoubleRange GreaterThan(double minimumValue)
        {
            return new DoubleRange(minimumValue, null, MinimumNumericRangeBehaviour.GreaterThan, MaximumNumericRangeBehaviour.LessThanOrEqual);
        }

        public static DoubleRange GreaterThanOrEqual(double minimumValue)
        {
            return new DoubleRange(minimumValue, null, MinimumNumericRangeBehaviour.GreaterThanOrEqual, MaximumNumericRangeBehaviour.LessThanOrEqual);
        }

        public static DoubleRange LessThan(double maximumValue)
        {
            return new DoubleRange(null, maximumValue, MinimumNumericRangeBehaviour.GreaterThanOrEqual, MaximumNumericRangeBehaviour.LessThan);
        }

        public static DoubleRange LessThanOrEqual(double maximumValue)
        {
            return new DoubleRange(null, maximumValue, MinimumNumericRangeBehaviour.GreaterThanOrEqual, MaximumNumericRangeBehaviour.LessThanOrEqual);
        }

        public static DoubleRange BetweenOrEqual(double minimumValue, double maximumValue)
        {
            return new DoubleRange(minimumValue, maximumValue, MinimumNumericRangeBehaviour.GreaterThanOrEqual, MaximumNumericRangeBehaviour.LessThanOrEqual);
        }

        /// <summary>
        /// Both bounds open: Between(0, 10) rejects 0 and 10 and accepts 5, while BetweenOrEqual(0,
        /// 10) accepts all three.
        /// </summary>
        public static DoubleRange Between(double minimumValue, double maximumValue)
        {
            return new DoubleRange(minimumValue, maximumValue, MinimumNumericRangeBehaviour.GreaterThan, MaximumNumericRangeBehaviour.LessThan);
        }

        #endregion

        /// <summary>
        /// Both bounds closed by default, and either value may be null to leave that side
        /// open-ended. Nothing checks that the minimum does not exceed the maximum; with both set
        /// that way, no value is inside.
        /// </summary>
        public DoubleRange(double? minimumValue, double? maximumValue)
        {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            MinimumBehaviour = MinimumNumericRangeBehaviour.GreaterThanOrEqual;
            MaximumBehaviour = MaximumNumericRangeBehaviour.LessThanOrEqual;
        }

        public DoubleRange(double? minimumValue, double? maximumValue, MinimumNumericRangeBehaviour minimumNumericRangeBehaviour, MaximumNumericRangeBehaviour maximumNumericRangeBehaviour)
        {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            MinimumBehaviour = minimumNumericRangeBehaviour;
            MaximumBehaviour = maximumNumericRangeBehaviour;
        }

        /// <summary>
        /// Starts at false and turns true only when the stored behaviour's comparison succeeds. NaN
        /// makes every comparison false, so it fails any set minimum but passes a null one.
        /// </summary>
        public bool IsInsideMinimum(double value)
        {
            var isInsideMinimum = false;
            if(MinimumValue.HasValue)
            {
                if (MinimumBehaviour == MinimumNumericRangeBehaviour.GreaterThan && value > MinimumValue.Value)
                {
                    isInsideMinimum = true;
                }
                if (MinimumBehaviour == MinimumNumericRangeBehaviour.GreaterThanOrEqual && value >= MinimumValue.Value)
                {
                    isInsideMinimum = true;
                }
            }
            else
            {
                isInsideMinimum = true;
            }

            return isInsideMinimum;
        }

        /// <summary>
        /// Same pattern for the upper bound: LessThanOrEqual(5) accepts 5, LessThan(5) rejects it,
        /// and a null maximum accepts anything.
        /// </summary>
        public bool IsInsideMaximum(double value)
        {
            var isInsideMaximum = false;
            if (MaximumValue.HasValue)
            {
                if (MaximumBehaviour == MaximumNumericRangeBehaviour.LessThan && value < MaximumValue.Value)
                {
                    isInsideMaximum = true;
                }
                if (MaximumBehaviour == MaximumNumericRangeBehaviour.LessThanOrEqual && value <= MaximumValue.Value)
                {
                    isInsideMaximum = true;
                }
            }
            else
            {
                isInsideMaximum = true;
            }

            return isInsideMaximum;
        }

        public bool IsInside(double value)
        {
            return IsInsideMinimum(value) && IsInsideMaximum(value);
        }
    }
}
