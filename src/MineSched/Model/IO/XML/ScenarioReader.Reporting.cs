/*
 * Reads the reporting sections of a scenario XML document into the model: graphical development
 * output settings, animation settings, and custom report definitions. Each top-level reader fills
 * a settings object field by field, using the shared Read* helpers with a default for every
 * missing value. Small switch-based mappers turn element text into enum values, and unknown or
 * missing text falls to a fixed default. Names are resolved against lookups and lists on
 * _Scenario.ScheduleDefinition at the moment of reading, so stockpiles, activities, resources and
 * locations must already be loaded. ReadReport is static and gets its lookups and path resolver as
 * parameters, so it can run without reader state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using MineSched.Expression;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using GemsDevelopment = MineSched.Model.GraphicalOutput.GemsDevelopment;
using GemsDevelopmentFieldMappingEnum = MineSched.Model.GraphicalOutput.GemsDevelopmentFieldMappingEnum;
using GemsDevelopmentSolidsNameMappingEnum = MineSched.Model.GraphicalOutput.GemsDevelopmentSolidsNameMappingEnum;
using GeometrySourceType = MineSched.Util.Shared.Geometry.GeometrySourceTypes.GeometrySourceType;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioReader : IPathResolver
    {
        /// <summary>
        /// Copies the development output element into s; a null element leaves s exactly as it was.
        /// The two item filters are resolved against the schedule's material holder and material
        /// quality lookups.
        /// </summary>
        private void ReadGraphicalOutputDevelopment(XElement x, MineSched.Model.GraphicalOutput.Development s)
        {
            if (x != null)
            {
                // Entity-level data shared by all optional entities goes first, then each field
                // falls back to its default when its element is absent, e.g. decimal places
                // defaults to 2 and all three create flags default to false.
                ReadOptionalEntity(x, s);
                s.FilenamePrefix = (string)x.Element("prefix");
                s.TriangulationFileType = ReadGeometrySourceType(x.Element("triangulationfiletype"), GeometrySourceType.DratatoDTMFile);
                s.PolylineFileType = ReadGeometrySourceType(x.Element("polylinefiletype"), GeometrySourceType.DratatoASCIIStringFile);
                s.CreateSolids = ReadBool(x.Element("createsolids"), false);
                s.CreateWalls = ReadBool(x.Element("createwalls"), false);
                s.CreateCentrelines = ReadBool(x.Element("createcentrelines"), false);
                s.HeadingsFilter = ReadItemFilter<INamedObject>(x.Element("headingsfilter"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
                s.DecimalPlaces = ReadInt(x.Element("decimalplaces"), 2);
                s.QualitiesFilter = ReadItemFilter<INamedObject>(x.Element("qualitiesfilter"), _Scenario.ScheduleDefinition.MaterialQualityDefinitionsLookup);
            }
        }
        /// <summary>
        /// Fills the GEMS variant of development output. It follows the same null-guard and default
        /// pattern as the plain reader, but reads separate geometry sources and field mappings for
        /// solids, walls and centrelines, and adds tunnel update settings.
        /// </summary>
        private void ReadGraphicalOutputGemsDevelopment(XElement x, GemsDevelopment s)
        {
            if (x != null)
            {
                ReadOptionalEntity(x, s);
                s.CreateSolids = ReadBool(x.Element("createsolids"), false);
                // The 'as' cast yields null when the element describes a source that is not a
                // GemsGeometrySource, so callers must allow a null source even when CreateSolids
                // is true.
                s.SolidsGeometrySource = ReadGeometrySourceElement(x.Element("solidsgeometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                // All three solid-name parts come from attributes of one solidsnamemappings
                // element; each missing attribute keeps its own default: Generated, Location and
                // Period.
                s.SolidsName1 = ReadEnumElementAttribute(x.Element("solidsnamemappings"), "name1", GemsDevelopmentSolidsNameMappingEnum.Generated);
                s.SolidsName2 = ReadEnumElementAttribute(x.Element("solidsnamemappings"), "name2", GemsDevelopmentSolidsNameMappingEnum.Location);
                s.SolidsName3 = ReadEnumElementAttribute(x.Element("solidsnamemappings"), "name3", GemsDevelopmentSolidsNameMappingEnum.Period);
                s.SolidsFieldMappings = ReadFieldMappingElement<GemsDevelopmentFieldMappingEnum>(x.Element("solidsfieldmappings"));
                s.CreateWalls = ReadBool(x.Element("createwalls"), false);
                s.WallsGeometrySource = ReadGeometrySourceElement(x.Element("wallsgeometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                s.WallsFieldMappings = ReadFieldMappingElement<GemsDevelopmentFieldMappingEnum>(x.Element("wallsfieldmappings"));
                s.CreateCentrelines = ReadBool(x.Element("createcentrelines"), false);
                s.CentrelinesGeometrySource = ReadGeometrySourceElement(x.Element("centrelinesgeometrysource"), _Scenario.WorkingDirectory) as GemsGeometrySource;
                s.CentrelinesFieldMappings = ReadFieldMappingElement<GemsDevelopmentFieldMappingEnum>(x.Element("centrelinesfieldmappings"));
                s.UpdateTunnels = ReadBool(x.Element("updatetunnels"), false);
                s.TunnelsFieldMappings = ReadFieldMappingElement<GemsDevelopmentFieldMappingEnum>(x.Element("tunnelsfieldmappings"));
                s.HeadingsFilter = ReadItemFilter<INamedObject>(x.Element("headingsfilter"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            }
        }

        /// <summary>
        /// Unlike the graphical-output readers, this method has no null guard, so x must be
        /// present. It fills scalar display settings, then the three child readers fill
        /// per-stockpile options and append to the resource and activity animation lists on the
        /// schedule definition.
        /// </summary>
        private void ReadAnimation(XElement x, AnimationSettings s)
        {
            s.DisplayProduction = ReadBool(x.Element("displayproduction"), true);
            s.DisplayDevelopment = ReadBool(x.Element("displaydevelopment"), false);
            s.DisplayPeriodSurfaces = ReadBool(x.Element("displayperiodsurfaces"), false);
            s.DisplayActivities = ReadBool(x.Element("displayactivities"), false);
            s.DisplayStockpiles = ReadBool(x.Element("displaystockpiles"), false);
            s.DisplayResources = ReadBool(x.Element("displayresources"), false);
            s.PlaybackMode = ReadPlaybackMode(x.Element("playbackmode"));
            s.PeriodStart = ReadInt(x.Element("periodstart"), 1);
            // The period range defaults to start 1 and end -1 when the elements are absent; one
            // period per step with a 0.5 delay.
            s.PeriodEnd = ReadInt(x.Element("periodend"), -1);
            s.PeriodsPerStep = ReadInt(x.Element("periodsperstep"), 1);
            s.PeriodDelay = ReadDecimal(x.Element("perioddelay"), 0.5M);
            // A productiondisplaymodenew element takes precedence over the old one, and the two
            // use different vocabularies. For example, "add" in the new element gives Add, but
            // "add" in the old element gives Individual.
            s.ProductionDisplayMode = x.Element("productiondisplaymodenew") != null ? 
                ReadProductionDisplayModeNew(x.Element("productiondisplaymodenew")) : 
                ReadProductionDisplayModeOld(x.Element("productiondisplaymode")); //add:, evolution:, remove:
            // The filter is only assigned when the element exists; otherwise whatever value s
            // already held is kept.
            if (x.Element("productionlocations") != null)
            {
                s.ProductionLocationsWildcard = ReadItemFilter<INamedObject>(x.Element("productionlocations"), _Scenario.ScheduleDefinition.LocationsLookup);
            }
            // Each mapper compares exact, case-sensitive strings. A missing element casts to null
            // and falls to the default branch.
            s.ProductionColourMode = ReadProductionColourMode(x.Element("productioncolourmode")); // elevaton:, group:, location:, material:, period:
            s.PeriodSurfaceColourMode = ReadPeriodSurfaceColourMode(x.Element("periodsurfacecolourmode")); // elevation:, constant:, period:
            s.ResourcesDisplayMode = ReadResourcesDisplayMode(x.Element("resourcesdisplaymode")); // all:, eop:
            // Same new-over-old precedence as the production display mode. Old "evolution" maps to
            // Add.
            s.DevelopmentDisplayMode = x.Element("developmentdisplaymodenew") != null ? 
                ReadDevelopmentDisplayModeNew(x.Element("developmentdisplaymodenew")) : 
                ReadDevelopmentDisplayModeOld(x.Element("developmentdisplaymode")); // add:, evolution:
            s.RescaleScreen = ReadBool(x.Element("rescalescreen"), true);
            s.ImageCapture = ReadBool(x.Element("imagecapture"), false);
            s.ImageCaptureMode = ReadImageCaptureMode(x.Element("imagecapturemode"));
            // Capture resolution defaults to 200 by 200 when either element is missing.
            s.ImageResolutionX = ReadInt(x.Element("imageresolutionx"), 200);
            s.ImageResolutionY = ReadInt(x.Element("imageresolutiony"), 200);
            s.ImagePNGFilenamePrefix = (string)x.Element("imagefilenameprefix");
            // These child readers dereference their element directly, so stockpiles, resources and
            // activities elements must all exist in the animation section.
            ReadStockpileAnimations(x.Element("stockpiles"));
            ReadResourceAnimations(x.Element("resources"));
            ReadActivitiesAnimations(x.Element("activities"));
        }
        /// <summary>
        /// Only the exact text "frames" selects Frames. Any other value, including a missing
        /// element, gives Steps.
        /// </summary>
        private AnimationSettings.ImageCaptureModeEnum ReadImageCaptureMode(XElement x)
        {
            string s = (string)x;
            switch (s)
            {
                case "frames":
                    return AnimationSettings.ImageCaptureModeEnum.Frames;
                default:
                    return AnimationSettings.ImageCaptureModeEnum.Steps;
            }
        }
        /// <summary>
        /// "manual" is the only value that changes the result; "automatic", unknown text and a
        /// missing element all give Automatic.
        /// </summary>
        private AnimationSettings.PlaybackModeEnum ReadPlaybackMode(XElement x)
        {
            switch ((string)x)
            {
                case "automatic":
                    return AnimationSettings.PlaybackModeEnum.Automatic;
                case "manual":
                    return AnimationSettings.PlaybackModeEnum.Manual;
                default:
                    return AnimationSettings.PlaybackModeEnum.Automatic;
             }
        }
        /// <summary>
        /// New vocabulary: each word maps to the enum member of the same name, and anything else
        /// gives Individual.
        /// </summary>
        private AnimationSettings.ProductionDisplayModeEnum ReadProductionDisplayModeNew(XElement x)
        {
            switch ((string)x)
            {
                case "individual":
                    return AnimationSettings.ProductionDisplayModeEnum.Individual;
                case "add":
                    return AnimationSettings.ProductionDisplayModeEnum.Add;
                case "remove":
                    return AnimationSettings.ProductionDisplayModeEnum.Remove;
                default:
                    return AnimationSettings.ProductionDisplayModeEnum.Individual;
            }
        }
        /// <summary>
        /// Old vocabulary, shifted by one step relative to the new one: "add" means Individual and
        /// "evolution" means Add. "remove" keeps its meaning.
        /// </summary>
        private AnimationSettings.ProductionDisplayModeEnum ReadProductionDisplayModeOld(XElement x)
        {
            switch ((string)x)
            {
                case "add":
                    return AnimationSettings.ProductionDisplayModeEnum.Individual;
                case "evolution":
                    return AnimationSettings.ProductionDisplayModeEnum.Add;
                case "remove":
                    return AnimationSettings.ProductionDisplayModeEnum.Remove;
                default:
                    return AnimationSettings.ProductionDisplayModeEnum.Individual;
            }
        }
        /// <summary>
        /// Matches only the literal strings listed, so the elevation case needs the text exactly as
        /// spelled in its case label. Unmatched text, or a missing element, gives Period.
        /// </summary>
        private AnimationSettings.ProductionColourModeEnum ReadProductionColourMode(XElement x)
        {
            switch ((string)x)
            {
                case "elevaton":
                    return AnimationSettings.ProductionColourModeEnum.Elevation;
                case "group":
                    return AnimationSettings.ProductionColourModeEnum.Group;
                case "location":
                    return AnimationSettings.ProductionColourModeEnum.Location;
                case "material":
                    return AnimationSettings.ProductionColourModeEnum.Material;
                case "period":
                    return AnimationSettings.ProductionColourModeEnum.Period;
                default:
                    return AnimationSettings.ProductionColourModeEnum.Period;
            }
        }
        /// <summary>
        /// A missing or unrecognised value gives Constant, not Period as the production colour mode
        /// does.
        /// </summary>
        private AnimationSettings.PeriodSurfaceColourModeEnum ReadPeriodSurfaceColourMode(XElement x)
        {
            switch ((string)x)
            {
                case "elevation":
                    return AnimationSettings.PeriodSurfaceColourModeEnum.Elevation;
                case "constant":
                    return AnimationSettings.PeriodSurfaceColourModeEnum.Constant;
                case "period":
                    return AnimationSettings.PeriodSurfaceColourModeEnum.Period;
                default:
                    return AnimationSettings.PeriodSurfaceColourModeEnum.Constant;
            }
        }
        /// <summary>
        /// "eop" is the only way to get EndOfPeriodBlocks; everything else shows all period blocks.
        /// </summary>
        private AnimationSettings.ResourcesDisplayModeEnum ReadResourcesDisplayMode(XElement x)
        {
            switch ((string)x)
            {
                case "all":
                    return AnimationSettings.ResourcesDisplayModeEnum.AllPeriodBlocks;
                case "eop":
                    return AnimationSettings.ResourcesDisplayModeEnum.EndOfPeriodBlocks;
                default:
                    return AnimationSettings.ResourcesDisplayModeEnum.AllPeriodBlocks;
            }
        }
        /// <summary>
        /// New development vocabulary; there is no remove option here, so "remove" falls to
        /// Individual.
        /// </summary>
        private AnimationSettings.DevelopmentDisplayModeEnum ReadDevelopmentDisplayModeNew(XElement x)
        {
            switch ((string)x)
            {
                case "individual":
                    return AnimationSettings.DevelopmentDisplayModeEnum.Individual;
                case "add":
                    return AnimationSettings.DevelopmentDisplayModeEnum.Add;
                default:
                    return AnimationSettings.DevelopmentDisplayModeEnum.Individual;
            }
        }
        /// <summary>
        /// Old development vocabulary, with the same shift as the production modes: "add" gives
        /// Individual and "evolution" gives Add.
        /// </summary>
        private AnimationSettings.DevelopmentDisplayModeEnum ReadDevelopmentDisplayModeOld(XElement x)
        {
            switch ((string)x)
            {
                case "add":
                    return AnimationSettings.DevelopmentDisplayModeEnum.Individual;
                case "evolution":
                    return AnimationSettings.DevelopmentDisplayModeEnum.Add;
                default:
                    return AnimationSettings.DevelopmentDisplayModeEnum.Individual;
            }
        }

        /// <summary>
        /// Each stockpile child element is applied to an existing stockpile definition. No new
        /// definitions are created here.
        /// </summary>
        private void ReadStockpileAnimations(XElement x)
        {
            foreach (XElement xStockpile in x.Elements("stockpile"))
            {
                ReadStockpileAnimation(xStockpile);
            }
        }

        /// <summary>
        /// The name is matched with ==, so the comparison is ordinal and case-sensitive. If several
        /// stockpiles share a name, only the first is updated. A name with no match is skipped
        /// silently, and its settings are lost.
        /// </summary>
        private void ReadStockpileAnimation(XElement x)
        {
            string stockpileName = (string)x.Element("stockpile");
            StockpileDefinition s = _Scenario.ScheduleDefinition.Stockpiles.FirstOrDefault(
                st => st.Name == stockpileName);
            if (s != null)
            {
                ReadOptionalEntity(x, s.AnimationOptions);
                // The shape is read before the offsets. When the element has neither a shape nor a
                // dtm child, the existing Type is left unchanged.
                ReadStockpileAnimationShape(x, s.AnimationOptions);
                // An offset element is required whenever the stockpile is found, because Element
                // is called on its result without a null check. Each axis defaults to 0 and the
                // scale factor defaults to 1.
                s.AnimationOptions.ObjectOffsetX = ReadDecimal(x.Element("offset").Element("x"), 0);
                s.AnimationOptions.ObjectOffsetY = ReadDecimal(x.Element("offset").Element("y"), 0);
                s.AnimationOptions.ObjectOffsetZ = ReadDecimal(x.Element("offset").Element("z"), 0);
                s.AnimationOptions.ObjectRescaleFactor = ReadDecimal(x.Element("objectscalefactor"), 1);
            }
        }

        /// <summary>
        /// A shape child takes precedence over a dtm child; dtm is only looked at when shape is
        /// absent.
        /// </summary>
        private void ReadStockpileAnimationShape(XElement x, StockpileAnimationOptions a)
        {
            if (x.Element("shape") != null)
            {
                // Only "cone" and "flat cone" are recognised. Any other type attribute leaves
                // a.Type as it was.
                if ((string)x.Element("shape").Attribute("type") == "cone")
                {
                    a.Type = StockpileAnimationOptions.StockpileDisplayType.Cone;
                }
                else if ((string)x.Element("shape").Attribute("type") == "flat cone")
                {
                    a.Type = StockpileAnimationOptions.StockpileDisplayType.FlatCone;
                }
            }
            else if (x.Element("dtm") != null)
            {
                // Inside the dtm branch, the filename and volume elements are read first and Type
                // is set to UserDTM last, so the file reference is read before the type changes. A
                // missing dtm volume gives 0.
                a.DTMFileName = ReadFileReference(x.Element("dtm").Element("filename"));
                a.ObjectVolume = ReadDecimal(x.Element("dtm").Element("volume"), 0);
                a.Type = StockpileAnimationOptions.StockpileDisplayType.UserDTM;
            }
        }

        private void ReadResourceAnimations(XElement x)
        {
            // ReadList is given ReadResourceAnimation as the builder for each "resource" child and
            // the schedule's list as the target.
            ReadList(_Scenario.ScheduleDefinition.ResourceAnimationDefinitions, x, "resource", ReadResourceAnimation);
        }
        /// <summary>
        /// Builds one new resource animation definition from its element. The position and rotation
        /// children must both exist, because their x, y and z children are read without null
        /// checks.
        /// </summary>
        private ResourceAnimationDefinition ReadResourceAnimation(XElement x)
        {
            var resourceAnimation = new ResourceAnimationDefinition();
            ReadOptionalEntity(x, resourceAnimation);
            resourceAnimation.DataType = ReadResourceAnimationType(x.Element("type"));
            resourceAnimation.DataDetails = (string)x.Element("data");
            // The display size defaults to 1 when absent.
            resourceAnimation.DisplayColour = ReadColor(x.Element("colour"));
            resourceAnimation.DisplaySize = ReadDecimal(x.Element("size"), 1);
            // The resource lookup is rebuilt from AllResources for each resource animation read.
            resourceAnimation.ResourceName = ReadItemFilter<Resource>(x.Element("resources"),
                _Scenario.ScheduleDefinition.AllResources.ToDictionary());
            resourceAnimation.MiningLocationNames = ReadItemFilter<INamedObject>(x.Element("locations"),
                _Scenario.ScheduleDefinition.MaterialHoldersLookup);

            resourceAnimation.XPosOffset = ReadDecimal(x.Element("position").Element("x"), 0);
            resourceAnimation.YPosOffset = ReadDecimal(x.Element("position").Element("y"), 0);
            resourceAnimation.ZPosOffset = ReadDecimal(x.Element("position").Element("z"), 0);

            resourceAnimation.XRotOffset = ReadDecimal(x.Element("rotation").Element("x"), 0);
            resourceAnimation.YRotOffset = ReadDecimal(x.Element("rotation").Element("y"), 0);
            resourceAnimation.ZRotOffset = ReadDecimal(x.Element("rotation").Element("z"), 0);
            return resourceAnimation;
        }

        /// <summary>
        /// Exact-match mapping from type text to data type. Unrecognised or missing text gives
        /// ResourceNameAndLocation, the same as the explicit "resource name and location" text.
        /// </summary>
        private ResourceAnimationDefinition.ResourceDataType ReadResourceAnimationType(XElement x)
        {
            switch ((string)x)
            {
                case "bogger":
                    return ResourceAnimationDefinition.ResourceDataType.Bogger;
                case "file":
                    return ResourceAnimationDefinition.ResourceDataType.File;
                case "marker":
                    return ResourceAnimationDefinition.ResourceDataType.Marker;
                case "resource name and location":
                    return ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation;
                case "shovel":
                    return ResourceAnimationDefinition.ResourceDataType.Shovel;
                case "text":
                    return ResourceAnimationDefinition.ResourceDataType.Text;
                case "truck":
                    return ResourceAnimationDefinition.ResourceDataType.Truck;
                default:
                    return ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation;
            }
        }

        private void ReadActivitiesAnimations(XElement x)
        {
            // Same pattern as the resource animations, appending to the schedule's activity
            // animation list.
            ReadList(_Scenario.ScheduleDefinition.ActivityAnimationDefinitions, x, "activity", ReadActivityAnimation);
        }
        /// <summary>
        /// Resolves the activity first by numeric id, then by name. A missing activityid reads as
        /// 0, so id 0 is still tried against idToActivity before the name is used.
        /// </summary>
        private ActivityAnimationDefinition ReadActivityAnimation(XElement x)
        {
            ActivityAnimationDefinition activityAnimation = new ActivityAnimationDefinition();
            ReadOptionalEntity(x, activityAnimation);
            string activityName = (string) x.Element("activity");
            int activityId = ReadInt(x.Element("activityid"), 0);
            // Example: with activityid 7 not in idToActivity and activity "Drill", the fallback
            // finds an activity named "drill", because that comparison ignores case. A negative id
            // always uses the name. If neither matches, Activity is left null.
            if (activityId >= 0 && idToActivity.ContainsKey(activityId))
            {
                activityAnimation.Activity = idToActivity[activityId];
            }
            else
            {
                activityAnimation.Activity = _Scenario.ScheduleDefinition.ActivitySetup.Activities.FirstOrDefault(
                    act => act.Name.Equals(activityName, StringComparison.OrdinalIgnoreCase));
            }
            activityAnimation.MiningLocationNames = ReadItemFilter<INamedObject>(x.Element("locations"),
                _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            activityAnimation.Style = ReadDisplayStyle(x.Element("style"));
            // Besides the working directory, this also passes the stringfilename element, this
            // reader as path resolver, and the ".str" extension.
            activityAnimation.StringGeometrySource = ReadGeometrySourceElement(
                x.Element("stringgeometrysource"), _Scenario.WorkingDirectory,
                x.Element("stringfilename"), this, ".str");
            activityAnimation.StringRange = (string)x.Element("stringrange");
            // The new mode element takes precedence. The old vocabulary again maps "add" to
            // Individual and "evolution" to Add.
            activityAnimation.Mode = x.Element("newmode") != null
                ? ReadDisplayModeNew(x.Element("newmode"))
                : ReadDisplayModeOld(x.Element("mode"));
            // DisplayColour stays null when no colour element is given, so a missing colour is
            // kept distinct from any actual colour value.
            activityAnimation.DisplayColour = x.Element("colour") != null 
                ? (Color?) ReadColor(x.Element("colour")) 
                : null;
            // Line thickness defaults to 1 and transparency to 0.
            activityAnimation.LineThickness = ReadInt(x.Element("linethickness"), 1);
            activityAnimation.SolidsTransparency = ReadInt(x.Element("transparency"), 0);            
            activityAnimation.Direction = ReadDisplayDirection(x.Element("direction"));
            return activityAnimation;
        }

        /// <summary>
        /// "line", "solid" and "polygon" map directly; anything else gives Line.
        /// </summary>
        private ActivityAnimationDefinition.DisplayStyle ReadDisplayStyle(XElement x)
        {
            switch ((string)x)
            {
                case "line":
                    return ActivityAnimationDefinition.DisplayStyle.Line;
                case "solid":
                    return ActivityAnimationDefinition.DisplayStyle.Solid;
                case "polygon":
                    return ActivityAnimationDefinition.DisplayStyle.Polygon;
                default:
                    return ActivityAnimationDefinition.DisplayStyle.Line;
            }
        }

        /// <summary>
        /// Old activity vocabulary, shifted like the animation modes: "add" gives Individual,
        /// "evolution" gives Add, and "remove" gives Remove.
        /// </summary>
        private ActivityAnimationDefinition.DisplayMode ReadDisplayModeOld(XElement x)
        {
            switch ((string)x)
            {
                case "add":
                    return ActivityAnimationDefinition.DisplayMode.Individual;
                case "evolution":
                    return ActivityAnimationDefinition.DisplayMode.Add;
                case "remove":
                    return ActivityAnimationDefinition.DisplayMode.Remove;
                default:
                    return ActivityAnimationDefinition.DisplayMode.Individual;
            }
        }

        /// <summary>
        /// New activity vocabulary: each word maps to its own enum member, and unknown text gives
        /// Individual.
        /// </summary>
        private ActivityAnimationDefinition.DisplayMode ReadDisplayModeNew(XElement x)
        {
            switch ((string)x)
            {
                case "add":
                    return ActivityAnimationDefinition.DisplayMode.Add;
                case "individual":
                    return ActivityAnimationDefinition.DisplayMode.Individual;
                case "remove":
                    return ActivityAnimationDefinition.DisplayMode.Remove;
                default:
                    return ActivityAnimationDefinition.DisplayMode.Individual;
            }
        }

        /// <summary>
        /// The six directions map one to one, and a missing or unknown value gives Down.
        /// </summary>
        private ActivityAnimationDefinition.DisplayDirection ReadDisplayDirection(XElement x)
        {
            switch ((string)x)
            {
                case "down":
                    return ActivityAnimationDefinition.DisplayDirection.Down;
                case "east":
                    return ActivityAnimationDefinition.DisplayDirection.East;
                case "north":
                    return ActivityAnimationDefinition.DisplayDirection.North;
                case "west":
                    return ActivityAnimationDefinition.DisplayDirection.West;
                case "south":
                    return ActivityAnimationDefinition.DisplayDirection.South;
                case "up":
                    return ActivityAnimationDefinition.DisplayDirection.Up;
                default:
                    return ActivityAnimationDefinition.DisplayDirection.Down;
            }
        }


        /// <summary>
        /// Stores the report-wide header settings on DefaultSettings, then appends one definition
        /// per "report" child to the schedule's custom report list.
        /// </summary>
        private void ReadCustomReports(XElement x)
        {
            _Scenario.DefaultSettings.CustomReportsDateTimeFormat = (string)x.Element("dateformat");
            _Scenario.DefaultSettings.CustomReportsOutputFolder = (string) ReadDirectoryReference(x.Element("outputfolder"));
            _Scenario.DefaultSettings.CustomReportsDescription = (string)x.Element("firstline");
            _Scenario.DefaultSettings.CustomReportsSecondLine = (string)x.Element("secondline");

            // The resource lookup is built once here and reused for every report, while the
            // user-parameter dictionary in the lambda is rebuilt on each report read.
            var resourcesLookup = _Scenario.ScheduleDefinition.AllResources.ToDictionary();
            ReadList(_Scenario.ScheduleDefinition.CustomReports, x, "report", (XElement elem) =>
                ReadReport(elem, this, 
                    _Scenario.ScheduleDefinition.MaterialHoldersLookup,
                    _Scenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup,
                    _Scenario.ScheduleDefinition.MaterialClassesLookup,
                    resourcesLookup, 
                    _Scenario.ScheduleDefinition.UserDefinedParameters.ToDictionary()));
        }

        /// <summary>
        /// Builds a complete report definition from its element, using only its parameters, so this
        /// method can be called without a ScenarioReader. The csv child is required, because
        /// ReadReportCSVOptions reads from it without a null check.
        /// </summary>
        public static CustomReportDefinition ReadReport(XElement x, IPathResolver resolver,
            IDictionary<string, INamedObject> productionStockpileAndFillLocations,
            IDictionary<string, Heading> developmentLocations, 
            IDictionary<string, INamedObject> materialClasses,
            IDictionary<string, Resource> resources,
            IDictionary<string, UserDefinedParameterDefinition> userParameters)
        {
            var report = new CustomReportDefinition();
            ReadOptionalEntity(x, report);
            ReadReportCSVOptions(x.Element("csv"), report, resolver);
            report.ReportType = ReadCustomReportType(x.Element("type"));
            report.PeriodOrder = ReadPeriodOrder(x.Element("periodorder"));
            report.ExcelTemplateFilename = ReadFileReference(x.Element("exceltemplate"), resolver);
            report.ComputeTotals = ReadBool(x.Element("computetotals"), true);
            report.AutomaticTitles = ReadBool(x.Element("automatictitles"), false);
            // Code groups must be read before the title line count, because the fallback below
            // derives that count from their columns.
            ReadList(report.CodeGroups, x, "codegroup", (XElement elem) => ReadReportCodeGroup(elem,
                productionStockpileAndFillLocations, developmentLocations, materialClasses, resources, userParameters));
            // An explicit titlelinecount wins, and defaults to 1 if its content is empty.
            // Otherwise the count is the largest TitleLines count over all columns of all code
            // groups, with a minimum of 1. Example: columns with 2 and 3 title lines give 3, and a
            // report with no columns gives 1.
            if (x.Element("titlelinecount") != null)
            {
                report.TitleLineCount = ReadInt(x.Element("titlelinecount"), 1);
            }
            else
            {
                // Old style report, no title line count.
                int titleLineCount = 1;
                foreach (var codeGroup in report.CodeGroups)
                {
                    foreach (var column in codeGroup.Columns)
                    {
                        titleLineCount = Math.Max(titleLineCount, column.TitleLines.Count);
                    }
                }
                report.TitleLineCount = titleLineCount;
            }

            return report;
        }

        /// <summary>
        /// Every CSV layout line and gap defaults to 0 when its element is missing. The filename is
        /// resolved through the supplied path resolver.
        /// </summary>
        private static void ReadReportCSVOptions(XElement x, CustomReportDefinition r, IPathResolver resolver)
        {
            r.CSVFilename = ReadFileReference(x.Element("filename"), resolver);
            r.CSVOptions.TitleLine = ReadInt(x.Element("titleline"), 0);
            r.CSVOptions.DateLine = ReadInt(x.Element("dateline"), 0);
            r.CSVOptions.StartLine = ReadInt(x.Element("startline"), 0);
            r.CSVOptions.GapAfterDate = ReadInt(x.Element("gapafterdate"), 0);
            r.CSVOptions.GapAfterTitle = ReadInt(x.Element("gapaftertitle"), 0);
            r.CSVOptions.GapBeforeTotal = ReadInt(x.Element("gapbeforetotal"), 0);
        }
        /// <summary>
        /// Unknown or missing type text gives Summary, the same result as the explicit "summary"
        /// value.
        /// </summary>
        private static CustomReportType ReadCustomReportType(XElement x)
        {
            switch ((string)x)
            {
                case "detailed":
                    return CustomReportType.Detailed;
                case "bench":
                    return CustomReportType.Bench;
                case "location":
                    return CustomReportType.Location;
                case "summary":
                    return CustomReportType.Summary;
                default:
                    return CustomReportType.Summary;
            }
        }
        /// <summary>
        /// Only "row" changes the order; anything else, including a missing element, gives Column.
        /// </summary>
        private static CustomReportPeriodOrder ReadPeriodOrder(XElement x)
        {
            switch ((string)x)
            {
                case "column":
                    return CustomReportPeriodOrder.Column;
                case "row":
                    return CustomReportPeriodOrder.Row;
                default:
                    return CustomReportPeriodOrder.Column;
            }
        }
    }
}
