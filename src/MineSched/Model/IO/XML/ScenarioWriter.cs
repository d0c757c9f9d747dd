/*
 * Turns a Scenario into the files of a scenario archive: two XML documents, two binary
 * heading-parameter files and a workbook. Write drives the whole save. It first takes a snapshot
 * of the development profiles. It then builds scenario.xml from nested WriteX methods, each
 * returning an object[] of attributes and elements; a null entry is dropped by LINQ to XML, which
 * is how optional parts are left out. After that it writes haulage.xml, the heading files and the
 * workbook. Enums become fixed lower-case keywords, and cross references are written as names, as
 * indexes into arrays written elsewhere, or as ids from ActivityIdMap.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using System.Globalization;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Util;
using System.Drawing;
using System.Threading;
using MineSched.Maths;
using MineSched.Model.Haulage;
using MineSched.Model.GeoData;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        /// <summary>
        /// Two-way map between activities and the integer ids used when an element refers to an
        /// activity by number.
        /// </summary>
        internal class ActivityIdMap
        {
            /// <summary>
            /// Forward lookup used by the indexer, keyed on the Activity instance itself.
            /// </summary>
            private readonly Dictionary<Activity, int> activityToId = new Dictionary<Activity, int>(); 
            private readonly Dictionary<int, Activity> idToActivity = new Dictionary<int, Activity>();

            /// <summary>
            /// Returns the stored id, or 0 when the activity is null or was never added, so an
            /// unmapped activity is written as id 0 instead of throwing.
            /// </summary>
            public int this[Activity activity]
            {
                get
                {
                    int id = 0;
                    if (activity != null)
                    {
                        activityToId.TryGetValue(activity, out id);
                    }
                    return id;
                }
            }

            /// <summary>
            /// Counts distinct activities, not ids: adding the same activity again under a new id
            /// leaves the count unchanged.
            /// </summary>
            public int Count
            {
                get
                {
                    return this.activityToId.Count;
                }
            }

            /// <summary>
            /// Indexer assignment overwrites instead of throwing on a duplicate key. Adding
            /// activity A as 1 and then as 2 makes the indexer return 2, while the reverse map
            /// keeps entries under both 1 and 2.
            /// </summary>
            public void Add(Activity activity, int id)
            {
                this.activityToId[activity] = id;
                this.idToActivity[id] = activity;
            }
        }

        /// <summary>
        /// Every Write method reads its data from this scenario's schedule definition.
        /// </summary>
        private readonly Scenario _Scenario;
        private readonly IArchiveWriter _Archive;
        private readonly WriteOptions options;
        /// <summary>
        /// Folder that the scenario's relative file paths are currently held against; ResolvePath
        /// maps them from here to _NewBasePath.
        /// </summary>
        private readonly string _OldBasePath;
        private readonly string _NewBasePath;
        /// <summary>
        /// Never null after construction, so the SubTask assignments below need no null checks.
        /// </summary>
        private readonly IProgressFeedback progress;
        /// <summary>
        /// When set, the workbook is saved through this context; when null, it is saved on the
        /// calling thread.
        /// </summary>
        private readonly SynchronizationContext uiContext;

        /// <summary>
        /// Images already stored in the archive, with the number of their "image{n}.png" entry
        /// </summary>
        private readonly Dictionary<Image, int> _StoredImages = new Dictionary<Image, int>();

        /// <summary>
        /// Source of the "activityid" values in location activity properties. An activity with no
        /// entry here is written as id 0.
        /// </summary>
        private ActivityIdMap activityToId = new ActivityIdMap();

        /// <summary>
        /// The profiles as written; heading parameters refer to them by index.
        /// </summary>
        private Profile[] developmentProfiles;

        /// <summary>
        /// The V60 flag selects the older version attribute, the .xls workbook format and the
        /// matching workbook file name.
        /// </summary>
        private bool IsV60
        {
            get { return (options & WriteOptions.V60) != 0; }
        }

        /// <summary>
        /// Creates a scenario writer into the provided archive, which must be open for writing.
        /// File paths are rewritten from the old base path to the new one.
        /// </summary>
        public ScenarioWriter(Scenario scenario, IArchiveWriter archive, WriteOptions options, string oldBasePath, string newBasePath, IProgressFeedback progress = null, SynchronizationContext uiContext = null)
        {
            _Scenario = scenario;
            _Archive = archive;
            this.options = options;
            _OldBasePath = oldBasePath;
            _NewBasePath = newBasePath;
            // Falls back to a feedback object that ignores progress, so callers may pass null.
            this.progress = progress ?? new NoProgressFeedback();
            this.uiContext = uiContext;
        }

        /// <summary>
        /// Writes scenario.xml, haulage.xml, the heading centrelines and parameters and the
        /// workbook into the archive. The XML sections follow the order the reader reads them in.
        /// </summary>
        public void Write()
        {
            progress.SubTask = Localizer.Format(() => Properties.Resources.SaveScenario_Progress_Writing_Scenario);
            // This must be set before the XML is built. WriteDevelopment writes the "profiles"
            // list from this array, and heading parameter rows store each profile as its index in
            // the same array, so both must see one order.
            developmentProfiles = _Scenario.ScheduleDefinition.DevelopmentSetup.Design.Profiles.ToArray();

            // The whole tree is built before anything is stored, so an exception in any section
            // stops the save before scenario.xml reaches the archive.
            var document = new XDocument(
                new XElement("scenario",
                    new XAttribute("version", IsV60 ? ScenarioVersion.V60 : ScenarioVersion.Current),
                    new XElement("schedule", WriteSchedule()),
                    new XElement("settings", WriteSettings(options)),
                    new XElement("summaries", WriteSummaries()),
                    new XElement("reportedvalues", WriteDashboardChartValues())));
            // XDocument.ToString writes the tree without an XML declaration.
            _Archive.WriteFile(ScenarioFileConstants.ScenarioXmlFileName, document.ToString());

            // Haulage goes into its own document; its routes refer to trucks, lines and
            // collections by the names written in that same document.
            _Archive.WriteFile(ScenarioFileConstants.HaulageXmlFileName, new XDocument(new XElement("haulage", WriteHaulage())).ToString());

            // These run after both XML files in this order; the heading parameter rows rely on
            // developmentProfiles set above.
            WriteHeadingCentrelines();
            WriteHeadingParameters();
            WriteWorkbook();
        }

        private object[] WriteSchedule()
        {
            // Each configuration flag is written as "not the other one": Underground gives
            // surface=false and underground=true, Surface gives the reverse, and any other
            // configuration value writes both as true.
            return new object[]
            {
                new XElement("scenarioconfiguration",
                    new XAttribute("surface", _Scenario.Configuration != ScenarioConfigurations.Underground),
                    new XAttribute("underground", _Scenario.Configuration != ScenarioConfigurations.Surface)),
                new XElement("time", WriteTimeSetup()),
                new XElement("geologysetup", WriteGeologicalSetup()),
                new XElement("cutoffs", WriteCutoffs()),
                new XElement("calculations", WriteUserCalculations()),
                new XElement("userparameters", WriteUserDefinedParameters()),
                new XElement("activitytypes", WriteActivityTypes()),
                new XElement("resources", WriteResources()),
                new XElement("dev_collections", WriteDevelopmentCollections()),
                new XElement("prioritylevels", WritePriorityLevels()),
                new XElement("development", WriteDevelopment()),
                new XElement("collections", WriteProductionCollections()),
                new XElement("locations", WriteLocations()),
                new XElement("production", WriteProduction()),
                new XElement("activitysetup", WriteActivitySetup()),
                new XElement("targets", WriteTargets()),
                new XElement("grouplocationconstraints", WriteGroupLocationConstraints())
            };
        }

        private object[] WriteTimeSetup()
        {
            // Each period and calendar goes through WriteList, which wraps every item in an
            // element with the given name.
            var sd = _Scenario.ScheduleDefinition;
            return new object[]
            {
                new XElement("schedulestart", WriteDate(sd.SchedulingStartDate)),
                new XElement("periods", WriteList(sd.PeriodDefinitions, "perioddefinition", WritePeriod)),
                new XElement("calendars", WriteList(sd.Calendars, "calendar", WriteCalendar))
            };
        }

        /// <summary>
        /// The element names the reader picks the holiday's kind by: a one-off date, a day of the
        /// week, a day of the month or a date each year.
        /// </summary>
        private object[] WriteHoliday(HolidayItem h)
        {
            // Picks the element that carries the holiday's day; its name tells the kind of repeat.
            object day;
            switch (h.FrequencyUnit)
            {
                case RepeatingDateDefinition.FrequencyUnitEnum.Week:
                    // Thursday is written as the keyword "thrusday"; every other day is its enum
                    // name in lower case, for example Monday becomes "monday".
                    day = new XElement("dayofweek", h.DayForWeeklyHoliday == DayOfWeek.Thursday ? "thrusday" : h.DayForWeeklyHoliday.ToString().ToLowerInvariant());
                    break;
                case RepeatingDateDefinition.FrequencyUnitEnum.Month:
                    day = new XElement("dayofmonth", h.DayForMonthlyHoliday);
                    break;
                case RepeatingDateDefinition.FrequencyUnitEnum.Year:
                    // The yearly and one-off cases both take their date from DateForAnnualHoliday;
                    // only the element name differs.
                    day = new XElement("daymonthyear", WriteDateAndTime(h.DateForAnnualHoliday));
                    break;
                case RepeatingDateDefinition.FrequencyUnitEnum.Once:
                    day = new XElement("date", WriteDateAndTime(h.DateForAnnualHoliday));
                    break;
                default:
                    // A daily holiday is told by its repeat element alone.
                    day = null;
                    break;
            }
            // The repeat definition comes first, then the length in days, then the day element
            // when one was chosen.
            return new object[]
            {
                WriteRepeatingDate(h),
                new XElement("duration", h.DurationInDays),
                day
            };
        }

        private object[] WriteWorkingTime(WorkingTimeDefinition w)
        {
            // Times are written in invariant 24-hour HH:mm:ss, so 6:30 pm becomes "18:30:00". A
            // missing start or end time leaves its element out.
            return new object[]
            {
                WriteRepeatingDate(w),
                w.StartTime.HasValue ? new XElement("starttime", w.StartTime.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture)) : null,
                w.EndTime.HasValue ? new XElement("endtime", w.EndTime.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture)) : null
            };
        }

        private object[] WriteCollection(MiningLocationsCollection c)
        {
            // The comment attribute is left out when there is no comment; the canvas element is
            // always written.
            return new object[]
            {
                new XAttribute("name", c.Name),
                c.Comment != null ? new XAttribute("comment", c.Comment) : null,
                new XElement("canvas", WriteCanvasItem(c))
            };
        }

        private static XAttribute WriteNameAttr(INamedObject o)
        {
            // A null name becomes an empty string, so a name attribute is always present. The
            // method also serves as the item writer for lists that refer to objects by name.
            return new XAttribute("name", o.Name ?? string.Empty);
        }

        /// <summary>
        /// Rewrites a file path held relative to the scenario's old folder so that it holds
        /// relative to the folder being written to.
        /// </summary>
        public string ResolvePath(string path)
        {
            // The string is converted to a FileReference and re-expressed against the new base
            // folder.
            return ((FileReference)path).GetRelativeTo(_OldBasePath, _NewBasePath);
        }

        #region Haulage

        private object[] WriteHaulage()
        {
            // Only non-default haul line collections are listed; each line refers to its
            // collection by name.
            var sd = _Scenario.ScheduleDefinition;
            return new object[]
            {
                new XElement("trucks", WriteList(sd.TruckDefinitions, "truck", WriteTruck)),
                new XElement("collections", WriteList(sd.NonDefaultHaulLineCollections, "collection", WriteHaulLineCollection)),
                new XElement("lines", WriteList(sd.HaulLines, "line", WriteHaulLine)),
                new XElement("routes", WriteList(sd.HaulRoutes, "route", WriteHaulRoute))
            };
        }

        /// <summary>
        /// Any collection type other than Bench is written as "ramp".
        /// </summary>
        private object[] WriteHaulLineCollection(HaulLineCollection c)
        {
            return new object[]
            {
                WriteNameAttr(c),
                new XAttribute("type", c.CollectionType == HaulLineCollection.Types.Bench ? "bench" : "ramp")
            };
        }

        private object[] WriteHaulLine(HaulLine l)
        {
            // Comments and source path are always emitted, and a null value gives an empty
            // element. The collection element is left out when the line has none.
            return new object[]
            {
                WriteNameAttr(l),
                new XElement("length", WriteNumber(l.Length)),
                new XElement("deltaz", WriteNumber(l.DeltaZ)),
                new XElement("geometry", WriteList(l.Points, "point", WritePoint3)),
                l.Collection != null ? new XElement("collection", WriteNameAttr(l.Collection)) : null,
                new XElement("comments", l.Comments),
                new XElement("sourcepath", l.SourcePath)
            };
        }

        private static object[] WritePoint3(Point3 p)
        {
            // Each coordinate goes through WriteNumber, the same helper used for lengths and
            // velocities.
            return new object[]
            {
                new XAttribute("x", WriteNumber(p.X)),
                new XAttribute("y", WriteNumber(p.Y)),
                new XAttribute("z", WriteNumber(p.Z))
            };
        }

        private object[] WriteHaulRoute(HaulRoute r)
        {
            // Every list refers to lines and collections by name only, matching the names written
            // under "lines" and "collections". The truck element is left out when the route has no
            // truck.
            return new object[]
            {
                WriteNameAttr(r),
                r.TruckDefinition != null ? new XElement("truck", WriteNameAttr(r.TruckDefinition)) : null,
                new XElement("fulllines", WriteList(r.FullHaulLines, "line", WriteNameAttr)),
                new XElement("fullvelocities", WriteList(r.FullVelocities, "velocity", WriteHaulLineVelocity)),
                new XElement("emptylines", WriteList(r.EmptyHaulLines, "line", WriteNameAttr)),
                new XElement("emptyvelocities", WriteList(r.EmptyVelocities, "velocity", WriteHaulLineVelocity)),
                new XElement("benchcollections", WriteList(r.BenchLineCollections, "collection", WriteNameAttr)),
                new XElement("benchvelocities", WriteList(r.BenchVelocities, "velocity", WriteBenchVelocity))
            };
        }

        private static object[] WriteHaulLineVelocity(HaulRouteVelocity v)
        {
            // The line attribute is left out when the velocity has no haul line; distance and
            // value are always written.
            return new object[]
            {
                v.HaulLine != null ? new XAttribute("line", v.HaulLine.Name) : null,
                new XAttribute("distance", WriteNumber(v.Distance)),
                new XAttribute("value", WriteNumber(v.Velocity))
            };
        }

        private static object[] WriteBenchVelocity(BenchVelocity v)
        {
            // The point index is always written; each of the full and empty velocities is written
            // only when it has a value.
            return new object[]
            {
                v.HaulLine != null ? new XAttribute("line", v.HaulLine.Name) : null,
                new XAttribute("pointindex", v.PointIndex),
                v.FullVelocity.HasValue ? new XAttribute("fullvelocity", WriteNumber(v.FullVelocity.Value)) : null,
                v.EmptyVelocity.HasValue ? new XAttribute("emptyvelocity", WriteNumber(v.EmptyVelocity.Value)) : null
            };
        }

        #endregion

        #region Heading parameters and workbook

        /// <summary>
        /// Writes "initialparameters" and "parameters" in the layout the reader takes: version 2,
        /// the numeric and text column names, then one row per parameter.
        /// </summary>
        private static void WriteHeadingParameters(IArchiveWriter archive, HeadingParametersBindingList initialParameters, HeadingParametersBindingList parameters,
            Heading[] headings, Profile[] profiles, IList<GeologicalModelSource> models, IEnumerable<UserDefinedParameterDefinition> userParams, IProgressFeedback progress)
        {
            // Every type but text is saved as numeric (WriteUserDefinedParameterType) and read back so.
            var numericUserParams = userParams.Where(p => p.Type != UserDefinedParameterType.Text).ToArray();
            var textUserParams = userParams.Where(p => p.Type == UserDefinedParameterType.Text).ToArray();

            // The progress label is shown only when at least one of the two files will be written.
            // Empty lists produce no file at all.
            if (initialParameters.Count > 0 || parameters.Count > 0)
            {
                progress.SubTask = Localizer.Format(() => Properties.Resources.SaveScenario_Progress_Writing_Heading_Parameters);
            }
            if (initialParameters.Count > 0)
            {
                // Initial rows carry both numeric and text user parameters.
                archive.WriteFile("initialparameters", WriteHeadingParameterRows(initialParameters, numericUserParams, textUserParams, headings, profiles, models));
            }
            if (parameters.Count > 0)
            {
                // Ordinary rows carry no text parameters.
                archive.WriteFile("parameters", WriteHeadingParameterRows(parameters, numericUserParams, new UserDefinedParameterDefinition[0], headings, profiles, models));
            }
        }

        /// <summary>
        /// The binary layout is: an Int32 format number; the numeric parameter names with their
        /// count, then the text parameter names with their count; the row count; then, per row,
        /// fixed fields followed by one value per numeric parameter and one per text parameter, in
        /// the same order as the names. The names list lets the values be matched by name when read
        /// back.
        /// </summary>
        private static byte[] WriteHeadingParameterRows(HeadingParametersBindingList rows, UserDefinedParameterDefinition[] numericUserParams, UserDefinedParameterDefinition[] textUserParams,
            Heading[] headings, Profile[] profiles, IList<GeologicalModelSource> models)
        {
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                // Layout version number, written ahead of everything else.
                w.Write(2);
                w.Write(numericUserParams.Length);
                foreach (var p in numericUserParams)
                {
                    // BinaryWriter writes strings with a length prefix, so names of any length
                    // round-trip.
                    w.Write(p.Name);
                }
                w.Write(textUserParams.Length);
                foreach (var p in textUserParams)
                {
                    w.Write(p.Name);
                }
                w.Write(rows.Count);
                foreach (HeadingParameter row in rows)
                {
                    // The heading's position in the headings array; a heading missing from it is
                    // written as -1.
                    w.Write(Array.IndexOf(headings, row.Heading));
                    // Length along is stored as a scaled integer and truncated by the cast:
                    // 12.3456 becomes 12345.
                    w.Write((int)(row.LengthAlong * 1000));
                    // A missing profile or model is written as -1; otherwise the index into the
                    // profiles array or the models list.
                    w.Write(row.Profile != null ? Array.IndexOf(profiles, row.Profile) : -1);
                    w.Write(row.Model != null ? models.IndexOf(row.Model) : -1);
                    // Density is scaled by 100000, so 2.7 becomes 270000. int.MaxValue marks a row
                    // with no density.
                    w.Write(row.Density.HasValue ? (int)(row.Density.Value * 100000) : int.MaxValue);
                    w.Write(row.Comments ?? string.Empty);
                    foreach (var p in numericUserParams)
                    {
                        object value = row[p];
                        // Each numeric value is converted to decimal with the invariant culture;
                        // decimal.MaxValue marks a missing value.
                        w.Write(value != null ? Convert.ToDecimal(value, CultureInfo.InvariantCulture) : decimal.MaxValue);
                    }
                    foreach (var p in textUserParams)
                    {
                        // A null text value becomes an empty string, so every row has the same
                        // field count.
                        w.Write(Convert.ToString(row[p], CultureInfo.InvariantCulture) ?? string.Empty);
                    }
                }
            }
            // MemoryStream.ToArray still returns the data after the using block has disposed the
            // writer and its stream.
            return ms.ToArray();
        }

        /// <summary>
        /// Stores the workbook as workbook.xlsx (workbook.xls for the v6.0 layout). The workbook
        /// is saved on the UI thread when there is one, since its views live there.
        /// </summary>
        private void WriteWorkbook()
        {
            // A scenario without a workbook stores no workbook entry.
            IWorkbook workbook = _Scenario.ScheduleDefinition.Workbook;
            if (workbook == null)
            {
                return;
            }
            progress.SubTask = Localizer.Format(() => Properties.Resources.SaveScenario_Progress_Writing_Spreadsheets);
            // Excel8 is the binary .xls format used by the v6.0 layout; otherwise the workbook is
            // saved as OpenXML (.xlsx).
            FileFormat format = IsV60 ? FileFormat.Excel8 : FileFormat.OpenXMLWorkbook;
            byte[] data = null;
            if (uiContext != null)
            {
                // Send runs the delegate on the context's thread and blocks until it returns, so
                // data is set before the WriteFile call below.
                uiContext.Send(_ => data = workbook.SaveToMemory(format), null);
            }
            else
            {
                data = workbook.SaveToMemory(format);
            }
            // The entry name follows the same V60 choice as the format, so the extension always
            // matches the content.
            _Archive.WriteFile(IsV60 ? ScenarioFileConstants.WorkbookFileName : ScenarioFileConstants.WorkbookFileNameXLSX, data);
        }

        #endregion

        private object[] WriteDevelopment()
        {
            DevelopmentSetup devSetup = _Scenario.ScheduleDefinition.DevelopmentSetup;
            DevelopmentDesign devDesign = devSetup.Design;
            // The geometry-source timestamp and checksum attributes are written only when there is
            // a source; the checksum uses the D format. Display options are left out under
            // NoUIData. Manual connections reuse the "precedence" element name inside
            // "connections".
            return new object[]
            {
                new XElement("designgeometrysource", 
                    WriteGeometrySourceBlock(devDesign.GeometrySource),
                    devDesign.GeometrySource == null ? null : new XAttribute("modifiedUTC", WriteUTCDateTime(devDesign.GeometrySource.Modifiedstamp.ModifiedUtc)),
                    devDesign.GeometrySource == null ? null : new XAttribute("modificationCheckSum", string.Format("{0:D}", devDesign.GeometrySource.Modifiedstamp.ModificationCheckSum))
                ),
                new XElement("profiles", WriteList(developmentProfiles, "profile", WriteProfile)),
                new XElement("headings", WriteList(devDesign.Headings, "heading", h => WriteHeading(h))),
                new XElement("namedwildcardlocationdefinitions", WriteList(devDesign.NamedWildcardLocationDefinitionLookup.Values, "namedwildcardlocationdefinition", l => WriteNamedWildcardLocationDefinition(l))),
                new XElement("rates", WriteList(devSetup.DevelopmentRateRules, "rate", WriteMiningRate)),
                new XElement("manualprecedences", WriteList(devSetup.ManualPrecedences, "precedence", WriteManualPrecedence)),
                new XElement("connections", WriteList(devSetup.ManualConnections, "precedence", WriteManualConnection)),
                new XElement("tracking", WriteTracking()),
                ((options & WriteOptions.NoUIData) == 0)
                    ? new XElement("displayoptions", WriteDevelopmentDisplayOptions(_Scenario.ScheduleDefinition))
                    : null,
                new XElement("autoprecedences", WriteAutoPrecedences(devSetup)),
                new XElement("partialpercentages", WritePartialPercentages(devSetup)),
                new XElement("devprioritychanges", WriteDevelopmentPriorityDefinitionChanges()),
                new XElement("devinitialpriorities", WriteDevelopmentInitialPriorityDefinitions())
            };
        }

        private object[] WriteNamedWildcardLocationDefinition(LocationDefinition locationDefinition)
        {
            // Only the definition's name is stored for a named wildcard location.
            return new object[]
            {
                new XElement("name", locationDefinition.Name)
            };
        }

        /// <summary>
        /// Schedule-wide switch and precision; locations store their own values separately in
        /// WriteLocation.
        /// </summary>
        private object[] WritePartialPercentages(DevelopmentSetup setup)
        {
            return new object[]
            {
                new XElement("enabled", setup.UsePartialPercentages),
                new XElement("precision", setup.PartialPercentagesPrecision)
            };
        }

        private object[] WriteTracking()
        {
            // Tracking writes the enabled flag, the end date and every tracked actual.
            DevelopmentSetup setup = _Scenario.ScheduleDefinition.DevelopmentSetup;
            return new object[]
                {
                    new XElement("enabled", setup.TrackingEnabled),
                    new XElement("enddate", WriteDateAndTime(setup.TrackingEndDate)),
                    new XElement("actuals", WriteList(setup.TrackedActuals, "actual", WriteTrackedActual))
                };
        }

        private object[] WriteTrackedActual(TrackedActual t)
        {
            // The heading is referenced by name and left out when null. The date element appears
            // only for actuals with a reached date.
            return new object[]
            {
                WriteOptionalEntity(t),
                t.Heading == null ? null : new XElement("heading", t.Heading.Name),
                new XElement("lengthalong", t.LengthAlong),
                t.DateReached.HasValue ? new XElement("date", WriteDateAndTime(t.DateReached.Value)) : null
            };
        }

        private object[] WriteDevelopmentDisplayOptions(ScheduleDefinition schedule)
        {
            // The wall solids and mining locations layers go straight to WriteDtmLayer, which
            // reads dtm.GeometrySource, so both definitions must be non-null.
            return new object[]
            {
                new XElement("standardparameters", WriteDisplayedStandardParameters(schedule)),
                new XElement("userparameters", WriteDisplayedUserParameters(schedule)),
                new XElement("dtmlayers", WriteList(schedule.DevelopmentSetup.DTMDefinitions, "dtmlayer", WriteDtmLayer)),
                new XElement("wallsolidslayer", WriteDtmLayer(schedule.DevelopmentSetup.WallSolidsDTMDefinition)),
                new XElement("mininglocationslayer", WriteDtmLayer(schedule.DevelopmentSetup.MiningLocationsDTMDefinition))
            };
        }

        private object[] WriteAutoPrecedences(DevelopmentSetup setup)
        {
            // The tolerance and the two adjustment switches apply to all automatic sequences
            // listed after them.
            return new object[]
            {
                new XElement("tolerance", setup.AutomaticTolerance),
                new XElement("shortenheadings", setup.ShortenHeadings),
                new XElement("adjustlengthvalues", setup.AdjustLengthValues),
                new XElement("autosequences", WriteList(setup.AutomaticConnections, "autosequence", WriteAutomaticConnection))
            };
        }

        private object[] WriteAutomaticConnection(AutomaticConnection s)
        {
            // Primary and secondary headings are written by name and left out when null. The
            // distances, adjustment, opening length and both delays are always written.
            return new object[]
            {
                WriteOptionalEntity(s),
                s.Primary != null ? new XElement("primary", s.Primary.Name) : null,
                new XElement("primarydistancealong", s.PrimaryDistanceAlong),
                new XElement("adjustment", s.Adjustment),
                s.Secondary != null ? new XElement("secondary", s.Secondary.Name) : null,
                new XElement("openinglength", s.OpeningLength),
                new XElement("primarydelay", s.DelayDays),
                new XElement("secondarydelay", s.SecondaryDelayDays),
            };
        }

        private object[] WriteDtmLayer(DTMDefinition dtm)
        {
            // Colours go through WriteColor; transparency and visibility are written as plain
            // values.
            return new object[]
            {
                new XElement("geometrysource", WriteGeometrySourceBlock(dtm.GeometrySource)),
                new XElement("colourmode", WriteDTMColourMode(dtm)),
                new XElement("colour1", WriteColor(dtm.Colour1)),
                new XElement("colour2", WriteColor(dtm.Colour2)),
                new XElement("transparency", dtm.Transparency),
                new XElement("visible", dtm.Visible)
            };
        }

        private string WriteDTMColourMode(DTMDefinition dtm)
        {
            // Any mode other than VerticalGradient, including unknown values, is written as
            // "solid".
            switch (dtm.ColourMode)
            {
                case DTMDefinition.DTMColourMode.Solid:
                    return "solid";
                case DTMDefinition.DTMColourMode.VerticalGradient:
                    return "verticalgradient";
                default:
                    return "solid";
            }
        }

        private object[] WriteDisplayedStandardParameters(ScheduleDefinition schedule)
        {
            // Reads the display flag of each standard parameter from the options indexer.
            DisplayOptions options = schedule.DevelopmentSetup.UserDisplayOptions;
            return new object[]
            {
                new XElement("width", options[DisplayOptions.StandardParameter.Width]),
                new XElement("height", options[DisplayOptions.StandardParameter.Height]),
                new XElement("density", options[DisplayOptions.StandardParameter.Density]),
                new XElement("profile", options[DisplayOptions.StandardParameter.Profile]),
                new XElement("model", options[DisplayOptions.StandardParameter.Model])
            };
        }

        private object[] WriteDisplayedUserParameters(ScheduleDefinition schedule)
        {
            DisplayOptions options = schedule.DevelopmentSetup.UserDisplayOptions;
            List<object> data = new List<object>();
            // Intersect keeps only displayed parameters that are still defined in the schedule,
            // drops duplicates and keeps the displayed order.
            foreach (UserDefinedParameterDefinition userParam in options.DisplayedOptionalParameters.Intersect(schedule.UserDefinedParameters))
            {
                data.Add(new XElement("userparameter", userParam.Name));
            }
            return data.ToArray();
        }

        private object[] WriteGroupLocationConstraints()
        {
            // Each rule goes into a "constraint" element through WriteGroupLocationConstraint.
            return WriteList(_Scenario.ScheduleDefinition.GroupLocationConstraints, "constraint", WriteGroupLocationConstraint);

        }

        private object[] WriteGroupLocationConstraint(GroupLocationConstraintRule r)
        {
            // Headings, locations and materials each go through the same item-filter writer. Value
            // and unit are written raw.
            return new object[]
            {
                WriteHasDateOrEvent(r),
                WriteUserOrder(r),
                new XElement("headings", WriteItemFilter(r.Headings)),
                new XElement("locations", WriteItemFilter(r.Locations)),
                new XElement("materials", WriteItemFilter(r.Materials)),
                new XElement("value", r.Value),
                new XElement("unit", r.Unit)
            };
        }

        private object[] WriteProfile(Profile profile)
        {
            // The default profile is found by reference identity with Profile.Default, so an equal
            // copy is not flagged. Width, height and chunk length pass the "n3" format to
            // WriteNumber; the min and max heights do not.
            return new object[]
            {
                new XElement("name", profile.Name),
                object.ReferenceEquals(profile, Profile.Default) ? new XElement("default", true) : null,
                new XElement("type", WriteProfileType(profile.Type)),
                new XElement("width", WriteNumber(profile.RectangleWidth, "n3")),
                new XElement("height", WriteNumber(profile.RectangleHeight, "n3")),
                new XElement("minheight", WriteNumber(profile.MinHeight)),
                new XElement("maxheight", WriteNumber(profile.MaxHeight)),
                new XElement("maxChunkLength", WriteNumber(profile.MaximumChunkLength, "n3")),
                new XElement("geometrysource", WriteGeometrySourceBlock(profile.GeometrySource))
            };
        }

        private static string WriteProfileType(ProfileType type)
        {
            // StringFile and Circle have their own keywords; every other type, including unknown
            // values, is written as "rectangle".
            switch (type)
            {
                case ProfileType.StringFile:
                    return "stringfile";
                case ProfileType.Circle:
                    return "circle";
                default:
                    return "rectangle";
            }
        }

        /// <summary>
        /// Static and internal, so it needs no writer instance. It dereferences heading.Collection,
        /// so every heading must belong to a collection.
        /// </summary>
        internal static object[] WriteHeading(Heading heading)
        {
            return new object[]
            {
                new XAttribute("name", heading.Name),
                new XElement("direction", WriteDirection(heading.Direction)),
                new XElement("preparemodelstatuscurrent", heading.IsPrepareModelCurrent),
                new XElement("dev_collection", heading.Collection.Name),
            };
        }

        private static string WriteDirection(LineDirection direction)
        {
            // Only Backwards has its own keyword; any other value is written as "forwards".
            switch (direction)
            {
                case LineDirection.Backwards:
                    return "backwards";
                case LineDirection.Forwards:
                default:
                    return "forwards";
            }
        }

        private object[] WriteLocations()
        {
            // Holders are written in the schedule's order. Each one is sent to the writer for its
            // kind, and a holder that matches no branch is not written.
            List<object> data = new List<object>();
            foreach (IMaterialHolder materialHolder in _Scenario.ScheduleDefinition.MaterialHolders)
            {
                var location = materialHolder as LocationDefinition;
                if (location != null && location.LocationType == LocationDefinition.LocationTypes.Mining)
                {
                    // Mining locations get WriteLocation's content plus per-activity properties;
                    // fill locations get WriteLocation's content only.
                    data.Add(new XElement("mininglocation", WriteMiningLocation(location)));
                }
                else if (location != null && location.LocationType == LocationDefinition.LocationTypes.Fill)
                {
                    data.Add(new XElement("filllocation", WriteLocation(location)));
                }
                else if (materialHolder is StockpileDefinition)
                {
                    data.Add(new XElement("stockpile", WriteStockpile(materialHolder as StockpileDefinition)));
                }
                else if (materialHolder is ProcessDefinition)
                {
                    data.Add(new XElement("process", WriteProcess(materialHolder as ProcessDefinition)));
                }
            }
            return data.ToArray();
        }

        private object[] WriteLocation(LocationDefinition loc)
        {
            // Elements are added in a fixed order, and several of them are added only when a
            // condition holds.
            List<object> data = new List<object>();

            data.Add(WriteMaterialHolder(loc));

            if (loc.Collection != null)
            {
                data.Add(new XElement("collection", loc.Collection.Name));
            }
            if (loc.GeologicalSource != null)
            {
                data.Add(new XElement("geologicalsource", loc.GeologicalSource.Name));
            }
            // The DTM object is stored only alongside a geometry source.
            if (loc.GeometrySource != null)
            {
                data.Add(new XElement("geometrysource", WriteGeometrySourceBlock(loc.GeometrySource)));
                data.Add(new XElement("dtmobject", loc.DTMObject));
            }

            data.Add(new XElement("method", WriteMiningMethod(loc.MiningMethod)));

            data.Add(new XElement("configuration", WriteLocationConfiguration(loc)));

            // Group range is left out for the Benches method only.
            if (loc.MiningMethod != LocationDefinition.MiningMethods.Benches)
            {
                data.Add(new XElement("grouprange", loc.GroupRange));
            }

            // Azimuth writes its number, DField writes its field, and every other direction is
            // written as a keyword from WriteMiningDirection.
            if (loc.Direction == LocationDefinition.Directions.Azimuth)
            {
                data.Add(new XElement("directiondazimuth", loc.DirectionNumber));
            }
            else if (loc.Direction == LocationDefinition.Directions.DField)
            {
                data.Add(new XElement("directiondfield", loc.DirectionDField));
            }
            else
            {
                data.Add(new XElement("direction", WriteMiningDirection(loc.Direction)));
            }
            data.Add(new XElement("consolidateblocks", loc.ConsolidateBlocks));
            data.Add(new XElement("blocksizex", loc.BlockSizeX));
            data.Add(new XElement("blocksizey", loc.BlockSizeY));
            // The z block size is taken from BenchHeight.
            data.Add(new XElement("blocksizez", loc.BenchHeight));

            // Bench and pillar-bench methods save the elevation position inside "benches" with the
            // first and last elevations. The polygon, solids, sloping-face and whole methods save it
            // as "stringposition" instead.
            if ((loc.MiningMethod == LocationDefinition.MiningMethods.Benches)
                || (loc.MiningMethod == LocationDefinition.MiningMethods.BenchPolygons)
                || (loc.MiningMethod == LocationDefinition.MiningMethods.PillarBench))
            {
                data.Add(new XElement("benches",
                    new XElement("position", WriteBenchElevation(loc.BenchElevation)),
                    new XElement("start", loc.FirstBenchElevation),
                    new XElement("end", loc.LastBenchElevation)));
            }

            if (loc.MiningMethod == LocationDefinition.MiningMethods.Polygons
                || loc.MiningMethod == LocationDefinition.MiningMethods.SlopingFaces
                || loc.MiningMethod == LocationDefinition.MiningMethods.Solids
                || loc.MiningMethod == LocationDefinition.MiningMethods.Whole)
            {
                data.Add(new XElement("stringposition", WriteBenchElevation(loc.BenchElevation)));

            }

            if (loc.StringGeometrySource != null)
            {
                data.Add(new XElement("stringgeometrysource", WriteGeometrySourceBlock(loc.StringGeometrySource)));
            }

            if (loc.SolidsGeometrySource != null)
            {
                data.Add(new XElement("solidsgeometrysource", WriteGeometrySourceBlock(loc.SolidsGeometrySource)));
            }

            // Per-location partial percentages are written only when the location uses them.
            if (loc.UsePartialPercentages)
            {
                data.Add(new XElement("partialpercentages",
                    new XElement("constraint", WritePartialConstraint(loc.PartialConstraint)),
                    new XElement("precision", loc.PartialPrecision)
                    ));
            }

            // Delays are written only when positive; a zero or negative delay leaves the element
            // out.
            if (loc.DelayBeforeActivity > 0)
            {
                data.Add(new XElement("delaybeforedays", loc.DelayBeforeActivity));
            }

            if (loc.DelayAfterActivity > 0)
            {
                data.Add(new XElement("delayafterdays", loc.DelayAfterActivity));
            }

            data.Add(new XElement("constraints", WriteConstraints(loc.Constraints)));

            if (loc.UpperGeometrySource != null)
            {
                data.Add(new XElement("uppergeometrysource", WriteGeometrySourceBlock(loc.UpperGeometrySource)));
            }

            if (loc.LowerGeometrySource != null)
            {
                data.Add(new XElement("lowergeometrysource", WriteGeometrySourceBlock(loc.LowerGeometrySource)));
            }

            // A start position is needed only by the All, Roaming and Radial directions.
            if (loc.Direction == LocationDefinition.Directions.All || loc.Direction == LocationDefinition.Directions.Roaming || loc.Direction == LocationDefinition.Directions.Radial)
            {
                data.Add(new XElement("startposition", WriteStartPosition(loc)));
            }

            // The Select is lazy but is enumerated by the XElement constructor straight away. Null
            // results for skipped parameters add nothing.
            data.Add(new XElement("userparametervalues",
                new XElement("comments", loc.UserParameters.Comments),
                new XElement("values", loc.UserParameters.StoredUserParameters.Select(userParam => WriteLocationUserParameterValue(loc, userParam)))
             ));

            // The model status, checksum and timestamp are always written, with fallbacks when
            // there is no timestamp.
            data.Add(new XElement("lastpreparemodelstatus", WriteLastPrepareModelStatus(loc)));
            data.Add(new XElement("preparemodelchecksum", WritePrepareModelTimeChecksum(loc)));
            data.Add(new XElement("preparemodeltimestamp", WritePrepareModelTimeStamp(loc)));

            return data.ToArray();
        }

        private object[] WriteMiningLocation(LocationDefinition loc)
        {

            // The location's own elements come first, followed by a single "activityproperties"
            // element.
            return new object[]
            {
                WriteLocation(loc),
                WriteLocationAllActivityProperties(loc)
            };
        }

        private XElement WriteLocationAllActivityProperties(LocationDefinition loc)
        {

            // Output follows the order of the activity setup, not the location's dictionary. An
            // activity present only in the location's dictionary is left out.
            var props = (from activity in _Scenario.ScheduleDefinition.ActivitySetup.Activities
                         where loc.ActivityProperties.ContainsKey(activity)
                         select new { activity, properties = loc.ActivityProperties[activity] })
                        .Select(p => Tuple.Create(p.activity, p.properties));

            return new XElement("activityproperties",
                WriteList(props, "activity", WriteLocationActivityProperties));
        }

        private object[] WriteLocationActivityProperties(Tuple<Activity, ActivityLocationProperties> properties)
        {
            // The id comes from activityToId, so an activity with no entry is written as
            // activityid 0.
            return new object[]
            {
                new XAttribute("activityid", activityToId[properties.Item1]),
                WriteLocationActivityProperties(properties.Item2)
            };
        }

        private object WriteLocationUserParameterValue(LocationDefinition loc, UserDefinedParameterDefinition userParam)
        {
            // Parameters no longer defined in the schedule's lookup are skipped, and so are values
            // that format to null, by returning null.
            if (userParam != null && _Scenario.ScheduleDefinition.UserDefinedParametersLookup.ContainsKey(userParam.Name))
            {
                // The value is formatted with the invariant culture so it reads back the same on
                // any machine.
                string value = (string)LocationParametersBindingList.FormatParameterValue(userParam, loc.UserParameters, loc.UserParameters[userParam], CultureInfo.InvariantCulture, true);
                if (value != null)
                {
                    return new XElement("value", 
                        new XAttribute("name", userParam.Name),
                        value);
                }
            }
            return null;
        }

        private object WriteLastPrepareModelStatus(LocationDefinition loc)
        {
            return loc.LastPrepareModelStatus;
        }

        private object WritePrepareModelTimeStamp(LocationDefinition loc)
        {
            // DateTime.MinValue stands for "never prepared" when there is no timestamp.
            return loc.PrepareModelTimeStamp == null ? DateTime.MinValue : loc.PrepareModelTimeStamp.ModifiedUtc;
        }

        private object WritePrepareModelTimeChecksum(LocationDefinition loc)
        {
            // The same case writes the checksum as "0".
            if (loc.PrepareModelTimeStamp == null)
            {
                return "0";
            }
            return string.Format("{0:D}", loc.PrepareModelTimeStamp.ModificationCheckSum);
        }

        private object WritePartialConstraint(LocationDefinition.PartialConstraintType v)
        {
            // An unknown value returns null, which gives an empty "constraint" element.
            switch (v)
            {
                case LocationDefinition.PartialConstraintType.Constraint1:
                    return "constraint1";
                case LocationDefinition.PartialConstraintType.Constraint2:
                    return "constraint2";
                case LocationDefinition.PartialConstraintType.Constraint3:
                    return "constraint3";
                case LocationDefinition.PartialConstraintType.Constraint4:
                    return "constraint4";
                case LocationDefinition.PartialConstraintType.Constraint5:
                    return "constraint5";
                case LocationDefinition.PartialConstraintType.Constraint6:
                    return "constraint6";
                case LocationDefinition.PartialConstraintType.Polygon:
                    return "polygon";
                case LocationDefinition.PartialConstraintType.Solid:
                    return "solid";
                case LocationDefinition.PartialConstraintType.Undefined:
                    return "undefined";
                default:
                    return null;
            }
        }

        private object WriteBenchElevation(LocationDefinition.BenchElevations v)
        {
            // An unknown elevation returns null, which gives an empty position element.
            switch (v)
            {
                case LocationDefinition.BenchElevations.Bottom:
                    return "bottom";
                case LocationDefinition.BenchElevations.Middle:
                    return "middle";
                case LocationDefinition.BenchElevations.Top:
                    return "top";
                default:
                    return null;
            }
        }

        private object WriteMiningDirection(LocationDefinition.Directions v)
        {
            // Roaming is written as "combined". An unknown value returns null and leaves an empty
            // element.
            switch (v)
            {
                case LocationDefinition.Directions.All:
                    return "all";
                case LocationDefinition.Directions.Azimuth:
                    return "azimuth";
                case LocationDefinition.Directions.DField:
                    return "dfield";
                case LocationDefinition.Directions.East:
                    return "east";
                case LocationDefinition.Directions.None:
                    return "none";
                case LocationDefinition.Directions.North:
                    return "north";
                case LocationDefinition.Directions.Roaming:
                    return "combined";
                case LocationDefinition.Directions.Radial:
                    return "radial";
                case LocationDefinition.Directions.South:
                    return "south";
                case LocationDefinition.Directions.West:
                    return "west";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Method keywords may contain spaces, for example "bench polygons". Other methods are
        /// written by their name in lower case, for example "pillarbench".
        /// </summary>
        private object WriteMiningMethod(LocationDefinition.MiningMethods v)
        {
            switch (v)
            {
                case LocationDefinition.MiningMethods.Benches:
                    return "benches";
                case LocationDefinition.MiningMethods.BenchPolygons:
                    return "bench polygons";
                case LocationDefinition.MiningMethods.Polygons:
                    return "polygons";
                case LocationDefinition.MiningMethods.SlopingFaces:
                    return "sloping faces";
                case LocationDefinition.MiningMethods.Solids:
                    return "solids";
                case LocationDefinition.MiningMethods.Whole:
                    return "whole";
                default:
                    return v.ToString().ToLowerInvariant();
            }
        }
    }
}
