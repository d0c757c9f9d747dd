/*
 * Converts between ratio text such as "3 in 4" or "3:4" and a separate numerator and denominator,
 * defaulting to 1 and 1.
 */
using System;
using System.Text.RegularExpressions;

namespace MineSched.Util {
    public static class CalendarHelper {

        public static bool StringToRatio(string ratio, out int numer, out int denom) {
            numer = 1;
            denom = 1;
            if (!String.IsNullOrEmpty(ratio)) {
                try {
                    // When several ratios match, the last one wins. Text with no match still
                    // returns true with both values left at 1.
                    foreach (Match match in Regex.Matches(ratio, @"(?<numer>\d*)( in |:)(?<denom>\d*)")) {
                        if (match.Groups["numer"].Success && match.Groups["denom"].Success) {
                            numer = Convert.ToInt32(match.Groups["numer"].Value);
                            denom = Convert.ToInt32(match.Groups["denom"].Value);
                        }
                    }
                    return true;
                }
                catch (Exception) {
                    numer = 1;
                    denom = 1;
                    return false;
                }
            }
            return false;
        }

        public static string RatioToString(int numer, int denom, string joiningText) {
            return String.Format("{0}{1}{2}", numer, joiningText, denom);
        }

        public static string RatioToString(int numer, int denom) {
            // Uses " in " as the joiner, so the result parses back through StringToRatio, for
            // example 3, 4 gives "3 in 4".
            return RatioToString(numer, denom, " in ");
        }
    }
}
