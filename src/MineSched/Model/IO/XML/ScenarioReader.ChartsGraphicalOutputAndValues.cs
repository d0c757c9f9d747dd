/*
 * Reads the chart, dashboard and graphical-output parts of a scenario XML document into model
 * objects, and supplies the small value parsers that the rest of the reader shares.
 * ReadDashboardReport builds a DashboardReport whose series come from ReadChartSeries, which fills
 * one SeriesDefinition through the quality, data-source, chart-type and axis readers; names in
 * filters are resolved against dictionaries supplied by the caller. ReadGraphicalOutput is an
 * instance method that writes into _Scenario.DefaultSettings and hands each optional sub-element
 * to its own reader, which resolves names against _Scenario.ScheduleDefinition lookups. Most
 * parsers fall back to a default on missing or unparsable text, while product and geometry source
 * types throw on unknown keywords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MineSched.Util.Shared.Geometry;
using MineSched.Util;
using System.Globalization;
using static MineSched.Model.Charting.ChartDefinition;
using MineSched.Model.Charting;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioReader : IPathResolver
    {
        /// <summary>
        /// Matching is exact and case-sensitive. A missing element casts to a null string and, like
        /// any unknown word, takes the default branch and returns defaultValue.
        /// </summary>
        private static SeriesColourAssignmentScheme ReadSeriesColourScheme(XElement x, SeriesColourAssignmentScheme defaultValue)
        {
            switch ((string)x)
            {
                case "custom": return SeriesColourAssignmentScheme.Custom;
                case "location": return SeriesColourAssignmentScheme.Location;
                case "material": return SeriesColourAssignmentScheme.Material;
                case "resource": return SeriesColourAssignmentScheme.Resource;
                case "default": return SeriesColourAssignmentScheme.Default;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// The title is null when there is no title element. Each series element is handed to
        /// ReadChartSeries, and the four dictionaries pass through unchanged so that location,
        /// material and resource names in the series filters can be resolved.
        /// </summary>
        public static DashboardReport ReadDashboardReport(XElement x, IDictionary<string, INamedObject> productionStockpileAndFillLocations, IDictionary<string, Development.Heading> developmentLocations, IDictionary<string, INamedObject> materialClasses, IDictionary<string, INamedObject> resources)
        {
            DashboardReport d = new DashboardReport();
            d.Title = (string)x.Element("title");

            d.PeriodOrder = ReadPeriodOrder(x.Element("periodorder"));

            ReadList(d.Series, x.Element("series"), "series",
                elem => ReadChartSeries(elem, productionStockpileAndFillLocations, developmentLocations, materialClasses, resources));

            return d;
        }


        /// <summary>
        /// Builds a flag set from substring tests, so words can appear in any order with any
        /// separator: "top right outside" gives Top|Right|Outside. A run-together word such as
        /// "topleft" sets both Top and Left. If no word matches, the result is the zero value of
        /// the enum.
        /// </summary>
        private static LegendPositions ReadLegendPosition(XElement x)
        {
            string s = (string)x;
            LegendPositions pos = default(LegendPositions);
            if (s.Contains("left"))
                pos |= LegendPositions.Left;
            if (s.Contains("top"))
                pos |= LegendPositions.Top;
            if (s.Contains("bottom"))
                pos |= LegendPositions.Bottom;
            if (s.Contains("right"))
                pos |= LegendPositions.Right;
            if (s.Contains("outside"))
                pos |= LegendPositions.Outside;
            if (s.Contains("hidden"))
                pos |= LegendPositions.Hidden;
            return pos;
        }

        /// <summary>
        /// The colour is assigned only when a color element exists, so otherwise the
        /// SeriesDefinition keeps its own default. ReadChartDataSource returns nothing and writes
        /// its filters straight onto s.
        /// </summary>
        private static SeriesDefinition ReadChartSeries(XElement x,
            IDictionary<string, INamedObject> productionStockpileAndFillLocations,
            IDictionary<string, Development.Heading> developmentLocations,
            IDictionary<string, INamedObject> materialClasses,
            IDictionary<string, INamedObject> resources)
        {
            var s = new SeriesDefinition();
            s.ChartedQuality = ReadChartableQuality(x.Element("quality"));
            if (x.Element("color") != null)
                s.Colour = ReadColor(x.Element("color"));

            ReadChartDataSource(x.Element("datasource"), s, productionStockpileAndFillLocations, developmentLocations, materialClasses, resources);
            s.Type = ReadChartType(x.Element("type"));
            s.Axis = ReadChartAxis(x.Element("axis"));
            return s;
        }

        /// <summary>
        /// A missing element returns null, meaning the series charts no quality. Any type attribute
        /// other than "activity", including a missing one, makes the element text a measure.
        /// </summary>
        private static ChartableQuality ReadChartableQuality(XElement xQuality)
        {
            ChartableQuality quality;

            if (xQuality != null)
            {
                if (ReadString(xQuality.Attribute("type")) == "activity")
                    quality = ChartableQuality.Activity((string)xQuality);
                else
                    quality = ChartableQuality.Measure((string)xQuality);
            }
            else
                quality = null;

            return quality;
        }

        private static void ReadChartDataSource(XElement x, SeriesDefinition s,
            IDictionary<string, INamedObject> productionStockpileAndFillLocations,
            IDictionary<string, Development.Heading> developmentLocations,
            IDictionary<string, INamedObject> materialClasses,
            IDictionary<string, INamedObject> resources)
        {
            // Only the "materialquality" source fills anything. Any other value leaves every
            // filter on the series at its default.
            if ((string)x.Attribute("source") == "materialquality")
            {
                // Locations, development locations and materials are assigned even when their
                // elements are absent, in which case a null pattern goes to ReadItemFilter.
                // Resources and text parameters are set only when present.
                s.ProductionStockpileAndFillLocations = (ReadItemFilter(x.Element("locations"), productionStockpileAndFillLocations));
                s.DevelopmentLocations = (ReadItemFilter(x.Element("developmentlocations"), developmentLocations));
                s.Materials = (ReadItemFilter(x.Element("materials"), materialClasses));
                s.Movement = ReadChartMovement(x.Element("movement"));

                if (x.Element("resources") != null)
                    s.Resources = ReadItemFilter(x.Element("resources"), resources);

                if (x.Element("textparameters") != null)
                    s.TextParameters = new WildcardFilter((string)x.Element("textparameters"));
            }
            
        }
    

        /// <summary>
        /// A missing element or an unknown word gives Balance, the same result as "balance".
        /// </summary>
        private static CustomReportMaterialMovement ReadChartMovement(XElement x)
        {
            switch ((string)x)
            {
                case "balance": return CustomReportMaterialMovement.Balance;
                case "added": return CustomReportMaterialMovement.Added;
                case "removed": return CustomReportMaterialMovement.Removed;
                default: return CustomReportMaterialMovement.Balance;
            }
        }

        /// <summary>
        /// Turns the element text, read as a wildcard pattern, into a filter over the named items
        /// in the dictionary. It asks FilterHelper for its EmptyMeansNone behaviour for an empty
        /// pattern.
        /// </summary>
        internal static ItemFilter ReadItemFilter<T>(XElement x, IDictionary<string, T> items)
            where T : INamedObject
        {
            return FilterHelper.WildcardToFilter<T>((string)x, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, items, true);
        }

        /// <summary>
        /// Keys contain spaces and must match exactly, so "stacked bar" and "full stacked bar" are
        /// separate cases. A missing element or an unknown word falls back to Bar.
        /// </summary>
        private static SeriesDefinition.ChartType ReadChartType(XElement x)
        {
            switch ((string)x)
            {
                case "bar": return SeriesDefinition.ChartType.Bar;
                case "full stacked bar": return SeriesDefinition.ChartType.FullStackedBar;
                case "stacked bar": return SeriesDefinition.ChartType.StackedBar;
                case "line": return SeriesDefinition.ChartType.Line;
                case "step": return SeriesDefinition.ChartType.Step;
                case "area": return SeriesDefinition.ChartType.Area;
                case "full stacked area": return SeriesDefinition.ChartType.FullStackedArea;
                case "stacked area": return SeriesDefinition.ChartType.StackedArea;
                default: return SeriesDefinition.ChartType.Bar;
            }
        }

        /// <summary>
        /// Only "right" moves a series to the right axis. Anything else, including a missing
        /// element, gives Left.
        /// </summary>
        private static SeriesDefinition.ChartAxis ReadChartAxis(XElement x)
        {
            switch ((string)x)
            {
                case "left": return SeriesDefinition.ChartAxis.Left;
                case "right": return SeriesDefinition.ChartAxis.Right;
            }

            return SeriesDefinition.ChartAxis.Left;
        }

        /// <summary>
        /// x must not be null, because Element is called on it directly. The date format and GEMS
        /// tag value become null when their elements are missing.
        /// </summary>
        private void ReadGraphicalOutput(XElement x)
        {
            _Scenario.DefaultSettings.GraphicalOutputDateTimeFormat = (string)x.Element("dateformat");
            _Scenario.DefaultSettings.GraphicalOutputFolder = ReadDirectoryReference(x.Element("outputfolder"));
            // Dratato is used when "producttype" is missing. An unrecognised product type throws.
            _Scenario.DefaultSettings.GraphicalOutputFileFormat = ReadProductType(x.Element("producttype"), ProductType.Dratato);
            _Scenario.DefaultSettings.GraphicalOutputGEMSTagValue = (string)x.Element("outputgemstagvalue");
            // The block, bench-plan and surface readers below fill the existing settings objects
            // in place and leave them untouched when their element is absent, so those objects
            // keep whatever values they already hold.
            ReadGraphicalOutputBlocks(x.Element("blocks"), _Scenario.DefaultSettings.GraphicalOutputBlocks);
            ReadGraphicalOutputGemsBlocks(x.Element("gemsblocks"), _Scenario.DefaultSettings.GraphicalOutputGemsBlocks);
            ReadGraphicalOutputDevelopment(x.Element("development"), _Scenario.DefaultSettings.GraphicalOutputDevelopment);
            ReadGraphicalOutputGemsDevelopment(x.Element("gemsdevelopment"), _Scenario.DefaultSettings.GraphicalOutputGemsDevelopment);
            ReadGraphicalOutputBenchPlans(x.Element("benchplans"), _Scenario.DefaultSettings.GraphicalOutputBenchPlans);
            ReadGraphicalOutputGemsBenchPlans(x.Element("gemsbenchplans"), _Scenario.DefaultSettings.GraphicalOutputGemsBenchPlans);
            ReadGraphicalOutputEOP(x.Element("endofperiodsurfaces"), _Scenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces);
            ReadGraphicalOutputGemsEOP(x.Element("gemsendofperiodsurfaces"), _Scenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces);
            ReadAnimation(x.Element("animation"), _Scenario.DefaultSettings.AnimationSettings);
        }

        /// <summary>
        /// A null element leaves the mapping as it was. Otherwise the workspace URI is overwritten,
        /// and becomes null if that child is missing.
        /// </summary>
        private void ReadGemsHaulageResultOutputSettings(XElement x, GemsHaulageResultMapping gemsHaulageResultMapping)
        {
            if (x != null)
            {
                gemsHaulageResultMapping.WorkspacseUri = (string)x.Element("workspaceuri");
                gemsHaulageResultMapping.FieldMappings = ReadFieldMappingElement<GemsHaulageResultsFieldMappingEnum>(x.Element("fieldmappings"));
            }
        }

        /// <summary>
        /// Defaults: shrinkage 10, decimal places 2, CreateSolids and DrapeBlocksOnDTMs false.
        /// Locations resolve against MaterialHoldersLookup and qualities against
        /// GenericValuesLookup.
        /// </summary>
        private void ReadGraphicalOutputBlocks(XElement x, Blocks s)
        {
            if (x != null)
            {
                // Sets Active, which defaults to true, and replaces Comments only if a comment
                // element exists.
                ReadOptionalEntity(x, s);
                s.FilenamePrefix = (string)x.Element("prefix");
                s.Shrinkage = ReadDecimal(x.Element("shrinkage"), 10m);
                s.CreateSolids = ReadBool(x.Element("createsolids"), false);

                // CreateSolids must be read before FileType because it picks the default. With
                // solids the default is a Dratato DTM file; without solids it is a Dratato ASCII
                // string file.
                s.FileType = ReadGeometrySourceType(x.Element("filetype"),
                    s.CreateSolids
                    ? GeometrySourceType.DratatoDTMFile
                    : GeometrySourceType.DratatoASCIIStringFile);

                s.DrapeBlocksOnDTMs = ReadBool(x.Element("drapeblocks"), false);
                s.Locations = ReadItemFilter(x.Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
                s.DecimalPlaces = ReadInt(x.Element("decimalplaces"), 2);
                s.Qualities = ReadItemFilter(x.Element("qualities"), _Scenario.ScheduleDefinition.GenericValuesLookup);
            }
        }
        
        /// <summary>
        /// The three name slots default to Period, Location and Group, each read from an attribute
        /// of the namemappings element. The geometry source uses an "as" cast, so a source of
        /// another type is stored as null instead of throwing.
        /// </summary>
        private void ReadGraphicalOutputGemsBlocks(XElement x, GemsBlocks s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);

                s.Shrinkage = ReadDecimal(x.Element("shrinkage"), 10m);
                s.Name1 = ReadEnumElementAttribute(x.Element("namemappings"), "name1", GemsBlocksNameMappingEnum.Period);
                s.Name2 = ReadEnumElementAttribute(x.Element("namemappings"), "name2", GemsBlocksNameMappingEnum.Location);
                s.Name3 = ReadEnumElementAttribute(x.Element("namemappings"), "name3", GemsBlocksNameMappingEnum.Group);
                s.GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                s.FieldMappings = ReadFieldMappingElement<GemsBlocksFieldMappingEnum>(x.Element("fieldmappings"));
            }
        }

        /// <summary>
        /// An empty element maps to Blank, which differs from a missing element, which returns
        /// defaultIfMissing. Any other unknown text throws an ArgumentException that includes the
        /// text.
        /// </summary>
        private static GemsBlocksNameMappingEnum ReadGemsBlockSolidsNameMappingEnum(XElement x, GemsBlocksNameMappingEnum defaultIfMissing)
        {
            if (x == null)
                return defaultIfMissing;

            switch (x.Value)
            {
                case "": return GemsBlocksNameMappingEnum.Blank;
                case "group": return GemsBlocksNameMappingEnum.Group;
                case "elevation": return GemsBlocksNameMappingEnum.Elevation;
                case "location": return GemsBlocksNameMappingEnum.Location;
                case "period": return GemsBlocksNameMappingEnum.Period;
            }
            throw new ArgumentException("Unhandled solids name mapping: " + x.Value);
        }
        
        /// <summary>
        /// Only a missing element falls back to the default. Empty text or an unknown keyword
        /// throws, and the message does not include the bad value.
        /// </summary>
        private static ProductType ReadProductType(XElement x, ProductType defaultIfMissing)
        {
            if (x == null)
                return defaultIfMissing;

            switch (x.Value)
            {
                case "arcinfo": return ProductType.ArcInfo;
                case "autocad": return ProductType.AutoCad;
                case "datamine": return ProductType.Datamine;
                case "gems": return ProductType.GEMS;
                case "mapinfo": return ProductType.MapInfo;
                case "micromine": return ProductType.Micromine;
                case "microstation": return ProductType.Microstation;
                case "minex": return ProductType.Minex;
                case "dratato": return ProductType.Dratato;
                case "vulcan": return ProductType.Vulcan;
            }

            throw new ArgumentException("Unknown product type");
        }

        /// <summary>
        /// Keywords are lower-case and must match exactly. Only a missing element uses
        /// defaultIfMissing; empty or unknown text throws.
        /// </summary>
        private static GeometrySourceType ReadGeometrySourceType(XElement x, GeometrySourceType defaultIfMissing)
        {
            if (x == null)
                return defaultIfMissing;

            switch (x.Value)
            {
                case "arcinfoshapefile": return GeometrySourceType.ArcInfoShapeFile;
                case "autocaddwgfile": return GeometrySourceType.AutoCadDWGFile;
                case "autocaddxffile": return GeometrySourceType.AutoCadDXFFile;
                case "dataminepolylineascfile": return GeometrySourceType.DataminePolylineASCFile;
                case "dataminepolylinedatfile": return GeometrySourceType.DataminePolylineDATFile;
                case "dataminepolylineddffile": return GeometrySourceType.DataminePolylineDDFFile;
                case "dataminepolylinedmfile": return GeometrySourceType.DataminePolylineDMFile;
                case "dataminewireframeascfile": return GeometrySourceType.DatamineWireframeASCFile;
                case "dataminewireframedatfile": return GeometrySourceType.DatamineWireframeDATFile;
                case "dataminewireframeddffile": return GeometrySourceType.DatamineWireframeDDFFile;
                case "dataminewireframedmfile": return GeometrySourceType.DatamineWireframeDMFile;
                case "gemsprojectfile": return GeometrySourceType.GEMSProjectFile;
                case "mapinfotabfile": return GeometrySourceType.MapInfoTabFile;
                case "mapinfointerchangeformatfile": return GeometrySourceType.MapInfoInterchangeFormatFile;
                case "microminedatafile": return GeometrySourceType.MicromineDataFile;
                case "microminemmfile": return GeometrySourceType.MicromineMMFile;
                case "micromineoutlinefile": return GeometrySourceType.MicromineOutlineFile;
                case "microminestringfile": return GeometrySourceType.MicromineStringFile;
                case "microstationdesignfile": return GeometrySourceType.MicrostationDesignFile;
                case "minexgeometryfile": return GeometrySourceType.MinexGeometryFile;
                case "minextriangulationfile": return GeometrySourceType.MinexTriangulationFile;
                case "surpacasciistringfile": return GeometrySourceType.DratatoASCIIStringFile;
                case "surpacbinarytringfile": return GeometrySourceType.DratatoBinaryStringFile;
                case "surpacdtmfile": return GeometrySourceType.DratatoDTMFile;
                case "vulcandesigndatabasefile": return GeometrySourceType.VulcanDesignDatabaseFile;
                case "vulcantriangulationfile": return GeometrySourceType.VulcanTriangulationFile;
            }

            throw new ArgumentException("Unknown geometry source type");
        }

        /// <summary>
        /// A missing element, negative text, non-numeric text or an out-of-range value all give 0,
        /// so 0 cannot be told apart from a failed parse. For example, "-5" returns 0.
        /// </summary>
        private static uint ReadUInt(XElement x)
        {
            uint value;
            if (x == null || !uint.TryParse(x.Value, out value))
                return 0;

            return value;
        }

        private static uint ReadUInt(XAttribute x)
        {
            uint value;
            if (x == null || !uint.TryParse(x.Value, out value))
                return 0;

            return value;
        }

        /// <summary>
        /// Returns null when the element is missing, so the caller can tell "not given" apart from
        /// any number.
        /// </summary>
        private static decimal? ReadDecimal(XElement x)
        {
            if (x == null)
                return null;

            return ReadDecimal(x.Value);
        }

        private static decimal? ReadDecimal(XAttribute x)
        {
            if (x == null)
                return null;

            return ReadDecimal(x.Value);
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Any, so "1,234.5" gives 1234.5 and
        /// "(5)" gives -5 on every machine. Null or unparsable text gives null.
        /// </summary>
        private static decimal? ReadDecimal(string x)
        {
            decimal value;
            if (x != null &&
                decimal.TryParse(x, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                return value;

            return null;
        }

        internal static decimal ReadDecimal(XElement x, decimal defaultValue)
        {
            if (x == null) return defaultValue;
            return ReadDecimal(x.Value, defaultValue);
        }

        private static decimal ReadDecimal(XAttribute x, decimal defaultValue)
        {
            if (x == null) return defaultValue;
            return ReadDecimal(x.Value, defaultValue);
        }

        /// <summary>
        /// Unlike the nullable overload, this parses with the current culture and the default
        /// number style, so a decimal comma or point is read according to the machine's culture.
        /// Null becomes "", which fails to parse and returns defaultValue.
        /// </summary>
        private static decimal ReadDecimal(string x, decimal defaultValue)
        {
            decimal value;
            if (decimal.TryParse(x ?? "", out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// A missing attribute or unparsable text gives null. Parsing uses the current culture.
        /// </summary>
        private double? ReadDouble(XAttribute x)
        {
            if (x == null)
                return null;

            return ReadDouble(x.Value);
        }

        private double? ReadDouble(string x)
        {
            double value;
            if (x != null && double.TryParse(x, out value))
                return value;

            return null;
        }

        private static double ReadDouble(XElement x, double defaultValue)
        {
            if (x == null) return defaultValue;
            return ReadDouble(x.Value, defaultValue);
        }

        private static double ReadDouble(XAttribute x, double defaultValue)
        {
            if (x == null) return defaultValue;
            return ReadDouble(x.Value, defaultValue);
        }

        /// <summary>
        /// Null is turned into "", which always fails to parse and so returns defaultValue. Parsing
        /// uses the current culture.
        /// </summary>
        private static double ReadDouble(string x, double defaultValue)
        {
            double value;
            if (double.TryParse(x ?? "", out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// bool.TryParse accepts only "true" or "false", in any case and with surrounding
        /// whitespace. Text such as "1" or "yes" gives null.
        /// </summary>
        private bool? ReadBool(XElement x)
        {
            bool b;
            if (x != null &&
                bool.TryParse((string)x, out b))
                return b;

            return null;
        }

        /// <summary>
        /// Same parsing rules as the nullable overload, but a missing or unparsable element gives
        /// defaultValue. For example, "yes" with default false returns false.
        /// </summary>
        internal static bool ReadBool(XElement x, bool defaultValue)
        {
            bool b;
            if (x != null &&
                bool.TryParse((string)x, out b))
                return b;

            return defaultValue;
        }

        private static bool ReadBool(XAttribute x, bool defaultValue)
        {
            bool b;
            if (x != null &&
                bool.TryParse((string)x, out b))
                return b;

            return defaultValue;
        }

        /// <summary>
        /// A missing element is passed on as "", which fails to parse, so the result is null.
        /// </summary>
        internal static int? ReadInt(XElement x)
        {
            return ReadInt(x != null ? x.Value : "");
        }

        private static int? ReadInt(XAttribute x)
        {
            return ReadInt(x != null ? x.Value : "");
        }

        private static int? ReadInt(string x)
        {
            int value;
            if (int.TryParse(x, out value))
                return value;

            return null;
        }

        private static int ReadInt(XAttribute x, int defaultValue)
        {
            return ReadInt(x != null ? x.Value : "", defaultValue);
        }

        /// <summary>
        /// A missing element or non-integer text gives defaultValue. For example, decimalplaces
        /// "2.5" fails int.TryParse, so the default 2 is used.
        /// </summary>
        internal static int ReadInt(XElement x, int defaultValue)
        {
            return ReadInt(x != null ? x.Value : "", defaultValue);
        }

        private static int ReadInt(string x, int defaultValue)
        {
            int value;
            if (int.TryParse(x, out value))
                return value;

            return defaultValue;
        }

        /// <summary>
        /// x must not be null. Active is true unless the active element holds a parsable "false",
        /// and existing Comments are kept when there is no comment element.
        /// </summary>
        internal static void ReadOptionalEntity(XElement x, OptionalEntity o)
        {
            o.Active = ReadBool(x.Element("active"), true);

            if (x.Element("comment") != null)
                o.Comments = (string)x.Element("comment");
        }

        /// <summary>
        /// Does nothing when the element is missing. The file type defaults to a Dratato ASCII
        /// string file, and shrinkage and decimal places default to 10 and 2.
        /// </summary>
        private void ReadGraphicalOutputBenchPlans(XElement x, BenchPlans s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);
                s.FilenamePrefix = (string)x.Element("prefix");

                s.FileType = ReadGeometrySourceType(x.Element("filetype"), GeometrySourceType.DratatoASCIIStringFile);

                s.Shrinkage = ReadDecimal(x.Element("shrinkage"), 10m);
                s.Locations = ReadItemFilter(x.Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
                s.DecimalPlaces = ReadInt(x.Element("decimalplaces"), 2);
                // Unlike block output, qualities resolve against MaterialQualityDefinitionsLookup,
                // not GenericValuesLookup.
                s.Qualities = ReadItemFilter(x.Element("qualities"), _Scenario.ScheduleDefinition.MaterialQualityDefinitionsLookup);
            }
        }

        /// <summary>
        /// A missing element leaves the settings untouched. A geometry source that is not a
        /// GemsGeometrySource is stored as null through the "as" cast.
        /// </summary>
        private void ReadGraphicalOutputGemsBenchPlans(XElement x, GemsBenchPlans s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);
                s.Shrinkage = ReadDecimal(x.Element("shrinkage"), 10m);
                s.GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                s.FieldMappings = ReadFieldMappingElement<GemsBenchPlansFieldMappingEnum>(x.Element("fieldmappings"));
            }
        }

        /// <summary>
        /// Does nothing when the element is missing. The surface defaults to a Dratato DTM file with
        /// a 25 by 25 grid.
        /// </summary>
        private void ReadGraphicalOutputEOP(XElement x, EndOfPeriodSurfaces s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);
                s.FilenamePrefix = (string)x.Element("prefix");
                s.FileType = ReadGeometrySourceType(x.Element("filetype"), GeometrySourceType.DratatoDTMFile);
                s.GridSpacingX = ReadDecimal(x.Element("gridspacingx"), 25m);
                s.GridSpacingY = ReadDecimal(x.Element("gridspacingy"), 25m);
            }
        }

        /// <summary>
        /// A missing element leaves the settings untouched. Shrinkage is not read here, but grid
        /// spacing falls back to 25 in each direction as it does for the non-GEMS surfaces.
        /// </summary>
        private void ReadGraphicalOutputGemsEOP(XElement x, GemsEndOfPeriodSurfaces s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);
                s.GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                s.PeriodNameField = ReadEOPNameField(x.Element("periodnamefield"));
                s.GridSpacingX = ReadDecimal(x.Element("gridspacingx"), 25m);
                s.GridSpacingY = ReadDecimal(x.Element("gridspacingy"), 25m);
            }
        }

        /// <summary>
        /// A missing element and any unknown word both give Name1, the same result as "name1".
        /// </summary>
        private static GemsEndOfPeriodSurfacesNameFieldEnum ReadEOPNameField(XElement x)
        {
            if (x == null)
                return GemsEndOfPeriodSurfacesNameFieldEnum.Name1;

            switch ((string)x)
            {
                case "name1": return GemsEndOfPeriodSurfacesNameFieldEnum.Name1;
                case "name2": return GemsEndOfPeriodSurfacesNameFieldEnum.Name2;
                case "name3": return GemsEndOfPeriodSurfacesNameFieldEnum.Name3;
            }

            return GemsEndOfPeriodSurfacesNameFieldEnum.Name1;
        }
    }
}
