/*
 * Parses loosely typed values into double, decimal or float, and formats numbers with a number of
 * decimals chosen by their size. Each parser tries the current culture and then the invariant
 * culture, first with the Float style and then also allowing thousands separators, and keeps the
 * first success; it returns null, or the given default, when none succeeds. The object overloads
 * turn null and DBNull into null, use decimal and double values directly, and parse anything else
 * through its ToString text. The ToString overloads pass the scale-based decimals from
 * GetDecimalPlacesForValueScale to the culture's "N" format.
 */
using System;
using System.Globalization;

#pragma warning disable 1591
namespace MineSched.Util
{
    /// <summary>
    /// Text Number Formattng Helpers
    /// </summary>
    public static class NumberFormatHelper
    {
        /// <summary>
        /// Gets the number of decimal places to show for the scale of the value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultDP"></param>
        /// <returns></returns>
        public static int GetDecimalPlacesForValueScale(double value, int defaultDP)
        {
            // Magnitudes of 1000 or more get 0 places, 100 or more get 1, 10 or more get 2, and
            // smaller values keep defaultDP; e.g. -250.0 gives 1.
            int decimalPlaces = defaultDP;
            // use absolute value to find the scale
            value = Math.Abs(value);
            if (value >= 1000)
            {
                decimalPlaces = 0;
            }
            else if (value >= 100)
            {
                decimalPlaces = 1;
            }
            else if (value >= 10)
            {
                decimalPlaces = 2;
            }
            return decimalPlaces;
        }

        public static int GetDecimalPlacesForValueScale(decimal value, int defaultDP)
        {
            int decimalPlaces = defaultDP;
            // use absolute value to find the scale
            value = Math.Abs(value);
            if (value >= 1000)
            {
                decimalPlaces = 0;
            }
            else if (value >= 100)
            {
                decimalPlaces = 1;
            }
            else if (value >= 10)
            {
                decimalPlaces = 2;
            }
            return decimalPlaces;
        }

        public static decimal ToDecimal(this double value, int decimalPlaces)
        {
            // Decimal.Round rounds a midpoint to the even neighbour, e.g. 2.5 to 0 places gives 2;
            // NaN, infinity or values beyond decimal's range throw OverflowException in the
            // constructor.
            return Decimal.Round(new Decimal(value), decimalPlaces);
        }

        public static string ToString(this double value, int defaultDecimalPlaces)
        {
            // For example, 1234.567 with a default of 3 uses "N0" and gives "1,235" under en-US,
            // with the culture's group separator.
            string droundto = string.Format("N{0}", GetDecimalPlacesForValueScale(value, defaultDecimalPlaces));
            return value.ToString(droundto);
        }

        public static string ToString(this decimal value, int defaultDecimalPlaces)
        {
            string droundto = string.Format("N{0}", GetDecimalPlacesForValueScale(value, defaultDecimalPlaces));
            return value.ToString(droundto);
        }

        public static double? ToDouble(this object o)
        {
            if (o == null || o is DBNull || DBNull.Value.Equals(o))
            {
                return null;
            }
            if (o is decimal)
            {
                return (double)(decimal)o;
            }
            if (o is double)
            {
                return (double)o;
            }
            // Other types, such as an int 5, go through their text "5" and parse to 5.0.
            return ToDouble(o.ToString());
        }
        public static double ToDouble(string str,double defaultValue)
        {
            var d = ToDouble(str);
            if (d == null)
            {
                return defaultValue;
            }
            return d.GetValueOrDefault();
        }

        public static double? ToDouble(string str)
        {
            double value = 0;
            // Null or empty input gives null; e.g. under en-US "1,5" fails the first two attempts
            // and parses as 15 on the third, which allows thousands separators.
            var ok =
                !string.IsNullOrEmpty(str) && (
                double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value));
            return (ok) ? (value) : ((double?)null);
        }

        public static decimal? ToDecimal(this object o)
        {
            if (o == null || o is DBNull || DBNull.Value.Equals(o))
            {
                return null;
            }
            if (o is decimal)
            {
                return (decimal) o;
            }
            if (o is double)
            {
                // The explicit cast throws OverflowException for NaN, infinity or values outside
                // decimal's range.
                return (decimal)(double)o;
            }
            return ToDecimal(o.ToString());
        }

        public static decimal ToDecimal(string str,decimal defaultValue)
        {
            var d = ToDecimal(str);
            if (d == null)
            {
                return defaultValue;
            }
            return d.GetValueOrDefault();
        }

        public static decimal? ToDecimal(string str)
        {
            decimal value = 0M;
            // TryParse returns false for null, so null input falls through to null.
            var ok =
                decimal.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                decimal.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                decimal.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                decimal.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
            return (ok) ? (value) : ((decimal?)null);
        }

        public static float ToFloat(string str, float defaultValue)
        {
            var d = ToFloat(str);
            if (d == null)
            {
                return defaultValue;
            }
            return d.GetValueOrDefault();
        }


        public static float? ToFloat(string str)
        {
            float value = 0;
            var ok =
                float.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                float.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture.NumberFormat, out value) ||
                float.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
            return (ok) ? (value) : ((float?)null);
        }

        /// <summary>
        /// First checks if its a string.  Then if its a numeric value.
        /// If its a numeric value then it will round the value to 2 decimal places
        /// and scientific formatting if needed.
        ///
        /// Otherwise it simply returns the string to be used in the drop down.
        /// </summary>
        /// <param name="objValue">object value to convert to string for drop down options if DBNull in draws a empty string</param>
        /// <returns>returns a empty string or the object's numeric value</returns>
        public static string TryToFormatNumber(object objValue)
        {
            // DBNull reaches the final ToString, which gives an empty string; numeric text is
            // parsed with the current culture and shown with a default of 3 places, e.g. "3.14159"
            // gives "3.142" and "1234.5678" gives "1,235".
            if (objValue == null)
            {

                return string.Empty;
            }
            double number;
            if (double.TryParse(objValue.ToString(), out number))
            {
                return ToString(number,3);
            }
            return objValue.ToString();
        }
    }
}
