/*
 * Loads a scenario from an archive. Read first parses scenario.xml and checks its version
 * attribute, then builds a new Scenario and fills it from an optional haulage.xml and from the
 * schedule, settings, summaries and reported-values elements. After that it calls ReadWorkbook,
 * and for V70 files it converts material movement rules. The reader holds its working state in
 * fields (the scenario being built, an image cache, an activity index and lookups), so one Read
 * call fills them in a fixed order. Settings are read after the schedule, so the dashboard charts
 * and reports are resolved against lookups taken from the schedule definition. Older settings
 * layouts are mapped onto the current spreadsheet-driven categories.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using MineSched.Model.Activities;
using MineSched.Model.Charting;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Model.IO;
using MineSched.Model.IO.XML;
using MineSched.Model.Results;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Model.IO.XML
{
    /// <summary>
    /// Reads a scenario document and instantiates the scenario
    /// </summary>
    public partial class ScenarioReader : IPathResolver
    {
        /// <summary>
        /// Never null after construction: when the caller passes no feedback object, the
        /// constructor substitutes a NoProgressFeedback, so progress.SubTask can be set without a
        /// check.
        /// </summary>
        private readonly IProgressFeedback progress;
        /// <summary>
        /// Rebuilt at the start of every Read call and bound to this reader.
        /// </summary>
        private OldActivityImporter oldActivityImporter;
        private List<LocationDefinition> miningLocations;
        private IDictionary<string, INamedObject> headingsLookup;
        private IDictionary<string, ISequenceNode> locationsLookup;
        private Dictionary<string, LocationDefinition> namedWildcardLocationDefinitionLookup;
        /// <summary>
        /// Stays null until ReadXml finds a compatible version; the Scenario property and every
        /// Read* method that touches _Scenario depend on that having happened.
        /// </summary>
        private Scenario _Scenario;
        /// <summary>
        /// Set once by the constructor and used for every text, byte and existence lookup during
        /// the read.
        /// </summary>
        private IArchiveReader _Archive;

        /// <summary>
        /// Exposes the scenario under construction; it is null before Read reaches the
        /// compatible-version branch.
        /// </summary>
        internal Scenario Scenario
        {
            get { return _Scenario; }
        }

        /// <summary>
        /// Provides convenient, indexed access to mobile sequence node activities. Necessary for pegging during read
        /// </summary>
        private Dictionary<int, Activity> idToActivity = new Dictionary<int, Activity>();

        /// <summary>
        /// Holds images once they are read from the archive so they're not read twice from the zip
        /// </summary>
        private Dictionary<string, Image> _ReadImages = new Dictionary<string, Image>();

        /// <summary>
        /// Creates a scenario reader for the provided archive. The archive must be open for reading.
        /// </summary>
        /// <param name="archive"></param>
        /// <param name="progress"></param>
        public ScenarioReader(IArchiveReader archive, IProgressFeedback progress = null)
        {
            // The archive is not opened here; the caller must have it open for reading before Read
            // or ReadScenarioVersion is called.
            _Archive = archive;
            this.progress = progress ?? new NoProgressFeedback();
        }

        /// <summary>
        /// Reads the scenario from disk without specifying a scenario working directory or filename
        /// </summary>
        /// <returns></returns>
        public Scenario Read()
        {
            // Passes empty strings, so the loaded scenario's WorkingDirectory and Filename are
            // both empty.
            return Read(string.Empty, string.Empty);
        }
        /// <summary>
        /// Reads the scenario from an archive open for reading, and 
        /// </summary>
        /// <param name="scenarioWorkingDirectory"></param>
        /// <param name="scenarioFilename"></param>
        /// <returns></returns>
        public Scenario Read(string scenarioWorkingDirectory, string scenarioFilename)
        {
            // A fresh importer on each call means a second Read on the same reader does not reuse
            // the previous importer.
            oldActivityImporter = new OldActivityImporter(this);
            // The order matters: ReadXml creates _Scenario, and the workbook read and
            // post-processing both work on that object, so neither can run first.
            ReadXml(scenarioWorkingDirectory, scenarioFilename);
            ReadWorkbook();

            // This runs last so the conversion sees both the XML settings and the workbook data.
            ProcessScenario();

            return _Scenario;
        }

        /// <summary>
        /// Perform any post-processing required after reading older versions of scenarios.
        /// </summary>
        private void ProcessScenario()
        {
            // Conversion applies only to files whose loaded version equals V70 exactly, and only
            // when material movement is not driven by the spreadsheet. Otherwise the rules are
            // kept as read.
            if (_Scenario.LoadedScenarioVersion == ScenarioVersion.V70)
            {
                if (!_Scenario.AdvancedWorkbookSettings.AdvancedSettings.IsSpreadsheetDriven(
                    AdvancedSettings.Category.MaterialMovement))
                {
                    var converter = new MaterialMovementRuleConverter(_Scenario);
                    converter.ProcessLoadedMaterialMovementRules();
                }
            }
        }

        #region Utility functions

        /// <summary>
        /// Reads a list of elements <code>T</code> from the specified containing element, with elements
        /// contained by item elements with the element name given.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="containerElement">The element which contains the 'item' elements</param>
        /// <param name="elementName">The name of element to read (e.g. 'series') </param>
        /// <param name="reader">The reader function to create 'T' from an XML element</param>
        /// <returns></returns>
        internal static IList<T> ReadList<T>(XElement containerElement, string elementName, Func<XElement, T> reader)
        {
            // Convenience overload: it builds a new list, fills it through the overload below, and
            // returns it. A missing container gives an empty list, not null.
            var items = new List<T>();
            ReadList(items, containerElement, elementName, reader);
            return items;
        }

        /// <summary>
        /// Reads a list of items into the list provided
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="containerElement"></param>
        /// <param name="elementName"></param>
        /// <param name="reader"></param>
        /// <param name="list">Items read are added to this list</param>
        internal static void ReadList<T>(IList<T> list, XElement containerElement, string elementName, Func<XElement, T> reader)
        {
            // A missing container element is treated as no items, so callers can pass
            // x.Element(...) straight through without checking it.
            if (containerElement == null)
            {
                return;
            }

            // Results equal to default(T) are dropped as well as nulls. For a value type such as
            // int, a reader that returns 0 therefore adds nothing. For reference types default(T)
            // is null, so the null test alone does the filtering.
            var emptyItem = default(T);
            foreach (var element in containerElement.Elements(elementName))
            {
                // Elements are visited in document order, so the list keeps the file's order minus
                // any skipped items. Items already in the list are left in place.
                var item = reader(element);
                if ((item == null) || (item.Equals(emptyItem)))
                {
                    continue;
                }
                list.Add(item);
            }
        }

        /// <summary>
        /// Reads a dictionary item with the key having an address of a length (wildcard char included)
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <typeparam name="V"></typeparam>
        /// <param name="list"></param>
        /// <param name="containerElement"></param>
        /// <param name="elementName"></param>
        /// <param name="reader"></param>
        private void ReadList<K, V>(IDictionary<K, V> list, XElement containerElement, string elementName, Func<XElement, KeyValuePair<K, V>> reader)
        {
            if (containerElement == null)
            {
                return;
            }

            // A default KeyValuePair has a default key and value; comparing against it drops
            // entries that the reader could not build.
            var emptyItem = new KeyValuePair<K, V>();                
            foreach (var element in containerElement.Elements(elementName))
            {
                var item = reader(element);
                // Pairs with a null key or value, default pairs, and keys already in the
                // dictionary are skipped. When the same key appears twice, the first occurrence
                // wins and the later one is ignored instead of throwing from Add.
                if (item.Key == null || item.Value == null || 
                    item.Equals(emptyItem) ||
                    list.ContainsKey(item.Key))
                {
                    continue;
                }

                list.Add(item);
            }
        }

        internal string ReadNameAttr(XElement x)
        {
            // Shorthand for reading the standard "name" attribute.
            return ReadNameAttr(x, "name");
        }

        internal string ReadNameAttr(XElement x, string attrName)
        {
            // A null element and a missing attribute both give string.Empty, so callers never get
            // null. A null attrName falls back to "name".
            var name = x == null ? null : x.Attribute(attrName ?? "name");
            if (name == null)
            {
                return string.Empty;
            }
            return name.Value;
        }

        internal T ResolveNamedObject<T>(XElement x, IEnumerable<T> items, string attrName = "name") where T : INamedObject
        {
            // Name matching uses Scenario.NameComparer rather than ordinal equality. With several
            // matches the first item in enumeration order is returned. An empty or missing name
            // returns default(T) without scanning the items.
            var name = ReadNameAttr(x, attrName);
            if (!string.IsNullOrEmpty(name))
            {
                return items.FirstOrDefault(l => Scenario.NameComparer.Equals(l.Name, name));
            }
            return default(T);
        }

        #endregion

        /// <summary>
        /// Reads the scenario version from the scenario document
        /// </summary>
        /// <returns></returns>
        public ScenarioVersion ReadScenarioVersion()
        {
            // Parses scenario.xml on its own without building a scenario, so it can be called
            // without Read. A missing version attribute gives ScenarioVersion.Unknown.
            XDocument document = XDocument.Parse(_Archive.ReadText("scenario.xml"));
            return ReadProductVersion(document.Element("scenario"));
        }
               

        /// <summary>
        /// Reads the XML component of a scenario, from the archive provided
        /// </summary>
        private void ReadXml(string scenarioWorkingDirectory, string scenarioFilename)
        {
            // The progress text is set before parsing, so it is shown for the whole XML phase.
            progress.SubTask = Localizer.Format(() => Properties.Resources.LoadScenario_Progress_Reading_Scenario);                
            XDocument document = XDocument.Parse(_Archive.ReadText("scenario.xml"));
            XElement root = document.Element("scenario");

            // The version is read before any model object is built, so an unsupported file fails
            // before _Scenario is assigned.
            ScenarioVersion scenarioVersion = ReadProductVersion(root);

            ScenarioReader.ScenarioVersionStatus status = GetVersionCompatibility(scenarioVersion);
            switch(status)
            {
                case ScenarioReader.ScenarioVersionStatus.Compatible :
                    // The scenario is created only here. Haulage must be read before the schedule
                    // and settings, which run after it in this order against the same _Scenario.
                    _Scenario = new Scenario
                    {
                        WorkingDirectory = scenarioWorkingDirectory,
                        Filename = scenarioFilename,
                        LoadedScenarioVersion = scenarioVersion
                    };
                    // Haulage is optional and lives in its own archive entry rather than in
                    // scenario.xml.
                    ReadHaulageXml();
                    ReadSchedule(root.Element("schedule"));
                    ReadSettings(root.Element("settings"));
                    ReadSummaries(root.Element("summaries"));
                    ReadDashboardChartValues(root.Element("reportedvalues"));
                    break;
                case ScenarioReader.ScenarioVersionStatus.FromTheFuture:
                    // A version newer than the current one gets a message that includes the
                    // version. Unknown versions take the generic message in the default branch.
                    throw new MineSchedIOException(Localizer.Format(() => Properties.Resources.OpenScenarioFailed_NewerVersion_Format, scenarioVersion));
                default:
                    throw new MineSchedIOException(Properties.Resources.OpenScenarioFailed_Generic);
            }
        }

        private void ReadHaulageXml()
        {
            // When haulage.xml is absent, the haulage collections in the schedule definition are
            // left as they are.
            if (_Archive.FileExists("haulage.xml"))
            {
                XDocument document = XDocument.Parse(_Archive.ReadText("haulage.xml"));
                XElement root = document.Element("haulage");
                ReadHaulage(root);
            }
        }

        private void ReadHaulage(XElement x)
        {
            // The order follows the element layout: trucks, collections, lines, then routes. Each
            // list is appended to through ReadList, so missing container elements add nothing.
            ReadList(_Scenario.ScheduleDefinition.TruckDefinitions, x.Element("trucks"), "truck", ReadTruck);
            ReadList(_Scenario.ScheduleDefinition.HaulLineCollections, x.Element("collections"), "collection", ReadHaulLineCollection);
            ReadList(_Scenario.ScheduleDefinition.HaulLines, x.Element("lines"), "line", ReadHaulLine);
            ReadList(_Scenario.ScheduleDefinition.HaulRoutes, x.Element("routes"), "route", ReadHaulRoute);
        }

        /// <summary>
        /// Determines the MSVersion of scenario file from the attributes in the scenario XML document.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private ScenarioVersion ReadProductVersion(XElement x)
        {
            // The version string is passed unchanged to the ScenarioVersion constructor. Without
            // the attribute the result is Unknown, which GetVersionCompatibility rejects.
            if (x.Attribute("version") != null)
            {
                return new ScenarioVersion(x.Attribute("version").Value);
            }
            else
            {
                return ScenarioVersion.Unknown;
            }
        }

        /// <summary>
        /// Equal and older versions are both Compatible, so any file up to ScenarioVersion.Current
        /// is loaded. Only an unknown or a newer version leads ReadXml to throw.
        /// </summary>
        private static ScenarioVersionStatus GetVersionCompatibility(ScenarioVersion version)
        {
            ScenarioVersionStatus status = ScenarioVersionStatus.Unknown;
            if (version.IsUnknown)
            {
                //Should never happen
                status = ScenarioVersionStatus.Unknown;
            }
            else if (ScenarioVersion.Current == version)
            {
                // The equal case is tested separately but gives the same result as the older case
                // below.
                status = ScenarioVersionStatus.Compatible;
            }
            else if (ScenarioVersion.Current > version)
            {
                status = ScenarioVersionStatus.Compatible;
            }
            else
            {
                //Scenario is newer
                status = ScenarioVersionStatus.FromTheFuture;
            }
            return status;
        }
       
        private void ReadSettings(XElement x)
        {
            // ReadXml calls this after the schedule read, so the dashboard lookups passed below
            // come from the schedule definition already built.
            ReadDefaultIcons(x.Element("icons"));
            // The same reader fills two canvas settings objects. A missing canvas element leaves
            // its defaults unchanged.
            ReadCanvasSettings(x.Element("canvas"), _Scenario.DefaultSettings.Canvas);
            ReadCanvasSettings(x.Element("activitiescanvas"), _Scenario.DefaultSettings.ActivitiesCanvas);
            
            // Reading for v5.0 - 6.3
            if (x.Element("spreadsheet") != null)
            {
                // Which branch runs depends only on whether a "spreadsheet" element exists; when
                // it does, any "advancedworkbooksettings" element is not read.
                ReadAdvancedSettings(x.Element("spreadsheet"), _Scenario.AdvancedWorkbookSettings.AdvancedSettings);
            }
            // Reading for v6.4+ 
            else
            {
                ReadAdvancedWorkbookSettings(x.Element("advancedworkbooksettings"), _Scenario.AdvancedWorkbookSettings);
            }
            // Dashboard charts and reports resolve their references through these four lookups
            // from the schedule definition.
            ReadDashboardSettings(x.Element("dashboard"), _Scenario.DashboardSettings, 
                _Scenario.ScheduleDefinition.MaterialHoldersLookup, 
                _Scenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsLookup, 
                _Scenario.ScheduleDefinition.MaterialClassesLookup,
                _Scenario.ScheduleDefinition.MiningResourcesLookup);
            ReadGraphicalOutput(x.Element("graphicaloutputs"));
            ReadGemsHaulageResultOutputSettings(x.Element("gemshaulageresultoutputsettings"), _Scenario.DefaultSettings.GemsHaulageResultMapping);
            ReadCustomReports(x.Element("customreports"));
            ReadMSProjectSettings(x.Element("microsoftproject"), _Scenario.MSProjectSettings);
            ReadStandardReportSettings(x.Element("standardreports"), _Scenario.StandardReportsSettings);
            ReadBlockModelUpdateSettings(x.Element("blockmodelupdate"), _Scenario.BlockModelUpdatesSettings);
            ReadApplicationSettings(x.Element("applicationsettings"), _Scenario.ApplicationSettings);
        }

        #region Common model object read functions

        private void ReadDefaultIcons(XElement x)
        {
            // Each child is matched on its name attribute; names that match none of the cases are
            // ignored.
            foreach (XElement child in x.Elements())
            {
                // "mininglocation" and "surfacemininglocation" both fill SurfaceMiningLocation. If
                // both are present, the one later in the document wins.
                if((String)child.Attribute("name") == "mininglocation")
                {
                    // For handling old scenarios
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.SurfaceMiningLocation);
                }
                if ((String)child.Attribute("name") == "surfacemininglocation")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.SurfaceMiningLocation);
                }
                if ((String)child.Attribute("name") == "undergroundmininglocation")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.UndergroundMiningLocation);
                }
                if ((String)child.Attribute("name") == "filllocation")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.FillLocation);
                }
                if ((String)child.Attribute("name") == "stockpile")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.Stockpile);
                }
                if ((String)child.Attribute("name") == "process")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.Process);
                }
                if ((String)child.Attribute("name") == "developmentlocation")
                {
                    ReadSchemaItemDefault(child, _Scenario.DefaultSettings.DevelopmentCollection);
                }
            }
        }

        private void ReadSchemaItemDefault(XElement x, SchemaItemDefault item)
        {
            // The prefix element is read without a null check. The start number and increment get
            // 1 as the default argument.
            item.Prefix = x.Element("prefix").Value;
            item.StartNumber = ReadInt(x.Element("startnumber"), 1);
            item.Increment = ReadInt(x.Element("increment"), 1);
            
            // UseCustomImage is set whenever an image element exists, whatever ReadImage returns.
            if (x.Element("image") != null)
            {
                item.Image = ReadImage(x.Element("image"));
                item.UseCustomImage = true;
            }

            if (x.Element("color") != null)
            {
                item.DefaultImageColor = ReadColor(x.Element("color"));
            }
        }

        private static Color ReadColor(XElement x)
        {
            // A named colour takes precedence. Otherwise each ARGB channel is stored as a fraction
            // and scaled by 255 with truncation; for example, r="0.5" gives (int)127.5 = 127, and
            // a="1" gives 255.
            if(x.Attribute("name")!=null)
            {
                return Color.FromName((String)x.Attribute("name"));
            }
            else
            {
                return Color.FromArgb(
                    (int)((Double)x.Attribute("a") * 255),
                    (int)((Double)x.Attribute("r") * 255),
                    (int)((Double)x.Attribute("g") * 255),
                    (int)((Double)x.Attribute("b") * 255)
                    );
            }
        }

        private Image ReadImage(XElement x)
        {
            // The src attribute is both the archive entry name and the cache key.
            if (x.Attribute("src") == null) return null;
            string id = (string)x.Attribute("src");
            // A cache hit returns the same Image instance, so several schema items that share an
            // src share one object.
            if (_ReadImages.ContainsKey(id))
            {
                return _ReadImages[id];
            }
            
            // An src naming an entry that is not in the archive gives null, and nothing is cached
            // for it.
            if(_Archive.FileExists(id))
            {
                // The stream is left open because the image reads from it for its whole lifetime.
                var ms = new System.IO.MemoryStream(_Archive.ReadBytes(id));
                var image = Image.FromStream(ms);
                _ReadImages.Add(id, image);
                return image;
            }
            return null;
        }

        private void ReadCanvasSettings(XElement x, CanvasSettings canvasSettings)
        {
            // A missing canvas element leaves the passed settings unchanged.
            if(x==null) return;
            // Camera x and y are required whenever the canvas element exists; zoom is optional and
            // keeps its current value when absent.
            canvasSettings.FocusX = (Double)x.Element("camera").Element("x");
            canvasSettings.FocusY = (Double)x.Element("camera").Element("y");
            if (x.Element("camera").Element("zoom") != null)
            {
                canvasSettings.ZoomPercent = (Double)x.Element("camera").Element("zoom");
            }
            canvasSettings.ShowMaterialMovement = ReadCanvasMaterialMovement(x.Element("showmaterialmovement"));
            // The same value mapping is used for showing default collections as for material
            // movement.
            canvasSettings.ShowDefaultCollections = ReadCanvasMaterialMovement(x.Element("showdefaultcollections"));
        }

        private CanvasSettings.SettingValues ReadCanvasMaterialMovement(XElement x)
        {
            // The element's text is matched exactly. A missing element casts to null, which like
            // any unknown text falls through to Always.
            switch ((string)x)
            {
                case "all":
                    return CanvasSettings.SettingValues.Always;
                case "none":
                    return CanvasSettings.SettingValues.Hide;
                case "selected":
                    return CanvasSettings.SettingValues.Selected;
            }
            return CanvasSettings.SettingValues.Always;
        }

        private void ReadAdvancedSettings(XElement x, AdvancedSettings s)
        {
            // In the Old version the Settings determined which categories were spreadsheet driven
            if (x.Element("usespreadsheets") != null)
            {
                // Each flag is read with false as the default argument, so a missing element
                // leaves that category not spreadsheet driven.
                s.SetSpreadsheetDriven(ReadBool(x.Element("locations"), false), AdvancedSettings.Category.Locations);
                s.SetSpreadsheetDriven(ReadBool(x.Element("cutoffs"), false), AdvancedSettings.Category.Cutoffs);
                s.SetSpreadsheetDriven(ReadBool(x.Element("materialmovement"), false), AdvancedSettings.Category.MaterialMovement);
                s.SetSpreadsheetDriven(ReadBool(x.Element("activityanimation"), false), AdvancedSettings.Category.ActivityAnimation);
                s.SetSpreadsheetDriven(ReadBool(x.Element("polygonprecedences"), false), AdvancedSettings.Category.PolygonPrecedences);
                s.SetSpreadsheetDriven(ReadBool(x.Element("processrates"), false), AdvancedSettings.Category.ProcessRates);
                // The production and development rate flags are kept in locals because they also
                // feed the priority categories below.
                var usingProductionProcessRates = ReadBool(x.Element("productionrates"),false);
                var usingDevelopmentProcessRates = ReadBool(x.Element("developmentrates"), false);
                s.SetSpreadsheetDriven(usingProductionProcessRates, AdvancedSettings.Category.ProductionRates);
                s.SetSpreadsheetDriven(usingDevelopmentProcessRates, AdvancedSettings.Category.DevelopmentRates);
                s.SetSpreadsheetDriven(ReadBool(x.Element("resourcecapacities"), false), AdvancedSettings.Category.ResourceCapacities);
                s.SetSpreadsheetDriven(ReadBool(x.Element("spatialrelationsips"), false), AdvancedSettings.Category.SpatialRelationships);
                s.SetSpreadsheetDriven(ReadBool(x.Element("activityanimation"), false), AdvancedSettings.Category.ActivityAnimation);
                s.SetSpreadsheetDriven(ReadBool(x.Element("productionparameters"), false), AdvancedSettings.Category.ProductionParameters);
                s.SetSpreadsheetDriven(ReadBool(x.Element("tracking"), false), AdvancedSettings.Category.Tracking);
                s.SetSpreadsheetDriven(ReadBool(x.Element("grouplocationconstraints"), false), AdvancedSettings.Category.GroupLocationConstraints);
                s.SetSpreadsheetDriven(ReadBool(x.Element("developmentprecedences"), false), AdvancedSettings.Category.Precedences);
                // True only for files whose loaded version is older than V80.
                bool loadingOnOrAfterSplitPriorityDefinitionsV80 = _Scenario.LoadedScenarioVersion < ScenarioVersion.V80; 
                // For files older than V80, a priority category is also turned on when its related
                // rate flag was set. For example, an older file with developmentrates true and no
                // developmentpriorities element makes both DevelopmentPriorityDefinitions and
                // AllPriorityDefinitions spreadsheet driven.
                s.SetSpreadsheetDriven(ReadBool(x.Element("developmentpriorities"), false) || (loadingOnOrAfterSplitPriorityDefinitionsV80 && usingDevelopmentProcessRates), AdvancedSettings.Category.DevelopmentPriorityDefinitions);
                s.SetSpreadsheetDriven(ReadBool(x.Element("productionpriorities"), false) || (loadingOnOrAfterSplitPriorityDefinitionsV80 && usingProductionProcessRates), AdvancedSettings.Category.ProductionPriorityDefinitions);
                s.SetSpreadsheetDriven(ReadBool(x.Element("surfacepriorities"), false) || (loadingOnOrAfterSplitPriorityDefinitionsV80 && usingProductionProcessRates), AdvancedSettings.Category.SurfacePriorityDefinitions);
                s.SetSpreadsheetDriven(ReadBool(x.Element("allprioritydefinitions"), false) || (loadingOnOrAfterSplitPriorityDefinitionsV80 && (usingDevelopmentProcessRates || usingProductionProcessRates)), AdvancedSettings.Category.AllPriorityDefinitions);
                // Advanced mode depends only on whether the usespreadsheets element is present;
                // its content is never read.
                s.AdvancedMode = true;
            }
            else
            {
                s.AdvancedMode = false;
            }
        }

        public static void ReadDashboardSettings(XElement x, DashboardSettings s, 
            IDictionary<string, INamedObject> productionStockpileAndFillLocations, 
            IDictionary<string, Heading> developmentLocations,
            IDictionary<string, INamedObject> materialClasses, 
            IDictionary<string, INamedObject> resources)
        {
            // Each chart and report reader gets the same lookups, so they resolve names against
            // the same location, heading, material class and resource sets.
            ReadList(s.Charts, x.Element("charts"), "chart", elem => ReadDashboardChart(elem, 
                productionStockpileAndFillLocations, developmentLocations, materialClasses, resources));
            ReadList(s.Reports, x.Element("reports"), "report", 
                elem => ReadDashboardReport(elem, 
                    productionStockpileAndFillLocations, developmentLocations, materialClasses, resources));
            if (x.Element("layout") != null && x.Element("layout").HasElements)
            {
                // Only the first child of the layout element is kept, serialised to a string. An
                // empty layout element leaves the existing value untouched.
                s.DashboardLayoutXML = x.Element("layout").Elements().FirstOrDefault().ToString();
            }
            if (x.Element("printersettings") != null && x.Element("printersettings").HasElements)
            {
                // Unlike the layout, the first printer-settings child is kept as an XElement, not
                // as text.
                s.DashboardPrintSettingsXML = x.Element("printersettings").Elements().FirstOrDefault();
            }
            if (x.Element("resultsperiodrange") != null)
            {
                ReadVisiblePeriodRange(s, x.Element("resultsperiodrange"));
            }
        }

        private static void ReadVisiblePeriodRange(DashboardSettings s, XElement x)
        {
            // A missing start or end is passed on as -1.
            var startPeriod = ReadInt(x.Element("start"), -1);
            var endPeriod = ReadInt(x.Element("end"), -1);

            s.SetResultsPeriodRange(startPeriod, endPeriod);
        }

        public static ChartDefinition ReadDashboardChart(XElement x, 
            IDictionary<string, INamedObject> productionStockpileAndFillLocations,
            IDictionary<string, Heading> developmentLocations,
            IDictionary<string, INamedObject> materialClasses, 
            IDictionary<string, INamedObject> resources)
        {
            var chart = new ChartDefinition();
            // A missing title element casts to a null title.
            chart.Title = (string)x.Element("title");
            chart.ShowTitleInChart = ReadBool(x.Element("showtitle"), false);
            chart.LegendPosition = ReadLegendPosition(x.Element("legend"));
            // When the enabletargetlines element is absent, target lines default to on.
            chart.EnableTargetLines = ReadBool(x.Element("enabletargetlines"), true); // Default added after v3.0

            // The series are read before the colour scheme is chosen, because the scheme's
            // fallback is derived from them.
            ReadList(chart.Series, x.Element("series"), "series", 
                elem => ReadChartSeries(elem, 
                    productionStockpileAndFillLocations, developmentLocations, materialClasses, resources));

            chart.Style = ReadChartStyle(x.Element("style"));
            // The style is read first because a stored rotation matrix is kept only for 3D charts;
            // a 2D chart ignores it.
            if (x.Element("rotationmatrix") != null && chart.Style == ChartDefinition.ChartStyle.Chart3D)
            {
                chart.RotationMatrixSerializable = ReadString(x.Element("rotationmatrix"));
            }

            // Custom when at least one series has an explicit colour, otherwise Default. This
            // value goes to ReadSeriesColourScheme together with the stored element.
            var uniformSeriesColouring = 
                chart.Series.Any(s => s.Colour.HasValue) 
                    ? ChartDefinition.SeriesColourAssignmentScheme.Custom 
                    : ChartDefinition.SeriesColourAssignmentScheme.Default;
            chart.SeriesColourScheme = ReadSeriesColourScheme(x.Element("seriescolourscheme"), uniformSeriesColouring);

            // A missing axis element leaves that chart's range properties as the new
            // ChartDefinition set them.
            ReadChartPeriodRange(chart, x.Element("xaxis"));
            ReadChartYAxisRange(chart, x.Element("yaxis"));
            ReadChartSecondaryYAxisRange(chart, x.Element("secondaryyaxis"));

            return chart;
        }

        private static void ReadChartPeriodRange(ChartDefinition c, XElement x)
        {
            if (x != null)
            {
                // Attribute defaults: locked true, start period 1, end period 100. The labels
                // element is optional, and without it the labelling fields are not set.
                c.LockPeriodRange = ReadBool(x.Attribute("locked"), true);
                c.PeriodRangeStart = ReadInt(x.Attribute("start"), 1);
                c.PeriodRangeEnd = ReadInt(x.Attribute("end"), 100);
                var labels = x.Element("labels");
                if (labels != null)
                {
                    c.PeriodLabellingMethod = ReadPeriodLabellingMethod(labels.Attribute("content"));
                    c.VerticalPeriodDates = ReadBool(labels.Attribute("verticaldates"), false);
                }
            }
        }

        private static ChartDefinition.ChartPeriodLabelMethod ReadPeriodLabellingMethod(XAttribute a)
        {
            // Matching is exact. A missing or unrecognised content attribute gives Number labels.
            switch ((String)a)
            {
                case "enddate": return ChartDefinition.ChartPeriodLabelMethod.EndDate;
                case "startdate": return ChartDefinition.ChartPeriodLabelMethod.StartDate;
                default: return ChartDefinition.ChartPeriodLabelMethod.Number;
            }
        }

        private static void ReadChartYAxisRange(ChartDefinition c, XElement x)
        {
            if (x != null)
            {
                // A missing start or end gives 0 or 1.
                c.YRangeMin = ReadDouble(x.Attribute("start"), 0d);
                c.YRangeMax = ReadDouble(x.Attribute("end"), 1d);
            }
        }

        private static void ReadChartSecondaryYAxisRange(ChartDefinition c, XElement x)
        {
            if (x != null)
            {
                // Uses the same defaults as the primary axis: 0 for start and 1 for end.
                c.SecondaryYRangeMin = ReadDouble(x.Attribute("start"), 0d);
                c.SecondaryYRangeMax = ReadDouble(x.Attribute("end"), 1d);
            }
        }
        private static ChartDefinition.ChartStyle ReadChartStyle(XElement x)
        {
            // A missing element is treated as "2d". Only the exact text "3d" selects the 3D style;
            // anything else gives 2D.
            switch ((string)x ?? "2d")
            {
                case "3d": return ChartDefinition.ChartStyle.Chart3D;
            }
            return ChartDefinition.ChartStyle.Chart2D;
        }
        #endregion
    }
}
