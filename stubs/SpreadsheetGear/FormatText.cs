// Stand-in for SpreadsheetGear (not served here): a cell value shown through its number format. Formats
// other than General are rendered by NPOI's DataFormatter.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    internal static class FormatText
    {
        private static readonly object sync = new object();
        private static DataFormatter formatter;
        private static CultureInfo formatterCulture;

        public static string Display(object value, CellFormat format)
        {
            if (value == null) return "";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (!(value is double)) return value.ToString();
            double number = (double)value;
            string pattern = format.NumberFormat;
            if (string.IsNullOrEmpty(pattern) || pattern == CellFormat.General) return General(number);
            if (pattern == "@") return General(number);
            lock (sync)
            {
                var culture = CultureInfo.CurrentCulture;
                if (formatter == null || !Equals(formatterCulture, culture))
                {
                    formatter = new DataFormatter(culture);
                    formatterCulture = culture;
                }
                try
                {
                    return formatter.FormatRawCellContents(number, -1, pattern);
                }
                catch (Exception)
                {
                    return General(number);
                }
            }
        }

        /// <summary>The General format: whole numbers as they are, others to ten significant digits.</summary>
        public static string General(double number)
        {
            var culture = CultureInfo.CurrentCulture;
            if (double.IsNaN(number) || double.IsInfinity(number)) return "#NUM!";
            double magnitude = Math.Abs(number);
            if (magnitude >= 1e11 || (magnitude < 1e-9 && magnitude > 0)) return number.ToString("0.#####E+00", culture);
            if (number == Math.Floor(number)) return number.ToString("0", culture);
            int integerDigits = magnitude < 1 ? 1 : (int)Math.Floor(Math.Log10(magnitude)) + 1;
            int decimals = Math.Max(0, 10 - integerDigits);
            return Math.Round(number, decimals).ToString("0." + new string('#', decimals), culture);
        }

        /// <summary>A constant as it is typed into a cell.</summary>
        public static string EntryText(object value)
        {
            if (value == null) return "";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (value is double) return ((double)value).ToString("R", CultureInfo.CurrentCulture);
            return value.ToString();
        }
    }
}
