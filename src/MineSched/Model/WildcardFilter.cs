/*
 * Matches names against a wildcard pattern, which is converted to a regular expression on first
 * use and then cached. Items with a secondary name also pass when that name equals the pattern
 * text exactly. Ordering, equality and hashing all go by the pattern string.
 */
using System;
using System.Text.RegularExpressions;

using MineSched.Reflection;

namespace MineSched.Model
{
    public class WildcardFilter : ItemFilter, IComparable, ICloneable
    {
        private readonly string wildcard;
        private readonly RegexOptions options;
        private Regex regex;

        public WildcardFilter(string wildcard) : this(wildcard, true) { }
        public WildcardFilter(string wildcard, bool caseSensitive)
        {
            options = RegexOptions.Compiled;
            if (!caseSensitive)
                options |= RegexOptions.IgnoreCase;
            this.wildcard = wildcard;
        }
        private Regex Expression
        {
            // The regex is built once, on first access, and reused.
            get { return regex ?? (regex = new Regex(FilterHelper.WildcardToRegex(wildcard), options)); }
        }

        public virtual bool AcceptItem(String name)
        {
            return Expression.IsMatch(name);
        }

        public virtual bool AcceptItem(INamedObject item)
        {
            if (item is ISecondaryNamedObject)
            {
                // The secondary name is compared as plain, case-sensitive text rather than matched
                // as a pattern, and only when the primary name fails.
                return AcceptItem(item.Name) || wildcard == ((ISecondaryNamedObject)item).SecondaryName;
            }
            else
            {
                return AcceptItem(item.Name);
            }
        }

        public override string ToString()
        {
            return wildcard;
        }

        public int CompareTo(object obj)
        {
            // A null or non-ItemFilter argument yields -1, so Equals returns false for it.
            int n = -1;
            if (obj is ItemFilter)
            {
                ItemFilter other = obj as ItemFilter;
                n = string.Compare(ToString(), other.ToString());
            }
            return n;
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return wildcard.GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
