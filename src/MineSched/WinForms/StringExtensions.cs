using System.Globalization;

namespace MineSched.WinForms
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text with the first letter of each word in upper case, by the culture's rules, e.g.
        /// "label text" gives "Label Text".
        /// </summary>
        public static string ToTitleCase(this string text, CultureInfo culture)
        {
            return culture.TextInfo.ToTitleCase(text);
        }
    }
}
