/*
 * Turns a scenario's graphical-output, animation and custom-report settings into LINQ to XML
 * content for the scenario writer. Each Write method returns an object or an object array of
 * XElement and XAttribute nodes rather than a finished element, so the caller wraps it in its own
 * parent; LINQ to XML flattens nested arrays and skips null entries when they are added as
 * content. Small switch helpers map enum values to the lowercase keywords stored in the file.
 * Animation lists and report settings are read from the writer's current _Scenario, while the
 * report writers are static and take an IPathResolver for file references, so they can run without
 * a writer instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Xml.Linq;

using MineSched.Util;
using MineSched.IO.Zip;

using MineSched.Maths;
using MineSched.Results;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        /// <summary>
        /// Writes the four geometry kinds (solids, walls, centrelines, tunnels) in a fixed order,
        /// each as a create or update flag followed by its mappings. Tunnels get an update flag and
        /// field mappings but no geometry source element. The three solids name slots go inside a
        /// single solidsnamemappings element, and the headings filter comes last.
        /// </summary>
        private object WriteGraphicalOutputGemsDevelopment(GraphicalOutput.GemsDevelopment s)
        {
            // Boolean flags such as CreateSolids are formatted by LINQ to XML as "true" or
            // "false".
            return new object[] {
                WriteOptionalEntity(s),
                new XElement("createsolids", s.CreateSolids),
                new XElement("solidsgeometrysource", WriteGeometrySourceBlock(s.SolidsGeometrySource)),
                new XElement("solidsnamemappings",
                    WriteEnumAttribute("name1", s.SolidsName1),
                    WriteEnumAttribute("name2", s.SolidsName2),
                    WriteEnumAttribute("name3", s.SolidsName3)),
                new XElement("solidsfieldmappings",
                    WriteFieldMappings(s.SolidsFieldMappings)),
                new XElement("createwalls", s.CreateWalls),
                new XElement("wallsgeometrysource", WriteGeometrySourceBlock(s.WallsGeometrySource)),
                new XElement("wallsfieldmappings",
                    WriteFieldMappings(s.WallsFieldMappings)),
                new XElement("createcentrelines", s.CreateCentrelines),
                new XElement("centrelinesgeometrysource", WriteGeometrySourceBlock(s.CentrelinesGeometrySource)),
                new XElement("centrelinesfieldmappings",
                    WriteFieldMappings(s.CentrelinesFieldMappings)),
                new XElement("updatetunnels", s.UpdateTunnels),
                new XElement("tunnelsfieldmappings", WriteFieldMappings(s.TunnelsFieldMappings)),
                new XElement("headingsfilter", WriteItemFilter(s.HeadingsFilter)),
            };
        }

        /// <summary>
        /// File-based bench plans. Unlike the Gems variant, this writes a filename prefix, a file
        /// type, a decimal place count and a quality filter, and it has no geometry source or field
        /// mappings.
        /// </summary>
        private object WriteGraphicalOutputBenchPlans(GraphicalOutput.BenchPlans s)
        {
            return new object[] {
                WriteOptionalEntity(s),
                new XElement("prefix", s.FilenamePrefix),
                new XElement("filetype", WriteGeometrySourceType(s.FileType)),
                new XElement("shrinkage", s.Shrinkage),
                new XElement("locations", WriteItemFilter(s.Locations)),
                new XElement("decimalplaces", s.DecimalPlaces),
                new XElement("qualities", WriteItemFilter(s.Qualities)),
            };
        }

        /// <summary>
        /// The Gems bench plan variant writes only shrinkage, a geometry source block and field
        /// mappings after the entity data.
        /// </summary>
        private object WriteGraphicalOutputGemsBenchPlans(GraphicalOutput.GemsBenchPlans s)
        {
            return new object[] {
                WriteOptionalEntity(s),
                new XElement("shrinkage", s.Shrinkage),
                new XElement("geometrysource", WriteGeometrySourceBlock(s.GeometrySource)),
                new XElement("fieldmappings", WriteFieldMappings(s.FieldMappings)),
            };
        }

        /// <summary>
        /// Grid spacing is written as two separate elements. Numbers go through LINQ to XML's
        /// invariant formatting, so a spacing of 2.5 is written as 2.5 whatever the current
        /// culture.
        /// </summary>
        private object WriteGraphicalOutputEOP(GraphicalOutput.EndOfPeriodSurfaces s)
        {
            return new object[] {
                WriteOptionalEntity(s),
                new XElement("prefix", s.FilenamePrefix),
                new XElement("filetype", WriteGeometrySourceType(s.FileType)),
                new XElement("gridspacingx", s.GridSpacingX),
                new XElement("gridspacingy", s.GridSpacingY),
            };
        }

        /// <summary>
        /// The Gems end-of-period variant replaces the filename prefix and file type with a
        /// geometry source and the name slot that carries the period name.
        /// </summary>
        private object WriteGraphicalOutputGemsEOP(GraphicalOutput.GemsEndOfPeriodSurfaces s)
        {
            return new object[] {
                WriteOptionalEntity(s),
                new XElement("geometrysource", WriteGeometrySourceBlock(s.GeometrySource)),
                new XElement("periodnamefield", WriteEOPPeriodNameField(s.PeriodNameField)),
                new XElement("gridspacingx", s.GridSpacingX),
                new XElement("gridspacingy", s.GridSpacingY),
            };
        }

        /// <summary>
        /// Picks which of the three name slots holds the period name. An unlisted value returns
        /// null, which leaves periodnamefield as an empty element.
        /// </summary>
        private static object WriteEOPPeriodNameField(GraphicalOutput.GemsEndOfPeriodSurfacesNameFieldEnum v)
        {
            switch (v)
            {
                case GraphicalOutput.GemsEndOfPeriodSurfacesNameFieldEnum.Name1:
                    return "name1";
                case GraphicalOutput.GemsEndOfPeriodSurfacesNameFieldEnum.Name2:
                    return "name2";
                case GraphicalOutput.GemsEndOfPeriodSurfacesNameFieldEnum.Name3:
                    return "name3";
            }

            return null;
        }

        /// <summary>
        /// Builds the list step by step because some elements are written only under a condition.
        /// The order of the Add calls is the order of the elements in the file.
        /// </summary>
        private object WriteAnimation(AnimationSettings s)
        {
            List<object> r = new List<object>();

            r.Add(new XElement("displayproduction", s.DisplayProduction));
            r.Add(new XElement("displaydevelopment", s.DisplayDevelopment));
            r.Add(new XElement("displayperiodsurfaces", s.DisplayPeriodSurfaces));
            r.Add(new XElement("displayactivities", s.DisplayActivities));
            r.Add(new XElement("displaystockpiles", s.DisplayStockpiles));
            r.Add(new XElement("displayresources", s.DisplayResources));
            r.Add(new XElement("playbackmode", WritePlaybackMode(s.PlaybackMode)));
            r.Add(new XElement("periodstart", s.PeriodStart));
            // A value of -1 means no end period and the element is left out entirely. For example,
            // PeriodEnd 12 writes <periodend>12</periodend>, while -1 writes nothing.
            if (s.PeriodEnd != -1) r.Add(new XElement("periodend", s.PeriodEnd));
            r.Add(new XElement("periodsperstep", s.PeriodsPerStep));
            r.Add(new XElement("perioddelay", s.PeriodDelay));
            r.Add(new XElement("productiondisplaymodenew", WriteProductionDisplayMode(s.ProductionDisplayMode)));
            // When IsV60 is true, the production location filter and both colour modes are
            // omitted. Every other element in this method is written in both cases.
            if (!IsV60) r.Add(new XElement("productionlocations", WriteItemFilter(s.ProductionLocationsWildcard)));
            if (!IsV60) r.Add(new XElement("productioncolourmode", WriteProductionColourMode(s.ProductionColourMode)));
            if (!IsV60) r.Add(new XElement("periodsurfacecolourmode", WritePeriodSurfaceColourMode(s.PeriodSurfaceColourMode)));
            r.Add(new XElement("resourcesdisplaymode", WriteResourcesDisplayMode(s.ResourcesDisplayMode)));
            r.Add(new XElement("developmentdisplaymodenew", WriteDevelopmentDisplayModeNew(s.DevelopmentDisplayMode)));
            r.Add(new XElement("rescalescreen", s.RescaleScreen));
            r.Add(new XElement("imagecapture", s.ImageCapture));
            r.Add(new XElement("imagecapturemode", WriteImageCaptureMode(s.ImageCaptureMode)));
            r.Add(new XElement("imageresolutionx", s.ImageResolutionX));
            r.Add(new XElement("imageresolutiony", s.ImageResolutionY));
            r.Add(new XElement("imagefilenameprefix", s.ImagePNGFilenamePrefix));
            // These three lists come from the scenario's schedule definition, not from the
            // AnimationSettings passed in.
            r.Add(new XElement("stockpiles", WriteStockpileAnimations()));
            r.Add(new XElement("resources", WriteResourceAnimations()));
            r.Add(new XElement("activities", WriteActivitiesAnimations()));

            // Returning an array lets the caller's parent element receive these as flat children.
            return r.ToArray();
        }

        /// <summary>
        /// An image capture mode other than steps or frames returns null, which gives an empty
        /// imagecapturemode element.
        /// </summary>
        private object WriteImageCaptureMode(AnimationSettings.ImageCaptureModeEnum c)
        {
            switch (c)
            {
                case AnimationSettings.ImageCaptureModeEnum.Steps:
                    return "steps";
                case AnimationSettings.ImageCaptureModeEnum.Frames:
                    return "frames";
            }

            return null;
        }

        /// <summary>
        /// Uses the same three keywords as the activity display mode. Any other value returns null.
        /// </summary>
        private object WriteProductionDisplayMode(AnimationSettings.ProductionDisplayModeEnum d)
        {
            switch (d)
            {
                case AnimationSettings.ProductionDisplayModeEnum.Individual:
                    return "individual";
                case AnimationSettings.ProductionDisplayModeEnum.Add:
                    return "add";
                case AnimationSettings.ProductionDisplayModeEnum.Remove:
                    return "remove";
            }

            return null;
        }

        /// <summary>
        /// Only reached when IsV60 is false (see WriteAnimation). An unlisted mode returns null and
        /// produces an empty element.
        /// </summary>
        private object WriteProductionColourMode(AnimationSettings.ProductionColourModeEnum d)
        {
            switch (d)
            {
                case AnimationSettings.ProductionColourModeEnum.Elevation:
                    return "elevaton";
                case AnimationSettings.ProductionColourModeEnum.Group:
                    return "group";
                case AnimationSettings.ProductionColourModeEnum.Location:
                    return "location";
                case AnimationSettings.ProductionColourModeEnum.Material:
                    return "material";
                case AnimationSettings.ProductionColourModeEnum.Period:
                    return "period";
            }

            return null;
        }

        /// <summary>
        /// Also written only when IsV60 is false. Constant, elevation and period are the only
        /// keywords it produces.
        /// </summary>
        private object WritePeriodSurfaceColourMode(AnimationSettings.PeriodSurfaceColourModeEnum d)
        {
            switch (d)
            {
                case AnimationSettings.PeriodSurfaceColourModeEnum.Constant:
                    return "constant";
                case AnimationSettings.PeriodSurfaceColourModeEnum.Elevation:
                    return "elevation";
                case AnimationSettings.PeriodSurfaceColourModeEnum.Period:
                    return "period";
            }

            return null;
        }

        /// <summary>
        /// AllPeriodBlocks is stored as "all" and EndOfPeriodBlocks as "eop".
        /// </summary>
        private object WriteResourcesDisplayMode(AnimationSettings.ResourcesDisplayModeEnum d)
        {
            switch (d)
            {
                case AnimationSettings.ResourcesDisplayModeEnum.AllPeriodBlocks:
                    return "all";
                case AnimationSettings.ResourcesDisplayModeEnum.EndOfPeriodBlocks:
                    return "eop";
            }

            return null;
        }

        /// <summary>
        /// Development has only individual and add, with no remove keyword, unlike production
        /// display mode.
        /// </summary>
        private object WriteDevelopmentDisplayModeNew(AnimationSettings.DevelopmentDisplayModeEnum d)
        {
            switch (d)
            {
                case AnimationSettings.DevelopmentDisplayModeEnum.Individual:
                    return "individual";
                case AnimationSettings.DevelopmentDisplayModeEnum.Add:
                    return "add";
            }

            return null;
        }

        /// <summary>
        /// Passes the stockpile definitions themselves, so the animation data is taken from each
        /// stockpile's AnimationOptions inside WriteStockpileAnimation.
        /// </summary>
        private object[] WriteStockpileAnimations()
        {
            return WriteList(_Scenario.ScheduleDefinition.Stockpiles, "stockpile", WriteStockpileAnimation);
        }

        /// <summary>
        /// Hands the resource animation definitions, the element name "resource" and the per-item
        /// writer to WriteList.
        /// </summary>
        private object[] WriteResourceAnimations()
        {
            return WriteList(_Scenario.ScheduleDefinition.ResourceAnimationDefinitions, "resource", WriteResourceAnimation);
        }

        /// <summary>
        /// Same pattern for activity animations, using the element name "activity".
        /// </summary>
        private object[] WriteActivitiesAnimations()
        {
            return WriteList(_Scenario.ScheduleDefinition.ActivityAnimationDefinitions, "activity", WriteActivityAnimation);
        }

        /// <summary>
        /// A missing activity is written as an empty name and an id of 0 rather than being skipped.
        /// Otherwise the id is looked up in activityToId using the activity object.
        /// </summary>
        private object[] WriteActivityAnimation(ActivityAnimationDefinition a)
        {
            // The colour element appears only when DisplayColour has a value. Without one, the
            // null entry adds nothing.
            return new object[]
            {
                WriteOptionalEntity(a),
                new XElement("activity", a.Activity != null ? a.Activity.Name : string.Empty),
                new XElement("activityid", a.Activity != null ? activityToId[a.Activity] : 0),
                new XElement("locations", WriteItemFilter(a.MiningLocationNames)),
                new XElement("style", WriteDisplayStyle(a.Style)),
                new XElement("stringgeometrysource", WriteGeometrySourceBlock(a.StringGeometrySource)),
                new XElement("stringrange", a.StringRange),
                new XElement("newmode", WriteDisplayModeNew(a.Mode)),
                a.DisplayColour.HasValue ? new XElement("colour", WriteColor(a.DisplayColour.Value)) : null,
                new XElement("linethickness", a.LineThickness),
                new XElement("transparency", a.SolidsTransparency),
                new XElement("direction", WriteDisplayDirection(a.Direction))
            };
        }
        
        /// <summary>
        /// Line, solid and polygon are the only style keywords. Any other value gives an empty
        /// style element.
        /// </summary>
        private object WriteDisplayStyle(ActivityAnimationDefinition.DisplayStyle d)
        {
            switch (d)
            {
                case ActivityAnimationDefinition.DisplayStyle.Line:
                    return "line";
                case ActivityAnimationDefinition.DisplayStyle.Solid:
                    return "solid";
                case ActivityAnimationDefinition.DisplayStyle.Polygon:
                    return "polygon";
            }

            return null;
        }

        /// <summary>
        /// The result is stored under the element name newmode. Note that the keyword order here
        /// differs from the enum order in the switch, but each value maps to its own keyword.
        /// </summary>
        private object WriteDisplayModeNew(ActivityAnimationDefinition.DisplayMode d)
        {
            switch (d)
            {
                case ActivityAnimationDefinition.DisplayMode.Add:
                    return "add";
                case ActivityAnimationDefinition.DisplayMode.Individual:
                    return "individual";
                case ActivityAnimationDefinition.DisplayMode.Remove:
                    return "remove";
            }

            return null;
        }


        /// <summary>
        /// Covers the six axis directions. An unlisted value returns null and leaves direction
        /// empty.
        /// </summary>
        private object WriteDisplayDirection(ActivityAnimationDefinition.DisplayDirection d)
        {
            switch (d)
            {
                case ActivityAnimationDefinition.DisplayDirection.Down:
                    return "down";
                case ActivityAnimationDefinition.DisplayDirection.East:
                    return "east";
                case ActivityAnimationDefinition.DisplayDirection.North:
                    return "north";
                case ActivityAnimationDefinition.DisplayDirection.West:
                    return "west";
                case ActivityAnimationDefinition.DisplayDirection.South:
                    return "south";
                case ActivityAnimationDefinition.DisplayDirection.Up:
                    return "up";
            }

            return null;
        }

        /// <summary>
        /// Position and rotation offsets are each written as nested x, y and z children. The colour
        /// element is omitted when DisplayColour is null.
        /// </summary>
        private object[] WriteResourceAnimation(ResourceAnimationDefinition a)
        {
            return new object[] {
                WriteOptionalEntity(a),
                new XElement("type", WriteResourceAnimationType(a.DataType)),
                new XElement("data", a.DataDetails),
                a.DisplayColour != null ? new XElement("colour", WriteColor(a.DisplayColour.Value)) : null,
                new XElement("size", a.DisplaySize),
                new XElement("resources", WriteItemFilter(a.ResourceName)),
                new XElement("locations", WriteItemFilter(a.MiningLocationNames)),
                new XElement("position",
                    new XElement("x", a.XPosOffset),
                    new XElement("y", a.YPosOffset),
                    new XElement("z", a.ZPosOffset)),
                new XElement("rotation",
                    new XElement("x", a.XRotOffset),
                    new XElement("y", a.YRotOffset),
                    new XElement("z", a.ZRotOffset))
            };
        }

        /// <summary>
        /// ResourceNameAndLocation is the only keyword that contains spaces; the other types map to
        /// single words.
        /// </summary>
        private object WriteResourceAnimationType(ResourceAnimationDefinition.ResourceDataType t)
        {
            switch (t)
            {
                case ResourceAnimationDefinition.ResourceDataType.Bogger:
                    return "bogger";
                case ResourceAnimationDefinition.ResourceDataType.File:
                    return "file";
                case ResourceAnimationDefinition.ResourceDataType.Marker:
                    return "marker";
                case ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation:
                    return "resource name and location";
                case ResourceAnimationDefinition.ResourceDataType.Shovel:
                    return "shovel";
                case ResourceAnimationDefinition.ResourceDataType.Text:
                    return "text";
                case ResourceAnimationDefinition.ResourceDataType.Truck:
                    return "truck";
            }

            return null;
        }

        /// <summary>
        /// The entity data comes from AnimationOptions, but the name comes from the stockpile
        /// definition. The shape part can add a dtm element, a shape element, or nothing at all.
        /// </summary>
        private object[] WriteStockpileAnimation(StockpileDefinition s)
        {
            StockpileAnimationOptions a = s.AnimationOptions;

            return new object[] {
                WriteOptionalEntity(s.AnimationOptions),
                new XElement("stockpile", s.Name),
                WriteStockpileAnimationShape(a),
                new XElement("offset",
                    new XElement("x", a.ObjectOffsetX),
                    new XElement("y", a.ObjectOffsetY),
                    new XElement("z", a.ObjectOffsetZ)),
                new XElement("objectscalefactor", a.ObjectRescaleFactor)
            };
        }

        /// <summary>
        /// UserDTM writes a dtm element holding the file reference, with this writer passed as the
        /// path resolver, and the object volume. Cone and flat cone write only a shape element with
        /// a type attribute, so no filename or volume is stored for them. Any other type returns
        /// null and adds nothing.
        /// </summary>
        private object WriteStockpileAnimationShape(StockpileAnimationOptions a)
        {
            if (a.Type == StockpileAnimationOptions.StockpileDisplayType.UserDTM)
            {
                // Wrapped in an array, but once added it is flattened to the single dtm element,
                // with no shape element around it.
                return new object[]
                {
                    new XElement("dtm",
                        new XElement("filename", WriteFileReference(a.DTMFileName, this)),
                        new XElement("volume", a.ObjectVolume))
                };
            }
            else if (a.Type == StockpileAnimationOptions.StockpileDisplayType.Cone)
            {
                return new XElement("shape", new XAttribute("type", "cone"));
            }
            else if (a.Type == StockpileAnimationOptions.StockpileDisplayType.FlatCone)
            {
                return new XElement("shape", new XAttribute("type", "flat cone"));
            }

            return null;
        }

        /// <summary>
        /// Only automatic and manual are mapped. Any other playback mode leaves playbackmode empty.
        /// </summary>
        private object WritePlaybackMode(AnimationSettings.PlaybackModeEnum m)
        {
            switch (m)
            {
                case AnimationSettings.PlaybackModeEnum.Automatic:
                    return "automatic";
                case AnimationSettings.PlaybackModeEnum.Manual:
                    return "manual";
            }

            return null;
        }

        /// <summary>
        /// The date format, output folder and two header lines come from DefaultSettings. The
        /// report list uses the WriteList overload that takes this writer as the path resolver, so
        /// WriteReport can write CSV and Excel template file references.
        /// </summary>
        private object[] WriteCustomReports()
        {
            return new object[] {
                new XElement("dateformat", _Scenario.DefaultSettings.CustomReportsDateTimeFormat),
                new XElement("outputfolder", WriteDirectoryReference(_Scenario.DefaultSettings.CustomReportsOutputFolder)),
                new XElement("firstline", _Scenario.DefaultSettings.CustomReportsDescription),
                new XElement("secondline", _Scenario.DefaultSettings.CustomReportsSecondLine),

                WriteList(_Scenario.ScheduleDefinition.CustomReports, "report", this, WriteReport)
            };
        }

        /// <summary>
        /// Public and static so report definitions can be written with any IPathResolver. The same
        /// resolver is used for both the CSV filename and the Excel template reference.
        /// </summary>
        public static object[] WriteReport(CustomReportDefinition r, IPathResolver pathResolver)
        {
            return new object[] {
                WriteOptionalEntity(r),
                new XElement("csv", WriteReportCSVOptions(r, pathResolver)),
                new XElement("type", WriteCustomReportType(r.ReportType)),
                new XElement("periodorder", WritePeriodOrder(r.PeriodOrder)),
                new XElement("exceltemplate", WriteFileReference(r.ExcelTemplateFilename, pathResolver)),
                new XElement("computetotals", r.ComputeTotals),
                new XElement("automatictitles", r.AutomaticTitles),
                new XElement("titlelinecount", r.TitleLineCount),
                WriteList(r.CodeGroups, "codegroup", WriteReportCodeGroup)
            };
        }

        /// <summary>
        /// Detailed, bench, location and summary are the stored keywords. Any other report type
        /// returns null.
        /// </summary>
        private static object WriteCustomReportType(CustomReportType r)
        {
            switch (r)
            {
                case CustomReportType.Detailed:
                    return "detailed";
                case CustomReportType.Bench:
                    return "bench";
                case CustomReportType.Location:
                    return "location";
                case CustomReportType.Summary:
                    return "summary";
            }

            return null;
        }

        /// <summary>
        /// Records whether periods run across columns or down rows. An unlisted value returns null.
        /// </summary>
        private static object WritePeriodOrder(CustomReportPeriodOrder r)
        {
            switch (r)
            {
                case CustomReportPeriodOrder.Column:
                    return "column";
                case CustomReportPeriodOrder.Row:
                    return "row";
            }

            return null;
        }

        /// <summary>
        /// Title lines are joined with newline characters into one element. For example, the lines
        /// "Ore" and "tonnes" become "Ore\ntonnes".
        /// </summary>
        private static object[] WriteReportColumn(CustomReportColumnDefinition c)
        {
            return new object[] {
                new XElement("title", string.Join("\n", c.TitleLines.ToArray())),
                new XElement("displaytitle", c.DisplayTitle),
                new XElement("code", WriteChartableQuality(c.Code)),
                new XElement("locations", WriteItemFilter(c.ProductionStockpileAndFillLocationFilter)),
                new XElement("developmentlocations", WriteItemFilter(c.DevelopmentLocationFilter)),
                new XElement("materialclasses", WriteItemFilter(c.Materials)),
                new XElement("resources", WriteItemFilter(c.Resources)),
                new XElement("movement", WriteChartMovement(c.MaterialMovement)),
                new XElement("factor", c.Factor),
                new XElement("gapafter", c.GapAfter)
            };
        }

        /// <summary>
        /// Each code group writes its location grouping, its two global filters and its flags, then
        /// the nested grouping fields, and finally one entry per column through WriteReportColumn.
        /// </summary>
        public static object[] WriteReportCodeGroup(CustomReportCodeGroup c)
        {
            return new object[] {
                new XElement("grouping", WriteReportLocationGrouping(c.LocationGrouping)),
                new XElement("globalfilter", WriteItemFilter(c.GlobalProductionStockpileAndFillLocationFilter)),
                new XElement("globaldevelopmentfilter", WriteItemFilter(c.GlobalDevelopmentLocationFilter)),
                new XElement("name", c.Name),
                new XElement("displayheader", c.DisplayHeader),
                new XElement("stripemptyrows", c.StripEmptyRows),
                new XElement("groupingfields", WriteGroupingFields(c)),
                WriteList(c.Columns, "column", WriteReportColumn)
            };
        }

        /// <summary>
        /// Wraps the grouping field list in an array so it becomes the content of the caller's
        /// groupingfields element.
        /// </summary>
        public static object[] WriteGroupingFields(CustomReportCodeGroup c)
        {
            return new object[]
            {
                WriteList(c.GroupingInfo, "groupingfield", WriteGroupingFieldInfo)
            };
        }

        /// <summary>
        /// Each grouping field is written as attributes only, for example name="location"
        /// include="true" sortorder="ascending".
        /// </summary>
        private static object[] WriteGroupingFieldInfo(GroupingFieldInfo info)
        {
            return new object[]
            {
                new XAttribute("name", WriteGroupingField(info.Field)),
                new XAttribute("include", info.Include),
                new XAttribute("sortorder", WriteFieldSortOrder(info.SortOrder)),
            };
        }

        /// <summary>
        /// Unlike most of the enum helpers in this file, an unlisted grouping field throws an
        /// ArgumentException naming the value instead of returning null.
        /// </summary>
        private static object WriteGroupingField(GroupingFields field)
        {
            switch (field)
            {
                case GroupingFields.Location:
                    return "location";
                case GroupingFields.Elevation:
                    return "elevation";
                case GroupingFields.Group:
                    return "group";
                case GroupingFields.Material:
                    return "material";
                default:
                    throw new ArgumentException("Unhandled GroupingFields element: " + field);
            }
        }

        /// <summary>
        /// An unlisted sort order also throws an ArgumentException rather than writing an empty
        /// attribute.
        /// </summary>
        private static object WriteFieldSortOrder(FieldSortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case FieldSortOrder.Ascending:
                    return "ascending";
                case FieldSortOrder.Descending:
                    return "descending";
                default:
                    throw new ArgumentException("Unhandled FieldSortOrder element: " + sortOrder);
            }
        }

        /// <summary>
        /// Combined and individual are the only groupings mapped. Any other value returns null,
        /// which gives an empty grouping element.
        /// </summary>
        private static object WriteReportLocationGrouping(LocationGrouping locationGrouping)
        {
            switch (locationGrouping)
            {
                case LocationGrouping.Combined:
                    return "combined";
                case LocationGrouping.Individual:
                    return "individual";
            }

            return null;
        }

        /// <summary>
        /// The CSV filename is read from the report itself, while the title, date and start line
        /// numbers and the three gap settings are read from its CSVOptions.
        /// </summary>
        private static object[] WriteReportCSVOptions(CustomReportDefinition r, IPathResolver pathResolver)
        {
            return new object[] {
                new XElement("filename", WriteFileReference(r.CSVFilename, pathResolver)),
                new XElement("titleline", r.CSVOptions.TitleLine),
                new XElement("dateline", r.CSVOptions.DateLine),
                new XElement("startline", r.CSVOptions.StartLine),
                new XElement("gapafterdate", r.CSVOptions.GapAfterDate),
                new XElement("gapaftertitle", r.CSVOptions.GapAfterTitle),
                new XElement("gapbeforetotal", r.CSVOptions.GapBeforeTotal)
            };
        }
    }
}
