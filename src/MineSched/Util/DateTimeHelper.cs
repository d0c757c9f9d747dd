using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MineSched.Util
{
    /// <summary>
    /// Dates in MineSched's format notation, which writes days and years in capitals
    /// ("DD/MM/YYYY"), and in .NET's ("dd/MM/yyyy").
    /// </summary>
    public static class DateTimeHelper
    {
        private static readonly string[] StandardDateFormats =
        {
            "DD/MM/YYYY",
            "MM/DD/YYYY",
            "YYYY-MM-DD",
            "DD-MMM-YYYY",
            "DD/MM/YY",
            "YYYYMMDD",
        };

        public static string[] GetStandardDateFormats()
        {
            return (string[])StandardDateFormats.Clone();
        }

        /// <summary>
        /// Turns day and year letters to .NET's small letters; months, hours, minutes and seconds
        /// are written alike in both.
        /// </summary>
        public static string MineSchedFormatToDotNetFormat(string format)
        {
            if (format == null)
            {
                return null;
            }

            var builder = new StringBuilder(format.Length);
            foreach (char c in format)
            {
                builder.Append(c == 'D' || c == 'Y' ? char.ToLowerInvariant(c) : c);
            }

            return builder.ToString();
        }

        /// <summary>
        /// True when format can write dates: not blank, holding a day, month or year, and
        /// formatting a date without error. dotNetFormat is the .NET form.
        /// </summary>
        public static bool TryCreateMineSchedDateFormat(string format, out string dotNetFormat)
        {
            dotNetFormat = null;
            if (string.IsNullOrWhiteSpace(format) || format.IndexOfAny("DdMYy".ToCharArray()) < 0)
            {
                return false;
            }

            string converted = MineSchedFormatToDotNetFormat(format.Trim());
            try
            {
                new DateTime(2001, 2, 3).ToString(converted, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return false;
            }

            dotNetFormat = converted;
            return true;
        }

        /// <summary>
        /// A year is written with two or four letters; "YYY" or "YYYYY" is not a year format.
        /// </summary>
        public static bool IsValidDateYearFormat(string format)
        {
            return Regex.Matches(format ?? string.Empty, "[Yy]+").Cast<Match>().All(m => m.Length == 2 || m.Length == 4);
        }

        /// <summary>
        /// Reads text as a date in the current culture; null when it is not one.
        /// </summary>
        public static DateTime? FromCurrentCulture(string text)
        {
            DateTime value;
            if (!string.IsNullOrWhiteSpace(text) && DateTime.TryParse(text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Reads text in the first of the MineSched formats that fits, else in the current culture;
        /// DateTime.MinValue when nothing fits.
        /// </summary>
        public static DateTime ToDateTime(string text, params string[] formats)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return DateTime.MinValue;
            }

            DateTime value;
            string[] dotNetFormats = formats.Select(MineSchedFormatToDotNetFormat).ToArray();
            if (DateTime.TryParseExact(text.Trim(), dotNetFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value))
            {
                return value;
            }

            return FromCurrentCulture(text) ?? DateTime.MinValue;
        }

        /// <summary>
        /// A table cell as a date: a DateTime as it is, else its text read in dateFormat, a date
        /// pattern written in any case ("dd/mm/yyyy" is day, month, year), with or without the
        /// time of day that reports add (" HH:mm:ss").
        /// </summary>
        public static DateTime ToDateTime(this object value, string dateFormat)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }

            string format = dateFormat.ToLowerInvariant().Replace('m', 'M');
            return ToDateTime(value == null || value is DBNull ? null : value.ToString(), format, format + " HH:mm:ss");
        }
    }
}
