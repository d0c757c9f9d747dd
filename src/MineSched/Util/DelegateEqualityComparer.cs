using System;
using System.Collections.Generic;

namespace MineSched.Util
{
    /// <summary>
    /// Compares items by a key taken from each, with the given key comparer; items whose keys
    /// compare as 0 are equal.
    /// </summary>
    public class DelegateEqualityComparer<T, TKey> : IEqualityComparer<T>, IComparer<T>
    {
        private readonly Func<T, TKey> keySelector;
        private readonly IComparer<TKey> keyComparer;

        public DelegateEqualityComparer(Func<T, TKey> keySelector, IComparer<TKey> keyComparer)
        {
            this.keySelector = keySelector;
            this.keyComparer = keyComparer ?? Comparer<TKey>.Default;
        }

        public int Compare(T x, T y)
        {
            return keyComparer.Compare(keySelector(x), keySelector(y));
        }

        public bool Equals(T x, T y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// The key comparer may treat different keys as equal (e.g. ignoring case), so no hash of
        /// the key is safe: every item hashes alike and Equals decides.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
