/*
 * Turns per-key DateTime arrays supplied by subclasses into the text lists TextListByKey expects.
 */
namespace MineSched.PublishResults.CustomReports
{
    using System;
    using System.Linq;

    public abstract class DateTimeListByKey<TKey> : TextListByKey<TKey>
    {
        private readonly string dateTimeFormat;

        protected DateTimeListByKey(string dateTimeFormat)
        {
            this.dateTimeFormat = dateTimeFormat;
        }

        public abstract DateTime[] GetDateTimeListValues(TKey key);

        public sealed override string[] GetTextListValues(TKey key)
        {
            // Sealed, so every date uses the format given at construction, rendered in the current
            // culture.
            return GetDateTimeListValues(key).Select(date => date.ToString(dateTimeFormat)).ToArray();
        }
    }
}
