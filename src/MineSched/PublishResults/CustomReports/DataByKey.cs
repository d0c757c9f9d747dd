/*
 * Supplies, for each key, a display value plus an overall total and a key-filtered total, all
 * returned as objects. NumbersByKey turns the nullable decimals its subclasses compute into
 * four-decimal strings scaled by Factor. It blanks both totals when ShowTotal is off.
 */
using System;
using System.Globalization;

namespace MineSched.PublishResults.CustomReports
{
    public abstract class DataByKey<TKey>
    {
        public int GapAfter;
        public bool DisplayTitle;

        public abstract object GetValue(TKey key);

        public abstract object GetTotal();

        public abstract object GetTotal(Func<TKey, bool> keyFilter);

        /// <summary>
        /// Defaults to an empty array rather than null.
        /// </summary>
        public string[] Title = new string[0];
    }

    public abstract class NumbersByKey<TKey> : DataByKey<TKey>
    {
        public NumbersByKey()
        {
            // By default totals are shown and values are left unscaled.
            ShowTotal = true;
            Factor = 1.0M;
        }

        public bool ShowTotal { get; set; }

        public decimal Factor { get; set; }

        public sealed override object GetValue(TKey key)
        {
            return FormatValue(GetNumericValue(key));
        }

        public sealed override object GetTotal()
        {
            if (!ShowTotal)
            {
                return string.Empty;
            }

            return FormatValue(GetNumericTotal());
        }

        public sealed override object GetTotal(Func<TKey, bool> keyFilter)
        {
            if (!ShowTotal)
            {
                return string.Empty;
            }

            return FormatValue(GetNumericTotal(keyFilter));
        }

        private string FormatValue(decimal? value)
        {
            const string NoValueDisplayString = "";
            const decimal CutoffValue = 0.0005M;

            // Missing values and values under 0.0005 in magnitude print blank. The cutoff is
            // tested before Factor is applied, so 0.0004 stays blank even with Factor 1000. A
            // value of 1234.5 with Factor 1 prints 1,234.5000 when the user-overridable group
            // separator is a comma, and without grouping otherwise.
            if (!value.HasValue)
            {
                return NoValueDisplayString;
            }

            if (Math.Abs(value.Value) < CutoffValue)
            {
                return NoValueDisplayString;
            }

            var numberGroupSeparator = new CultureInfo(CultureInfo.CurrentCulture.Name, true)
                .NumberFormat.NumberGroupSeparator;
            var formatString = numberGroupSeparator.Equals(",") ? "#,0.0000" : "0.0000";

            return (value.Value * Factor).ToString(formatString);
        }

        public abstract decimal? GetNumericValue(TKey key);

        public abstract decimal? GetNumericTotal();

        public abstract decimal? GetNumericTotal(Func<TKey, bool> keyFilter);
    }
}
