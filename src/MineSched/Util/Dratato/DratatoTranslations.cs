/*
 * Maps the language names used in translation master files to cultures and turns each item read by
 * TranslationMasterUni into culture-tagged message resources. Several bracketed names share one
 * culture, and DratatoCultures exposes the distinct set. GetResourcesInTranslationMaster reads the
 * whole file up front. It then returns a lazy query that expands each item through
 * ConvertTranslationItemToResourceEntries, building resource values with the caller's factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MineSched.Util.RuntimeResources;

namespace MineSched.Util.Dratato
{
    public static class DratatoTranslations
    {
        /// <summary>
        /// Keys must match exactly the language token at the start of each translation line.
        /// Bracketed variants map to the same culture as their base name.
        /// </summary>
        static Dictionary<string, System.Globalization.CultureInfo> dratatoLanguages =
                new Dictionary<string, System.Globalization.CultureInfo>()
                {
                    { "english", LanguageTools.English },
                    { "english[1]", LanguageTools.English },
                    { "english[2]", LanguageTools.English },
                    { "russian", LanguageTools.Russian },
                    { "russian[1]", LanguageTools.Russian },
                    { "russian[2]", LanguageTools.Russian },
                    { "russian[3]", LanguageTools.Russian },
                    { "russian[4]", LanguageTools.Russian },
                    { "french", LanguageTools.French },
                    { "german", LanguageTools.German },
                    { "polish", LanguageTools.Polish },
                    { "spanish", LanguageTools.Spanish },
                    { "chinese", LanguageTools.Chinese },
                    { "portugese", LanguageTools.Portugese }
                };

        static System.Globalization.CultureInfo[] dratatoCultures;
        public static IEnumerable<System.Globalization.CultureInfo> DratatoCultures
        {
            get
            {
                // The set is computed from the map's values on first read and then cached.
                // Distinct collapses the variants, so English and Russian each appear once.
                if(dratatoCultures == null)
                    dratatoCultures = dratatoLanguages.Values.Distinct().ToArray();
                return dratatoCultures;
            }
        }
        
        public static IEnumerable<KeyValuePair<System.Globalization.CultureInfo, ResourceEntry>> GetResourcesInTranslationMaster(string filename, Func<string, RuntimeResource> resourceFactory)
        {
            // The file is read here, at call time, so I/O and format errors surface at once.
            // Errors inside the conversion appear only when the result is enumerated.
            var master = TranslationMasterUni.Read(filename);
            return
                from item in master.Items
                from entry in ConvertTranslationItemToResourceEntries(item, resourceFactory)
                select entry;
        }

        private static void ReadVersionBlock(string versionLine, StreamReader stream)
        {
            if (versionLine != "Version:2")
                throw new InvalidOperationException("Invalid version");
            // Skip lines until semicolon
            while (!stream.EndOfStream)
            {
                string line = stream.ReadLine();
                if (line.Trim() == ";")
                    break;
            }
        }

        private static IEnumerable<KeyValuePair<System.Globalization.CultureInfo, ResourceEntry>> ConvertTranslationItemToResourceEntries(TranslationItem item, Func<string, RuntimeResource> resourceFactory)
        {
            string key = item.Key;
            // A leading "MSI::" prefix is removed, so resource keys are stored without it.
            if (key.StartsWith("MSI::"))
                key = key.Substring("MSI::".Length);

            System.Globalization.CultureInfo invariant = LanguageTools.English;
            // An unlisted language name throws KeyNotFoundException, and only when this iterator
            // is enumerated.
            System.Globalization.CultureInfo languageCulture = dratatoLanguages[item.Language];
            // English text is also emitted under the invariant culture, so it serves as the
            // fallback. In that case the factory is called once for each of the two entries.
            if (languageCulture == invariant)
                yield return new KeyValuePair<System.Globalization.CultureInfo, ResourceEntry>(
                    System.Globalization.CultureInfo.InvariantCulture,
                    new ResourceEntry(RuntimeResourcesContainer.MESSAGE, key, resourceFactory(item.Text)));
            yield return new KeyValuePair<System.Globalization.CultureInfo, ResourceEntry>(
                languageCulture,
                new ResourceEntry(RuntimeResourcesContainer.MESSAGE, key, resourceFactory(item.Text)));
        }
    }
}
