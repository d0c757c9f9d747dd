/*
 * Reads and writes the workbook rows for resource lists, resource capacity rules, and resource or
 * process working-time and holiday calendars. Each writer fills an object[] row buffer for
 * WriteRows and returns a flag. Each WriteRows call returns the range that the next call continues
 * from, so rows from successive calls follow one another. Each reader turns one row's values into
 * model objects, adds them to the schedule, and returns false for rows it treats as empty. The
 * calendarsWritten dictionary links the calendar writers: WriteCombinedHolidayCalendars records
 * the holiday calendar names it emits, and WriteWorkingTimes only references names recorded there,
 * so holiday calendars must be written first.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System.Collections;
using Calendar = MineSched.Model.Calendar;
#endregion

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport : IDisposable
    {
        private void WriteWorksheet_ms_resource_capacities_4_1(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
        {
            // The nine columns K to S match values[0] to values[8], which
            // WriteResourceCapacities_4_1 and the process rate-rule writer fill.
            var range = worksheet.Cells["K30:S1048575"];

            // The range is reassigned after each process, so each process's rate rules, and then
            // the capacity rules, start where the previous block ended.
            foreach (var process in schedule.Processes)
            {
                // write rate rules as resource capacities
                range = WriteRows<ProcessRateRule>(schedule, process.RateRules, range, (s, r, o) => WriteProcessResourceUnits(s, process, r, o));
            }

            // write resource capacity rules
            WriteRows<ResourceCapacityRule>(schedule, schedule.ResourceCapacityRules, range, WriteResourceCapacities_4_1);
        }

        /// <summary>
        /// Unlike the 4.1 layout, the sheet and its data range come from the default sheet info for
        /// the ResourceCapacities category, and no process rate rules are written.
        /// </summary>
        internal void WriteWorksheet_ms_resource_capacities_6_0(ScheduleDefinition schedule, SpreadsheetGear.IWorkbook workbook)
        {
            var worksheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.ResourceCapacities);
            var worksheet = worksheetInfo.GetSheet(workbook);

            var range = worksheet.Cells[worksheetInfo.DataRange];

            range = WriteRows<ResourceCapacityRule>(schedule, schedule.ResourceCapacityRules, range, WriteResourceCapacities_6_0);
        }

        /// <summary>
        /// Resources are listed in the rows under their own names.
        /// </summary>
        private SpreadsheetGear.IRange WriteResourceWorkingTimes(ScheduleDefinition schedule, SpreadsheetGear.IRange range, IDictionary<string, bool> calendarsWritten)
        {
            return WriteWorkingTimes<Resource>(
                schedule,
                range,
                calendarsWritten,
                schedule.AllResources,
                r => r.Name);
        }

        /// <summary>
        /// Processes are listed under the derived process-resource name. Their holiday calendar
        /// lookup in WriteWorkingTimes still uses the plain process name.
        /// </summary>
        private SpreadsheetGear.IRange WriteProcessWorkingTimes(ScheduleDefinition schedule, SpreadsheetGear.IRange range, IDictionary<string, bool> calendarsWritten)
        {
            return WriteWorkingTimes<ProcessDefinition>(
                schedule,
                range,
                calendarsWritten,
                schedule.Processes,
                p => MiningResourceHelper.CreateProcessResourceName(p));
        }

        /// <summary>
        /// For each user, writes one row per working time of each active working calendar. Each row
        /// can carry the user's holiday calendar name. If no working-time row is produced, a
        /// holiday-only row is tried instead.
        /// </summary>
        private SpreadsheetGear.IRange WriteWorkingTimes<TUser>(
            ScheduleDefinition schedule,
            SpreadsheetGear.IRange range,
            IDictionary<string, bool> calendarsWritten,
            IEnumerable<TUser> calendarUsers,
            Func<TUser, string> getNameFunc) where TUser : INamedObject, IHasCalendars
        {
            foreach (var user in calendarUsers)
            {
                // The range before this user's rows is kept so the check below can tell whether
                // anything was written for the user.
                SpreadsheetGear.IRange start = range;

                var holidayCalendarName = MakeHolidayCalendarName(user.Name);
                // Rows reference a holiday calendar only if WriteCombinedHolidayCalendars recorded
                // it; otherwise the name is blanked.
                if (!calendarsWritten.ContainsKey(holidayCalendarName)) holidayCalendarName = string.Empty;

                // write the working times (for either (Any All or the user) and any user holiday calendar
                foreach (var calendar in GetActiveCalendars(schedule.Calendars, user, Calendar.CalendarType.Working))
                {
                    range = WriteRows<WorkingTimeDefinition>(
                        schedule,
                        calendar.WorkingCalendar.WorkingTimes,
                        range,
                        (sched, item, values) => WriteResourceWorkingTimes(
                            sched,
                            getNameFunc(user),
                            calendar.WorkingCalendar,
                            item,
                            values,
                            holidayCalendarName));
                }

                // An unchanged row position means the user had no active working calendar with
                // working times.
                if (start.Row == range.Row)
                {
                    // no resource working time calendars, write just the holiday calendar
                    range = WriteJustHolidayCalendar(schedule, range, user, calendarsWritten);
                }
            }

            return range;
        }

        /// <summary>
        /// Wraps the single user in a one-element array, so at most one row is produced.
        /// </summary>
        private SpreadsheetGear.IRange WriteJustHolidayCalendar<T>(ScheduleDefinition schedule, SpreadsheetGear.IRange range, T proc, IDictionary<string, bool> calendarsWritten) where T : INamedObject
        {
            return WriteRows<T>(
                schedule,
                new[] { proc },
                range,
                (sched, res, values) => WriteSingleHolidayCalendarItem(calendarsWritten, res, values));
        }

        /// <summary>
        /// Fills only column 1 (user name) and column 8 (holiday calendar name). It returns false
        /// when no holiday calendar was recorded for the user. For example, a resource named Drill1
        /// gets the calendar name Drill1_holidays.
        /// </summary>
        private static bool WriteSingleHolidayCalendarItem<T>(IDictionary<string, bool> calendarsWritten, T res, object[] values) where T : INamedObject
        {
            var calName = MakeHolidayCalendarName(res.Name);
            if (calendarsWritten.ContainsKey(calName))
            {
                // write UI for resource holiday calendar
                var resName = res is ProcessDefinition ? MiningResourceHelper.CreateProcessResourceName(res as ProcessDefinition) : res.Name;
                values[1] = resName;
                values[8] = calName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The same suffix rule is used when writing and when looking up, so both sides agree on
        /// the key in calendarsWritten.
        /// </summary>
        private static string MakeHolidayCalendarName(string name)
        {
            return name + "_holidays";
        }

        /// <summary>
        /// Resources get the active global calendars of the type plus their own active calendars.
        /// Distinct returns a calendar found in both sequences once, according to Calendar's
        /// equality.
        /// </summary>
        private IEnumerable<Calendar> GetActiveCalendars(IEnumerable<Calendar> all, IHasCalendars user, Calendar.CalendarType type)
        {
            // Processes use only the active calendars of the given type that they own, without
            // the global calendars that resources get.
            if (user is ProcessDefinition) return user.Calendars.Where(c => c.Active && c.Type == type);

            // use the all to find all the global ones
            var globalCalendars = all.Where(c => c.Global && c.Active && c.Type == type);
            var allUser = user.Calendars.Where(c => c.Active && c.Type == type);
            return globalCalendars.Concat(allUser).Distinct();
        }

        /// <summary>
        /// Combines every active holiday calendar of each user into one calendar named after the
        /// user. The rows of all of that user's calendars go under the same name.
        /// </summary>
        private void WriteCombinedHolidayCalendars(ScheduleDefinition schedule, SpreadsheetGear.IRange range, IDictionary<string, bool> calendarsWritten)
        {
            foreach (var user in GetAllCalendarUsers(schedule))
            {
                var name = MakeHolidayCalendarName(user.Name);
                // The ContainsKey check stops a second user with the same name from writing the
                // combined calendar again. A name is only recorded once a holiday item is written,
                // so users without holidays never appear in calendarsWritten.
                if (name != string.Empty && !calendarsWritten.ContainsKey(name))
                {
                    foreach (var userCalendar in GetActiveCalendars(schedule.Calendars, user, Calendar.CalendarType.Holiday))
                    {
                        if (!userCalendar.Active) continue;
                        range = WriteRows<HolidayItem>(
                            schedule,
                            userCalendar.HolidayCalendar.Holidays, range,
                            (sch, item, vals) => WriteHolidayItem(name, sch, item, vals, calendarsWritten));
                    }
                }
            }
        }

        /// <summary>
        /// Each frequency unit fills its own block of columns: Week uses 2 to 6, Month uses 7 to
        /// 11, Year uses 12 to 16, and Once uses 17 and 18. Any other unit returns false.
        /// </summary>
        private bool WriteHolidayItem(string calendarName, ScheduleDefinition sch, HolidayItem item, object[] vals, IDictionary<string, bool> calendarsWritten)
        {
            // The name is recorded before the switch, so it is marked as written even when the
            // unit falls through to return false.
            calendarsWritten[calendarName] = true;

            vals[1] = calendarName;

            switch (item.FrequencyUnit)
            {
                case RepeatingDateDefinition.FrequencyUnitEnum.Week:
                    {
                        // The day enum value is used as an array index, so 0 maps to Sunday and 6
                        // maps to Saturday.
                        var days = new[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
                        vals[2] = SetStringValue(days[(int)item.DayForWeeklyHoliday]);
                        vals[3] = SetDecimalValue(item.DurationInDays);
                        vals[4] = SetStringValue(CalendarHelper.RatioToString(item.FrequencyNumerator, item.FrequencyDenominator));
                        vals[5] = SetDateValue(item.Start);
                        vals[6] = SetDateValue(item.End);
                        return true;
                    }

                case RepeatingDateDefinition.FrequencyUnitEnum.Month:
                    {
                        vals[7] = SetIntValue(item.DayForMonthlyHoliday);
                        vals[8] = SetDecimalValue(item.DurationInDays);
                        vals[9] = SetStringValue(CalendarHelper.RatioToString(item.FrequencyNumerator, item.FrequencyDenominator));
                        vals[10] = SetDateValue(item.Start);
                        vals[11] = SetDateValue(item.End);
                        return true;
                    }
                case RepeatingDateDefinition.FrequencyUnitEnum.Year:
                    {
                        // The annual row's first date takes its year from the item's start, or
                        // from the scheduling start when the item has no start. The month and day
                        // come from DateForAnnualHoliday.
                        var start = item.Start != null ? item.Start.Value : sch.SchedulingStartDate;
                        start = new DateTime(start.Year, item.DateForAnnualHoliday.Month, item.DateForAnnualHoliday.Day);

                        vals[12] = SetDateValue(start);
                        vals[13] = SetDecimalValue(item.DurationInDays);
                        vals[14] = SetStringValue(CalendarHelper.RatioToString(item.FrequencyNumerator, item.FrequencyDenominator));
                        vals[15] = SetDateValue(item.Start);
                        vals[16] = SetDateValue(item.End);
                        return true;
                    }
                case RepeatingDateDefinition.FrequencyUnitEnum.Once:
                    {
                        // A one-off holiday reuses DateForAnnualHoliday as its single date.
                        vals[17] = SetDateValue(item.DateForAnnualHoliday);
                        vals[18] = SetDecimalValue(item.DurationInDays);
                        return true;
                    }
            }

            return false;
        }

        private bool WriteResource(ScheduleDefinition schedule, Resource r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(r.Name);
            return true;
        }

        /// <summary>
        /// This overload has no Resource object, so the row is always written as active.
        /// </summary>
        private bool WriteResource(ScheduleDefinition schedule, string resourceName, object[] values)
        {                      
            values[0] = SetBooleanValue(true);         
            values[1] = SetStringValue(resourceName);
            return true;
        }

        private bool WriteProcessResource(ScheduleDefinition schedule, ProcessDefinition p, object[] values)
        {
            // A row is only produced when no mining resource already uses the process-resource
            // name, which avoids listing the same name twice.
            if (schedule.GetMiningResourceByName(MiningResourceHelper.CreateProcessResourceName(p)) == null)
            {
                values[0] = SetBooleanValue(true);
                values[1] = SetStringValue(MiningResourceHelper.CreateProcessResourceName(p));
                return true;
            }

            return false;
        }

        /// <summary>
        /// A row with a blank name in column 1 is ignored. A blank active cell defaults to true.
        /// </summary>
        private bool readProductionResources(ScheduleDefinition schedule, object[] values)
        {
            var name = GetStringValue(values[1]);
            if (name != string.Empty)
            {
                var r = new ProductionResource();
                r.Active = GetBooleanValue(values[0], true);
                r.Name = name;
                schedule.MiningResources.Add(r);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a DevelopmentResource to the schedule and also records its name in
        /// _DevelopmentResources when active.
        /// </summary>
        private bool readDevelopmentResources_6_1(ScheduleDefinition schedule, object[] values)
        {
            var name = GetStringValue(values[1]);
            if (name != string.Empty)
            {
                var r = new DevelopmentResource();
                r.Name = name;
                r.Active = GetBooleanValue(values[0], true);
                schedule.MiningResources.Add(r);
                if (r.Active) _DevelopmentResources.Add(name);
                return true;
            }

            return false;

        }

        /// <summary>
        /// Only records active names in _DevelopmentResources; no resource object is added to the
        /// schedule.
        /// </summary>
        private bool readDevelopmentResources(ScheduleDefinition schedule, object[] values)
        {
            var name = GetStringValue(values[1]);
            if (name != "")
            {
                if (GetBooleanValue(values[0], true)) _DevelopmentResources.Add(GetStringValue(values[1]));

                return true;
            }

            return false;
        }

        private bool readResourceCapacities_4_1(ScheduleDefinition schedule, object[] values)
        {
            ResourceCapacityRule r = null;

            // Column 2 holds the resource type and is trimmed and lowercased, so " Production"
            // matches "production".
            var resourceType = GetStringValue(values[2]).Trim().ToLower();
            switch (resourceType)
            {
                case "production":
                    r = new ResourceCapacityRule();
                    r.ResourcesWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]),
                        FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MiningResourcesLookup, true);
                    break;
                // A blank type returns false and counts as an empty row.
                case "":
                    return false;
                case "development":
                    // Development rows return true, so the row is consumed without creating a
                    // rule.
                    return true; // Cannot convert from dev to prod units+materials.
                default:
                    // Ignore resource capacities
                    Log(ErrorLevel.Warning, string.Empty, "Unrecognized resource type {0} for resource {1}.", resourceType, GetStringValue(values[1]));
                    return true;
            }

            // In the 4.1 layout the comments sit in column 8, after the type column that the 6.0
            // layout drops.
            r.Active = GetBooleanValue(values[0], true);
            r.Capacity = GetNullableDecimalValue(values[3]);
            r.ProductionUnit = GetStringValue(values[4]);
            r.ProductionMaterialsWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[5]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
            r.DateOrEvent = GetDateOrEventValue(values[6]);
            r.DateOrEventLag = GetDecimalValue(values[7], 0);
            r.Comments = GetStringValue(values[8]);

            AddResourceCapacityRule(schedule, r);
            return true;
        }

        /// <summary>
        /// When a rule applies from the start (no date or event and a lag of 0), and its wildcard
        /// text is exactly the name of an existing resource, the rule's materials and units also
        /// become that resource's initial values. The rule is added in every case.
        /// </summary>
        private static void AddResourceCapacityRule(ScheduleDefinition schedule, ResourceCapacityRule r)
        {
            var res = schedule.GetMiningResourceByName(r.ResourcesWildcard.ToString());
            if (EventList.IsNullOrEmpty(r.DateOrEvent) && (r.DateOrEventLag == 0) && res != null)
            {
                res.InitialMaterialsWildcard = r.ProductionMaterialsWildcard;
                res.InitialProductionUnits = r.ProductionUnit;
            }
            schedule.ResourceCapacityRules.Add(r);
        }

        private bool readResourceCapacities_6_0(ScheduleDefinition schedule, object[] values)
        {
            // this function can be called with 6.1 workbook (updated everything)

            if (values.Any(v => !string.IsNullOrEmpty(GetStringValue(v))))
            {
                var r = new ResourceCapacityRule();
                r.Active = GetBooleanValue(values[0], true);
                r.ResourcesWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]),
                    FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MiningResourcesLookup, true);
                r.Capacity = GetNullableDecimalValue(values[2]);
                r.ProductionUnit = GetStringValue(values[3]);
                r.ProductionMaterialsWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[4]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
                r.DateOrEvent = GetDateOrEventValue(values[5]);
                r.DateOrEventLag = GetDecimalValue(values[6], 0);

                // The version is read from the capacities worksheet of the workbook being
                // imported, once per row.
                var worksheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.ResourceCapacities);
                var worksheet = worksheetInfo.GetSheet(_Workbook);

                // Sheets older than 8.0.2 have comments in column 7. Later sheets insert UserOrder
                // at column 7 and move comments to column 8.
                if (GetVersion(worksheet).CompareTo(8, 0, 2) < 0)
                {
                    r.Comments = GetStringValue(values[7]);
                }
                else
                {
                    r.UserOrder = GetNullableDecimalValue(values[7]);
                    r.Comments = GetStringValue(values[8]);
                }

                AddResourceCapacityRule(schedule, r);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns a development speed utilisation into a production capacity. It finds a mining rate
        /// rule whose heading data has a single-round quantity, creates the rule, and writes the
        /// derived values back into this sheet row. Rows with no such rate rule return false and
        /// add nothing.
        /// </summary>
        private bool readAndUpdateResourceCapacities_6_1(ScheduleDefinition schedule, SpreadsheetGear.IRange valuesRange, object[] values, Dictionary<ItemFilter, List<MiningRateRule>> resourcesToDevRates, Dictionary<MiningRateRule, HeadingParameterData> rateToHeadingParamData)
        {
            if (!IsRowEmpty(values))
            {
                var r = new ResourceCapacityRule();

                ItemFilter resourceFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MiningResourcesLookup, true);

                MiningRateRule rateForThisResourceCapacityRule = null;

                // The exact wildcard key is tried first. Only the first rule in the list that has
                // a single-round quantity is used.
                if (resourcesToDevRates.ContainsKey(resourceFilter)) //if exactly the same wild card does not exist in the rules continue
                {
                    List<MiningRateRule> rates = resourcesToDevRates[resourceFilter];
                    rateForThisResourceCapacityRule = rates.FirstOrDefault(rule => (rateToHeadingParamData.ContainsKey(rule) && rateToHeadingParamData[rule].SingleRoundQuantity.HasValue));
                }
                else //else search for any match
                {

                    // If there is no exact key, the resources matched by this row's wildcard are
                    // compared with the resources matched by each rate-rule filter.
                    var resourceInResourceCapacityWildCard = FilterHelper.Filter<MiningResource>(schedule.MiningResources, resourceFilter);

                    foreach (var item in resourcesToDevRates)
                    {
                        var resToDevResourceFetched = FilterHelper.Filter<MiningResource>(schedule.MiningResources, item.Key);

                        // Equal counts mean every resource from this row is also matched by the
                        // rate rule's filter, so the row's set is a subset. An empty set passes
                        // for any filter, so the first group with a qualifying rule wins.
                        if (resToDevResourceFetched.Intersect(resourceInResourceCapacityWildCard).Count() == resourceInResourceCapacityWildCard.Count())//totulay in the resource in resourceCpacity are equal or a subset of the resource in in the one of the rate rules
                        {
                            var rates = item.Value;
                            rateForThisResourceCapacityRule = rates.FirstOrDefault(rule => (rateToHeadingParamData.ContainsKey(rule) && rateToHeadingParamData[rule].SingleRoundQuantity.HasValue));
                            // The search stops at the first group with a qualifying rule;
                            // otherwise it continues to later groups.
                            if (rateForThisResourceCapacityRule != null) break;
                        }
                    }
                }

                if (rateForThisResourceCapacityRule != null)
                {
                    r.Active = GetBooleanValue(values[0], true);
                    r.ResourcesWildcard = resourceFilter;
                    r.DateOrEvent = GetDateOrEventValue(values[5]);
                    r.DateOrEventLag = GetDecimalValue(values[6], 0);
                    r.Comments = GetStringValue(values[7]);

                    // A blank utilisation cell gives 0, which gives a capacity of 0.
                    decimal speedRuleUtilisation = GetDecimalValue(values[2], 0);
                    // Distance per round should be only "Single round dist"
                    double distancePerRound = (double)(speedRuleUtilisation) * (double)(rateToHeadingParamData[rateForThisResourceCapacityRule].SingleRoundQuantity.Value);
                    // Rounding to three decimal should be enough and not cause a dev Production task.
                    r.Capacity = NumberFormatHelper.ToDecimal(distancePerRound, 3);
                    // The unit is uppercased and falls back to LENGTH when the heading data has
                    // none.
                    r.ProductionUnit = rateToHeadingParamData[rateForThisResourceCapacityRule].SingleRoundUnit.ToUpper();

                    if (r.ProductionUnit == "")
                    {
                        r.ProductionUnit = "LENGTH";
                    }

                    AddResourceCapacityRule(schedule, r);

                    // The computed capacity, unit and materials are written back into the row
                    // (columns 2 to 4), so the sheet shows the converted values.
                    valuesRange[0, 2].Value = r.Capacity.Value;
                    valuesRange[0, 3].Value = r.ProductionUnit;
                    valuesRange[0, 4].Value = r.ProductionMaterialsWildcard.ToString();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The type column is always written as "production". Inactive rules are written only when
        /// WriteInactiveItems is set.
        /// </summary>
        private bool WriteResourceCapacities_4_1(ScheduleDefinition schedule, ResourceCapacityRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(r.ResourcesWildcard.ToString());
            values[2] = "production";
            values[3] = SetDecimalValue(r.Capacity);
            values[4] = SetStringValue(r.ProductionUnit);
            values[5] = SetStringValue(r.ProductionMaterialsWildcard.ToString());
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.DateOrEventLag);
            values[8] = SetStringValue(r.Comments);

            return WriteInactiveItems || r.Active;
        }

        /// <summary>
        /// Rules without a capacity produce no row. Otherwise the columns follow the 8.0.2 and
        /// later read layout, with UserOrder at column 7 and comments at column 8.
        /// </summary>
        private bool WriteResourceCapacities_6_0(ScheduleDefinition schedule, ResourceCapacityRule r, object[] values)
        {
            if (r.Capacity != null)
            {
                values[0] = SetBooleanValue(r.Active);
                values[1] = SetStringValue(r.ResourcesWildcard.ToString());
                values[2] = SetDecimalValue(r.Capacity);
                values[3] = SetStringValue(r.ProductionUnit);
                values[4] = SetStringValue(r.ProductionMaterialsWildcard.ToString());
                values[5] = SetDateOrEventValue(r.DateOrEvent);
                values[6] = SetDecimalValue(r.DateOrEventLag);
                values[7] = SetDecimalValue(r.UserOrder);
                values[8] = SetStringValue(r.Comments);

                return WriteInactiveItems || r.Active;
            }

            return false;
        }
    }
}
