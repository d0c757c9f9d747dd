/*
 * Folds a sequence of quantities with the + operator, so units must match, and an empty sequence
 * makes Enumerable.Aggregate throw InvalidOperationException.
 */
namespace MineSched.Results.Helpers.Material
{
    using System.Collections.Generic;
    using System.Linq;

    public static class QuantityExtensions
    {
        public static Quantity Sum(this IEnumerable<Quantity> values)
        {
            return values.Aggregate((a, b) => a + b);
        }

        public static Quantity Aggregate(this IEnumerable<Quantity> values)
        {
            return values.Aggregate((a, b) => a + b);
        }
    }
}
