/*
 * Lists the cultures the application is translated into and finds a translation for a piece of
 * English text. Translate walks every resource registered for English. For each text resource
 * whose text equals the given text, it looks up the resource with the same container, target and
 * name in the requested language. A match without a non-empty translation does not end the search,
 * so later resources with the same English text are still tried.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MineSched.Util.RuntimeResources;

namespace MineSched.Util
{
    /// <summary>
    /// The languages MineSched is translated into.
    /// </summary>
    public static class LanguageTools
    {
        public static readonly CultureInfo English = CultureInfo.GetCultureInfo("en");
        public static readonly CultureInfo Russian = CultureInfo.GetCultureInfo("ru");
        public static readonly CultureInfo French = CultureInfo.GetCultureInfo("fr");
        public static readonly CultureInfo German = CultureInfo.GetCultureInfo("de");
        public static readonly CultureInfo Polish = CultureInfo.GetCultureInfo("pl");
        public static readonly CultureInfo Spanish = CultureInfo.GetCultureInfo("es");
        public static readonly CultureInfo Chinese = CultureInfo.GetCultureInfo("zh-Hans");
        public static readonly CultureInfo Portugese = CultureInfo.GetCultureInfo("pt");

        public static IEnumerable<CultureInfo> KnownLanguages
        {
            // Builds a new array on every read, so a caller that changes it leaves the list itself
            // untouched.
            get { return new[] { English, Russian, French, German, Polish, Spanish, Chinese, Portugese }; }
        }

        /// <summary>
        /// Gives the translation that the resources hold for text: a text resource whose English
        /// text is text, read in language. Text without one comes back unchanged.
        /// </summary>
        public static string Translate(string text, CultureInfo language)
        {
            // Null or empty text comes back as given, without any resource lookup.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var manager = RuntimeResourceManager.Default;
            // The comparison is ordinal and case-sensitive, so "Save" never matches a resource
            // whose English text is "save".
            foreach (ResourceEntry entry in manager.GetResources(English).Get())
            {
                var english = entry.Resource as ITextResource;
                if (english != null && english.Text == text)
                {
                    var translated = manager.GetResource(entry.Container, entry.Target, entry.Resource.FriendlyName, language) as ITextResource;
                    if (translated != null && !string.IsNullOrEmpty(translated.Text))
                    {
                        return translated.Text;
                    }
                }
            }

            // With no usable translation, the original English text is the result.
            return text;
        }
    }
}
