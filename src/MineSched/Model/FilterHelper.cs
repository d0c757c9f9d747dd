using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MineSched.Model;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <summary>
    /// Utility methods to work with item filters - and read wildcard text strings as item filters.
    /// I'm tending to put these on IEnumerable&lt;...&gt; to do in-place filtering quite nicely.
    /// </summary>
    public static class FilterHelper
    {
        /// <summary>
        /// Matches nothing; its text is empty, so it compares equal to any filter whose ToString is
        /// also empty. A constant hash code stays consistent with that text-based Equals.
        /// </summary>
        [Serializable]
        private sealed class NothingFilter : ItemFilter, IComparable, ICloneable
        {
            public bool AcceptItem(string name)
            {
                return false;
            }

            public bool AcceptItem(INamedObject item)
            {
                return false;
            }

            public override string ToString()
            {
                return string.Empty;
            }

            /// <summary>
            /// Sorts by filter text, and anything that is not an ItemFilter (null included) sorts
            /// first as -1. Equals therefore holds for any ItemFilter with the same text, not just
            /// another NothingFilter.
            /// </summary>
            public int CompareTo(object obj)
            {
                int result = -1;
                if (obj is ItemFilter)
                {
                    ItemFilter itemFilter = obj as ItemFilter;
                    result = string.Compare(this.ToString(), itemFilter.ToString());
                }
                return result;
            }

            public override bool Equals(object obj)
            {
                return 0 == CompareTo(obj);
            }

            
            public override int GetHashCode()
            {
                return 0;
            }

            public object Clone()
            {
                return ((NothingFilter)MemberwiseClone());
            }
        }

        /// <summary>
        /// Matches every item. Its text is "*", so it compares equal to any filter that prints as
        /// "*", such as a wildcard filter typed as "*".
        /// </summary>
        [Serializable]
        private sealed class AllFilter : ItemFilter, IComparable, ICloneable
        {
            public bool AcceptItem(string name)
            {
                return true;
            }

            public bool AcceptItem(INamedObject item)
            {
                return true;
            }

            public override string ToString()
            {
                return "*";
            }

            public int CompareTo(object obj)
            {
                int result = -1;
                if (obj is ItemFilter)
                {
                    ItemFilter itemFilter = obj as ItemFilter;
                    result = string.Compare(this.ToString(), itemFilter.ToString());
                }
                return result;
            }

            public override bool Equals(object obj)
            {
                return 0 == CompareTo(obj);
            }

            
            public override int GetHashCode()
            {
                return 1;
            }

            public object Clone()
            {
                return ((AllFilter)MemberwiseClone());
            }
        }

        /// <summary>
        /// Shared single instances. Callers receive the same object each time, so reference checks
        /// against All or Nothing are reliable.
        /// </summary>
        private static ItemFilter all = new AllFilter();
        private static ItemFilter nothing = new NothingFilter();

        public static ItemFilter All
        {
            get
            {
                return all;
            }
        }

        public static ItemFilter Nothing
        {
            get
            {
                return nothing;
            }
        }
        /// <summary>
        /// Strip down any compound filters and show the leaf filters in one long list. The exceptions
        /// here are specific item filters and allocation filters, which are left intact (not split). 
        /// </summary>
        public static IEnumerable<ItemFilter> Flatten(this ItemFilter filter)
        {
            // A null filter yields an empty sequence rather than throwing.
            if (filter != null)
            {
                // Only OrFilter is opened up, recursively, so nested ORs end up as one flat list
                // of leaves. Every other filter type comes back whole.
                if (filter is OrFilter)
                {
                    foreach (ItemFilter subFilter in ((OrFilter)filter).SubFilters)
                    {
                        foreach (ItemFilter childFilter in FilterHelper.Flatten(subFilter))
                        {
                            yield return childFilter;
                        }
                    }
                }
                else
                {
                    yield return filter;
                }
            }
        }

        public static bool IsReferringToExactItem(this ItemFilter filter, INamedObject item)
        {
            // A specific filter matches only the very same object, not another item with the same
            // name. Any other filter counts as exact when its text equals the item's name under
            // the current culture, so a wildcard "PitA" refers to an item named "PitA".
            if (filter is SpecificItemFilter)
            {
                SpecificItemFilter sif = filter as SpecificItemFilter;
                return object.ReferenceEquals(sif.Item, item);
            }
            else
            {
                return System.String.Equals(filter.ToString(), item.Name, StringComparison.CurrentCulture);
            }
        }

        public static IEnumerable<ItemFilter> ExcludeInactiveItems(this ItemFilter filter)
        {
            foreach (ItemFilter flattenedFilter in filter.Flatten())
            {
                // Only specific filters are checked for activity. Wildcards and other leaves
                // always pass, because they do not point at a single item.
                if (flattenedFilter is SpecificItemFilter)
                {
                    // Inactive parts of compound items are not filtered; if it includes any items
                    // which are not identical to an active compound, it will still be listed. If we
                    // really want a strict filter, it's possible to have a specific filter for each
                    // named child item perhaps. 
                    INamedObject item = ((SpecificItemFilter)flattenedFilter).Item;
                    if (item is OptionalEntity)
                    {
                        if (((OptionalEntity)item).Active)
                        {
                            yield return flattenedFilter;
                        }
                    }
                    else if (item is IMaterialHolder)
                    {
                        if (((IMaterialHolder)item).Active)
                        {
                            yield return flattenedFilter;
                        }
                    }
                    else
                    {
                        // An item that is neither optional nor a material holder has no Active
                        // flag, so it is kept.
                        yield return flattenedFilter;
                    }
                }
                else
                {
                    yield return flattenedFilter;
                }
            }
        }

        /// <summary>
        /// Check if any of the given data match the filter.
        /// </summary>
        public static bool AnyMatchFilter<T>(this IEnumerable<T> source, ItemFilter filter) 
            where T : INamedObject
        {
            // A null filter matches nothing here, whereas Filter treats null as no filtering.
            return filter != null && source.Any(obj => filter.AcceptItem(obj));
        }

        /// <summary>
        /// Check if any of the given data match the filter.
        /// </summary>
        public static bool AnyMatchFilter<T>(this IDictionary<string, T> sourceLookup, ItemFilter filter) 
            where T : INamedObject
        {
            // Same null rule as the sequence overload. The lookup is keyed by name, so a specific
            // filter is checked by key alone.
            if (filter == null)
            {
                return false;
            }
            else if (filter is SpecificItemFilter)
            {
                // do the fast look up
                return sourceLookup.ContainsKey(filter.ToString());
            }
            else
            {
                // have to search the values for a match 
                return sourceLookup.Values.Any(obj => filter.AcceptItem(obj));
            }
        }
        
        /// <summary>
        /// Return the subset of data matching given filter.
        /// </summary>
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, ItemFilter filter) 
            where T : INamedObject
        {
            // Null means no filtering: the whole source is returned as it is.
            if (filter == null)
            {
                return source;
            }
            else
            {
                return source.Where(obj => filter.AcceptItem(obj));
            }
        }

        /// <summary>
        /// Return the subset of data matching given filter.
        /// </summary>
        public static IEnumerable<T> Filter<T>(this IDictionary<string, T> sourceLookup, ItemFilter filter) 
            where T : INamedObject
        {
            // The key lookup assumes the specific filter's text is the item name, which is the
            // dictionary key. If it is not found, the result is empty rather than null.
            if (filter == null)
            {
                return sourceLookup.Values;
            }
            else if (filter is SpecificItemFilter)
            {
                // do the fast look up
                T found;
                if (!sourceLookup.TryGetValue(filter.ToString(), out found))
                {
                    return new T[0];
                }
                else
                {
                    return new T[] { found };
                }
            }
            else
            {
                // have to search the values for a match
                return sourceLookup.Values.Where(obj => filter.AcceptItem(obj));
            }
        }

        [NonLocalised]
        public enum EmptyWildcardBehaviour
        {
            EmptyMeansAll,
            EmptyMeansNone,
            Null,
            EmptyWildcard,
            EmptyFilter,
            UsePreviousWildcard,
            AppearsEmpty,
            Ignore,
            Include,
        };

        /// <summary>
        /// Return the subset of data matching the wildcards in the given string. 
        /// </summary>
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, string wildcard, EmptyWildcardBehaviour emptyBehaviour)
            where T : INamedObject
        {
            // Name lookup is built from the source, so exact names become specific filters. Empty
            // or duplicate names are dropped, with the first item winning, and the case-sensitive
            // flag is fixed to true.
            ItemFilter filter = WildcardToFilter(wildcard, emptyBehaviour, source.ToDictionary(), true);
            return source.Filter(filter);
        }


        /// <summary>
        /// Interpret the given filter text as a line of item filters, perhaps with 
        /// wildcards - and make a list of item filters for those wildcards. Split by 
        /// spaces, semicolons and commas - thus splitting into words
        /// with what might looks like wildcards inside.
        /// option to make wildcard comparisons case sensitive
        /// </summary>
        public static ItemFilter WildcardToFilter<T>(this string wildcard, EmptyWildcardBehaviour emptyBehaviour, 
            IDictionary<string, T> items, bool caseSensitiveComparisons) where T : INamedObject
        {
            // A null or whitespace-only wildcard counts as empty and gives All or Nothing by the
            // behaviour flag.
            string input = wildcard == null ? "" : wildcard.Trim();

            if (input == "")
            {
                switch (emptyBehaviour)
                {
                    case EmptyWildcardBehaviour.EmptyMeansAll:
                        return FilterHelper.All;
                    case EmptyWildcardBehaviour.EmptyMeansNone:
                        return FilterHelper.Nothing;
                }
            }

            // Only a non-empty input reaches this point, so Split always gets text. The separators
            // are space, semicolon and comma, and runs of them give no empty names. For example,
            // "A1, B*;C" gives three names.
            string[] names = wildcard == null ? null :
                input.Split(new char[] { ' ', ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            // A single name stays a plain leaf, while several names are wrapped in an OR. For
            // example, "A1 B*" becomes an OR of A1 and the wildcard B*.
            if (names.Length == 1)
            {
                return MakeSingleFilter(names[0], items, caseSensitiveComparisons);
            }
            else
            {
                OrFilter filter = new OrFilter();
                foreach (string name in names)
                {
                    filter.Add(MakeSingleFilter(name, items, caseSensitiveComparisons));
                }
                return filter;
            }
        }

        /// <summary>
        /// create a regex from a wildcard pattern
        /// options are to separate with space and escape * and ?
        /// </summary>
        public static string WildcardToRegex(string pattern)
        { 
            if (pattern == null)
            {
                return "";
            }
            // split on spaces and create a regex for any wildcard 
            StringBuilder sb = new StringBuilder();
            // Only spaces separate patterns here, unlike WildcardToFilter. Each pattern is
            // anchored, and the patterns are joined by "|". For example, "a* b?" gives
            // "(^a.*$)|(^b.$)".
            foreach (string nextPattern in pattern.Split(' '))
            {
                if (nextPattern.Trim().Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("|");
                    }
                    sb.Append("(^");
                    // Escape runs first so that other regex characters stay literal. Then the
                    // escaped * becomes .* and the escaped ? becomes a single dot.
                    sb.Append(Regex.Escape(nextPattern).Replace(@"\*",".*").Replace(@"\?","."));
                    sb.Append("$)");
                }
            }
            return sb.ToString();
        }

        public static Dictionary<string, T> ToDictionary<T>(this IEnumerable<T> items) where T : INamedObject
        {
            Dictionary<string, T> lookup = new Dictionary<string, T>();
            foreach (T item in items)
            {
                // Empty names cannot be looked up, so they are skipped. On a duplicate name the
                // first item is kept and no exception is raised.
                if (!String.IsNullOrEmpty(item.Name) && !lookup.ContainsKey(item.Name))
                {
                    lookup.Add(item.Name, item);
                }
            }
            return lookup;
        }
        /// <summary>
        /// make a dictionary using the given key comparer, e.g. a case-insensitive one
        /// pass null for the default comparison
        /// </summary>
        public static Dictionary<string, T> ToDictionary<T>(this IEnumerable<T> items, IEqualityComparer<string> comparer) where T : INamedObject
        {
            // The comparer decides key matching, so a case-insensitive comparer merges names that
            // differ only in case, again keeping the first.
            Dictionary<string, T> lookup = new Dictionary<string, T>(comparer);
            foreach (T item in items)
            {
                if (!String.IsNullOrEmpty(item.Name) && !lookup.ContainsKey(item.Name))
                {
                    lookup.Add(item.Name, item);
                }
            }
            return lookup;
        }

        /// <summary>
        /// Converter used above, given a single wildcard or name try
        /// to figure out the best filter for it - by looking up the given
        /// dictionary of items by name, or simply remembering it 
        /// as a wildcard if not found. We sort our the special
        /// named allocation filters here too.
        /// </summary>
        private static ItemFilter MakeSingleFilter<T>(string s, IDictionary<string, T> items, bool caseSensitiveComparisons) 
            where T : INamedObject
        {
            // These two texts are checked before any item lookup, so an item literally named
            // "(allocated)" or "(unallocated)" can never become a specific filter.
            if (s == "(unallocated)")
            {
                return new UnallocatedFilter();
            }
            else if (s == "(allocated)")
            {
                return new AllocatedFilter();
            }
            else if (items != null && items.ContainsKey(s))
            {
                return new SpecificItemFilter(items[s]);
            }
            else
            {
                return new WildcardFilter(s, caseSensitiveComparisons);
            }
        }

        private static ItemFilter MakeSingleFilter<T>(string s, IDictionary<string, T> items)
            where T : INamedObject
        {
            return MakeSingleFilter(s, items, true);
        }

        /// <summary>
        /// Returns a new filter which describes both given filters. 
        /// </summary>
        public static ItemFilter CombineFilter(ItemFilter a, ItemFilter b)
        {
            // Always builds a new OR even if one argument is null or already an OR; how each one
            // is merged depends on CombineWith.
            OrFilter newCombined = new OrFilter();
            newCombined.CombineWith(a);
            newCombined.CombineWith(b);
            return newCombined;
        }
        public static INamedObject GetSingleItemMatchingFilter<T>(this IEnumerable<T> source, ItemFilter filter) 
            where T : INamedObject
        {
            IEnumerable<T> items = source.Filter(filter);
            // Both zero and several matches give null. Count runs the filter once and First runs
            // it again.
            if (items.Count() != 1)
            {
                return null;
            }
            return items.First();
        }

        [NonLocalised]
        public enum FilterModifyBehaviour
        {
            Disassociate,
            Remove,
            DisassociateAll,
        }
        /// <summary>
        /// useful for changing block assignments - so that we can remove or deassociate/remove
        /// </summary>
        public static bool ModifyItemInFilter(FilterModifyBehaviour behaviour, ItemFilter originalFilter, INamedObject location, out ItemFilter newFilter)
        {
            bool changed = false;
            newFilter = originalFilter;
            // Work is only done if the filter accepts the location at all. The out value equals
            // the original object when nothing changed.
            if (originalFilter != null && location != null && originalFilter.AcceptItem(location))
            {
                newFilter = ModifyItemInFilter(behaviour,originalFilter, location);
                // Change is detected by reference, because the inner method hands back the same
                // filter object when it leaves it alone.
                if (!object.ReferenceEquals(newFilter, originalFilter))
                {
                    changed = true;
                }

            }
            return changed;
        }
        /// <summary>
        /// useful for changing block assignments - so that we can remove or disassociate
        /// if this function returns the same object as the filter passed in no change was made, if it returns null then the whole filter is to be removed
        /// </summary>
        public static ItemFilter ModifyItemInFilter(FilterModifyBehaviour behaviour, ItemFilter filter, INamedObject location)
        {
            // For an exact match, Disassociate keeps the same text as a loose wildcard that no
            // longer points at the item. Remove returns null so the caller drops the filter.
            if (IsReferringToExactItem(filter, location))
            {
                if (behaviour == FilterModifyBehaviour.Disassociate)
                {
                    return new WildcardFilter(filter.ToString());
                }
                return null;
            }
            else if (filter is OrFilter)
            {
                // Each child is processed recursively, and removed children (null) are left out of
                // the list.
                List<ItemFilter> changedFilters = new List<ItemFilter>();
                bool comboChanged = false;
                foreach (ItemFilter oldFilter in ((OrFilter)filter).SubFilters)
                {
                    ItemFilter newFilter = ModifyItemInFilter(behaviour, oldFilter, location);
                    if (!object.ReferenceEquals(oldFilter, newFilter))
                    {
                        comboChanged = true;

                    }
                    if (newFilter != null)
                    {
                        changedFilters.Add(newFilter);
                    }
                }
                if (comboChanged)
                {
                    // A rebuilt OR with one child is unwrapped to that child, and with none it
                    // returns null so the parent also drops it.
                    if (changedFilters.Count > 1)
                    {
                        return new OrFilter(changedFilters);
                    }
                    else if (changedFilters.Count == 1)
                    {
                        return changedFilters[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                // When no child changed, the original object is returned, which keeps reference
                // change-detection working.
                return filter;
            }
            else
            {
                return filter;
            }
        }


    }

}
