/*
 * Builds CSV custom reports from a scenario's schedule results. Go walks the active report
 * definitions and sends each one, by its type, to a builder. Each builder makes a grouping of row
 * keys and gets output options from GetReportOptions. It passes both to a
 * CustomReportDataGenerator and writes the result through a CSV writer. The haulage and
 * mining-area providers are shared by every report this instance writes. They are built at most
 * once, on first use, through Lazy. Bench reports write all their code groups into a single file,
 * and only the first section gets titles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Outputs.CustomReports;
using MineSched.Maths;
using MineSched.Model;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// Holds one scenario and its output settings, and writes every active custom report it
    /// defines; create it and call Go.
    /// </summary>
    public class CustomReportsOutput
    {
        private readonly Scenario scenario;
        private readonly CustomReportsOutputParams outputParams;
        /// <summary>
        /// Passed unevaluated to every data generator, so the provider is built only if some report
        /// reads Value, and is then reused by later reports.
        /// </summary>
        private Lazy<HaulageProvider> haulageProvider;
        private Lazy<MiningAreaProvider> miningAreaProvider;

        public CustomReportsOutput(CustomReportsOutputParams outputParams, Scenario scenario)
        {
            this.scenario = scenario;
            this.outputParams = outputParams;
            // Both providers get a NoProgressFeedback, so building them reports no progress.
            haulageProvider = new Lazy<HaulageProvider>(() => new HaulageProvider(scenario, new NoProgressFeedback()));
            miningAreaProvider = new Lazy<MiningAreaProvider>(() => new MiningAreaProvider(scenario, new NoProgressFeedback()));
        }

        public CustomReportsOutputParams OutputParams
        {
            get { return outputParams; }
        }

        /// <summary>
        /// Reports are written one at a time in definition order, each to its own CSV file.
        /// </summary>
        public void Go()
        {
            foreach (var report in scenario.ScheduleDefinition.CustomReports)
            {
                // Inactive definitions are skipped without logging anything.
                if (!report.Active)
                {
                    continue;
                }
                try
                {
                    switch (report.ReportType)
                    {
                        case CustomReportType.Summary:
                            CreateSummaryReport(report);
                            break;
                        case CustomReportType.Location:
                            CreateLocationReport(report);
                            break;
                        case CustomReportType.Detailed:
                            CreateDetailedReport(report);
                            break;
                        case CustomReportType.Bench:
                            CreateBenchReport(report);
                            break;
                        default:
                            // This exception is caught by the general handler below, so an unknown
                            // type is only logged and the remaining reports are still written.
                            throw new InvalidOperationException("Cannot create report of unrecognized type:" + report.ReportType);
                    }
                }
                catch (UserHandleableException)
                {
                    // User-handleable errors are rethrown, which stops the loop, so reports after
                    // the failing one are not written.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with the report name and message, and the loop
                    // goes on to the next report.
                    MSLog.Error("Custom Reports", string.Format("Unable to create custom report \"{0}\".", report.Name), ex.Message);
                }
            }
        }

        /// <summary>
        /// Keys rows by Period alone, using every period in the period table.
        /// </summary>
        private void CreateSummaryReport(CustomReportDefinition report)
        {
            var periodColumnFormat = SummaryReportGrouping.PeriodColumnFormatOption.TitleOnOneLine;
            // Two-line period titles are used only when periods run across columns and the report
            // asks for more than one title line; otherwise titles stay on one line.
            if (report.DisplayPeriodOrder == CustomReportPeriodOrder.Column && report.TitleLineCount > 1)
            {
                periodColumnFormat = SummaryReportGrouping.PeriodColumnFormatOption.TitleOnTwoLines;
            }
            var grouping = new SummaryReportGrouping(scenario.ResultsReader.PeriodTable.Periods, periodColumnFormat);
            var reportOptions = GetReportOptions(report);

            var dataGenerator = new CustomReportDataGenerator<Period>(
                                                report, reportOptions, scenario, grouping, haulageProvider, miningAreaProvider);

            var reportData = dataGenerator.Convert(report.CodeGroups);

            WriteReport(report, reportData, reportOptions);
        }

        /// <summary>
        /// Keys rows by (period, location) pairs, taken over mining locations, processes and
        /// visible stockpiles.
        /// </summary>
        private void CreateLocationReport(CustomReportDefinition report)
        {
            var results = scenario.ResultsReader;

            List<Location> locations = new List<Location>();
            locations.AddRange(results.LocationTable.MiningLocations);
            locations.AddRange(results.LocationTable.Processes);
            // Hidden stockpiles never appear in a location report.
            locations.AddRange(results.LocationTable.Stockpiles.Where(s => !s.Hidden));
            
            // Pairs every period with every location accepted by the first code group's filters.
            // Development locations use the development filter, and all other locations use the
            // production, stockpile and fill filter. With 3 periods and 2 accepted locations this
            // gives 6 keys, grouped period by period. If CodeGroups is null, no location passes
            // and the key sequence is empty.
            var locs = results.PeriodTable.Periods.SelectMany(
                                p => locations.Where(l => 
                                        report.CodeGroups != null 
                                    && (!(l is DevelopmentLocation) && report.CodeGroups[0].GlobalProductionStockpileAndFillLocationFilter.AcceptItem(l.Name) 
                                     || (l is DevelopmentLocation) && report.CodeGroups[0].GlobalDevelopmentLocationFilter.AcceptItem(l.Name))),
                                (p, l) => Tuple.Create(p, l));

            var grouping = new LocationReportGrouping(locs);
            var reportOptions = GetReportOptions(report);

            var dataGenerator = new CustomReportDataGenerator<Tuple<Period, Location>>(
                                    report, reportOptions, scenario, grouping, haulageProvider, miningAreaProvider);
             
            var reportData = dataGenerator.Convert(report.CodeGroups);

            WriteReport(report, reportData, reportOptions);
        }

        /// <summary>
        /// Keys rows by (period, location, block group, elevation), taken from material movements
        /// and ancillary work in GetLocationsAndGroups.
        /// </summary>
        private void CreateDetailedReport(CustomReportDefinition report)
        {
            var periodLocationGroupKeys = GetLocationsAndGroups(scenario.ResultsReader);
            var grouping = new DetailedReportGrouping(periodLocationGroupKeys);
            var reportOptions = GetReportOptions(report);

            var dataGenerator = new CustomReportDataGenerator<Tuple<Period, Location, string, double>>(
                                    report, reportOptions, scenario, grouping, haulageProvider, miningAreaProvider);
            var reportData = dataGenerator.Convert(report.CodeGroups);

            WriteReport(report, reportData, reportOptions);
        }

        /// <summary>
        /// Shared writer for the summary, location and detailed reports; the bench report writes
        /// its own file.
        /// </summary>
        private void WriteReport<TKey>(CustomReportDefinition report, ReportData<TKey> reportData, CustomReportOutputParams reportOptions)
        {
            // The report's CSV filename is resolved through the output parameters, and the file is
            // opened for overwrite, not append.
            string fullFilename = outputParams.EnsureReportFilePath(report.CSVFilename.Value);
            // The log block is disposed before the writer, so the file is flushed and closed after
            // the logged block ends.
            using (TextWriter writer = new StreamWriter(fullFilename))
            using (MSLog.Block("Writing CSV for {0} to {1}", report.Name, fullFilename))
            {
                CSVWriter<TKey> csvWriter = new CSVWriter<TKey>(writer, reportData, reportOptions);
                csvWriter.Write();
            }
        }

        /// <summary>
        /// Writes one CSV section per code group into a single file. Every group has its own
        /// grouping, filter and writer, and all of them share the StreamWriter.
        /// </summary>
        private void CreateBenchReport(CustomReportDefinition report)
        {
            var results = scenario.ResultsReader;
            string fullFilename = outputParams.EnsureReportFilePath(report.CSVFilename.Value);

            using (MSLog.Block("Writing CSV for {0} to {1}", report.Name, fullFilename))
            {
                // Cleared after the first section, so only the first section carries the report
                // title lines.
                bool includeReportTitles = true;
                using (StreamWriter sw = new StreamWriter(fullFilename))
                {
                    // Groupings for all code groups are built before any writing, because the
                    // level count below has to cover every group.
                    var gLocations = new List<KeyValuePair<CustomReportCodeGroup, BenchReportGrouping>>();
                    foreach (var group in report.CodeGroups)
                    {
                        // Only the first column's location filter chooses the production and fill
                        // locations for the group.
                        var locationFilter = group.Columns[0].ProductionStockpileAndFillLocationFilter;
                        var pLocLookup = new HashSet<SpatialLocation>(results.LocationTable.ProductionLocations.Where(l => locationFilter.AcceptItem(l.Name)));
                        var fLocLookup = new HashSet<SpatialLocation>(results.LocationTable.FillLocations.Where(l => locationFilter.AcceptItem(l.Name)));
                        var miningKeys = GetBenchMiningKeys(results, pLocLookup);
                        var fillKeys = GetBenchFillKeys(results, fLocLookup);
                        var benchKeys = new List<Tuple<Period, Location, string, double, MaterialClass>>();
                        benchKeys.AddRange(miningKeys);
                        benchKeys.AddRange(fillKeys);
                        gLocations.Add(new KeyValuePair<CustomReportCodeGroup, BenchReportGrouping>(group, new BenchReportGrouping(benchKeys, group)));
                    }

                    // Takes the largest number of included grouping levels over all groups. For
                    // example, groups with 2 and 3 included levels give 3. Every section writer
                    // gets this value.
                    var maxLevels = gLocations.Select(p => p.Key).Max(cg => cg.GroupingInfo.Count(i => i.Include));

                    foreach (var gl in gLocations)
                    {
                        var group = gl.Key;
                        var grouping = gl.Value;
                        // As with locations, the material filter comes from the group's first
                        // column.
                        var materialFilter = group.Columns[0].Materials;
                        bool stripEmptyRows = group.StripEmptyRows;
                        // The filter delegate captures this group's grouping, material filter and
                        // strip setting. The writer calls it with the generated report data to
                        // choose which rows to emit.
                        var filter = new ReportKeyFilter<Tuple<Period, Location, string, double, MaterialClass>>(r => FilterReportRowsByMaterial(grouping, r, materialFilter, stripEmptyRows));
                        var reportOptions = GetReportOptions(report, includeReportTitles);
                        includeReportTitles = false;
                        var keyTransformer = grouping.KeyTransformer;

                        var dataGenerator = new CustomReportDataGenerator<Tuple<Period, Location, string, double, MaterialClass>>(report, reportOptions, scenario, grouping, haulageProvider, miningAreaProvider, keyTransformer);
                        // The generator converts only the current group, so each section holds the
                        // data for one group.
                        var reportData = dataGenerator.Convert(new [] {group});
                        // The writer gets a key transformer that ignores periods, next to the
                        // filter. The generator got the period-aware transformer.
                        var keyTransformerIgnorePeriods = grouping.KeyTransformerIgnorePeriods;
                        var csvWriter = new BenchCSVWriter<Tuple<Period, Location, string, double, MaterialClass>>(sw, reportData, reportOptions, 
                                                keyTransformerIgnorePeriods, filter);
                        csvWriter.Write(maxLevels);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a report definition and the shared output parameters into writer options.
        /// includeReportTitles is false only for bench sections after the first.
        /// </summary>
        private CustomReportOutputParams GetReportOptions(CustomReportDefinition report, bool includeReportTitles = true)
        {
            // Period order Row gives horizontal titles, and any other order gives vertical titles.
            // The final flag is true only for Summary and Bench reports.
            var reportOptions = new CustomReportOutputParams(
                includeReportTitles,
                outputParams.Description,
                outputParams.Line2,
                outputParams.DateFormat,
                report.ComputeTotals,
                report.DisplayPeriodOrder == CustomReportPeriodOrder.Row ? CSVOrientation.TitlesHorizontal : CSVOrientation.TitlesVertical,
                report.CSVOptions.TitleLine,
                report.CSVOptions.DateLine,
                report.CSVOptions.StartLine,
                report.CSVOptions.GapAfterDate,
                report.CSVOptions.GapAfterTitle,
                report.CSVOptions.GapBeforeTotal,
                report.ReportType == CustomReportType.Summary || report.ReportType == CustomReportType.Bench);
            return reportOptions;
        }

        /// <summary>
        /// Builds the distinct detailed-report keys (period, location, block group, block Z
        /// centre). It returns them as an array sorted for output.
        /// </summary>
        private static IEnumerable<Tuple<Period, Location, string, double>> GetLocationsAndGroups(IScheduleResultsReader results)
        {
            // Tuples compare by value, so the set keeps one key per combination, however many
            // movements or work events produce it.
            var data = new HashSet<Tuple<Period, Location, string, double>>();

            Tuple<Period, Location, string, double> key;

            foreach (var mov in results.MaterialMovementTable.MaterialMovement)
            {
                // A spatial source with a block adds a key only when the movement's volume is
                // above zero. A fill destination with a block, checked next, adds a key whatever
                // the volume.
                if (mov.SourceLocation is SpatialLocation && mov.SourceBlock != null)
                {
                    if (mov.TotalVolume.IsAboveZero)
                    {
                        key = Tuple.Create(mov.Period, mov.SourceLocation, mov.SourceBlock.Group, mov.SourceBlock.ZCentre);
                        data.Add(key);
                    }
                }
                if (mov.DestinationLocation is FillLocation && mov.DestinationBlock != null)
                {
                    key = Tuple.Create(mov.Period, mov.DestinationLocation, mov.DestinationBlock.Group, mov.DestinationBlock.ZCentre);
                    data.Add(key);
                }
            }

            // also add locations with work
            var locationsLookup = new Dictionary<Tuple<Location, string>, BlockSubset>();
            // Maps (containing location, LegacyName) to a block subset. If two subsets share a
            // key, the later one replaces the earlier. The lookup only tests existence below.
            foreach (var blockSubset in results.LocationTable.BlockSubsets)
            {
                locationsLookup[Tuple.Create(blockSubset.ContainingLocation, blockSubset.LegacyName)] = blockSubset;
            }
            
            // Group-level ancillary work adds a key only when a block subset exists for that
            // location and group name. The elevation is 0.0, since no block gives a Z centre.
            foreach (var revent in results.ActivityTable.GroupAncillaryActivityWork)
            {
                var ws = Tuple.Create((Location)revent.Location, revent.Group);
                if (locationsLookup.ContainsKey(ws))
                {
                    var key2 = Tuple.Create(revent.Period, (Location)revent.Location, revent.Group, 0.0);
                    data.Add(key2);
                }
            }

            // Location-level ancillary work is matched to the subset named "1" for its location,
            // and its key uses that group name with elevation 0.0.
            foreach (var revent in results.ActivityTable.LocationAncillaryActivityWork)
            {
                var ws = Tuple.Create((Location)revent.Location, "1");
                if (locationsLookup.ContainsKey(ws))
                {
                    var key2 = Tuple.Create(revent.Period, (Location)revent.Location, "1", 0.0);
                    data.Add(key2);
                }
            }

            // Type list handed to the location comparer, paired with a selector that yields each
            // location's runtime type, or null for a null location.
            Type[] validLocationTypes = new[]
                                            {
                                                typeof (ProductionLocation),
                                                typeof (DevelopmentLocation),
                                                typeof (FillLocation),
                                                typeof (Stockpile),
                                                typeof (Process),
                                                typeof (Location)
                                            };
            var comp = new TypePriorityComparer<Location>(validLocationTypes, location =>
                                                                                  {
                                                                                      if (location == null)
                                                                                          return null;
                                                                                      return location.GetType();
                                                                                  });
            // Keys are ordered by period number, then by the type comparer, then by location name
            // and group name in natural case-insensitive order, then by elevation from highest to
            // lowest. ToArray runs the sort once.
            return
                data.OrderBy(i => i.Item1.Number).ThenBy(i => i.Item2, comp).ThenBy(i => i.Item2.Name, NaturalComparer.CurrentCultureIgnoreCase).
                     ThenBy(i => i.Item3, NaturalComparer.CurrentCultureIgnoreCase).ThenByDescending(i => i.Item4).ToArray();
        }

        /// <summary>
        /// Builds bench keys for mining blocks in the accepted production locations. Blocks are
        /// grouped by location, then group, then Z centre.
        /// </summary>
        private static IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetBenchMiningKeys(IScheduleResultsReader results, HashSet<SpatialLocation> locationsLookup)
        {
            var blocksGrouping =
                results.LocationTable.MiningBlocks.Where(b => locationsLookup.Contains(b.MiningLocation)).GroupBy(b => b.MiningLocation).Select(
                    (gLocation) => new
                                        {
                                            location = gLocation.Key,
                                            groups =
                                                gLocation.GroupBy(l => l.Group).Select(
                                                    gGroup => new
                                                                  {
                                                                      group = gGroup.Key,
                                                                      elevations =
                                                                          gGroup.GroupBy(g => g.ZCentre).Select(
                                                                              gElevation =>
                                                                              new {elevation = gElevation.Key, blocks = gElevation})
                                                                  })
                                        });
            // The cross product gives every period × location × group × elevation × every material
            // class, so rows exist even where nothing was mined. For example, 2 periods and one
            // location with groups A (elevations 100 and 90) and B (100) and 3 materials give 2 ×
            // 3 × 3 = 18 keys.
            var keys =
                from p in results.PeriodTable.Periods
                from location in blocksGrouping
                from gr in location.groups
                from elevation in gr.elevations
                from material in results.MaterialTable.MaterialClasses
                select Tuple.Create(p, (Location)location.location, gr.@group, elevation.elevation, material);

            // ToArray materialises the keys, so later enumerations do not rerun the grouping
            // queries.
            return keys.ToArray();
        }

        /// <summary>
        /// Same key construction as GetBenchMiningKeys, but over fill blocks in the accepted fill
        /// locations, grouped by their fill location.
        /// </summary>
        private static IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetBenchFillKeys(IScheduleResultsReader results, HashSet<SpatialLocation> locationsLookup)
        {
            var blocksGrouping =
                results.LocationTable.FillBlocks.Where(b => locationsLookup.Contains(b.FillLocation)).GroupBy(b => b.FillLocation).Select(
                    (gLocation) => new
                                       {
                                           location = gLocation.Key,
                                           groups =
                                               gLocation.GroupBy(l => l.Group).Select(
                                                   gGroup => new
                                                                 {
                                                                     group = gGroup.Key,
                                                                     elevations =
                                                                         gGroup.GroupBy(g => g.ZCentre).Select(
                                                                             gElevation =>
                                                                             new {elevation = gElevation.Key, blocks = gElevation})
                                                                 })
                                       });
            var keys =
                from p in results.PeriodTable.Periods
                from location in blocksGrouping
                from gr in location.groups
                from elevation in gr.elevations
                from material in results.MaterialTable.MaterialClasses
                select Tuple.Create(p, (Location)location.location, gr.@group, elevation.elevation, material);
            return keys.ToArray();
        }

        /// <summary>
        /// Decides which bench rows the writer emits. It pairs every grouping key with a flag
        /// telling whether any column has data for that key, and then filters by material and
        /// emptiness.
        /// </summary>
        private IEnumerable<KeyValuePair<Tuple<Period, Location, string, double, MaterialClass>, bool>> FilterReportRowsByMaterial(
            BenchReportGrouping grouping,
            ReportData<Tuple<Period, Location, string, double, MaterialClass>> report,
            ItemFilter materialFilter,
            bool stripEmptyRows)
        {
            // The set starts with the names of materials on the grouping keys that the filter
            // accepts. Names are compared case-insensitively.
            var includedMaterials = new HashSet<string>(grouping.AllGroupingKeys.Select(k => k.Item5.Name).Where(materialFilter.AcceptItem), StringComparer.InvariantCultureIgnoreCase);

            // Columns are split into numeric columns and all others, because the two kinds are
            // tested for data in different ways.
            var numericColumns = report.Columns.OfType<NumbersByKey<Tuple<Period, Location, string, double, MaterialClass>>>().ToArray();
            var otherColumns = report.Columns.Except(numericColumns).ToArray();

            // A numeric cell counts as data only when it has a value and that value is not within
            // the Smidgen.Within0005 tolerance of zero. Any other cell counts when its text is not
            // empty, with null treated as empty.
            var structuredData = from ent in
                                     (from ens in from key in grouping.AllGroupingKeys
                                                  select new {key = key, numericCells = numericColumns.Select(col => col.GetNumericValue(key))}
                                      select new {ens = ens, otherCells = otherColumns.Select(col => col.GetValue(ens.key))})
                                 select new {ent = ent, hasNumericData = ent.ens.numericCells.Any(c => c.HasValue && !Smidgen.Within0005.Equals(0m, c.Value))}
                                     into enu
                                     select
                                         new
                                             {
                                                 enu = enu,
                                                 hasOtherData = enu.ent.otherCells.Any(c => !string.IsNullOrEmpty((c ?? string.Empty).ToString()))
                                             };

            // Each key keeps its flag, which is true when a numeric or a non-numeric cell has
            // data. ToArray evaluates every cell once, so the checks below do not recompute it.
            var pairs =
                (from enu in structuredData select new KeyValuePair<Tuple<Period, Location, string, double, MaterialClass>, bool>(enu.enu.ent.ens.key, enu.enu.hasNumericData || enu.hasOtherData)
                ).ToArray();

            // remove records with undefined material if cell is empty for all periods
            var pair = pairs.Where(p => p.Key.Item5.Name.Equals("UNDEFINED", StringComparison.InvariantCultureIgnoreCase)).ToArray();
            // UNDEFINED is dropped when no key carries it or when every one of its keys lacks
            // data. A filter that accepts it cannot keep all-empty UNDEFINED rows, even with
            // stripEmptyRows false.
            if (pair.Length == 0 || !pair.Any(p => p.Value))
                includedMaterials.Remove("UNDEFINED");

            // Keeps keys whose material is still included. When stripEmptyRows is set, it also
            // drops keys whose flag is false.
            return
                pairs
                    .Where(pair2 => includedMaterials.Contains(pair2.Key.Item5.Name))
                    .Where(pair2 => !stripEmptyRows || pair2.Value).ToArray();
        }
    }
}
