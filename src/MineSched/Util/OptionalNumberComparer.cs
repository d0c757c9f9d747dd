/*
 * Sorts nullable decimals in ascending order, with nulls placed after every value and two nulls
 * counting as equal.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Util
{
    public class OptionalNumberComparer : IComparer<System.Nullable<decimal>>
    {
        /// <summary>
        /// Holds no state, so this one instance can be shared by all callers.
        /// </summary>
        static public readonly OptionalNumberComparer Default = new OptionalNumberComparer();

        public int Compare(decimal? x, decimal? y)
        {
            // Compare nullable numbers , nulls count as greater (hence placed at end)
            if (!x.HasValue && !y.HasValue)
            {
                return 0;
            }
            if (!x.HasValue)
            {
                return 1;
            }
            if (!y.HasValue)
            {
                return -1;
            }
            return decimal.Compare(x.Value, y.Value);
        }
    }
}
