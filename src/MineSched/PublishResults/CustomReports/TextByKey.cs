using System;
using MineSched.Util;
using System.Linq;


namespace MineSched.PublishResults.CustomReports
{
    /// <summary>
    /// Base class for custom report items whose values are text.
    /// </summary>
    public abstract class TextByKey<TKey> : DataByKey<TKey>
    {
        public abstract string GetTextValue(TKey key);

        public sealed override object GetValue(TKey key)
        {
            return this.GetTextValue(key);
        }

        /// <summary>
        /// Text cannot be added up, so every total cell is empty, whatever filter is given.
        /// </summary>
        public sealed override object GetTotal()
        {
            return string.Empty;
        }

        public sealed override object GetTotal(Func<TKey, bool> keyFilter)
        {
            return string.Empty;
        }
    }

    public abstract class TextListByKey<TKey> : TextByKey<TKey>
    {
        /// <summary>
        /// Should evaluate to true if all parts of get text list values is a direct substring of the getText value. (same order) 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract string[] GetTextListValues(TKey key);

        public sealed override string GetTextValue(TKey key)
        {
            return TextListByKey<TKey>.FormatValue(this.GetTextListValues(key));
        }

        /// <summary>
        /// Blank or whitespace entries are dropped, and the rest are joined with single spaces. For
        /// example, {"A", " ", "B"} gives "A B".
        /// </summary>
        private static string FormatValue(string[] values)
        {
            return string.Join(" ", values.Where(v => !string.IsNullOrWhiteSpace(v))).Trim();
        }
    }
}
