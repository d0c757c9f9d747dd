/*
 * Holds a ratio of two Quantity values and exposes their quotient through Value. Scaling by a
 * number changes only the numerator. Adding or subtracting two ratios combines numerators and
 * denominators separately and requires matching units on both parts.
 */
using System;

namespace MineSched.Results.Helpers.Material
{
    public class RatioQuantity
    {
        public RatioQuantity(Quantity numerator, Quantity denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public Quantity Numerator { get; internal set; }
        public Quantity Denominator { get; internal set; }

        public double Value
        {
            get
            {
                // MapInfo throws an error for dividing by zero - dealing with "Infinity"
                if (Denominator.Value != 0)
                    return Numerator.Value / Denominator.Value;
                // A zero denominator yields this large finite sentinel instead of a quotient, so
                // the < and > operators rank such ratios above ordinary ones.
                return 9999999.0;
            }
        }

        public static RatioQuantity operator /(RatioQuantity x, double y)
        {
            // The denominator is carried over unchanged, so dividing a 10/2 ratio by 5 gives 2/2,
            // with Value 1.
            var numerator = x.Numerator/y;
            var denominator = x.Denominator;
            return new RatioQuantity(numerator, denominator);
        }

        public static RatioQuantity operator *(RatioQuantity x, double y)
        {
            var numerator = x.Numerator * y;
            var denominator = x.Denominator;
            return new RatioQuantity(numerator, denominator);
        }

        public static RatioQuantity operator +(RatioQuantity x, RatioQuantity y)
        {
            // This pools the two ratios: 10/2 plus 20/8 gives 30/10, so Value is 3, not 5 plus
            // 2.5.
            if (x.Numerator.Units == y.Numerator.Units && x.Denominator.Units == y.Denominator.Units)
            {
                    var numerator   = x.Numerator   + y.Numerator;
                    var denominator = x.Denominator + y.Denominator;
                    return new RatioQuantity(numerator, denominator);
            }
            throw new InvalidOperationException();
        }

        public static RatioQuantity operator -(RatioQuantity x, RatioQuantity y)
        {
            if (x.Numerator.Units == y.Numerator.Units && x.Denominator.Units == y.Denominator.Units)
            {
                var numerator = x.Numerator - y.Numerator;
                // Subtracting equal denominators leaves zero, which Value then reports as the
                // sentinel.
                var denominator = x.Denominator - y.Denominator;
                return new RatioQuantity(numerator, denominator);
            }
            throw new InvalidOperationException();
        }

        public static bool operator <(RatioQuantity x, RatioQuantity y)
        {
            return (x.Value < y.Value);
        }

        public static bool operator >(RatioQuantity x, RatioQuantity y)
        {
            return (x.Value > y.Value);
        }

    }
}
