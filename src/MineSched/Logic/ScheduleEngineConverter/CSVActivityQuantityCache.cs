/*
 * Reads activity quantity CSV files relative to a scenario folder and returns the quantity for a
 * file, activity, location and group, or 0 when nothing matches. The indexer loads the file on
 * first use, resolves the location to the name stored in the CSV (the location itself or a
 * matching pattern), then reads the value under the combined key. Loading fills three shared
 * structures: the value table, the set of keys present and one pattern list kept in load order
 * across every file.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Model;

namespace MineSched.Logic.ScheduleEngineConverter
{
    /// <summary>
    /// Lazily loads activity quantity CSV files, one per filename, and answers lookups by file,
    /// activity, location and group. A location not listed by name for that file, activity and
    /// group is mapped through the first of their wildcard patterns that accepts it.
    /// </summary>
    class CSVActivityQuantityCache
    {
        /// <summary>
        /// Base folder that relative CSV filenames are resolved against when a file is first
        /// loaded.
        /// </summary>
        readonly string scenarioPath;


        readonly Dictionary<string, double> values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);

        readonly HashSet<string> loadedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Patterns from every loaded file, in the order read, each paired with its text.
        /// GetLocationNameInCSV keeps them to the right file, activity and group by also checking
        /// exactNames.
        /// </summary>
        readonly List<Tuple<WildcardFilter, string>> wildcards = new List<Tuple<WildcardFilter, string>>();
        readonly HashSet<string> exactNames = new HashSet<string>(Scenario.NameEqualityComparer);

        public CSVActivityQuantityCache(string scenarioPath)
        {
            this.scenarioPath = scenarioPath;
        }

        public double this[
            string csvFilename,
            string activity,
            string location,
            string groupName]
        {
            get
            {
                EnsureCSVLoaded(csvFilename);
                double value;

                // Take a row "Drill,Stope*,12.5,A". A lookup for location Stope7 with activity
                // Drill and group A finds no exact key. If the Stope* filter accepts Stope7, the
                // key uses Stope* and the lookup returns 12.5.
                string csvName = GetLocationNameInCSV(csvFilename, activity, location, groupName);

                // TryGetValue leaves value at 0 when the key is absent, so an unknown combination
                // reads as zero instead of throwing.
                values.TryGetValue(GetKey(
                    csvFilename,
                    activity,
                    csvName,
                    groupName
                ), out value);

                return value;
            }
        }

        string GetLocationNameInCSV(string csvFilename, string activity, string location, string groupName)
        {
            string csvName = location;

            // An exact entry for the location takes priority over any pattern. A pattern is used
            // only if it was declared for the same file, activity and group, and the first such
            // pattern in load order wins.
            if (!exactNames.Contains(GetKey(csvFilename, activity, location, groupName)))
            {
                foreach (Tuple<WildcardFilter, string> te in wildcards)
                {
                    if (te.Item1.AcceptItem(location) && exactNames.Contains(GetKey(csvFilename, activity, te.Item2, groupName)))
                    {
                        csvName = te.Item2;
                        break;
                    }
                }
            }

            return csvName;
        }

        static string GetKey(
            string csvFilename,
            string activity,
            string location,
            string groupName)
        {
            // Nulls become empty strings, so a null group and an empty group give the same key.
            return (csvFilename ?? string.Empty)
                       + "," + (activity ?? string.Empty)
                       + "," + (location ?? string.Empty)
            + "," + (groupName ?? string.Empty);
        }

        void EnsureCSVLoaded(string csvFilename)
        {
            if (!loadedFiles.Contains(csvFilename))
            {
                loadedFiles.Add(csvFilename);
                
                string filename = FileTools.GetAbsolutePath(scenarioPath, csvFilename);

                using (var reader = new StreamReader(filename, Encoding.UTF8))
                {
                    // iterate strings
                    foreach (string[] row in CSVTools.LoadCSVAsEnumerable(reader).Skip(1))
                    {
                        // The first row is skipped as a header. Columns are activity, name,
                        // quantity and group, and any missing trailing column reads as an empty
                        // string.
                        string activity = row.Length > 0 ? row[0] : string.Empty;
                        string name = row.Length > 1 ? row[1] : string.Empty;
                        string strQuantityValue = row.Length > 2 ? row[2] : string.Empty;
                        string groupName = row.Length > 3 ? row[3] : string.Empty;

                        double quantityValue;

                        // An unparsable quantity leaves 0, so a malformed cell yields 0 rather
                        // than an error. The file is comma separated, so its numbers take a dot
                        // whatever the culture.
                        double.TryParse(strQuantityValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out quantityValue);

                        // Rows with an empty name are ignored. Otherwise each space-separated
                        // token gets its own entry with the row's quantity, so "A1 B*" stores both
                        // A1 and the pattern B*.
                        if (!string.IsNullOrEmpty(name))
                        {
                            // support csv data, name could contain whitespace seprated wildcards

                            IEnumerable<string> names = name.Split(new[] {' '})
                                         .Where(wildcard => !string.IsNullOrWhiteSpace(wildcard))
                                         .Select(wildcard => wildcard.Trim());

                            foreach (string csvName in names)
                            {
                                if (csvName.Contains('?') || csvName.Contains('*'))
                                {
                                    wildcards.Add(Tuple.Create(
                                        new WildcardFilter(csvName, false),
                                        csvName
                                        ));
                                }

                                // Pattern tokens are stored as exact keys too, which lets a
                                // matching pattern be confirmed for this file, activity and group.
                                exactNames.Add(GetKey(csvFilename, activity, csvName, groupName));

                                this.values[GetKey(
                                    csvFilename,
                                    activity,
                                    csvName,
                                    groupName
                                )] = quantityValue;
                            }
                        }
                    }
                }
            }
        }

    }
}
