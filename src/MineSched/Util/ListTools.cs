/*
 * Extension helpers for sequences, lists and dictionaries: lexicographic comparison, graph
 * traversal, order-insensitive equality, null-tolerant dictionary building, min/max selection,
 * removal of consecutive duplicates and enumeration of fixed-size combinations. The methods share
 * no state. The SafeToDictionary overloads route through either the private filler or the
 * key-comparer overload. GetCombinations keeps one index array, which Iterate advances in place
 * between yields, and CreateArray turns each state of that array into a new result array.
 */
namespace MineSched.Util
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class ListTools
    {
        /// <summary>
        /// Treats two values as equal only when they are the same reference, but hashes with the
        /// object's own GetHashCode; a reference always equals itself, so equal items still hash
        /// alike.
        /// </summary>
        private class ReferenceEqualityComparer<T> : IEqualityComparer<T>
            where T : class
        {
            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return obj.GetHashCode();
            }
        }

        public static int SequenceCompare<T>(this IEnumerable<T> a, IEnumerable<T> b)
            where T : IComparable<T>
        {
            return a.SequenceCompare(b, Comparer<T>.Default);
        }

        /// <summary>
        /// Compares element by element and returns the first nonzero comparer result. When one
        /// sequence is a prefix of the other, the shorter one sorts first: {1,2} against {1,2,3}
        /// ends with hasFirst false and hasSecond true, which returns -1.
        /// </summary>
        public static int SequenceCompare<T>(
            this IEnumerable<T> a,
            IEnumerable<T> b,
            IComparer<T> comparer)
        {
            IEnumerator<T> first = a.GetEnumerator();
            IEnumerator<T> second = b.GetEnumerator();
            bool hasFirst = true;
            bool hasSecond = true;
            // Both enumerators advance in lockstep, and the loop stops as soon as either one runs
            // out.
            while (hasFirst && hasSecond)
            {
                hasFirst = first.MoveNext();
                hasSecond = second.MoveNext();
                if (hasFirst && hasSecond)
                {
                    int result = comparer.Compare(first.Current, second.Current);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            if (first != null)
            {
                first.Dispose();
            }

            if (second != null)
            {
                second.Dispose();
            }

            if (hasFirst && !hasSecond)
            {
                return 1;
            }

            if (!hasFirst && hasSecond)
            {
                return -1;
            }

            return 0;
        }

        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (T element in sequence)
            {
                action(element);
            }
        }

        /// <summary>
        /// Enumerable.Except returns a distinct set, so this drops every occurrence of item and
        /// also collapses the remaining duplicates: {a,b,a,c,c} without a gives {b,c}.
        /// </summary>
        public static IEnumerable<T> Except<T>(
            this IEnumerable<T> collection,
            T item)
        {
            return collection.Except((IEnumerable<T>)new[] { item });
        }

        public static IEnumerable<T> DepthFirst<T>(this T root,Func<T, IEnumerable<T>> getChildren)
        {
            return new[] { root }.DepthFirst(getChildren);
        }

        /// <summary>
        /// The pending items sit in a FIFO queue, so nodes come out level by level: root A with
        /// children B and C, where B has child D, yields A, B, C, D. The visited set uses T's
        /// default equality, so shared or cyclic nodes are yielded once. A null child list counts
        /// as having no children.
        /// </summary>
        public static IEnumerable<T> DepthFirst<T>(
            this IEnumerable<T> sequence,
            Func<T, IEnumerable<T>> getChildren)
        {
            var visited = new HashSet<T>();
            var queue = new Queue<T>(sequence);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (!visited.Contains(current))
                {
                    visited.Add(current);
                    // The node is yielded before getChildren runs, so its children are fetched
                    // only when the consumer asks for the next element.
                    yield return current;
                    var children = getChildren(current);
                    if (children != null)
                    {
                        foreach (var child in children)
                        {
                            queue.Enqueue(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole sequence. It returns default(T) for zero elements and for more than one,
        /// so a default result cannot tell those cases apart from a single default element.
        /// </summary>
        public static T SingleOrNothing<T>(this IEnumerable<T> sequence)
        {
            var items = sequence.ToArray();
            return items.Length == 1 ? items[0] : default(T);
        }

        /// <summary>
        /// The explicit decimal-to-int cast truncates toward zero (2.7 gives 2, -2.7 gives -2) and
        /// throws OverflowException for values outside the int range.
        /// </summary>
        public static IEnumerable<int> ToInteger(this IEnumerable<decimal> sequence)
        {
            foreach (decimal value in sequence)
            {
                yield return (int)value;
            }
        }

        /// <summary>
        /// Compares the lengths and then the set differences both ways, so the number of times each
        /// value appears is not checked: {1,1,2} and {1,2,2} have equal lengths and no differences,
        /// so the result is true.
        /// </summary>
        public static bool SequenceEqualsIgnoreOrder<T>(
            this IEnumerable<T> a,
            IEnumerable<T> b)
            where T : IEquatable<T>
        {
            T[] items = a.ToArray();
            T[] otherItems = b.ToArray();
            if (items.Length != otherItems.Length)
            {
                return false;
            }

            T[] onlyInOther = otherItems.Except(items).ToArray();
            if (onlyInOther.Length > 0)
            {
                return false;
            }

            T[] onlyInItems = items.Except(otherItems).ToArray();
            return onlyInItems.Length <= 0;
        }

        /// <summary>
        /// Follows the same rules as the overload above, with the supplied comparer deciding which
        /// elements count as equal.
        /// </summary>
        public static bool SequenceEqualsIgnoreOrder<T>(
            this IEnumerable<T> a,
            IEnumerable<T> b,
            IEqualityComparer<T> comparer)
        {
            T[] items = a.ToArray();
            T[] otherItems = b.ToArray();
            if (items.Length != otherItems.Length)
            {
                return false;
            }

            T[] onlyInOther = otherItems.Except(items, comparer).ToArray();
            if (onlyInOther.Length > 0)
            {
                return false;
            }

            T[] onlyInItems = items.Except(otherItems, comparer).ToArray();
            return onlyInItems.Length <= 0;
        }

        /// <summary>
        /// Wraps the joined text in braces with spaces: {1,2} with ", " gives "{ 1, 2 }", and an
        /// empty sequence gives "{  }".
        /// </summary>
        public static string ToString<T>(this IEnumerable<T> items, string delimeter)
        {
            return "{ " + string.Join(delimeter, items.Select((T i) => i.ToString())) + " }";
        }

        /// <summary>
        /// A null source or null items are skipped. Every stored entry gets the same value, so a
        /// repeated item only rewrites its own entry.
        /// </summary>
        private static void SafeToDictionary<T>(this IEnumerable<T> items, bool value, Dictionary<T, bool> result)
        {
            if (items != null)
            {
                foreach (T item in items)
                {
                    if (item != null)
                    {
                        result[item] = value;
                    }
                }
            }
        }

        public static IDictionary<T, bool> SafeToDictionary<T>(this IEnumerable<T> items, bool value)
        {
            Dictionary<T, bool> result = new Dictionary<T, bool>();
            items.SafeToDictionary(value, result);
            return result;
        }

        /// <summary>
        /// The comparer decides which items share a key. For example, ReferenceEquality makes equal
        /// but distinct objects separate keys.
        /// </summary>
        public static IDictionary<T, bool> SafeToDictionary<T>(this IEnumerable<T> items, bool value, IEqualityComparer<T> comparer)
        {
            Dictionary<T, bool> result = new Dictionary<T, bool>(comparer);
            items.SafeToDictionary(value, result);
            return result;
        }

        public static IEqualityComparer<T> ReferenceEquality<T>()
            where T : class
        {
            return new ReferenceEqualityComparer<T>();
        }

        /// <summary>
        /// A null comparer makes the keyComparer overload use the dictionary's default key
        /// equality.
        /// </summary>
        public static IDictionary<TKey, TSource> SafeToDictionary<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector)
        {
            return source.SafeToDictionary(keySelector, null);
        }

        /// <summary>
        /// Items whose key is null are skipped, and a null source gives an empty dictionary. When
        /// keys repeat, the indexer overwrites, so the last item with a given key wins.
        /// </summary>
        public static IDictionary<TKey, TSource> SafeToDictionary<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector,
            IEqualityComparer<TKey> keyComparer)
        {
            Dictionary<TKey, TSource> dictionary = (keyComparer == null) ? new Dictionary<TKey, TSource>() : new Dictionary<TKey, TSource>(keyComparer);
            if (source != null)
            {
                foreach (TSource item in source)
                {
                    TKey key = keySelector(item);
                    if (!ReferenceEquals(key, null))
                    {
                        dictionary[key] = item;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Unlike the overload above, the first item for a key wins, because ContainsKey blocks
        /// later ones. valueSelector is called only for items that are stored: keys x, x keep only
        /// the first item's value.
        /// </summary>
        public static IDictionary<TKey, TValue> SafeToDictionary<TSource, TKey, TValue>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector,
            Func<TSource, TValue> valueSelector,
            IEqualityComparer<TKey> keyComparer = null)
        {
            Dictionary<TKey, TValue> dictionary = (keyComparer == null) ? new Dictionary<TKey, TValue>() : new Dictionary<TKey, TValue>(keyComparer);
            if (source != null)
            {
                foreach (TSource item in source)
                {
                    TKey key = keySelector(item);
                    if (!ReferenceEquals(key, null) && !dictionary.ContainsKey(key))
                    {
                        TValue val = valueSelector(item);
                        dictionary[key] = val;
                    }
                }
            }
            return dictionary;
        }

        public static void SafeAddRange<T, TValue>(
            this IDictionary<T, TValue> destination,
            IEnumerable<KeyValuePair<T, TValue>> source)
        {
            destination.SafeAddRange(source, (TValue s) => s);
        }

        /// <summary>
        /// Does nothing if any argument is null. Pairs with null keys are skipped, and existing
        /// keys in destination are overwritten. A value-type key is boxed for ReferenceEquals, so
        /// it is never treated as null.
        /// </summary>
        public static void SafeAddRange<T, TValueD, TValueS>(
            this IDictionary<T, TValueD> destination,
            IEnumerable<KeyValuePair<T, TValueS>> source,
            Func<TValueS, TValueD> converterFunc)
        {
            if (source != null && destination != null && converterFunc != null)
            {
                foreach (KeyValuePair<T, TValueS> element in from p in source
                                                                       where !ReferenceEquals(p.Key, null)
                                                                       select p)
                {
                    TValueD value = converterFunc(element.Value);
                    destination[element.Key] = value;
                }
            }
        }

        /// <summary>
        /// Follows the same null and overwrite rules, but takes the key and the value from each
        /// source item. valueExtractor runs only when the key is not null.
        /// </summary>
        public static void SafeAddRange<T, TValueD, TValueS>(
            this IDictionary<T, TValueD> destination,
            IEnumerable<TValueS> source,
            Func<TValueS, T> keyExtractor,
            Func<TValueS, TValueD> valueExtractor)
        {
            if (source != null && destination != null && keyExtractor != null && valueExtractor != null)
            {
                foreach (TValueS item in source)
                {
                    T key = keyExtractor(item);
                    if (!ReferenceEquals(key, null))
                    {
                        var value = valueExtractor(item);
                        destination[key] = value;
                    }
                }
            }
        }

        public static void AddRange<T>(this ICollection<T> destination, IEnumerable<T> source)
        {
            foreach (T item in source)
            {
                destination.Add(item);
            }
        }

        /// <summary>
        /// Each item goes into exactly one of the two lists, and the original order is kept within
        /// each. A null collection gives two empty lists.
        /// </summary>
        public static void SplitByCondition<T>(
            this IEnumerable<T> collection,
            Func<T, bool> condition,
            out IList<T> matching,
            out IList<T> remainder)
        {
            matching = new List<T>();
            remainder = new List<T>();
            if (collection != null)
            {
                foreach (T item in collection)
                {
                    if (condition(item))
                    {
                        matching.Add(item);
                    }
                    else
                    {
                        remainder.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a linear Contains with the default equality, so each call costs time proportional
        /// to the list length.
        /// </summary>
        public static void AddNoDuplicate<T>(this List<T> list, T item)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Returns true for an empty sequence, as Enumerable.All does.
        /// </summary>
        public static bool All(this IEnumerable<bool> sequence)
        {
            return sequence.All(b => b);
        }

        /// <summary>
        /// Ties keep the earliest item, because the comparison is strict. If items is empty,
        /// selector is called with default(T).
        /// </summary>
        public static U Min<T, U>(
            this IEnumerable<T> items,
            Func<T, double> scorer,
            Func<T, U> selector)
        {
            bool first = true;
            double bestScore = 0.0;
            T bestItem = default(T);
            foreach (T item in items)
            {
                double score = scorer(item);
                // The first flag accepts the first item whatever its score, so the starting value
                // 0.0 never acts as a threshold.
                if (first || score < bestScore)
                {
                    first = false;
                    bestItem = item;
                    bestScore = score;
                }
            }

            return selector(bestItem);
        }

        /// <summary>
        /// This mirrors Min: ties keep the earliest item, and an empty sequence passes default(T)
        /// to selector.
        /// </summary>
        public static U Max<T, U>(
            this IEnumerable<T> items,
            Func<T, double> scorer,
            Func<T, U> selector)
        {
            bool first = true;
            double bestScore = 0.0;
            T bestItem = default(T);
            foreach (T item in items)
            {
                double score = scorer(item);
                if (first || score > bestScore)
                {
                    first = false;
                    bestItem = item;
                    bestScore = score;
                }
            }

            return selector(bestItem);
        }

        /// <summary>
        /// Walks from the end, so RemoveAt shifts only elements that have already been checked.
        /// Returns the number of elements removed.
        /// </summary>
        public static int RemoveAll<T>(this IList<T> list, Predicate<T> predicate)
        {
            int result = 0;
            for (int index = list.Count - 1; index >= 0; index--)
            {
                if (predicate(list[index]))
                {
                    list.RemoveAt(index);
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty input gives an empty array.
        /// </summary>
        public static T[] RemoveConsecutiveDuplicatesRetainFirst<T>(this IList<T> items, Func<T, T, bool> equalityFunc)
        {
            if (items == null || items.Count == 0)
            {
                return new T[0];
            }

            if (items.Count == 1)
            {
                return new[] { items[0] };
            }

            List<T> list = new List<T>();
            // l holds the index of the last kept item, so each item is compared with that item and
            // not with its neighbour. With equalityFunc |a-b|<=1, the list 1,2,3 keeps 1, drops 2
            // and keeps 3.
            for (int i = 0, l = -1; i < items.Count; i++)
            {
                if (l < 0 || !equalityFunc(items[i], items[l]))
                {
                    list.Add(items[i]);
                    l = i;
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Null or empty input gives an empty array.
        /// </summary>
        public static T[] RemoveConsecutiveDuplicatesRetainLast<T>(this IList<T> items, Func<T, T, bool> equalityFunc)
        {
            if (items == null || items.Count == 0)
            {
                return new T[0];
            }

            if (items.Count == 1)
            {
                return new[] { items[0] };
            }

            List<T> list = new List<T>();
            int i = 1;
            // Item i-1 is kept when it differs from its successor, which keeps the last item of
            // each run. For 1,1,5 with plain equality: at i=1 nothing is added, and at i=2 the
            // second 1 is added.
            for (; i < items.Count; i++)
            {
                if (!equalityFunc(items[i], items[i - 1]))
                {
                    list.Add(items[i - 1]);
                }
            }

            // When the loop ends, i equals Count, so this adds the final item, which always closes
            // the last run (the 5 in the example above).
            list.Add(items[i - 1]);
            return list.ToArray();
        }

        /// <summary>
        /// Yields k-subsets in lexicographic order of their indexes, each as a new array that keeps
        /// the list's order: [a,b,c] with size 2 gives ab, ac, bc. A size of zero or less, or one
        /// at least the list length, yields the whole list once.
        /// </summary>
        public static IEnumerable<T[]> GetCombinations<T>(this IEnumerable<T> items, int size)
        {
            List<T> list = items.ToList();
            if (size <= 0 || size >= list.Count)
            {
                yield return list.ToArray();
            }
            else
            {
                // Starts from the smallest combination, indexes 0 through size-1.
                int[] indexes = Enumerable.Range(0, size).ToArray();
                do
                {
                    yield return CreateArray(list, indexes);
                }
                while (Iterate(indexes, list.Count));
            }
        }

        /// <summary>
        /// Advances the index array in place to the next combination and returns false once the
        /// last one has been passed. Position p may rise to at most listSize-(k-p), which leaves
        /// room for the positions to its right. For listSize 4 and [0,3]: position 1 overflows to
        /// 4, position 0 rises to 1, and the tail resets to give [1,2].
        /// </summary>
        private static bool Iterate(int[] indexes, int listSize)
        {
            int advancedPosition = indexes.Length;
            for (int position = indexes.Length - 1; position >= 0; position--)
            {
                int highestAllowed = listSize - (indexes.Length - position);
                indexes[position]++;
                if (indexes[position] <= highestAllowed)
                {
                    break;
                }

                // Records this position as exhausted, so a carry goes into the one to its left. If
                // even position 0 overflows, advancedPosition ends at -1.
                advancedPosition = position - 1;
            }

            // After a carry, every position to the right of the one that advanced is reset to
            // consecutive values, which keeps the indexes strictly increasing.
            if (advancedPosition >= 0)
            {
                for (int tailPosition = advancedPosition + 1; tailPosition < indexes.Length; tailPosition++)
                {
                    indexes[tailPosition] = indexes[tailPosition - 1] + 1;
                }

                return true;
            }

            return false;
        }

        private static T[] CreateArray<T>(List<T> fulllist, int[] indexes)
        {
            T[] array = new T[indexes.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                array[i] = fulllist[indexes[i]];
            }

            return array;
        }
    }
}
