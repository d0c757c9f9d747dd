/*
 * Turns scenario settings into LINQ to XML content for saving: canvas camera and visibility,
 * default naming and icons for schema items, spreadsheet-driven flags, dashboard charts and
 * reports, project-output options and workbook references. Most methods return an object, or an
 * object array of attributes, elements and strings, that the caller places inside an XElement;
 * null entries are skipped there, so optional parts drop out. Enum values are mapped to fixed
 * lowercase tokens, each mapping with its own fallback. WriteList wraps every item of a sequence
 * in an element named by the caller. WriteImage is the only method with side effects: it writes
 * PNG files into _Archive and records them in _StoredImages, so repeated images share one file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using MineSched.Model.Results;
using MineSched.Model.Charting;
using MineSched.Util;
using MineSched.Util.IO;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        /// <summary>
        /// Returns three siblings for the caller's element: a camera element with x, y and an
        /// optional zoom, then the two visibility settings. When ZoomPercent has no value the null
        /// entry is skipped, so no zoom element is written at all.
        /// </summary>
        private object[] WriteCanvasSettings(CanvasSettings canvasSettings)
        {
            return new object[]{
                new XElement("camera",
                    new XElement("x", canvasSettings.FocusX), 
                    new XElement("y", canvasSettings.FocusY),
                    canvasSettings.ZoomPercent.HasValue ? new XElement("zoom", canvasSettings.ZoomPercent.Value) : null),
                new XElement("showmaterialmovement", WriteCanvasMaterialMovement(canvasSettings.ShowMaterialMovement)),
                new XElement("showdefaultcollections", WriteCanvasMaterialMovement(canvasSettings.ShowDefaultCollections))};
        }

        /// <summary>
        /// Maps a visibility setting to its token. Always and any value not listed both become
        /// "all", so only Hide and Selected produce other text.
        /// </summary>
        private object WriteCanvasMaterialMovement(CanvasSettings.SettingValues materialMovement)
        {
            switch (materialMovement)
            {
                case CanvasSettings.SettingValues.Hide:
                    return "none";
                case CanvasSettings.SettingValues.Selected:
                    return "selected";
                case CanvasSettings.SettingValues.Always:
                default:
                    return "all";
            }
        }

        /// <summary>
        /// Builds one schemadefault element per kind of schema item, told apart by its name
        /// attribute, each filled by WriteSchemaItemDefault. The "developmentlocation" entry takes
        /// its values from DefaultSettings.DevelopmentCollection.
        /// </summary>
        private object[] WriteDefaultIcons()
        {
            return new object[] { 
                new XElement("schemadefault", 
                    new XAttribute("name", "surfacemininglocation"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.SurfaceMiningLocation)), 
                new XElement("schemadefault", 
                    new XAttribute("name", "undergroundmininglocation"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.UndergroundMiningLocation)), 
                new XElement("schemadefault", 
                    new XAttribute("name", "filllocation"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.FillLocation)), 
                new XElement("schemadefault", 
                    new XAttribute("name", "stockpile"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.Stockpile)), 
                new XElement("schemadefault",
                    new XAttribute("name", "process"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.Process)),
                new XElement("schemadefault",
                    new XAttribute("name", "developmentlocation"),
                    WriteSchemaItemDefault(_Scenario.DefaultSettings.DevelopmentCollection))};
        }

        /// <summary>
        /// Collects the children in a fixed order (prefix, startnumber, increment, optional image,
        /// color) and returns them as one array, which the caller's XElement adds as separate
        /// children.
        /// </summary>
        private object WriteSchemaItemDefault(SchemaItemDefault item)
        {
            var res = new List<object>();
            res.Add(new XElement("prefix", item.Prefix));
            res.Add(new XElement("startnumber", item.StartNumber));
            res.Add(new XElement("increment", item.Increment));
            // Without a custom image no image element is written and WriteImage is not called, so
            // nothing is added to the archive for this item; the colour is written either way.
            if (item.UseCustomImage)
            {
                res.Add(new XElement("image", WriteImage(item.Image)));
            }
            res.Add(new XElement("color", WriteColor(item.DefaultImageColor)));

            return res.ToArray();
        }

        /// <summary>
        /// Stores each distinct image in the archive once and returns a src attribute naming that
        /// file. An image already present as a key in _StoredImages reuses its number, so several
        /// schema items sharing one image point at the same file.
        /// </summary>
        private object WriteImage(Image image)
        {
            // A null image gives null content, so the caller's image element is written empty.
            if (image == null) return null;

            int i;
            if (_StoredImages.ContainsKey(image))
            {
                i = _StoredImages[image];
            }
            else
            {
                // Numbers start at 1 and follow the count of stored images: with two images
                // already stored, the next new one gets 3 and is saved as image3.png.
                i = _StoredImages.Count + 1;

                _StoredImages.Add(image, i);

                using (var ms = new MemoryStream())
                {
                    // The image is always encoded as PNG, whatever format it was loaded from, to
                    // match the .png name.
                    image.Save(ms, ImageFormat.Png);

                    // The archive entry name and the src attribute below use the same format
                    // string, so the reference and the stored file stay in step.
                    _Archive.WriteFile(string.Format("image{0}.png", i), ms.ToArray());
                }
            }

            return new XAttribute("src", string.Format("image{0}.png", i));
        }

        /// <summary>
        /// When AdvancedMode is off this returns an empty array, so the enclosing element has no
        /// children. When it is on, it writes usespreadsheets as true, followed by a boolean
        /// element for each listed category, taken from IsSpreadsheetDriven.
        /// </summary>
        private object[] WriteAdvancedSettings(AdvancedSettings s)
        {
            if (s.AdvancedMode)
            {
                return new object[]{
                    new XElement("usespreadsheets", true),
                    new XElement("locations", s.IsSpreadsheetDriven(AdvancedSettings.Category.Locations)),
                    new XElement("cutoffs", s.IsSpreadsheetDriven(AdvancedSettings.Category.Cutoffs)),
                    new XElement("materialmovement", s.IsSpreadsheetDriven(AdvancedSettings.Category.MaterialMovement)),
                    new XElement("activityanimation", s.IsSpreadsheetDriven(AdvancedSettings.Category.ActivityAnimation)),
                    new XElement("polygonprecedences", s.IsSpreadsheetDriven(AdvancedSettings.Category.PolygonPrecedences)),
                    new XElement("processrates", s.IsSpreadsheetDriven(AdvancedSettings.Category.ProcessRates)),
                    new XElement("productionrates", s.IsSpreadsheetDriven(AdvancedSettings.Category.ProductionRates)),
                    new XElement("developmentrates", s.IsSpreadsheetDriven(AdvancedSettings.Category.DevelopmentRates)),
                    new XElement("resourcecapacities", s.IsSpreadsheetDriven(AdvancedSettings.Category.ResourceCapacities)),
                    new XElement("spatialrelationsips", s.IsSpreadsheetDriven(AdvancedSettings.Category.SpatialRelationships)),
                    new XElement("tracking", s.IsSpreadsheetDriven(AdvancedSettings.Category.Tracking)),
                    new XElement("activityanimation", s.IsSpreadsheetDriven(AdvancedSettings.Category.ActivityAnimation)),
                    new XElement("productionparameters", s.IsSpreadsheetDriven(AdvancedSettings.Category.ProductionParameters)),
                    new XElement("grouplocationconstraints", s.IsSpreadsheetDriven(AdvancedSettings.Category.GroupLocationConstraints)),
                    new XElement("developmentprecedences", s.IsSpreadsheetDriven(AdvancedSettings.Category.Precedences)),
                    new XElement("developmentpriorities", s.IsSpreadsheetDriven(AdvancedSettings.Category.DevelopmentPriorityDefinitions)),
                    new XElement("productionpriorities", s.IsSpreadsheetDriven(AdvancedSettings.Category.ProductionPriorityDefinitions)),
                    new XElement("surfacepriorities", s.IsSpreadsheetDriven(AdvancedSettings.Category.SurfacePriorityDefinitions)),
                    new XElement("allprioritydefinitions", s.IsSpreadsheetDriven(AdvancedSettings.Category.AllPriorityDefinitions)),
                };
            }

            return new object[] { };
        }

        private object[] WriteAdvancedSettings60()
        {
            var result = new List<object>();

            return result.ToArray();
        }

        /// <summary>
        /// Builds the dashboard block: charts and reports through WriteList, then the stored
        /// layout, printer settings and the visible results period range.
        /// </summary>
        public static object[] WriteDashboardSettings(DashboardSettings s)
        {
            XElement xLayout = null;
            XElement xPrintSettings = null;

            // The layout is held as an XML string and is embedded as a parsed element. If the
            // string is empty or fails to parse, xLayout stays null and the layout element is
            // written empty.
            if (!string.IsNullOrEmpty(s.DashboardLayoutXML))
            {
                try
                {
                    xLayout = XDocument.Parse(s.DashboardLayoutXML).Root;
                    // Printer settings are taken only inside this try, so they are written only
                    // when the layout string is non-empty and parses; otherwise printersettings is
                    // empty too.
                    xPrintSettings = s.DashboardPrintSettingsXML;
                }
                catch (System.Exception)
                {

                }
                
            }

            return new object[] { 
                    new XElement("charts", WriteList(s.Charts, "chart", WriteDashboardChart)),
                    new XElement("reports", WriteList(s.Reports, "report", WriteDashboardReport)),
                    new XElement("layout", xLayout),
                    new XElement("printersettings", xPrintSettings),
                    new XElement("resultsperiodrange", WriteVisiblePeriodRange(s)),
                };
        }

        /// <summary>
        /// Writes the start and end of the results period range as their raw values.
        /// </summary>
        private static object[] WriteVisiblePeriodRange(DashboardSettings s)
        {
            return new object[]{
                    new XElement("start", s.ResultsStartPeriod),
                    new XElement("end", s.ResultsEndPeriod),
                };
        }

        /// <summary>
        /// Serialises one chart definition. Its series use the same writer as report series, and
        /// the rotation matrix is kept only for 3D charts; for 2D charts the rotationmatrix element
        /// is written empty.
        /// </summary>
        public static object[] WriteDashboardChart(ChartDefinition c)        
        {
            return new object[]{
                    new XElement("title", c.Title),
                    new XElement("showtitle", c.ShowTitleInChart),
                    new XElement("legend", WriteLegendPosition(c.LegendPosition)),
                    new XElement("enabletargetlines", c.EnableTargetLines),
                    new XElement("seriescolourscheme", WriteSeriesColourScheme(c.SeriesColourScheme)),
                    new XElement("series", WriteList(c.Series, "series", WriteChartSeries)),
                    new XElement("style", WriteChartStyle(c.Style)),
                    new XElement("rotationmatrix", (c.Style == ChartDefinition.ChartStyle.Chart3D) ? c.RotationMatrixSerializable : null),
                    new XElement("xaxis", WriteChartPeriodRange(c)),
                    new XElement("yaxis", WriteChartYAxisRange(c)),
                    new XElement("secondaryyaxis", WriteChartSecondaryYAxisRange(c))
                };
        }

        /// <summary>
        /// Becomes the content of the xaxis element: locked, start and end attributes, plus a
        /// labels child holding the labelling method and the verticaldates flag.
        /// </summary>
        private static object[] WriteChartPeriodRange(ChartDefinition c)
        {
            return new object[]{
                new XAttribute("locked", c.LockPeriodRange), 
                new XAttribute("start", c.PeriodRangeStart), 
                new XAttribute("end", c.PeriodRangeEnd),
                new XElement("labels", 
                    new XAttribute("content", WritePeriodLabellingMethod(c)),
                    new XAttribute("verticaldates", c.VerticalPeriodDates))
            };
        }

        /// <summary>
        /// Number, StartDate and EndDate map to their tokens; any other value is written as
        /// "number".
        /// </summary>
        private static string WritePeriodLabellingMethod(ChartDefinition c)
        {
            switch(c.PeriodLabellingMethod)
            {
                case ChartDefinition.ChartPeriodLabelMethod.Number: return "number";
                case ChartDefinition.ChartPeriodLabelMethod.StartDate: return "startdate";
                case ChartDefinition.ChartPeriodLabelMethod.EndDate: return "enddate";
                default: return "number";
            }
        }

        /// <summary>
        /// Writes the primary y-axis bounds as start and end attributes, taken straight from
        /// YRangeMin and YRangeMax.
        /// </summary>
        private static object[] WriteChartYAxisRange(ChartDefinition c)
        {
            return new object[]{
                new XAttribute("start", c.YRangeMin), 
                new XAttribute("end", c.YRangeMax)
            };
        }

        /// <summary>
        /// A secondary range is written only when the chart has both a left and a right axis.
        /// Otherwise null is returned and the secondaryyaxis element is written empty.
        /// </summary>
        private static object[] WriteChartSecondaryYAxisRange(ChartDefinition c)
        {
            if (c.HasLeftAxis && c.HasRightAxis)
            {
                return new object[]{
                    new XAttribute("start", c.SecondaryYRangeMin), 
                    new XAttribute("end", c.SecondaryYRangeMax)
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the series colour scheme to its token; values not listed fall back to "default".
        /// </summary>
        private static object WriteSeriesColourScheme(ChartDefinition.SeriesColourAssignmentScheme scheme)
        {
            switch (scheme)
            {
                case ChartDefinition.SeriesColourAssignmentScheme.Default: return "default";
                case ChartDefinition.SeriesColourAssignmentScheme.Custom: return "custom";
                case ChartDefinition.SeriesColourAssignmentScheme.Location: return "location";
                case ChartDefinition.SeriesColourAssignmentScheme.Material: return "material";
                case ChartDefinition.SeriesColourAssignmentScheme.Resource: return "resource";
                default: return "default";
            }
        }

        /// <summary>
        /// Only Chart3D is written as "3d"; every other style becomes "2d".
        /// </summary>
        private static object WriteChartStyle(ChartDefinition.ChartStyle chartStyle)
        {
            switch(chartStyle)
            {
                case ChartDefinition.ChartStyle.Chart2D: return "2d";
                case ChartDefinition.ChartStyle.Chart3D: return "3d";
                default: return "2d";
            }
        }

        /// <summary>
        /// Serialises a dashboard report: its title, its period order and its series, in the same
        /// series format that charts use.
        /// </summary>
        public static object[] WriteDashboardReport(DashboardReport c)        
        {
            return new object[]{
                    new XElement("title", c.Title),
                    new XElement("periodorder", WritePeriodOrder(c.PeriodOrder)),
                    new XElement("series", WriteList(c.Series, "series", WriteChartSeries)),
                };
        }

        /// <summary>
        /// Outside is handled as a separate flag bit that can be combined with a base position. The
        /// text is "outside " followed by the position name; for example TopLeft combined with
        /// Outside gives "outside top left". A combination not listed falls back to "bottom",
        /// keeping the prefix.
        /// </summary>
        private static object WriteLegendPosition(ChartDefinition.LegendPositions pos)
        {
            bool outside = (pos & ChartDefinition.LegendPositions.Outside) != 0;

            string outsideModifier = (outside ? "outside " : "");

            // XOR is applied only when the bit is known to be set, so here it just clears Outside
            // and leaves the base position for the switch.
            pos = outside ? (pos ^ ChartDefinition.LegendPositions.Outside) : pos;

            switch (pos)
            {
                case ChartDefinition.LegendPositions.Bottom:
                    return outsideModifier + "bottom";
                case ChartDefinition.LegendPositions.BottomLeft:
                    return outsideModifier + "bottom left";
                case ChartDefinition.LegendPositions.BottomRight:
                    return outsideModifier + "bottom right";
                case ChartDefinition.LegendPositions.Hidden:
                    return outsideModifier + "hidden";
                case ChartDefinition.LegendPositions.Left:
                    return outsideModifier + "left";
                case ChartDefinition.LegendPositions.Right:
                    return outsideModifier + "right";
                case ChartDefinition.LegendPositions.Top:
                    return outsideModifier + "top";
                case ChartDefinition.LegendPositions.TopLeft:
                    return outsideModifier + "top left";
                case ChartDefinition.LegendPositions.TopRight:
                    return outsideModifier + "top right";
                default:
                    return outsideModifier + "bottom";
            }
        }

        /// <summary>
        /// Serialises one series. With no colour the entry is null and the color element is left
        /// out entirely, rather than written empty.
        /// </summary>
        private static object[] WriteChartSeries(SeriesDefinition s)
        {
            return new object[]{
                new XElement("quality", WriteChartableQuality(s.ChartedQuality)), 
                s.Colour == null ? null : new XElement("color", WriteColor(s.Colour.Value)), 
                new XElement("datasource", WriteChartDataSource(s)),
                new XElement("type", WriteChartType(s.Type)),
                new XElement("axis", WriteChartAxis(s.Axis))
            };

        }

        /// <summary>
        /// Writes the quality name as text content, with its kind in a type attribute.
        /// </summary>
        private static object WriteChartableQuality(ChartableQuality chartedQuality)
        {
            return new object[]{
                new XAttribute("type", WriteChartableQualityType(chartedQuality.Type)),
                chartedQuality.Name
            };
        }

        /// <summary>
        /// Only Activity is written as "activity"; Measure and any other value become "measure".
        /// </summary>
        private static string WriteChartableQualityType(ChartableQualityType type)
        {
            switch(type)
            {
                case ChartableQualityType.Activity: return "activity";
                case ChartableQualityType.Measure: return "measure";
                default: return "measure";
            }
        }

        /// <summary>
        /// Known colours are written by name. Other colours get r, g, b and a channels scaled from
        /// 0–255 to 0–1; for example R = 51 gives 0.2 and A = 255 gives 1. A colour built from ARGB
        /// values is not a known colour even if it equals one, so it takes the channel form.
        /// </summary>
        private static object[] WriteColor(Color c)
        {
            if (c.IsKnownColor)
            {
                return new object[] { new XAttribute("name", c.Name) };
            }
            else
            {
                return new object[] { 
                    new XAttribute("r", c.R / 255d), 
                    new XAttribute("g", c.G / 255d), 
                    new XAttribute("b", c.B / 255d),
                    new XAttribute("a", c.A / 255d) };
            }
        }

        /// <summary>
        /// Maps the series chart type to its token; values not listed become "bar".
        /// </summary>
        private static object WriteChartType(SeriesDefinition.ChartType chartType)
        {
            switch (chartType)
            {
                case SeriesDefinition.ChartType.Bar: return "bar";
                case SeriesDefinition.ChartType.Line: return "line";
                case SeriesDefinition.ChartType.Step: return "step";
                case SeriesDefinition.ChartType.StackedBar: return "stacked bar";
                case SeriesDefinition.ChartType.FullStackedBar: return "full stacked bar";
                case SeriesDefinition.ChartType.Area: return "area";
                case SeriesDefinition.ChartType.StackedArea: return "stacked area";
                case SeriesDefinition.ChartType.FullStackedArea: return "full stacked area";
                default: return "bar";
            }
        }

        /// <summary>
        /// Right is written as "right"; Left and any other value become "left".
        /// </summary>
        private static object WriteChartAxis(SeriesDefinition.ChartAxis chartAxis)
        {
            switch(chartAxis)
            {
                case SeriesDefinition.ChartAxis.Left:
                    return "left";
                case SeriesDefinition.ChartAxis.Right:
                    return "right";
                default:
                    return "left";
            }
        }

        /// <summary>
        /// The source attribute is always "materialquality". Each filter is written as its string
        /// form, and the movement as a token.
        /// </summary>
        private static object[] WriteChartDataSource(SeriesDefinition s)
        {
            return new object[] { 
                new XAttribute("source", "materialquality"),
                new XElement("locations", WriteItemFilter(s.ProductionStockpileAndFillLocations)), 
                new XElement("developmentlocations", WriteItemFilter(s.DevelopmentLocations)),
                new XElement("materials", WriteItemFilter(s.Materials)), 
                new XElement("resources", WriteItemFilter(s.Resources)), 
                new XElement("textparameters", WriteItemFilter(s.TextParameters)),
                new XElement("movement", WriteChartMovement(s.Movement))
            };
        }

        /// <summary>
        /// Maps the material movement to its token; values not listed fall back to "balance".
        /// </summary>
        private static object WriteChartMovement(CustomReportMaterialMovement movement)
        {
            switch (movement)
            {
                case CustomReportMaterialMovement.Added: return "added";
                case CustomReportMaterialMovement.Balance: return "balance";
                case CustomReportMaterialMovement.Removed: return "removed";
                default: return "balance";
            }
        }

        /// <summary>
        /// The text comes entirely from ItemFilter.ToString, so filter must be non-null.
        /// </summary>
        private static object WriteItemFilter(ItemFilter filter)
        {
            return filter.ToString();
        }

        #region MSProject

        /// <summary>
        /// Writes the project-output options in a fixed order, with four lists built through
        /// WriteList from this class's instance writers.
        /// </summary>
        private object[] WriteMSProjectSettings(MSProjectOutputSettings s)
        {
            return new object[] {
                new XElement("projectname", s.ProjectName),
                new XElement("interactionmode", WriteInteractionMode(s.InteractionMode)),
                new XElement("updatecalendar", s.UpdateCalendar),
                new XElement("levelofdetail", WriteLevelOfDetail(s.LOD)),
                new XElement("showresources", s.ShowResources),
                new XElement("showsummarytasks", s.ShowSummaryTasks),
                new XElement("usepolydescriptionsinname", s.UsePolyDescriptionsInName),
                new XElement("NameDField", s.NameDField),
                new XElement("miningactivityprefix", s.MiningActivityPrefix),
                new XElement("miningactivitysuffix", s.MiningActivitySuffix),
                new XElement("elements", WriteList(s.MSProjectOutputElements, "element", WriteProjectOutputElement)),
                new XElement("polygondescriptions", WriteList(s.MSProjectOutputPolygonDescriptions, "polygon", WriteProjectOutputPolygon)), 
                new XElement("activities", WriteList(s.MSProjectOutputActivities, "activity", WriteProjectOutputActivity)),
                new XElement("locationquantities", WriteList(s.MSProjectLocationQuantiyUnitSettings, "quantity", WriteProjectLocationQuantity))
            };
        }

        /// <summary>
        /// Open and Connect map to their tokens, and any other mode also returns "connect".
        /// </summary>
        private object WriteInteractionMode(MSProjectOutputSettings.MSProjectInteractionMode mode)
        {
            switch (mode)
            {
                case MSProjectOutputSettings.MSProjectInteractionMode.Open: return "open"; 
                case MSProjectOutputSettings.MSProjectInteractionMode.Connect: return "connect";
            }

            return "connect";
        }

        /// <summary>
        /// Only MiningLocations is written as "locations"; BenchPolygonSolids and any other value
        /// become "groups".
        /// </summary>
        private object WriteLevelOfDetail(MSProjectOutputSettings.LevelOfDetail lod)
        {
            switch (lod)
            {
                case MSProjectOutputSettings.LevelOfDetail.MiningLocations: return "locations";
                case MSProjectOutputSettings.LevelOfDetail.BenchPolygonSolids: return "groups";
            }

            return "groups";
        }
        #endregion

        /// <summary>
        /// Wraps each item in an element named name, whose content is whatever writer returns. A
        /// returned array is added as separate children and nulls are skipped. An empty sequence
        /// gives an empty array, leaving the parent element with no children.
        /// </summary>
        private static XElement[] WriteList<T>(IEnumerable<T> items, XName name, Func<T, object> writer)
        {
            var res = new List<XElement>();
            foreach (var item in items)
            {
                res.Add(new XElement(name, writer(item)));
            }
            return res.ToArray();
        }

        /// <summary>
        /// Works like the overload above, but passes the same pathResolver to every call of writer
        /// so item writers can resolve paths. This class is itself an IPathResolver.
        /// </summary>
        private static XElement[] WriteList<T>(IEnumerable<T> items, XName name, IPathResolver pathResolver, Func<T, IPathResolver, object[]> writer)
        {
            var res = new List<XElement>();
            foreach (var item in items)
            {
                res.Add(new XElement(name, writer(item, pathResolver)));
            }
            return res.ToArray();
        }

        #region MSProject

        /// <summary>
        /// ProjectOptionalField is written twice: inside the project element next to the user
        /// field, and again at top level as projectoptionalfield.
        /// </summary>
        private object[] WriteProjectOutputElement(MSProjectOutputElement i)
        {
            return new object[]{
                new XElement("active",i.Active),
                new XElement("project",
                    new XElement("optionalfield", i.ProjectOptionalField),
                    new XElement("useroptionalfield", i.UserProjectOptionalField)),
                new XElement("projectoptionalfield", i.ProjectOptionalField),
                new XElement("materialquality", i.Quality),
                new XElement("materialclasses", i.MaterialClassesWildcard)
            };
        }

        /// <summary>
        /// Writes whether a polygon description is active, its dfield, and the project field it
        /// maps to.
        /// </summary>
        private object[] WriteProjectOutputPolygon(MSProjectOutputPolygonDescription i)
        {
            return new object[]{
                new XElement("active",i.Active),
                new XElement("dfield",i.DField),
                new XElement("projectfield", i.MSProjectField)
            };
        }

        /// <summary>
        /// Writes an activity's name, prefix and suffix.
        /// </summary>
        private object[] WriteProjectOutputActivity(MSProjectOutputActivity i)
        {
            return new object[]{
                new XElement("activityname", i.Name),
                new XElement("prefix", i.Prefix),
                new XElement("suffix", i.Suffix)
            };
        }

        /// <summary>
        /// The locations are written as the filter's string form through WriteItemFilter.
        /// </summary>
        private object[] WriteProjectLocationQuantity(MSProjectLocationQuantiyUnit i)
        {
            return new object[]{
                new XElement("locations", WriteItemFilter(i.Location)),
                new XElement("quantityunit", i.QuantityUnit)
            };
        }

        #endregion

        /// <summary>
        /// Writes the workbook's filename, display name and last selected sheet name.
        /// </summary>
        private object[] WriteExternalWorkbook(ManagedWorkbook w)
        {            
            return new object[]{
                    new XElement("filename", w.Filename),
                    new XElement("displayname", w.DisplayName),
                    new XElement("lastactivesheet", w.LastSelectedSheetName)
                };           
        }

        /// <summary>
        /// Formats with the invariant culture, so the output does not change with machine settings.
        /// The default "n3" gives three decimals with comma group separators: 1234.5678 becomes
        /// "1,234.568".
        /// </summary>
        private static string WriteNumber(decimal value, string stringFormat = "n3")
        {
            return value.ToString(stringFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the same fixed "n3" invariant format as the decimal overload: 2.5 becomes "2.500".
        /// </summary>
        private static string WriteNumber(double value)
        {
            return value.ToString("n3", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns null for a missing value instead of formatting it; otherwise it uses the decimal
        /// overload's default "n3" format.
        /// </summary>
        private static string WriteNumber(decimal? value)
        {
            if (value == null) return null;
            return WriteNumber(value.Value);
        }

        /// <summary>
        /// Returns null for a missing value; otherwise it formats through the double overload.
        /// </summary>
        private static string WriteNumber(double? value)
        {
            if (value == null) return null;
            return WriteNumber(value.Value);
        }
    }
}
