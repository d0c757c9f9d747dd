/*
 * Builds the data for one custom report by turning each code group's columns into per-key column
 * objects, each bound to a grouped aggregator taken from one shared Aggregators instance. Each
 * column code is matched in a fixed order: measures, user calculations, activity types, text user
 * parameters, then built-in codes, then haulage codes. Any other non-empty code becomes an empty
 * titled column. Individually reported columns are repeated for each location that passes the
 * location filters. Locations are ordered production, process, stockpile, then the rest, and by
 * name within each kind. Aggregators are filled from the schedule results only after every column
 * exists, and nested providers resolve last mined blocks, activity date ranges and cached polygon
 * description attributes per key and location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Expression;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.PublishResults.CustomReports;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using DateRange = MineSched.Results.Types.ActivityTypes.ActivityDateRange;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Logic.Outputs.CustomReports
{
    internal partial class CustomReportDataGenerator<TKey>
    {
        /// <summary>
        /// A null keyTransformer is replaced by the default transformer before the aggregators are
        /// built. The results reader is taken once from the scenario and shared by the expression
        /// evaluator, the aggregators and the block fraction cache. User parameter values are
        /// wrapped in a Lazy, so they are built only when a text user parameter column first reads
        /// them.
        /// </summary>
        public CustomReportDataGenerator(CustomReportDefinition report, CustomReportOutputParams reportOutputOptions, Scenario scenario, 
            ICustomReportOutputGrouping<TKey> grouping, Lazy<HaulageProvider> haulageProvider, Lazy<MiningAreaProvider> miningAreaProvider, 
            IGroupKeyTransformer<TKey> keyTransformer = null)
        {
            keyTransformer = keyTransformer ?? DefaultGroupKeyTransformer<TKey>.Default;
            this.reportOutputOptions = reportOutputOptions;
            this.report = report;
            this.scenario = scenario;
            results = scenario.ResultsReader;
            this.grouping = grouping;
            evaluator = new ExpressionEvaluator(results.MaterialTable);
            aggregators = new Aggregators<TKey>(grouping, keyTransformer);
            this.blockFractions = new BlockFractionsCache(this.results);
            this.haulageProvider = haulageProvider;
            this.miningAreaProvider = miningAreaProvider;
            this.descriptionFieldsProvider = new PolygonDescriptionProvider(scenario);
            miningLocationUserParameterValues = new Lazy<MiningLocationUserParameterValues>(() => new MiningLocationUserParameterValues(results));
        }

        public ReportData<TKey> Convert(IEnumerable<CustomReportCodeGroup> codeGroups)
        {
            // Runs the whole conversion inside a log block named after the report.
            using (MSLog.Block("converting code groups for {0}", report.Name))
                return DoConvert(codeGroups);
        }

        private ReportData<TKey> DoConvert(IEnumerable<CustomReportCodeGroup> codeGroups)
        {
            var reportData = new ReportData<TKey>();

            // Only visible grouping columns are added to the output.
            reportData.GroupColumns.AddRange(grouping.GetGroupColumns().Where(g => g.Visible));

            // The ordering is deferred LINQ, so it is re-enumerated for each individually reported
            // code group rather than computed once.
            var locations = results.LocationTable.Locations.OrderBy(ColumnOrder).ThenBy(l => l.Name);

            foreach (var codeGroup in codeGroups)
            {
                // Occurrence reports use only the first column of a code group, while other report
                // types use every column.
                var columns = codeGroup.Report.ReportType == CustomReportType.OccurrenceColumn
                    ? new[] { codeGroup.Columns[0] }
                    : codeGroup.Columns.ToArray();

                // Individual reporting yields one column per location and column pair, in
                // location-major order. For example, two accepted locations and three columns give
                // six columns, with the first location's three columns first.
                if (codeGroup.ReportIndividually)
                {
                    foreach (var location in locations)
                    {
                        foreach (var column in columns)
                        {
                            // Columns whose code is null or empty produce no output column.
                            if (string.IsNullOrEmpty(column.Code)) continue;

                            // Hidden stockpiles never get individual columns.
                            if (location is Stockpile && ((Stockpile)location).Hidden) continue;

                            bool isDevelopmentLocation = location is DevelopmentLocation;

                            // Production, stockpile and fill locations must pass both the code
                            // group's global filter and the column's own filter on the location
                            // name.
                            if (!isDevelopmentLocation)
                            {
                                if (codeGroup.GlobalProductionStockpileAndFillLocationFilter.AcceptItem(location.Name)
                                    && column.ProductionStockpileAndFillLocationFilter.AcceptItem(location.Name))
                                    reportData.Columns.Add(ConvertColumn(codeGroup, column, location));
                            }
                            if (isDevelopmentLocation)
                            {
                                // Development locations are checked against the separate
                                // development location filters instead, again requiring both the
                                // group and the column filter to accept.
                                if (codeGroup.GlobalDevelopmentLocationFilter.AcceptItem(location.Name) &&
                                    column.DevelopmentLocationFilter.AcceptItem(location.Name))
                                    reportData.Columns.Add(ConvertColumn(codeGroup, column, location));
                            }
                        }
                    }
                }
                else
                {
                    foreach (var column in columns)
                    {
                        if (string.IsNullOrEmpty(column.Code)) continue;
                        // A null location means the column is aggregated over all locations rather
                        // than one.
                        reportData.Columns.Add(ConvertColumn(codeGroup, column, null));
                    }
                }
            }

            // Every column has already asked the shared aggregators for its aggregator, so one
            // read from the results fills them all before the data is returned.
            aggregators.ReadValuesFromResults(results);

            return reportData;
        }

        /// <summary>
        /// Resolves a column code to a column object, and the order of checks decides the outcome.
        /// All four name lookups run first, and the first non-null one wins, so a measure named
        /// like a built-in code, such as "AREA", is reported as a measure. Built-in codes are
        /// compared through NameIsOneOf, the two prefix codes with StartsWith, and anything left
        /// that is not empty becomes a NoData column.
        /// </summary>
        private DataByKey<TKey> ConvertColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Location location)
        {
            var measure = ToMeasure(column.Code);
            var textUserParameter = ToTextUserParameter(column.Code);
            var userCalc = ToUserCalc(column.Code);
            var activity = ToActivity(column.Code);

            if (measure != null)
                return ConvertSimpleQualityColumn(codeGroup, column, measure, location);
            if (userCalc != null)
                return ConvertUserCalcColumn(codeGroup, column, userCalc, location);
            if (activity != null)
                return ConvertActivityColumn(codeGroup, column, activity, location);
            if (textUserParameter != null)
            {
                return ConvertTextUserParameterColumn(codeGroup, column, textUserParameter, location);
            }

            // POINT reports the number of the last block mined for the key.
            if (NameIsOneOf(column.Code, "POINT"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => b.Number,
                    location);

            // LOCATION gives the grouping's location name for the key, or an empty string when the
            // key has no location.
            if (column.Code == "LOCATION")
                return ConvertPeriodColumn(column, p => grouping.GetLocation(p) != null ? grouping.GetLocation(p).Name : String.Empty, location);

            // FRACTION is the total fraction of the last mined block in the key's period and that
            // block's mining location.
            if (NameIsOneOf(column.Code, "FRACTION"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => blockFractions.GetTotalBlockFraction(grouping.GetPeriod(p), b.MiningLocation, b),
                    location);

            // Polygon-like codes prefer the grouping's polygon for the key and fall back to the
            // block subset's legacy name.
            if (NameIsOneOf(column.Code, "POLYGON", "OBJECT", "SOLID", "GROUP", "STRING"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => grouping.GetPolygon(p) ?? b.Subset.LegacyName,
                    location);

            // Coordinates are formatted to three decimals, so a centre of 1234.5 becomes
            // "1234.500".
            if (NameIsOneOf(column.Code, "X"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => b.XCentre.ToString("0.000"),
                    location);

            if (NameIsOneOf(column.Code, "Y"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => b.YCentre.ToString("0.000"),
                    location);

            // Z prefers the grouping's bench value for the key and uses the block's formatted Z
            // centre only when there is no bench.
            if (NameIsOneOf(column.Code, "Z"))
                return ConvertLastBlockColumn(codeGroup, column,
                    (p, b) => grouping.GetBench(p) != null ? grouping.GetBench(p) : (object)b.ZCentre.ToString("0.000"),
                    location);

            // Start date is the earliest start among the key's activity ranges. With null or no
            // ranges, it falls back to the end date of the last period.
            if (NameIsOneOf(column.Code, "DATE_START", "START_DATE", "BEGIN_DATE", "DATE_BEGIN"))
                return ConvertActivityDateColumn(codeGroup, column,
                    (key, ranges) =>
                        ranges != null && ranges.Length > 0
                            ? ranges.OrderBy(r => r.StartDate).First().StartDate
                            : this.results.PeriodTable.LastPeriod.EndDate,
                    location);

            // End date is the latest end among the ranges, with the same last-period fallback when
            // there are none.
            if (NameIsOneOf(column.Code, "DATE_END", "END_DATE", "FINISH_DATE", "DATE_FINISH", "DATE_COMPLETE", "COMPLETE_DATE"))
                return ConvertActivityDateColumn(codeGroup, column,
                    (key, ranges) =>
                        ranges != null && ranges.Length > 0
                            ? ranges.OrderBy(r => r.EndDate).Last().EndDate
                            : this.results.PeriodTable.LastPeriod.EndDate,
                    location);

            // Codes starting with POLY_D read a polygon description field whose name is the code
            // without "POLY_".
            if (column.Code.Name.StartsWith("POLY_D"))
                return ConvertPolyDColumn(codeGroup, column, location);

            // AREA is computed per group for summary-column reports and across all groups for
            // every other report type.
            if (NameIsOneOf(column.Code, "AREA"))
                return this.report.ReportType == CustomReportType.SummaryColumn
                    ? ConvertAreaColumnForEachGroup(codeGroup, column, location)
                    : ConvertAreaColumnAllGroups(codeGroup, column, location);

            if (NameIsOneOf(column.Code, "RESOURCES"))
                return ConvertResourcesColumn(codeGroup, column, location);

            // Codes starting with TEXT= are handled as fixed text columns.
            if (column.Code.Name.StartsWith("TEXT="))
                return ConvertTextColumn(column, location);

            if (NameIsOneOf(column.Code, "PERIOD_NUM", "PERIOD", "PERIOD_NUMBER"))
                return ConvertPeriodColumn(column, p => grouping.GetPeriod(p).Number, location);

            // PERIOD_DAYS is the key's period duration in days, including any fractional part.
            if (NameIsOneOf(column.Code, "PERIOD_DAYS"))
                return ConvertPeriodColumn(column, p => grouping.GetPeriod(p).Duration.TotalDays, location);

            if (column.Code == "RESOURCE_TIME")
            {
                return ConvertResourceTimeColumn(codeGroup, column, location, p => grouping.GetPeriod(p));
            }

            // Haulage codes are recognised by the haulage column type itself, after every built-in
            // code has been tried.
            if (HaulageByKey<TKey>.IsHaulageCode(column.Code))
                return ConvertHaulageColumn(codeGroup, column, location);

            // An unrecognised non-empty code still yields a titled column with no data. Only an
            // empty code reaches the exception below.
            if (!string.IsNullOrEmpty(column.Code))
            {
                var noData = new NoData<TKey>();
                noData.GapAfter = column.GapAfter;
                noData.DisplayTitle = column.DisplayTitle;
                ConvertTitle(column, noData, column.Code, location, codeGroup);
                return noData;
            }

            throw new UndefinedCustomReportCodeException(this.report, codeGroup, column);
        }

        /// <summary>
        /// Resources, resource time and polygon description columns share one pattern. Each takes
        /// the simple aggregator for its code group, column and location, copies the gap and
        /// display-title settings, and formats its title.
        /// </summary>
        private ResourcesByKey<TKey> ConvertResourcesColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Location location = null)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            var data = new ResourcesByKey<TKey>(aggregator);
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }
        
        private ResourceWorkingTimeByKey<TKey> ConvertResourceTimeColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, Location location, Func<TKey, Period> periodFunc)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // The same aggregator is passed for both aggregator parameters, and the period for
            // each key comes from periodFunc.
            var data = new ResourceWorkingTimeByKey<TKey>(scenario.ResultsReader, aggregator, aggregator, periodFunc);
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        private PolygonDescriptionByKey<TKey> ConvertPolyDColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column,
            Location location = null)
        {
            var aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // Only "POLY_" is stripped, so a code "POLY_D3" looks up field "D3".
            var columnName = column.Code.Name.Remove(0, "POLY_".Length);
            var data = new PolygonDescriptionByKey<TKey>(aggregator, aggregator, descriptionFieldsProvider, columnName);
            data.GapAfter = column.GapAfter;
            data.DisplayTitle = column.DisplayTitle;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        /// <summary>
        /// Matching uses the scenario's name equality comparer, and an empty or null list of names
        /// never matches.
        /// </summary>
        private bool NameIsOneOf(string code, params string[] names)
        {
            if (names == null || names.Length == 0) return false;
            return names.Any(name => Scenario.NameEqualityComparer.Equals(name, code));
        }
        
        private TextListByKey<TKey> ConvertTextUserParameterColumn(CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, TextUserParameter textUserParameter, Location location)
        {
            SimpleGroupedValueAggregator<TKey> aggregator = aggregators.GetSimpleAggregator(codeGroup, column, location);
            // Reading Value here creates the lazily built user parameter values on first use.
            var data = new TextUserParameterByKey<TKey>(textUserParameter, aggregator, miningLocationUserParameterValues.Value);
            data.GapAfter = column.GapAfter;
            ConvertTitle(column, data, column.Code, location, codeGroup);
            return data;
        }

        /// <summary>
        /// Builds the column's title lines. For occurrence reports whose code group asks for a
        /// header, it puts a "[DisplayGroupHeader]" marker first. Each line is then formatted, and
        /// the individual-location placeholder is replaced with the location name when a location
        /// is given and titles are automatic or reported individually.
        /// </summary>
        private void ConvertTitle(CustomReportColumnDefinition column, DataByKey<TKey> dataColumn, string valueName, Location location, CustomReportCodeGroup codeGroup = null)
        {
            var titleLines = new List<string>(column.TitleLines.ToArray());

            //for occurrence reports only
            var isOccurrenceReport = column.CodeGroup != null && column.CodeGroup.Report != null && column.CodeGroup.Report.ReportType == CustomReportType.OccurrenceColumn;
            
            if (isOccurrenceReport && column.CodeGroup.DisplayHeader)
            {
                titleLines.Insert(0, "[DisplayGroupHeader]");
            }

            dataColumn.Title = titleLines.ToArray();
            for (int i = 0; i < dataColumn.Title.Length; ++i)
            {
                var reportIndividually = false;
                if (report.ReportType == CustomReportType.QualityColumns)
                {
                    // For quality-column reports, the individual flag comes from the given code
                    // group, or from the report's first code group when none is passed. Other
                    // report types always use false.
                    var cg = codeGroup ?? report.CodeGroups.FirstOrDefault();
                    reportIndividually = cg != null && cg.ReportIndividually;
                }

                dataColumn.Title[i] = CustomReportCodeGroup.FormatColumnTitle(scenario.Configuration, column, dataColumn.Title[i], reportIndividually);

                if (location != null)
                {
                    if (report.AutomaticTitles || reportIndividually)
                    {
                        dataColumn.Title[i] = dataColumn.Title[i]
                            .Replace(CustomReportColumnDefinition.IndividualLocation, location.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Mass and volume get fixed titles, and every other measure is titled by its name.
        /// </summary>
        private string ToTitle(Measure measure)
        {
            if (measure == StandardMeasure.Mass)
                return "Tonnes";
            if (measure == StandardMeasure.Volume)
                return "Volume";
            return measure.Name;
        }

        /// <summary>
        /// Ranks locations for ordering: production 0, process 1, stockpile 2, and anything else 3.
        /// </summary>
        private int ColumnOrder(Location location)
        {
            if (location is ProductionLocation) return 0;
            if (location is Process) return 1;
            if (location is Stockpile) return 2;
            return 3;
        }

        /// <summary>
        /// Starts from an empty material class subset and adds each class whose name the filter
        /// accepts. A filter accepting nothing gives the empty subset.
        /// </summary>
        private MaterialClassSubset ToMaterialClasses(ItemFilter itemFilter)
        {
            MaterialClassSubset materialClasses = results.MaterialTable.NoMaterials();
            foreach (var materialClass in results.MaterialTable.MaterialClasses)
            {
                if (itemFilter.AcceptItem(materialClass.Name))
                    materialClasses += materialClass;
            }
            return materialClasses;
        }

        /// <summary>
        /// Returns the first text user parameter whose name matches under the scenario's name
        /// comparer, or null.
        /// </summary>
        private TextUserParameter ToTextUserParameter(string code)
        {
            return
                results.MaterialTable.TextUserParameters.FirstOrDefault(
                    item => Scenario.NameComparer.Equals(item.Name, code));
        }

        /// <summary>
        /// Returns the first user calculation with a matching name, or null.
        /// </summary>
        private UserCalculation ToUserCalc(string code)
        {
            return
                results.MaterialTable.UserCalculations.FirstOrDefault(
                    item => Scenario.NameComparer.Equals(item.Name, code));
        }

        /// <summary>
        /// Returns the first activity type with a matching name, or null.
        /// </summary>
        private ActivityType ToActivity(string code)
        {
            return
                results.ActivityTable.ActivityTypes.FirstOrDefault(
                    item => Scenario.NameComparer.Equals(item.Name, code));
        }

        /// <summary>
        /// The three PROD_ codes map to standard measures in a case-insensitive, current-culture
        /// comparison. Otherwise every material measure is scanned without stopping early, so if
        /// several names match ignoring case the last one is returned. No match returns null.
        /// </summary>
        private Measure ToMeasure(string code)
        {
            Measure measure = null;
            if (code.Equals("PROD_MASS", StringComparison.CurrentCultureIgnoreCase))
            {
                return StandardMeasure.Mass;
            }
            if (code.Equals("PROD_VOL", StringComparison.CurrentCultureIgnoreCase))
            {
                return StandardMeasure.Volume;
            }
            if (code.Equals("PROD_LENGTH", StringComparison.CurrentCultureIgnoreCase))
            {
                return StandardMeasure.Length;
            }
            foreach (var m in results.MaterialTable.Measures)
            {
                if (m.Name.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                {
                    measure = m;
                }
            }
            return measure;
        }

        /// <summary>
        /// Looks up the last mined block for a key, with the period taken from the key through a
        /// supplied function.
        /// </summary>
        private class LastBlockProvider : ILastBlockMinedProvider<TKey>
        {
            private readonly IScheduleResultsReader results;
            private readonly Func<TKey, Period> getPeriodFunc;
            private readonly Func<TKey, Location> getLocationFunc;

            public LastBlockProvider(IScheduleResultsReader results, Func<TKey, Period> getPeriodFunc,
                Func<TKey, Location> getLocationFunc)
            {
                this.results = results;
                this.getPeriodFunc = getPeriodFunc;
                this.getLocationFunc = getLocationFunc;
            }

            /// <summary>
            /// A null location or a null period acts as a wildcard. The first matching entry in
            /// LastBlocksMined is used, and null is returned when none matches.
            /// </summary>
            public MiningBlock GetLastBlock(TKey key, Location location)
            {
                var period = getPeriodFunc(key);
                var lastBlock = results.ActivityTable.LastBlocksMined.FirstOrDefault(b =>
                    (location == null || b.Block.MiningLocation == location)
                 && (period == null || b.Period == period));
                return lastBlock?.Block;
            }
        }

        /// <summary>
        /// Chooses which kind of activity date range matches a key and location, based on whether
        /// the location is mined by benches and whether the key carries a group or a bench.
        /// </summary>
        private class ActivityDateRangeProvider : IActivityDateRangeProvider<TKey>
        {
            private readonly IScheduleResultsReader results;
            private readonly Func<TKey, string> getGroupFunc;
            private readonly Func<TKey, decimal?> getBenchFunc;

            public ActivityDateRangeProvider(IScheduleResultsReader results,
                Func<TKey, string> getGroupFunc, Func<TKey, decimal?> getBenchFunc)
            {
                this.results = results;
                this.getGroupFunc = getGroupFunc;
                this.getBenchFunc = getBenchFunc;
            }

            /// <summary>
            /// Only production locations whose mining method is the benches method count as mined
            /// by benches.
            /// </summary>
            private static bool IsMiningByBenches(Location location)
            {
                if (location is ProductionLocation)
                {
                    var pd = (ProductionLocation)location;
                    if (pd.Description.MiningMethod is BenchesMiningMethod)
                        return true;
                }

                return false;
            }

            public DateRange[] GetActivityDates(TKey key, Location location)
            {
                // Null location yields null ranges, which the date columns turn into the
                // last-period fallback date.
                if (location == null) return null;

                var isDevelopmentLocation = location is DevelopmentLocation;
                var isMiningByBenches = IsMiningByBenches(location);
                var groupKey = getGroupFunc(key);
                var benchKey = getBenchFunc(key);

                // For bench-mined, non-development locations, a bench key selects bench ranges for
                // that bench. Without a bench key, location-level ranges are used.
                if (!isDevelopmentLocation && isMiningByBenches)
                {
                    if (benchKey != null)
                    {
                        //get the bench date range
                        //make sure we use a smidgen because the conversion to double may have lost accuracy
                        var smidgen = new Smidgen(5e-09);
                        // The decimal bench key is cast to double and compared within the smidgen
                        // tolerance, so a bench stored as 1250.5 still matches a key of 1250.5m.
                        return results.ActivityTable.ActivityDateRanges.OfType<BenchActivityDateRange>()
                            .Where(r => r.Location == location
                                        && smidgen.Equals(r.Bench, (double)benchKey))
                            .ToArray();
                    }

                    //we can't report dates corresponding to this bench
                    //as we probably scheduled it differently to how we block it up
                    //becuase benches can be horizontal or composite slices which we might not want to scheudle
                    //so to compensate the match just by location and ignore benches
                    return results.ActivityTable.ActivityDateRanges.OfType<LocationActivityDateRange>()
                        .Where(r => r.Location == location)
                        .ToArray();
                }

                // Non-bench production locations with a group key match group ranges by both
                // location and group.
                if (!isDevelopmentLocation && !isMiningByBenches && groupKey != null)
                {
                    //match the key we have grouped by (which must always be just location + group)
                    //to an entry in the schedule
                    return results.ActivityTable.ActivityDateRanges.OfType<GroupActivityDateRange>()
                        .Where(r => r.Location == location
                                    && r.Group == groupKey)
                        .ToArray();
                }

                // Every remaining case, including development locations and keys without a group,
                // falls back to location-level ranges.
                return results.ActivityTable.ActivityDateRanges.OfType<LocationActivityDateRange>()
                    .Where(r => r.Location == location)
                    .ToArray();
            }
        }

        /// <summary>
        /// Supplies polygon description attributes read from a mining location's string geometry
        /// file. It caches one name-to-value dictionary for each geometry source and field, so each
        /// file is read at most once per field.
        /// </summary>
        private class PolygonDescriptionProvider : IPolygonDescriptionProvider
        {
            private readonly Dictionary<Tuple<IGeometrySource, string>, Dictionary<string, string>> cachedFileDescriptions;
            private readonly Scenario scenario;

            public PolygonDescriptionProvider(Scenario scenario)
            {
                this.scenario = scenario;
                this.cachedFileDescriptions = new Dictionary<Tuple<IGeometrySource, string>, Dictionary<string, string>>();
            }

            public string GetPolygonDescription(ProductionLocation location, string polygonName, string dfield)
            {
                var polygonGeometrySource = GetPolygonGeometrySource(location);
                var cachedDescriptions = GetCachedDescriptions(polygonGeometrySource, dfield);
                string polyDescription;
                // A polygon with no value for the field gives an empty string rather than null.
                if (cachedDescriptions.TryGetValue(polygonName, out polyDescription))
                {
                    return polyDescription;
                }
                return string.Empty;
            }

            private Dictionary<string, string> GetCachedDescriptions(IGeometrySource geometrySource, string dfield)
            {
                // The field name is lower-cased before caching, so "D3" and "d3" share one cache
                // entry and one file read.
                dfield = dfield.ToLower();
                var key = Tuple.Create(geometrySource, dfield);
                Dictionary<string, string> cachedDescription;
                if (!cachedFileDescriptions.TryGetValue(key, out cachedDescription))
                {
                    cachedDescription = GetDescriptions(geometrySource, dfield);
                    cachedFileDescriptions.Add(key, cachedDescription);
                }
                return cachedDescription;
            }

            private IGeometrySource GetPolygonGeometrySource(ProductionLocation location)
            {
                var definition = GetLocationDefinition(location);
                // Returns null when the location has no mining-type location definition.
                return definition == null
                    ? null
                    : definition.StringGeometrySource;
            }

            private LocationDefinition GetLocationDefinition(ProductionLocation location)
            {
                INamedObject configuration;
                // Looks the location up by name in the schedule definition. Only definitions of
                // the mining location type are returned, and anything else gives null.
                if (location != null && scenario.ScheduleDefinition.LocationsLookup.TryGetValue(location.Name, out configuration))
                {
                    var locationDefinition = configuration as LocationDefinition;
                    if (locationDefinition != null && locationDefinition.LocationType == LocationDefinition.LocationTypes.Mining)
                        return locationDefinition;
                }
                return null;
            }

            /// <summary>
            /// Reads the string file and, for each polyline group, takes the field's value from the
            /// first point of its first polyline. Groups without polylines or points are skipped,
            /// the first group with a given name wins, and a missing source gives an empty
            /// dictionary.
            /// </summary>
            private static Dictionary<string, string> GetDescriptions(IGeometrySource geometrySource, string dfield)
            {
                var result = new Dictionary<string, string>();
                if (geometrySource.Exists())
                {
                    var layer = StringFileReader.Read(geometrySource, null);
                    foreach (var pair in layer.PolylineGroups)
                    {
                        var polyName = pair.Key.ToString();
                        var polylineGroup = pair.Value;
                        if (!result.ContainsKey(polyName) && polylineGroup.Polylines.Count > 0 &&
                            polylineGroup.Polylines[0].Count > 0)
                        {
                            var firstPoint = polylineGroup.Polylines[0].Points[0];
                            string attributeValue;
                            if (firstPoint.Attributes.TryGetValue(dfield, out attributeValue))
                            {
                                result.Add(polyName, attributeValue);
                            }
                        }
                    }
                }
                return result;
            }
        }

        private readonly CustomReportDefinition report;
        private readonly Scenario scenario;
        private readonly IScheduleResultsReader results;
        private readonly ICustomReportOutputGrouping<TKey> grouping;
        private readonly ExpressionEvaluator evaluator;
        private readonly Aggregators<TKey> aggregators;
        /// <summary>
        /// Block fraction cache over the shared results, used by FRACTION columns.
        /// </summary>
        private readonly BlockFractionsCache blockFractions;
        private readonly Lazy<HaulageProvider> haulageProvider;
        private readonly PolygonDescriptionProvider descriptionFieldsProvider;
        private readonly Lazy<MiningAreaProvider> miningAreaProvider;
        /// <summary>
        /// Built only on first use by a text user parameter column.
        /// </summary>
        private readonly Lazy<MiningLocationUserParameterValues> miningLocationUserParameterValues;
        private readonly CustomReportOutputParams reportOutputOptions;
    }
}
