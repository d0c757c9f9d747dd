/*
 * Gathers material summaries for headings and for mining and fill locations so they can be loaded
 * into data providers, and picks colours for chart series. Heading data comes from a combined CSV
 * copied out of per-heading files. Mining data comes from a report written by a generated script,
 * and fill data from per-location files in the results Model folder. MaterialSummaryFileParser
 * checks each report's header against a column map, then a resolver lambda turns each row into a
 * grouping key, a property name and a value. Values for the same key gather into one SummaryData,
 * and entries with zero volume are dropped before they reach the provider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.Development;
using MineSched.Model.Results.Material;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;

namespace MineSched.Logic.DataPresentation
{
    public static class DataPresentationHelper
    {
        #region Properties

        /// <summary>
        /// Builds a new instance on every get, so a caller that changes it does not affect other
        /// callers; its code "UNDEFINED" is what GetChartingMaterials looks for among data keys.
        /// </summary>
        public static MaterialClassDefinition UndefinedMaterial
        {
            get
            {
                return new MaterialClassDefinition()
                {
                    Code = "UNDEFINED",
                    Color = Color.Black
                };
            }
        }

        #endregion

        /// <summary>
        /// True only when the scenario has a schedule with at least one material class, no class
        /// has an empty name, and every location is non-null with a GeologicalSource. An empty
        /// location list passes the second check, so the result then depends on the schedule alone.
        /// </summary>
        public static bool CanDetailDataProviderRefresh(this IEnumerable<LocationDefinition> locations, Scenario scenario)
        {
            ScheduleDefinition schedule = scenario.ScheduleDefinition;

            // The null test comes first so that MaterialClasses is never read from a missing
            // schedule.
            bool result = schedule != null && schedule.MaterialClasses.Count > 0 && !schedule.MaterialClasses.Any(mc => string.IsNullOrEmpty(mc.Name));
            result &= locations.All(loc => loc != null && loc.GeologicalSource != null);

            return result;
        }

        public static SummaryDataProvider GetHeadingsDataProvider(this Scenario scenario, IEnumerable<Heading> headings)
        {
            return new HeadingsDataProvider(scenario, headings, SummaryDataFormat.Detail);
        }

        /// <summary>
        /// reads a Heading report with the following format
        /// LOCATION NAME,MATERIAL CLASS,PROPERTY,VALUE
        /// All Input Locations,MIN,Mass,1000.1000
        /// All Input Locations,MIN,Volume,2000.2000
        /// </summary>
        private static IDictionary<string, SummaryData> ReadHeadingsMaterialClassReport(ScheduleDefinition schedule, string reportFilename)
        {
            // define field name to index map
            Dictionary<int, string> fieldIndexToNameMap = new Dictionary<int, string>();
            // Indices must match the column order of the report, because the parser compares the
            // header field at each index with the name given here, after trimming. The header
            // "LOCATION NAME, MATERIAL CLASS, PROPERTY, VALUE" written by
            // CreateHeadingsMaterialClassReport therefore passes despite its spaces.
            fieldIndexToNameMap[0] = "LOCATION NAME";
            fieldIndexToNameMap[1] = "MATERIAL CLASS";
            fieldIndexToNameMap[2] = "PROPERTY";
            fieldIndexToNameMap[3] = "VALUE";

            // define resolver
            Func<MaterialSummaryFileParser.ParsedLine, bool> resolver =
                m =>
                {
                    string locationName = m.FieldNameToValueMap["LOCATION NAME"];
                    string materialClassName = m.FieldNameToValueMap["MATERIAL CLASS"];

                    // Rows for the same heading and material class share a key, so separate rows
                    // such as Mass and Volume fill different properties of one SummaryData.
                    m.GroupingKey = SummaryDataProvider.GetGroupingKey(locationName, materialClassName);
                    m.PropertyName = m.FieldNameToValueMap["PROPERTY"];
                    m.PropertyValue = m.FieldNameToValueMap["VALUE"];

                    // Returning true accepts every row; the parser skips rows only when the
                    // resolver returns false.
                    return true;
                };

            // read and return
            var parser = new MaterialSummaryFileParser(schedule, reportFilename, fieldIndexToNameMap);
            return parser.ParseReport(resolver);
        }

        /// <summary>
        /// Writes the combined heading report to a temporary CSV, then parses it back. DataValues
        /// is replaced only when the report was written; otherwise the provider keeps its old data
        /// and false is returned. The temporary file is disposed only after it has been read.
        /// </summary>
        public static bool UpdateHeadingsDetailData(Scenario scenario, HeadingsDataProvider provider)
        {
            bool result = false;
            using (TempFile reportFile = FileTools.GetTempCSV())
            {
                result = CreateHeadingsMaterialClassReport(scenario, provider.Items, reportFile.Filename);
                if (result)
                {
                    // then read it into a collection of SummaryData
                    provider.DataValues = RemoveZeroVolumes(ReadHeadingsMaterialClassReport(scenario.ScheduleDefinition, reportFile.Filename));
                }
            }

            return result;
        }

        public static IEnumerable<MaterialClassDefinition> GetChartingMaterials(this ScheduleDefinition schedule, IDictionary<string, SummaryData> dataValues)
        {
            // With the identity function, each data key must itself equal "UNDEFINED"
            // (case-sensitive) to count as undefined material.
            return GetChartingMaterials(schedule, dataValues, (string k) => { return k; });
        }

        /// <summary>
        /// Returns the schedule's material classes, plus the undefined class when any entry whose
        /// key maps to "UNDEFINED" has a volume outside the Smidgen.Within0005 tolerance of zero.
        /// </summary>
        public static IEnumerable<MaterialClassDefinition> GetChartingMaterials(this ScheduleDefinition schedule, IDictionary<string, SummaryData> dataValues, Func<string, string> getCodeFunc)
        {
            // Works on a copy, so adding the undefined class never changes
            // schedule.MaterialClasses.
            List<MaterialClassDefinition> mcCollection = new List<MaterialClassDefinition>(schedule.MaterialClasses);
            MaterialClassDefinition undefined = UndefinedMaterial;

            // Add the undefined field if there is volume data in it.
            if (dataValues.Any(p => getCodeFunc.Invoke(p.Key) == undefined.Code && !Smidgen.Within0005.Equals(p.Value.Volume, 0)))
            {
                mcCollection.Add(undefined);
            }

            return mcCollection;
        }

        /// <summary>
        /// All mining locations share one report, which a generated script writes to a temporary
        /// file. Each fill location instead reads its own existing volume_bench_and_group_summary
        /// file. Both feed one dictionary through Add, so a key that comes from two reports throws
        /// ArgumentException.
        /// </summary>
        public static bool UpdateDetailDataFromLocationReports(Scenario scenario, LocationDataProvider provider, IScriptedTaskHost host)
        {
            // parse data for "Mining" locations from mining-location script (one script for all locations)
            Dictionary<string, SummaryData> allLocationData = new Dictionary<string, SummaryData>();

            using (TempFile miningLocationSummaryReportFilename = FileTools.GetTempCSV())
            {
                IEnumerable<LocationDefinition> miningLocations = provider.Items.Where(l => l.LocationType == LocationDefinition.LocationTypes.Mining);

                // The script runs only when at least one mining location exists; otherwise no
                // mining data is added.
                if (miningLocations.Any())
                {
                    // create mining location report files for schedule locations
                    host.Scripts.RunScript(CreateScript_CreateMiningLocationBenchAndGroupReport(scenario, miningLocations, miningLocationSummaryReportFilename.Filename));

                    // then parse the material report to create SummaryData for specified mining locations
                    IDictionary<string, SummaryData> reportLocationData = ReadMiningLocationBenchGroupReport(scenario.ScheduleDefinition, miningLocationSummaryReportFilename.Filename);

                    // and combine the results with the location output
                    foreach (KeyValuePair<string, SummaryData> row in reportLocationData)
                    {
                        // Keys from the script report are four-part (location, bench, group,
                        // class), while fill keys are three-part, so the two sets only collide if
                        // the key formats happen to coincide.
                        allLocationData.Add(row.Key, row.Value);
                    }
                }
            }

            // next the fill locations produce their own
            foreach (LocationDefinition fillLocation in provider.Items.Where(l => l.LocationType == LocationDefinition.LocationTypes.Fill))
            {
                // create the material report
                string fileName = string.Format("volume_bench_and_group_summary_{0}.csv", FileTools.MakeSafeFilename(fillLocation.Name));
                // The path is built here, not created; if the file is absent, the parser catches
                // FileNotFoundException and returns no data for this location.
                string reportLocation = SchedulingHelper.EnsureResultsPath(scenario, "Model", fileName);

                // then parse the material report to create SummaryData for the fill location
                IDictionary<string, SummaryData> reportLocationData = ReadFillLocationBenchGroupReport(fillLocation, scenario.ScheduleDefinition, reportLocation);

                // and combine the results with the location output
                foreach (KeyValuePair<string, SummaryData> row in reportLocationData)
                {
                    allLocationData.Add(row.Key, row.Value);
                }
            }

            // then populate the provider
            host.RunOnUI(() => provider.DataValues = RemoveZeroVolumes(allLocationData));

            // Always returns true. The provider is filled through host.RunOnUI, and a failed or
            // empty report simply contributes no rows.
            return true;
        }

        /// <summary>
        /// Copies only entries whose Volume is exactly non-zero, with no tolerance, into a
        /// case-insensitive dictionary. Keys that differ only by case collapse to the last one
        /// seen.
        /// </summary>
        private static IDictionary<string, SummaryData> RemoveZeroVolumes(IDictionary<string, SummaryData> data)
        {
            Dictionary<string, SummaryData> detail = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);

            foreach (string key in data.Keys)
            {
                SummaryData item = data[key];
                if (item.Volume != 0)
                {
                    detail[key] = item;
                }
            }

            return detail;
        }

        /// <summary>
        /// Uses the given headings, or every design heading when none are given. For each heading
        /// with a model, it copies the first three columns of every data row in
        /// results/Model/material_summary_&lt;safe name&gt;.csv, prefixed by the heading name.
        /// Returns false, writing nothing, if any such file is missing or any exception occurs.
        /// </summary>
        public static bool CreateHeadingsMaterialClassReport(Scenario scenario, IEnumerable<Heading> headings, string reportFilename)
        {
            string resultsDir = SchedulingHelper.EnsureResultsPath(scenario);
            string modelDir = Path.Combine(resultsDir, "Model");

            // A null heading list is treated like an empty one, which triggers the fallback below.
            Heading[] headingLocations = headings == null ? new Heading[0] : headings.ToArray();

            // check if the provider has any locations defined
            if (!headingLocations.Any())
            {
                headingLocations = scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings;
            }

            try
            {
                StringBuilder sb = new StringBuilder();
                // The spaces after the commas are harmless, because the parser trims each header
                // field before comparing.
                sb.AppendLine("LOCATION NAME, MATERIAL CLASS, PROPERTY, VALUE");
                
                foreach (Heading head in headingLocations.Where(h => h.InitialParameters.Model != null))
                {
                    string material_attributes_filename = Path.Combine(modelDir, string.Format("material_summary_{0}.csv", FileTools.MakeSafeFilename(head.Name)));
                    if (File.Exists(material_attributes_filename))
                    {
                        // read the material attributes into a data table
                        string[][] material_attributes_file = CSVTools.LoadCSVAsArray(material_attributes_filename, Encoding.UTF8);

                        // Starts at 1 to skip each source file's header row; rows with fewer than
                        // three values are dropped.
                        for (int i = 1; i < material_attributes_file.Length; i++)
                        {
                            string[] values = material_attributes_file[i];
                            if (values.Length >= 3)
                            {
                                // For example, heading "H1" with source row MIN,Mass,1000.1
                                // becomes "H1, MIN, Mass, 1000.1".
                                sb.AppendLine(string.Format("{0}, {1}, {2}, {3}", head.Name, values[0], values[1], values[2]));
                            }
                        }
                    }
                    else
                    {
                        // Leaving on the first missing file discards rows already gathered for
                        // earlier headings, and no report file is written.
                        return false;
                    }
                }

                File.WriteAllText(reportFilename, sb.ToString());
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the text of a named script function and does not run it. The script is given the
        /// output report path, the location names joined by semicolons, the trash and results
        /// folders, and the working directory. UpdateDetailDataFromLocationReports runs the script
        /// and reads its output with the seven-column map.
        /// </summary>
        public static string CreateScript_CreateMiningLocationBenchAndGroupReport(Scenario scenario, IEnumerable<LocationDefinition> locations, string materialReportFilename)
        {
            FunctionScriptBuilder sb = null;

            // create a semicolon seperate list of locations
            string locationNames = string.Join(";", locations.Select(l => l.Name).ToArray());

            sb = new FunctionScriptBuilder("Create Mining Location Bench And Group Material Class Report");

            sb.SetFileParameter("MiningLocationMaterialsReportFilename", materialReportFilename);
            sb.SetFileParameter("MiningLocationNames", locationNames);

            // EnsureTrashPath supplies the folder used for both LegacyParametersFolder and
            // TrashFolder.
            string trashDir = SchedulingHelper.EnsureTrashPath(scenario);
            string resultsDir = SchedulingHelper.EnsureResultsPath(scenario);

            sb.WorkingDirectory = scenario.WorkingDirectory;
            sb.SetFileParameter("LegacyParametersFolder", trashDir);    // temp
            sb.SetFileParameter("TrashFolder", trashDir);
            sb.SetFileParameter("ResultsFolder", resultsDir);

            return sb.Script;
        }

        /// <summary>
        /// Parses a three-column fill report. The location name comes from the LocationDefinition
        /// rather than the file, and every row sets only Volume, since the property name is fixed.
        /// </summary>
        private static IDictionary<string, SummaryData> ReadFillLocationBenchGroupReport(LocationDefinition location, ScheduleDefinition schedule, string reportFilename)
        {
            // define field name to index map
            Dictionary<int, string> fieldIndexToNameMap = new Dictionary<int, string>();

            fieldIndexToNameMap[0] = "BENCH";
            fieldIndexToNameMap[1] = "GROUP";
            fieldIndexToNameMap[2] = "VOLUME";

            // define resolver
            Func<MaterialSummaryFileParser.ParsedLine, bool> resolver =
                m =>
                {
                    string locationName = location.Name;
                    string bench = m.FieldNameToValueMap["BENCH"];
                    string group = m.FieldNameToValueMap["GROUP"];

                    // The key has no material class, so all of a bench/group's fill volume lands
                    // in one entry.
                    m.GroupingKey = SummaryDataProvider.GetGroupingKey(locationName, bench, group);
                    m.PropertyName = "VOLUME";
                    m.PropertyValue = m.FieldNameToValueMap["VOLUME"];

                    return true;
                };

            var parser = new MaterialSummaryFileParser(schedule, reportFilename, fieldIndexToNameMap);
            return parser.ParseReport(resolver);
        }

         /// <summary>
         /// Parses the seven-column mining report. DATE is checked in the header but left out of
         /// the key, so rows for several dates with the same location, bench, group and class feed
         /// one entry; Mass, Volume and Length are assigned there, not summed.
         /// </summary>
         private static IDictionary<string, SummaryData> ReadMiningLocationBenchGroupReport(ScheduleDefinition schedule, string materialReportFilename)
        {
            // define field name to index map
            Dictionary<int, string> fieldIndexToNameMap = new Dictionary<int, string>();
            fieldIndexToNameMap[0] = "LOCATION NAME";
            fieldIndexToNameMap[1] = "DATE";
            fieldIndexToNameMap[2] = "BENCH";
            fieldIndexToNameMap[3] = "GROUP";
            fieldIndexToNameMap[4] = "MATERIAL CLASS";
            fieldIndexToNameMap[5] = "PROPERTY";
            fieldIndexToNameMap[6] = "VALUE";

            // define resolver
            Func<MaterialSummaryFileParser.ParsedLine, bool> resolver =
                m =>
                {
                    string locationName = m.FieldNameToValueMap["LOCATION NAME"];
                    string bench = m.FieldNameToValueMap["BENCH"];
                    string group = m.FieldNameToValueMap["GROUP"];
                    string materialClassName = m.FieldNameToValueMap["MATERIAL CLASS"];

                    m.GroupingKey = SummaryDataProvider.GetGroupingKey(locationName, bench, group, materialClassName);
                    m.PropertyName = m.FieldNameToValueMap["PROPERTY"];
                    m.PropertyValue = m.FieldNameToValueMap["VALUE"];

                    return true;
                };

            // read and return
            var parser = new MaterialSummaryFileParser(schedule, materialReportFilename, fieldIndexToNameMap);
            return parser.ParseReport(resolver);
        }

        /// <summary>
        /// Does nothing when the scenario or series is null. Default clears the colour. Each other
        /// scheme takes the colour of the single item matched by the series filter, but only when
        /// that filter is a SpecificItemFilter matching exactly one item; otherwise the colour is
        /// black. Scheme values not listed leave the colour unchanged.
        /// </summary>
        public static void AssignSeriesColourScheme(Scenario scenario, SeriesDefinition series, Model.Charting.ChartDefinition.SeriesColourAssignmentScheme scheme)
        {
            if (scenario != null && series != null)
            {
                switch (scheme)
                {
                    case Model.Charting.ChartDefinition.SeriesColourAssignmentScheme.Default:
                        series.Colour = null;
                        break;
                    case Model.Charting.ChartDefinition.SeriesColourAssignmentScheme.Location:
                        bool allowColourAssignment = series.ProductionStockpileAndFillLocations is SpecificItemFilter;
                        IEnumerable<IMaterialHolder> locations = FilterHelper.Filter(scenario.ScheduleDefinition.MaterialHolders, series.ProductionStockpileAndFillLocations);
                        series.Colour = allowColourAssignment && locations.Count() == 1 ? locations.First().ImageColor : (Color?)Color.Black;
                        break;
                    case Model.Charting.ChartDefinition.SeriesColourAssignmentScheme.Material:
                        allowColourAssignment = series.Materials is SpecificItemFilter;
                        IEnumerable<MaterialClassDefinition> materialClasses = FilterHelper.Filter(scenario.ScheduleDefinition.MaterialClasses, series.Materials);
                        series.Colour = allowColourAssignment && materialClasses.Count() == 1 ? materialClasses.First().Color : (Color?)Color.Black;
                        break;
                    case Model.Charting.ChartDefinition.SeriesColourAssignmentScheme.Resource:
                        allowColourAssignment = series.Resources is SpecificItemFilter;
                        // The array keeps Count and First from running the filter twice.
                        IEnumerable<MiningResource> resources = FilterHelper.Filter(scenario.ScheduleDefinition.MiningResourcesWithActuals, series.Resources).ToArray();
                        series.Colour = allowColourAssignment && resources.Count() == 1 ? resources.First().ImageColor : (Color?)Color.Black;
                        break;
                }
            }
        }

        /// <summary>
        /// Moves each channel halfway towards 255 and keeps alpha. For example, R=0, G=100, B=50
        /// gives (255+0)/2=127, (255+100)/2=177 and (255+50)/2=152.
        /// </summary>
        public static Color GetHighlightColour(Color colour)
        {
            return Color.FromArgb(colour.A, (255 + colour.R) / 2, (255 + colour.G) / 2, (255 + colour.B) / 2);
        }

        public static Color GetTargetSeriesColour(Color colour)
        {
            // Opaque; halves each channel and adds 127 to red. For example, R=200, G=100, B=50
            // gives 227, 50 and 25; red can reach at most 254.
            return Color.FromArgb(255, colour.R / 2 + 127, colour.G / 2, colour.B / 2);
        }
    }

    /// <summary>
    /// Reads one CSV report whose columns are named by an index-to-name map. The resolver passed to
    /// ParseReport decides how each row becomes a key and a property.
    /// </summary>
    internal class MaterialSummaryFileParser
    {
        public MaterialSummaryFileParser(ScheduleDefinition schedule, string reportFilename, Dictionary<int, string> fieldIndexToNameMap)
        {
            this.schedule = schedule;
            this.reportFilename = reportFilename;
            this.fieldIndexToNameMap = fieldIndexToNameMap;
        }

        /// <summary>
        /// Reads the whole file and checks the header. It then maps each row's fields by name, lets
        /// the resolver set the key, property and value, and stores the parsed number on that key's
        /// SummaryData. A missing file or an IO error yields an empty result, and padding runs in
        /// every case.
        /// </summary>
        public IDictionary<string, SummaryData> ParseReport(Func<ParsedLine, bool> resolverFunc)
        {
            var result = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
            var groupingKeyList = new List<string>();

            try
            {
                string[] fileLines = File.ReadAllLines(reportFilename, Encoding.UTF8);

                // check the header row to verify that it is the format we expect
                string[] fields = fileLines[0].Split(',');
                int fieldCounter = 0;
                bool verified = fields.Length > 0;
                // Keys are looked up by the counter, so the map must hold every index from 0 to
                // Count-1; header columns beyond the map are ignored.
                while (verified && fieldCounter < fieldIndexToNameMap.Count())
                {
                    verified &= fields[fieldCounter].Trim() == fieldIndexToNameMap[fieldCounter];
                    fieldCounter++;
                }

                // A header that does not match leaves the result empty, without any exception.
                if (verified)
                {
                    // next iterate through the file looking for ReportLocation data
                    for (int lineNumber = 1; lineNumber < fileLines.Length; lineNumber++)
                    {
                        fields = fileLines[lineNumber].Split(',');

                        // stop reading the file when there is no location to file row match
                        if (fields.Length == 0 || fields[0].Trim() == string.Empty)
                        {
                            // The first row with an empty first column ends parsing, and any rows
                            // after it are ignored.
                            break;
                        }

                        Dictionary<string, string> fieldNameToValueMap = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                        foreach (int i in fieldIndexToNameMap.Keys)
                        {
                            string fieldName = fieldIndexToNameMap[i];
                            // Values are trimmed, and columns not named in the map are never read.
                            fieldNameToValueMap[fieldName] = fields[i].Trim();
                        }

                        ParsedLine parsedLine = new ParsedLine() { FieldNameToValueMap = fieldNameToValueMap };

                        // resolve the index, property name and property value
                        if (resolverFunc(parsedLine))
                        {
                            // get the data
                            if (!result.ContainsKey(parsedLine.GroupingKey))
                            {
                                // The result dictionary ignores case, so keys such as "Pit1" and
                                // "PIT1" share one entry.
                                result[parsedLine.GroupingKey] = new SummaryData();
                            }
                            SummaryData data = result[parsedLine.GroupingKey];

                            // then set the property
                            decimal decValue = 0;
                            double dblValue = 0;

                            // Tries decimal first (sign, decimal point, thousands separators),
                            // then double, which also accepts exponents; "1.5E3" fails the first
                            // test and becomes 1500. An unparsable value sets nothing, but the key
                            // is still recorded.
                            if (decimal.TryParse(parsedLine.PropertyValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue))
                            {
                                SetValueByName(data, parsedLine.PropertyName, (double)decValue);
                            }
                            else if (double.TryParse(parsedLine.PropertyValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dblValue))
                            {
                                SetValueByName(data, parsedLine.PropertyName, dblValue);
                            }

                            // track the keys so we can fill in missing elements (as ZEROs) later on.
                            groupingKeyList.Add(parsedLine.GroupingKey); 
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // file was missing - so don't bother with any results
                result = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
            }
            catch (IOException)
            {
                // file IO error - so don't bother with any results
                result = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
            }

            // now pad out the data
            PadOutMissingTotals(groupingKeyList.Distinct(), result);

            // After a caught file error, this is a new empty dictionary, plus any padding entries.
            return result;
        }

        /// <summary>
        /// "mass", "volume" and "length" match in any case. Other names are tried against material
        /// quality definitions first, then user-defined parameters, and names found in neither are
        /// ignored.
        /// </summary>
        private void SetValueByName(SummaryData data, string name, double value)
        {
            if (string.Equals(name, "mass", StringComparison.InvariantCultureIgnoreCase))
            {
                data.Mass = value;
            }
            else if (string.Equals(name, "volume", StringComparison.InvariantCultureIgnoreCase))
            {
                data.Volume = value;
            }
            else if (string.Equals(name, "length", StringComparison.InvariantCultureIgnoreCase))
            {
                data.Length = value;
            }
            else if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(name))
            {
                IGenericValue quality = (IGenericValue)schedule.MaterialQualityDefinitionsLookup[name];
                data.SetQuantity(quality, value);
            }
            else if (schedule.UserDefinedParametersLookup.ContainsKey(name))
            {
                IGenericValue quality = (IGenericValue)schedule.UserDefinedParametersLookup[name];
                data.SetQuantity(quality, value);
            }
        }

        /// <summary>
        /// Builds a template with every named material quality at 0 and every named numeric user
        /// parameter at its background number. It then adds an entry from that template for each
        /// non-empty key missing from totals, leaving existing entries untouched.
        /// </summary>
        private void PadOutMissingTotals(IEnumerable<string> groupingKeys, IDictionary<string, SummaryData> totals)
        {
            // populate data quality and user defined parameters summary data that is zero so that reports pad them out
            SummaryData zeroSummary = new SummaryData();

            // add MQT's to the zero output
            foreach (var mqt in schedule.MaterialQualityDefinitions.Where(q => !string.IsNullOrEmpty(q.Name)))
            {
                zeroSummary.SetQuantity(mqt, 0.0);
            }

            // add UDP's to the zero output
            foreach (var udp in schedule.UserDefinedParameters.Where(u => !string.IsNullOrEmpty(u.Name) && u.Type == UserDefinedParameterType.Numeric))
            {
                zeroSummary.SetQuantity(udp, (double)udp.BackgroundNumber);
            }

            // iterate over the grouping keys, padding missing keys with zero
            foreach (string key in groupingKeys.Where(k => !string.IsNullOrEmpty(k)))
            {
                if (!totals.ContainsKey(key))
                {
                    totals[key] = new SummaryData(zeroSummary);
                }
            }
        }

        /// <summary>
        /// The parser fills FieldNameToValueMap; the resolver must set the other three, and
        /// GroupingKey is then used as the dictionary key.
        /// </summary>
        public class ParsedLine
        {
            public Dictionary<string, string> FieldNameToValueMap { get; set; }
            public string GroupingKey { get; set; }
            public string PropertyName { get; set; }
            public string PropertyValue { get; set; }
        }

        #region Private Members
        /// <summary>
        /// Supplies the quality and user-parameter lookups used by SetValueByName and
        /// PadOutMissingTotals.
        /// </summary>
        private ScheduleDefinition schedule;
        private string reportFilename;
        /// <summary>
        /// Gives the expected header name for each column index; it serves for both the header
        /// check and row mapping.
        /// </summary>
        private Dictionary<int, string> fieldIndexToNameMap;
        #endregion
    }
}
