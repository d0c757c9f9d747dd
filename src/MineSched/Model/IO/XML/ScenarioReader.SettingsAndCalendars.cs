// See Documentation/IDDX-FileSpecification.txt.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using MineSched.Model.Results;
using MineSched.Util;
using MineSched.Model.IO;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioReader 

        : IPathResolver
    {
        public static CustomReportCodeGroup ReadReportCodeGroup(XElement x, IDictionary<string, INamedObject> productionStockpileAndFillLocations, IDictionary<string, Heading> developmentLocations, IDictionary<string, INamedObject> materialClasses, IDictionary<string, Resource> resources, IDictionary<string, UserDefinedParameterDefinition> userParameters)
        {
            var cg = new CustomReportCodeGroup();
            cg.LocationGrouping = ReadReportLocationGrouping(x.Element("grouping"));
            cg.GlobalProductionStockpileAndFillLocationFilter = ReadItemFilter(x.Element("globalfilter"), productionStockpileAndFillLocations);
            cg.GlobalDevelopmentLocationFilter = ReadItemFilter(x.Element("globaldevelopmentfilter"), developmentLocations);
            
            cg.Name = ReadString(x.Element("name"));
            cg.DisplayHeader = ReadBool(x.Element("displayheader"), true);
            cg.StripEmptyRows = ReadBool(x.Element("stripemptyrows"), true);

            ReadGroupingFields(x.Element("groupingfields"), cg);
            // Each "column" element under this group is turned into a column definition by
            // ReadReportColumn, which receives the same lookup dictionaries so that its own
            // location, material, resource and text-parameter filters resolve names against the
            // same sets as the group-wide filters above.
            ReadList(cg.Columns, x, "column", (elem) => ReadReportColumn(elem, productionStockpileAndFillLocations, developmentLocations, materialClasses, resources, userParameters));
            return cg;
        }

        private static void ReadGroupingFields(XElement x, CustomReportCodeGroup c)
        {
            // An absent "groupingfields" element leaves GroupingInfo as it was on the new group.
            // When the element is present, GroupingInfo is replaced by a fresh array built from
            // its "groupingfield" children.
            if (x != null)
            {
                var l = new List<GroupingFieldInfo>();
                ReadList(l, x, "groupingfield", ReadGroupingFieldInfo);

                c.GroupingInfo = l.ToArray();
            }
        }

        private static GroupingFieldInfo ReadGroupingFieldInfo(XElement x)
        {
            // The "name" attribute is required. If it is missing, x is null and ReadGroupingField
            // fails on x.Value with a NullReferenceException.
            var f = ReadGroupingField(x.Attribute("name"));
            var i = ReadBool(x.Attribute("include"), true);
            var o = ReadFieldSortOrder(x.Attribute("sortorder"), FieldSortOrder.Ascending);
            return new GroupingFieldInfo(f) { Include = i, SortOrder = o };
        }

        private static GroupingFields ReadGroupingField(XAttribute x)
        {
            // Lowercasing makes the match case-insensitive, so "Elevation" and "ELEVATION" both
            // map to GroupingFields.Elevation. Any other text is rejected with an
            // ArgumentException rather than being given a default.
            var type = x.Value.ToLowerInvariant();
            switch (type)
            {
                case "location":
                    return GroupingFields.Location;
                case "elevation":
                    return GroupingFields.Elevation;
                case "group":
                    return GroupingFields.Group;
                case "material":
                    return GroupingFields.Material;
                default:
                    throw new ArgumentException("Unhandled GroupingFields element: " + type);
            }
        }

        private static FieldSortOrder ReadFieldSortOrder(XAttribute x, FieldSortOrder defaultSortOrder)
        {
            // A missing attribute becomes an empty string, so it takes the same branch as a blank
            // value and returns defaultSortOrder.
            var type = x != null ? x.Value.ToLowerInvariant() : string.Empty;
            if (!string.IsNullOrWhiteSpace(type))
            {
                // A value of "Descending" is lowercased to "descending" and returns
                // FieldSortOrder.Descending. A non-blank value such as "random" throws, so only
                // blank or missing values fall back to the default.
                switch (type)
                {
                    case "ascending":
                        return FieldSortOrder.Ascending;
                    case "descending":
                        return FieldSortOrder.Descending;
                    default:
                        throw new ArgumentException("Unhandled FieldSortOrder element: " + type);
                }
            }
            else
            {
                return defaultSortOrder;
            }
        }

        private static LocationGrouping ReadReportLocationGrouping(XElement x)
        {
            // The cast yields null when the element is missing, and the match is case-sensitive.
            // Null, "Individual" and any other unlisted text all take the default branch and give
            // LocationGrouping.Combined.
            var type = (string)x;
            switch (type)
            {
                case "combined":
                    return LocationGrouping.Combined;
                case "individual":
                    return LocationGrouping.Individual;
                default:
                    return LocationGrouping.Combined;
            }
        }

        private static CustomReportColumnDefinition ReadReportColumn(XElement x, IDictionary<string, INamedObject> productionStockpileAndFillLocations, IDictionary<string, Heading> developmentLocations, IDictionary<string, INamedObject> materialClasses, IDictionary<string, Resource> resources, IDictionary<string, UserDefinedParameterDefinition> userParameters)
        {
            var c = new CustomReportColumnDefinition();
            // The "title" element must be present: if it is missing, the cast gives null and the
            // Split call below fails.
            var title = (string)x.Element("title");
            // Environment.NewLine comes first in the separator list, so on Windows "\r\n" is
            // consumed whole and no stray "\r" is left. For example, "Tonnes\r\nMined" gives the
            // two lines "Tonnes" and "Mined". StringSplitOptions.None keeps blank lines, so
            // "A\n\nB" gives three title lines with an empty one in the middle.
            c.TitleLines.Set(title.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None));

            c.DisplayTitle = ReadBool(x.Element("displaytitle"), true);
            c.Code = ReadChartableQuality(x.Element("code"));
            c.ProductionStockpileAndFillLocationFilter = ReadItemFilter(x.Element("locations"), productionStockpileAndFillLocations);
            c.DevelopmentLocationFilter = ReadItemFilter(x.Element("developmentlocations"), developmentLocations);
            c.Materials = ReadItemFilter(x.Element("materialclasses"), materialClasses);
            c.Resources = ReadItemFilter(x.Element("resources"), resources);
            c.TextParameters = ReadItemFilter(x.Element("textparameters"), userParameters);
            c.MaterialMovement = ReadChartMovement(x.Element("movement"));
            // Factor is read with 1.0m as its second argument, and GapAfter with 0.
            c.Factor = ReadDecimal(x.Element("factor"), 1.0m);
            c.GapAfter = ReadInt(x.Element("gapafter"), 0);
            return c;
        }

        private void ReadMSProjectSettings(XElement x, MSProjectOutputSettings s)
        {
            // XML names are matched exactly, so each element must be spelled with the same case as
            // in these lookups, including the mixed-case "NameDField". A missing element leaves
            // its string property null.
            s.ProjectName = (string)x.Element("projectname");
            s.InteractionMode = ReadInteractionMode(x.Element("interactionmode"));
            s.UpdateCalendar = ReadBool(x.Element("updatecalendar"), false);
            s.LOD = ReadLevelOfDetail(x.Element("levelofdetail"));
            s.ShowResources = ReadBool(x.Element("showresources"), false);
            s.ShowSummaryTasks = ReadBool(x.Element("showsummarytasks"), true);
            s.UsePolyDescriptionsInName = ReadBool(x.Element("usepolydescriptionsinname"), false);
            s.NameDField = (string)x.Element("NameDField");
            s.MiningActivityPrefix = (string)x.Element("miningactivityprefix");
            s.MiningActivitySuffix = (string)x.Element("miningactivitysuffix");
            // Each collection comes from the children of its container element: "elements",
            // "polygondescriptions", "activities" and "locationquantities". ReadList is handed the
            // container, which is null when that container is absent.
            ReadList(s.MSProjectOutputElements, x.Element("elements"), "element", ReadProjectOutputElement);
            ReadList(s.MSProjectOutputPolygonDescriptions, x.Element("polygondescriptions"), "polygon", ReadProjectOutputPolygon);
            ReadList(s.MSProjectOutputActivities, x.Element("activities"), "activity", ReadProjectOutputActivity);
            ReadList(s.MSProjectLocationQuantiyUnitSettings, x.Element("locationquantities"), "quantity", ReadProjectLocationQuantity);
        }

        private MSProjectOutputSettings.MSProjectInteractionMode ReadInteractionMode(XElement x)
        {
            // Only the exact text "open" selects Open. A missing element, "connect" or any other
            // value all give Connect.
            var type = (string)x;
            switch (type)
            {
                case "open":
                    return MSProjectOutputSettings.MSProjectInteractionMode.Open;
                case "connect":
                    return MSProjectOutputSettings.MSProjectInteractionMode.Connect;
                default:
                    return MSProjectOutputSettings.MSProjectInteractionMode.Connect;
            }
        }

        private MSProjectOutputSettings.LevelOfDetail ReadLevelOfDetail(XElement x)
        {
            // The XML value "groups" maps to BenchPolygonSolids. A missing element, "locations" or
            // any other text all give MiningLocations.
            var type = (string)x;
            switch (type)
            {
                case "groups":
                    return MSProjectOutputSettings.LevelOfDetail.BenchPolygonSolids;
                case "locations":
                    return MSProjectOutputSettings.LevelOfDetail.MiningLocations;
                default:
                    return MSProjectOutputSettings.LevelOfDetail.MiningLocations;
            }
        }

        private MSProjectOutputElement ReadProjectOutputElement(XElement x)
        {
            var p = new MSProjectOutputElement();
            p.Active = ReadBool(x.Element("active"), true);
            // The null-conditional operator lets a missing "project" element produce null instead
            // of throwing. Both fields are then left null.
            p.ProjectOptionalField = (string)x.Element("project")?.Element("optionalfield");
            p.UserProjectOptionalField = (string)x.Element("project")?.Element("useroptionalfield");
            // When the flat element is absent, the ?? keeps the value read from the nested
            // "project/optionalfield" element. When it is present, it overrides that value.
            p.ProjectOptionalField = (string)x.Element("projectoptionalfield") ?? p.ProjectOptionalField; //old, only works when loading old schedules
            p.Quality = (string)x.Element("materialquality");
            // Names in the filter are resolved against the scenario's MaterialClassesLookup. That
            // lookup must already be filled when these settings are read.
            p.MaterialClassesWildcard = ReadItemFilter(x.Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            return p;
        }

        private ManagedWorkbook ReadExternalWorkbook(XElement x)
        {
            var w = new ManagedWorkbook();
            w.Filename = (string)x.Element("filename");
            w.DisplayName = (string)x.Element("displayname");
            // LastSelectedSheetName is assigned only when the element exists, so a workbook
            // without "lastactivesheet" keeps whatever value a new ManagedWorkbook starts with.
            if (x.Element("lastactivesheet") != null)
            {
                w.LastSelectedSheetName = (string)x.Element("lastactivesheet");
            }
            return w;
        }

        private MSProjectOutputPolygonDescription ReadProjectOutputPolygon(XElement x)
        {
            // A polygon description is enabled unless its "active" element says otherwise. The
            // "dfield" and "projectfield" values are copied as plain strings, null when the
            // element is missing.
            return new MSProjectOutputPolygonDescription {
                Active = ReadBool(x.Element("active"), true),
                DField = (string)x.Element("dfield"),
                MSProjectField = (string)x.Element("projectfield")
            };
        }

        private MSProjectOutputActivity ReadProjectOutputActivity(XElement x)
        {
            // The activity is found by exact, case-sensitive name among the activities already
            // defined in ActivitySetup. If several share the name, the first one wins.
            var acName = (string)x.Element("activityname");
            var ac = _Scenario.ScheduleDefinition.ActivitySetup.Activities.FirstOrDefault(ac2 => ac2.Name == acName);
            // When no defined activity has this name, including when "activityname" is missing,
            // the method returns null instead of throwing.
            if (ac != null)
            {
                return new MSProjectOutputActivity(ac)
                {
                    Prefix = (string)x.Element("prefix"),
                    Suffix = (string)x.Element("suffix")
                };
            }
            else { return null; }
        }

        private MSProjectLocationQuantiyUnit ReadProjectLocationQuantity(XElement x)
        {
            // The location filter is resolved against MaterialHoldersLookup. QuantityUnit is the
            // raw string, null when the element is missing.
            return new MSProjectLocationQuantiyUnit
            {
                Location = ReadItemFilter(x.Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup),
                QuantityUnit = (string)x.Element("quantityunit"),
            };
        }

        private void ReadStandardReportSettings(XElement x, StandardReportsSettings s)
        {
            // The "csv" and "access" elements are required. Their children are reached without
            // null checks, so a missing container throws a NullReferenceException.
            s.CSVPrefix = (string)x.Element("csv").Element("prefix");
            s.CSVOutputFolder = (string)ReadDirectoryReference(x.Element("csv").Element("outputfolder"));

            s.MSAccessTableNamePrefix = (string)x.Element("access").Element("prefix");
            s.MSAccessDatabase = ReadFileReference(x.Element("access").Element("outputdatabase"));

            // The "odbc" and "haulage" sections are optional. When either one is absent, its
            // settings are left untouched.
            if (x.Element("odbc") != null)
            {
                s.ODBCTableNamePrefix = (string)x.Element("odbc").Element("prefix");
                s.ODBCSource = ReadODBCSource(x.Element("odbc"));
            }

            var haulage = x.Element("haulage");
            if (haulage != null)
            {
                s.HaulageOutputFolder = (string)ReadDirectoryReference(haulage.Element("outputfolder"));
            }
        }

        private ODBCSource ReadODBCSource(XElement xElement)
        {
            ODBCSource odbcSource = null;
            string serverName = xElement.Element("servername") != null ? (string)xElement.Element("servername") : null;
            string driverName = xElement.Element("drivername") != null ? (string)xElement.Element("drivername") : null;
            // An ODBC source is created only when both the server name and the driver name are
            // present and non-empty. Otherwise null is returned, so a half-filled section yields
            // no source at all.
            if (!string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(driverName))
            {
                odbcSource = new ODBCSource() { ServerName = serverName, DriverName = driverName };
            }
            return odbcSource;
        }
        private void ReadBlockModelUpdateSettings(XElement x, BlockModelUpdatesSettings s)
        {
            // The locations filter is resolved against MaterialHoldersLookup, so holders must be
            // loaded before these settings are read.
            s.LocationsWildcard = ReadItemFilter(x.Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            s.BlockModelAttributeName = (string)x.Element("blockmodelattribute");
            s.ClearAttribute = ReadBool(x.Element("clearattribute"), true);
        }

        private void ReadAdvancedWorkbookSettings(XElement x, AdvancedWorkbookSettings s)
        {
            // A missing advanced-workbook section leaves every setting on s unchanged.
            if (x != null)
            {
                ReadAdvancedSettings(x.Element("advancedmode"), s.AdvancedSettings);
                ReadList(s.ExternalWorkbooks, x.Element("externalworkbooks"), "workbook", ReadExternalWorkbook);
                // The last selected workbook and internal sheet names are assigned only when their
                // elements exist, which keeps any existing values otherwise.
                if (x.Element("lastselectedworkbook") != null)
                {
                    s.LastSelectedWorkbookName = (string)x.Element("lastselectedworkbook");
                }
                if (x.Element("lastinternalactivesheet") != null)
                {
                    s.LastSelectedInternalSheetName = (string)x.Element("lastinternalactivesheet");
                }
                s.AutoReloadLinkedWorkbooks = ReadBool(x.Element("autoreloadlinkedworkbooks"), false);
            }
        }

        private void ReadApplicationSettings(XElement x, ApplicationSettings s)
        {
            if (x != null)
            {
                // Every child element, whatever its name, is passed to s.Set in document order.
                // This reader does no filtering or validation; s.Set decides how each child is
                // used.
                foreach (var e in x.Elements())
                {
                    s.Set(e);
                }
            }
            
        }

        private void ReadSchedule(XElement x)
        {
            // Reading is order-dependent. Later steps resolve names against objects that earlier
            // steps created, such as activity types and resources, development headings, and then
            // locations.
            ReadAnyScenarioConfiguration(x);

            ReadTimeSetup(x.Element("time"));
            ReadGeologicalSetup(x.Element("geologysetup"));
            ReadCutoffs(x.Element("cutoffs"));
            ReadUserCalculations(x.Element("calculations"));
            ReadUserDefinedParameters(x.Element("userparameters"));
            ReadActivityTypes(x.Element("activitytypes"));
            ReadResources(x.Element("resources"));
            ReadDevelopmentCollections(x.Element("dev_collections"));
            ReadPriorityLevels(x.Element("prioritylevels"));
            ReadDevelopment(x.Element("development"));
            // Being able to read in collections etc. properly depends on development headings being read in 
            // first otherwise the links from collections to .NodeLookup aren't properly created...
            ReadMiningLocationsCollections(x.Element("collections"));
            // Locations are read after both kinds of collections. Manual precedences and
            // development priorities come after that, each rereading the same "development"
            // element, so they can refer to headings and locations that now exist.
            ReadLocations(x.Element("locations"));
            ReadManualPrecedences(x.Element("development"));
            ReadDevelopmentPriorities(x.Element("development"));
            ReadProduction(x.Element("production"));
            // The "activitysetup" section is optional. When it is missing, ReadActivitySetup is
            // not called.
            if (x.Element("activitysetup") != null)
            {
                ReadActivitySetup(x.Element("activitysetup"));
            }
            ReadTargets(x.Element("targets"));
			
			// ActivitiesXml is set only when an "activities" element exists, but Import runs in
			// every case. Whatever the importer holds at that point is imported.
			if (x.Element("activities") != null) 
			{
				oldActivityImporter.ActivitiesXml = x.Element("activities");
			}
			oldActivityImporter.Import();

			// Group location constraints are read last of all, after locations, production,
			// activity setup and targets have been loaded.
			ReadGroupLocationConstraints(x.Element("grouplocationconstraints"));
        }

        private void ReadTimeSetup(XElement x)
        {
            var sd = _Scenario.ScheduleDefinition;
            // The "schedulestart" element is required. ReadDate reads its attributes directly, so
            // a missing element throws.
            sd.SchedulingStartDate = ReadDate(x.Element("schedulestart"));
            
            // Both lists are cleared before reading. A schedule read into an existing scenario
            // therefore replaces its periods and calendars instead of appending to them.
            sd.PeriodDefinitions.Clear();
            sd.Calendars.Clear();

            ReadList(sd.PeriodDefinitions, x.Element("periods"), "perioddefinition", ReadPeriod);
            ReadList(sd.Calendars, x.Element("calendars"), "calendar", ReadCalendar);
        }

        private DateTime ReadDayAndMonthAndTime(XElement x)
        {
            // The year comes from the system clock, not the XML, so the result depends on when the
            // file is read. For example, month="3" day="15" hour="6" gives 15 March of the current
            // year at 06:00:00. The month and day attributes are required, while hour, minute and
            // second are read through ReadInt with 0.
            return new DateTime(DateTime.Now.Year, (int)x.Attribute("month"), (int)x.Attribute("day"), ReadInt(x.Attribute("hour"), 0), ReadInt(x.Attribute("minute"), 0), ReadInt(x.Attribute("second"), 0));
        }

        private int ReadDayOfMonth(XElement x)
        {
            // The day is read through ReadInt with 1 as its second argument.
            return ReadInt(x, 1);
        }

        private System.DayOfWeek ReadDayOfWeek(XElement x)
        {
            // The match is case-sensitive, and each case label maps to the DayOfWeek it returns.
            // Any unlisted text, or a missing element, gives Monday.
            var dayOfWeek = (string)x;
            switch (dayOfWeek)
            {
                case "monday": return System.DayOfWeek.Monday;
                case "tuesday": return System.DayOfWeek.Tuesday;
                case "wednesday": return System.DayOfWeek.Wednesday;
                case "thrusday": return System.DayOfWeek.Thursday;
                case "friday": return System.DayOfWeek.Friday;
                case "saturday": return System.DayOfWeek.Saturday;
                case "sunday": return System.DayOfWeek.Sunday;
                default: return System.DayOfWeek.Monday;
            }
        }

        internal static DateTime ReadDate(XElement x)
        {
            // Using the invariant culture's Gregorian calendar makes the numbers mean the same
            // thing whatever the machine's culture. The time is midnight. A missing year, month or
            // day attribute makes the int conversion throw ArgumentNullException.
            return new DateTime((int)x.Attribute("year"), (int)x.Attribute("month"), (int)x.Attribute("day"), System.Globalization.CultureInfo.InvariantCulture.Calendar);
        }

        private DateTime ReadDateAndTime(XElement x)
        {
            // This is like ReadDate, but it also takes optional hour, minute and second
            // attributes, read through ReadInt with 0. For example, month="6" day="1" minute="30"
            // gives 00:30:00 on that day.
            return new DateTime((int)x.Attribute("year"), (int)x.Attribute("month"), (int)x.Attribute("day"), ReadInt(x.Attribute("hour"), 0), ReadInt(x.Attribute("minute"), 0), ReadInt(x.Attribute("second"), 0), System.Globalization.CultureInfo.InvariantCulture.Calendar);
        }

        private RepeatingDateDefinition.FrequencyUnitEnum ReadFrequencyUnit(XAttribute x)
        {
            // A missing attribute casts to null and, like any unlisted text, falls to Once.
            var type = (string)x;
            switch (type)
            {
                case "once":
                    return RepeatingDateDefinition.FrequencyUnitEnum.Once;
                case "day":
                    return RepeatingDateDefinition.FrequencyUnitEnum.Day;
                case "week":
                    return RepeatingDateDefinition.FrequencyUnitEnum.Week;
                case "month":
                    return RepeatingDateDefinition.FrequencyUnitEnum.Month;
                case "year":
                    return RepeatingDateDefinition.FrequencyUnitEnum.Year;
                default:
                    return RepeatingDateDefinition.FrequencyUnitEnum.Once;
            }
        }

        private WorkingTimeDefinition ReadWorkingTime(XElement x)
        {
            var d = new WorkingTimeDefinition();
            // The repeat pattern is read first through the shared RepeatingDateDefinition reader.
            // The optional start and end times are then layered on top.
            ReadRepeatingDate(x, d);
            // A missing "starttime" or "endtime" leaves that bound as null rather than a default
            // time.
            d.StartTime = x.Element("starttime") != null ? (DateTime?)ReadTime(x.Element("starttime")) : null;
            d.EndTime = x.Element("endtime") != null ? (DateTime?)ReadTime(x.Element("endtime")) : null;
            return d;
        }

        private DateTime ReadTime(XElement x)
        {
            // The format is exact, 24-hour, and needs seconds, so "07:30:00" parses while "07:30"
            // throws a FormatException. With no date in the format, the result carries the current
            // date with the parsed time of day.
            return DateTime.ParseExact((string)x, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        private void ReadRepeatingDate(XElement x, RepeatingDateDefinition p)
        {
            // Repetition is read only when the "repeat" element exists and carries a "frequency"
            // attribute. In every other case, the unit is forced to Once and the ratio, start and
            // end on p are left as they were.
            if (x.Element("repeat") != null && x.Element("repeat").Attribute("frequency") != null)
            {
                // The ratio attributes are read through ReadInt with 1. For example,
                // ratioleft="2", ratioright="1" and frequency="week" give numerator 2, denominator
                // 1 and FrequencyUnit.Week.
                p.FrequencyNumerator = ReadInt(x.Element("repeat").Attribute("ratioleft"), 1);
                p.FrequencyDenominator = ReadInt(x.Element("repeat").Attribute("ratioright"), 1);
                p.FrequencyUnit = ReadFrequencyUnit(x.Element("repeat").Attribute("frequency"));
                // The start and end dates are optional and stay null when absent. When present,
                // they may carry a time of day through ReadDateAndTime.
                p.Start = x.Element("repeat").Element("startdate") != null ? (DateTime?)ReadDateAndTime(x.Element("repeat").Element("startdate")) : null;
                p.End = x.Element("repeat").Element("enddate") != null ? (DateTime?)ReadDateAndTime(x.Element("repeat").Element("enddate")) : null;
            }
            else
            {
                p.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Once;
            }
        }

        private SchedulingPeriodDefinition ReadPeriod(XElement x)
        {
            // The "duration" element is required, because its children are read without a null
            // check. Counts are read through ReadInt with 1. For example, count 12 with a duration
            // of 1 "months" gives the arguments (12, Months, 1).
            return new SchedulingPeriodDefinition
            (
                ReadInt(x.Element("count"), 1),
                ReadTimeUnit(x.Element("duration").Element("unit")),
                ReadInt(x.Element("duration").Element("count"), 1)
            );
        }

        private SchedulingPeriodDefinition.TimeUnitType ReadTimeUnit(XElement x)
        {
            // The match is case-sensitive. A missing unit or unlisted text falls back to Days.
            var unit = (string)x;
            switch (unit)
            {
                case "days":
                    return SchedulingPeriodDefinition.TimeUnitType.Days;
                case "weeks":
                    return SchedulingPeriodDefinition.TimeUnitType.Weeks;
                case "months":
                    return SchedulingPeriodDefinition.TimeUnitType.Months;
                case "years":
                    return SchedulingPeriodDefinition.TimeUnitType.Years;
                case "hours":
                    return SchedulingPeriodDefinition.TimeUnitType.Hours;
                default:
                    return SchedulingPeriodDefinition.TimeUnitType.Days;
            }
        }

        private Calendar ReadCalendar(XElement x)
        {
            var c = new Calendar();
            // ReadOptionalEntity is given the element and the new calendar before the calendar's
            // own fields are filled in.
            ReadOptionalEntity(x, c);
            c.Name = (string)x.Element("name");
            c.Global = ReadBool(x.Element("global"), false);
            // The type decides which sub-calendar is read. Only the matching HolidayCalendar or
            // WorkingCalendar is filled from the XML, and the other is left as a new Calendar
            // holds it.
            c.Type = ReadCalendarType(x.Attribute("type"));
            if (c.Type == Calendar.CalendarType.Holiday)
            {
                ReadHolidayCalendar(x, c.HolidayCalendar);
            }
            else if (c.Type == Calendar.CalendarType.Working)
            {
                ReadWorkingCalendar(x, c.WorkingCalendar);
            }

            return c;
        }

        private Calendar.CalendarType ReadCalendarType(XAttribute x)
        {
            // Unlike the other enum readers here, this one has no fallback. A missing "type"
            // attribute casts to null, and that or any unlisted value throws an
            // InvalidDataException, which aborts reading the calendar.
            var type = (string)x;
            switch (type)
            {
                case "holiday":
                    return Calendar.CalendarType.Holiday;
                case "working":
                    return Calendar.CalendarType.Working;
                default:
                    throw new InvalidDataException();
            }
        }

        private void ReadWorkingCalendar(XElement x, WorkingCalendar c)
        {
            // Each "workingtime" child of "workingtimes" becomes a WorkingTimeDefinition through
            // ReadWorkingTime, which combines its repeat pattern with optional start and end
            // times.
            ReadList(c.WorkingTimes, x.Element("workingtimes"), "workingtime", ReadWorkingTime);
        }

        private void ReadHolidayCalendar(XElement x, HolidayCalendar c)
        {
            // Each "holiday" child of the "holidays" element is read by ReadHoliday into the
            // calendar's Holidays list.
            ReadList(c.Holidays, x.Element("holidays"), "holiday", ReadHoliday);
        }
    }
}
