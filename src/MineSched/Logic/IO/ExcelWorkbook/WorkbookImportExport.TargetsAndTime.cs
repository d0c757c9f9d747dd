/*
 * Moves scheduling calendars, targets and time settings between a schedule definition and fixed
 * cell ranges of an Excel workbook, in both directions. Row readers take an object[] of cell
 * values for one row, build a calendar or rule from it, and add it to the schedule. Each writer
 * fills the same array positions that its reader consumes, so exported rows can be read back.
 * Worksheet-level methods check or stamp a version number and choose the cell ranges, passing each
 * row or column of a range to a reader or writer. Working-time calendars are shared across rows
 * through a caller-supplied dictionary, while holiday calendars are found by name in the schedule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MineSched.Model;
using MineSched.Engine;
using MineSched.Engine.Model;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Localization;

using SpreadsheetGear;
using MineSched.Logic.ScheduleDefinitionHelpers;
using ScheduleDefinition = MineSched.Model.ScheduleDefinition;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport: IDisposable
    {
        /// <summary>
        /// Reads one row (column 1 resource wildcard, 2 to 7 working-time pattern, 8 holiday
        /// calendar name) and attaches calendars to every matching resource; returns false only
        /// when the wildcard is empty, so blank rows are skipped.
        /// </summary>
        private bool readResourceWorkingTimes(ScheduleDefinition schedule, object[] values, Dictionary<string, Calendar> calendars, Dictionary<string, Calendar> developmentCalendars, Dictionary<string, Calendar> productionCalendars)
        {
            string resourceNameWildcard = GetStringValue(values[1]);
            if (!string.IsNullOrEmpty(resourceNameWildcard))
            {
                string startDateStr = GetStringValue(values[2]).Trim();
                string fromTimeStr = GetStringValue(values[3]).Trim();
                string toTimeStr = GetStringValue(values[4]).Trim();
                string frequencyRatioStr = GetStringValue(values[5]).Trim();
                string frequencyUnitStr = GetStringValue(values[6]).Trim();
                string endDateStr = GetStringValue(values[7]).Trim();
                string holidayCalendarName = GetStringValue(values[8]).Trim();

                Calendar cal;
                // The key covers only the working-time fields, not the resource wildcard or
                // holiday name, so rows with identical times share one Calendar object; for
                // example two rows for different resources with the same dates and hours both get
                // the same calendar.
                string key = string.Join(" ", new string[] { startDateStr, fromTimeStr, toTimeStr, frequencyRatioStr, frequencyUnitStr, endDateStr });
                if (calendars.ContainsKey(key))
                {
                    cal = calendars[key];
                }
                else
                {
                    cal = new Calendar();
                    cal.Type = Calendar.CalendarType.Working;
                    // Naming happens before the calendar is added to the schedule, so with three
                    // calendars already present this one becomes WorkingTimes_4.
                    cal.Name = string.Format("WorkingTimes_{0}", schedule.Calendars.Count + 1);
                    calendars.Add(key, cal);
                    schedule.Calendars.Add(cal);

                    var workingTimeDefinition = new WorkingTimeDefinition();
                    workingTimeDefinition.Start = GetDateValue(startDateStr);
                    workingTimeDefinition.StartTime = GetTimeValue(fromTimeStr);
                    workingTimeDefinition.EndTime = GetTimeValue(toTimeStr);
                    // GetRatio is given the definition object itself and sets its frequency values
                    // on it, rather than returning them.
                    GetRatio(frequencyRatioStr, workingTimeDefinition);
                    workingTimeDefinition.FrequencyUnit = GetFrequencyUnitValue(frequencyUnitStr);
                    workingTimeDefinition.End = GetDateValue(endDateStr);

                    cal.WorkingCalendar.WorkingTimes.Add(workingTimeDefinition);
                }

                // Only the first holiday calendar matching the name is used; if none matches,
                // resources receive the working calendar alone.
                var holidayCal = schedule.GetHolidayCalendarsMatching(holidayCalendarName).FirstOrDefault();

                // Each resource gets the shared calendar instance, so later changes to that
                // calendar affect every resource that matched it.
                foreach (var resource in FilterHelper.Filter(schedule.AllResources, resourceNameWildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone))
                {
                    resource.Calendars.Add(cal);
                    if (holidayCal != null)
                        resource.Calendars.Add(holidayCal);
                }

                if (holidayCal != null)
                {
                    // The test is on the wildcard text itself, not on the resources it matched;
                    // the holiday calendar is recorded by name, so a later row naming the same
                    // calendar overwrites the entry rather than adding a duplicate.
                    if (_DevelopmentResources.Contains(resourceNameWildcard))
                        developmentCalendars[holidayCal.Name] = holidayCal;
                    else
                        productionCalendars[holidayCal.Name] = holidayCal;
                }

                // if the code has gotten here, it's an OK row
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes one working-time definition into the same columns 1 to 8 that
        /// readResourceWorkingTimes reads; a blank or whitespace-only resource name returns false
        /// and leaves values unchanged.
        /// </summary>
        private bool WriteResourceWorkingTimes(ScheduleDefinition schedule, string resourceName, WorkingCalendar cal, WorkingTimeDefinition w, object[] values, string holidayCalendarName)
        {
            if (resourceName.Trim() != "")
            {
                values[1] = SetStringValue(resourceName);
                values[2] = SetDateValue(w.Start);
                values[3] = SetTimeValue(w.StartTime);
                values[4] = SetTimeValue(w.EndTime);
                values[5] = SetStringValue(CalendarHelper.RatioToString(w.FrequencyNumerator, w.FrequencyDenominator));
                values[6] = SetFrequencyUnitValue(w.FrequencyUnit);
                values[7] = SetDateValue(w.End);
                // The holiday calendar name is placed in the cell as given, without passing
                // through SetStringValue.
                values[8] = holidayCalendarName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// One row can add up to four holiday rules (weekly, monthly, annual, once-off) to a single
        /// named calendar, each block acting only when its first cell is non-empty; returns false
        /// only for an empty calendar name.
        /// </summary>
        private bool readHolidayCalendars(ScheduleDefinition schedule, object[] values)
        {
            string calendarName = GetStringValue(values[1]);

            if (!string.IsNullOrEmpty(calendarName))
            {
                bool createdNewCalendar = false;

                Calendar cal;
                // An existing calendar with this name is extended rather than replaced, so several
                // rows can build up one holiday calendar.
                var existingCal = schedule.GetHolidayCalendarsMatching(calendarName).FirstOrDefault();
                if (existingCal == null)
                {
                    createdNewCalendar = true;
                    cal = new Calendar();
                    cal.Type = Calendar.CalendarType.Holiday;
                    cal.Name = calendarName;
                }
                else
                {
                    cal = existingCal;
                }

                // weekly rules
                if (!String.IsNullOrEmpty(GetStringValue(values[2])))
                {
                    var rule = new HolidayItem();
                    rule.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Week;
                    // Day names are trimmed and matched in any letter case, so " Sunday" and
                    // "SUNDAY" both map to Sunday.
                    switch (GetStringValue(values[2]).ToLower().Trim())
                    {
                        case "monday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Monday;
                            break;
                        case "tuesday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Tuesday;
                            break;
                        case "wednesday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Wednesday;
                            break;
                        case "thursday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Thursday;
                            break;
                        case "friday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Friday;
                            break;
                        case "saturday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Saturday;
                            break;
                        case "sunday":
                            rule.DayForWeeklyHoliday = DayOfWeek.Sunday;
                            break;
                        default:
                            // An unrecognized day still produces a rule, falling back to Monday,
                            // and only a warning is logged.
                            rule.DayForWeeklyHoliday = DayOfWeek.Monday;
                            string msg = Localizer.Format(() => Properties.Resources.UnrecognizedDayHolidayError_Format, values[2], calendarName);
                            this.Log(ErrorLevel.Warning, msg);
                            break;
                    }
                    // Duration defaults to one day when the cell is empty or not a number; the
                    // same default applies to every block below.
                    rule.DurationInDays = GetDecimalValue(values[3], 1);
                    GetRatio(values[4], rule);
                    rule.Start = GetDateValue(values[5]);
                    rule.End = GetDateValue(values[6]);

                    cal.HolidayCalendar.Holidays.Add(rule);
                }

                // monthly rules
                if (!string.IsNullOrEmpty(GetStringValue(values[7])))
                {
                    var rule = new HolidayItem();
                    rule.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Month;
                    // The day of month defaults to 1 when the cell cannot be read as an integer.
                    rule.DayForMonthlyHoliday = GetIntValue(values[7], 1);
                    rule.DurationInDays = GetDecimalValue(values[8], 1);
                    GetRatio(values[9], rule);
                    rule.Start = GetDateValue(values[10]);
                    rule.End = GetDateValue(values[11]);

                    cal.HolidayCalendar.Holidays.Add(rule);
                }

                // annual rules (fixed calendar day)
                if (!string.IsNullOrEmpty(GetStringValue(values[12])))
                {
                    var rule = new HolidayItem();
                    rule.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Year;
                    var date = GetDateValue(values[12]);
                    // Unlike the weekly block, an unreadable annual date drops the rule and only
                    // logs a warning.
                    if (date.HasValue)
                    {
                        rule.DateForAnnualHoliday = date.Value;
                        rule.DurationInDays = GetDecimalValue(values[13], 1);
                        GetRatio(values[14], rule);
                        rule.Start = GetDateValue(values[15]);
                        rule.End = GetDateValue(values[16]);

                        cal.HolidayCalendar.Holidays.Add(rule);
                    }
                    else
                    {
                        Log(ErrorLevel.Warning, "", "Couldn't add annual holiday for calendar {0} - unrecognized date {1}", calendarName, GetStringValue(values[12]));
                    }
                }

                // once-off rules
                if (!string.IsNullOrEmpty(GetStringValue(values[17])))
                {
                    var rule = new HolidayItem();
                    rule.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Once;
                    // The once-off date falls back to the scheduling start date, and this block
                    // reads no ratio or start/end range.
                    rule.DateForAnnualHoliday = GetDateValue(values[17], schedule.SchedulingStartDate);
                    rule.DurationInDays = GetDecimalValue(values[18], 1);

                    cal.HolidayCalendar.Holidays.Add(rule);
                }


                // The calendar is added to the schedule once, after all its rules are attached,
                // and only when it did not already exist.
                if (createdNewCalendar)
                {
                    schedule.Calendars.Add(cal);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Only version 4.1.0 of the targets sheet is read; any other version logs an error and the
        /// sheet's rules are not imported.
        /// </summary>
        private void ReadWorksheet_ms_target(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_target");
            var version = GetVersion(worksheet);
            if (version.Equals(4, 1, 0))
            {
                ReadWorksheet_ms_target_4_1(schedule, worksheet);
            }
            else
            {
                this.Log(ErrorLevel.Error, "Targets sheet is the incorrect version.");
            }
        }

        private void WriteWorksheet_ms_target(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // The version is stamped before the data so the exported sheet passes the version
            // check in ReadWorksheet_ms_target.
            SetVersion(worksheet, new WorkbookVersion(4, 1, 0));
            WriteWorksheet_ms_target_4_1(schedule, worksheet);
        }

        private void ReadWorksheet_ms_target_4_1(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // Three side-by-side tables start at row 23 and run to the last sheet row; their
            // widths (B:L 11, N:Z 13, AB:AG 6 columns) match the value indexes each reader uses.
            ReadRows(schedule, worksheet.Cells["B23:L1048575"], ReadQualityTargets);
            ReadRows(schedule, worksheet.Cells["N23:Z1048575"], ReadRatioTargets);
            ReadRows(schedule, worksheet.Cells["AB23:AG1048575"], ReadTargetProperties);
        }

        private void WriteWorksheet_ms_target_4_1(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // The write ranges are identical to the read ranges, which keeps exported files
            // readable by ReadWorksheet_ms_target_4_1.
            WriteRows(schedule, schedule.QualityTargetRules, worksheet.Cells["B23:L1048575"], WriteQualityTargets);
            WriteRows(schedule, schedule.MaterialRatioTargetRules, worksheet.Cells["N23:Z1048575"], WriteRatioTargets);
            WriteRows(schedule, schedule.TargetPropertyRules, worksheet.Cells["AB23:AG1048575"], WriteTargetProperties);
        }

        /// <summary>
        /// A row counts only when its target code (column 3) is non-empty; Active defaults to true
        /// and the date/event lag to zero.
        /// </summary>
        private bool ReadQualityTargets(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[3]) != "")
            {
                QualityTargetRule r = new QualityTargetRule();
                r.Active = GetBooleanValue(values[0], true);
                r.DestinationLocationName = GetStringValue(values[1]);
                // An empty material class cell is turned into a filter that matches no material
                // classes.
                r.MaterialClassesWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
                r.TargetCode = GetStringValue(values[3]);
                r.TargetValue = GetStringValue(values[4]);
                r.TargetLowerThreshold = GetNullableDecimalValue(values[5]);
                r.TargetUpperThreshold = GetNullableDecimalValue(values[6]);
                r.Priority = GetIntValue(values[7], QualityTargetRule.DEFAULT_PRIORITY);
                r.DateOrEvent = GetDateOrEventValue(values[8]);
                r.DateOrEventLag = GetDecimalValue(values[9], 0);
                r.Comments = GetStringValue(values[10]);

                // A destination naming a Chain-type location is rejected with a warning; the
                // method still returns true because the row itself was read.
                if (!string.IsNullOrEmpty(r.DestinationLocationName) && schedule.Locations.Where(loc => loc.Name == r.DestinationLocationName && loc.LocationType == LocationDefinition.LocationTypes.Chain).Count() > 0)
                    Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.InvalidQualityTargetLocationError_Format, r.DestinationLocationName));
                else
                    schedule.QualityTargetRules.Add(r);

                return true;
            }
            return false;
        }

        private bool WriteQualityTargets(ScheduleDefinition schedule, QualityTargetRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(r.DestinationLocationName);
            // Appending an empty string gives the filter's text form and turns a null filter into
            // an empty cell.
            values[2] = SetStringValue(r.MaterialClassesWildcard + "");
            values[3] = SetStringValue(r.TargetCode);
            values[4] = SetStringValue(r.TargetValue);
            values[5] = SetDecimalValue(r.TargetLowerThreshold);
            values[6] = SetDecimalValue(r.TargetUpperThreshold);
            values[7] = SetDecimalValue(r.Priority);
            values[8] = SetDateOrEventValue(r.DateOrEvent);
            values[9] = SetDecimalValue(r.DateOrEventLag);
            values[10] = SetStringValue(r.Comments);
            return true;
        }

        /// <summary>
        /// A row counts only when its target value (column 5) is non-empty; priority defaults to
        /// 100.
        /// </summary>
        private bool ReadRatioTargets(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[5]) != "")
            {
                var r = new MaterialRatioTargetRule();
                r.Active = GetBooleanValue(values[0], true);
                // Empty location wildcards match all material holders, while empty material class
                // wildcards match none.
                r.RatioFromLocationsWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
                r.FromMaterialClassesWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
                r.RatioToLocationsWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[3]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
                r.ToMaterialClassesWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[4]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
                r.TargetValue = GetStringValue(values[5]);
                r.TargetLowerThreshold = GetNullableDecimalValue(values[6]);
                r.TargetUpperThreshold = GetNullableDecimalValue(values[7]);
                r.Priority = GetIntValue(values[8], 100);
                r.RatioUnit = GetStringValue(values[9]);
                r.DateOrEvent = GetDateOrEventValue(values[10]);
                r.DateOrEventLag = GetDecimalValue(values[11], 0);
                r.Comments = GetStringValue(values[12]);

                bool invalid = false;

                // Each side is checked separately, so a rule whose from and to locations both
                // reach a Chain location logs two warnings; one hit is enough to keep the rule
                // out.
                if (!r.RatioFromLocationsWildcard.Equals(FilterHelper.Nothing))
                {
                    if (FilterHelper.Filter(schedule.Locations, r.RatioFromLocationsWildcard).Any(loc => loc.LocationType == LocationDefinition.LocationTypes.Chain))
                    {
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.InvalidMaterialRatioLocationError_Format, r.RatioFromLocationsWildcard + ""));
                        invalid = true;
                    }
                }
                if (!r.RatioToLocationsWildcard.Equals(FilterHelper.Nothing))
                {
                    if (FilterHelper.Filter(schedule.Locations, r.RatioToLocationsWildcard).Any(loc => loc.LocationType == LocationDefinition.LocationTypes.Chain))
                    {
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.InvalidMaterialRatioLocationError_Format, r.RatioToLocationsWildcard + ""));
                        invalid = true;
                    }
                }

                if (!invalid)
                {
                    schedule.MaterialRatioTargetRules.Add(r);
                }
                // Returns true even for a rule rejected above, because the row itself held data.
                return true;
            }
            return false;
        }

        private bool WriteRatioTargets(ScheduleDefinition schedule, MaterialRatioTargetRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(r.RatioFromLocationsWildcard + "");
            values[2] = SetStringValue(r.FromMaterialClassesWildcard + "");
            values[3] = SetStringValue(r.RatioToLocationsWildcard + "");
            values[4] = SetStringValue(r.ToMaterialClassesWildcard + "");
            values[5] = SetStringValue(r.TargetValue);
            values[6] = SetDecimalValue(r.TargetLowerThreshold);
            values[7] = SetDecimalValue(r.TargetUpperThreshold);
            values[8] = SetDecimalValue(r.Priority);
            values[9] = SetStringValue(r.RatioUnit);
            values[10] = SetDateOrEventValue(r.DateOrEvent);
            values[11] = SetDecimalValue(r.DateOrEventLag);
            values[12] = SetStringValue(r.Comments);
            return true;
        }

        /// <summary>
        /// Unlike the other target readers, this returns false both for blank rows and for rows
        /// whose rule was rejected, since the result is whether a rule was built.
        /// </summary>
        private bool ReadTargetProperties(ScheduleDefinition schedule, object[] values)
        {
            ProductionPropertyRule r = null;

            string parameterStr = GetStringValue(values[2]).Trim();

            if (!string.IsNullOrEmpty(parameterStr))
            {
                string fullParameterName;
                string[] parsedValues;
                // The parameter text is parsed against the ScheduleDefinition member with the
                // Target flag; it is passed by ref, so the warnings below report the text as the
                // parser left it.
                var parseResult = MineSched.Logic.Parameters.ParametersParsingHelper.ParseParameterDefinitionArgs(
                    ScheduleDefinition,
                    MineSched.Logic.Parameters.ParametersManager.ParameterFlag.Target,
                    ref parameterStr,
                    out fullParameterName,
                    out parsedValues);

                switch (parseResult)
                {
                    case MineSched.Logic.Parameters.ParametersParsingHelper.ParseResult.ErrorUnknownParameter:
                        this.Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.UnsupportedProductionPropertyError_Format, parameterStr));
                        break;
                    case MineSched.Logic.Parameters.ParametersParsingHelper.ParseResult.ErrorInvalidParameter:
                        this.Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.InvalidProductionPropertyArgError_Format, parameterStr));
                        break;
                    case MineSched.Logic.Parameters.ParametersParsingHelper.ParseResult.ValidParameter:
                        // Only a valid parameter leads to a rule; every other result leaves r
                        // null.
                        r = ReadProductionPropertyRule(schedule, values);
                        break;
                    default:
                        break;
                }

                if (r != null)
                {
                    // The rule is kept only if none of the matched material holders is a fill
                    // location; a wildcard matching no holders passes, because All over an empty
                    // sequence is true.
                    if (FilterHelper.Filter(schedule.MaterialHolders, r.LocationsWildcard).All(h => !MaterialMovementHelper.IsFillLocation(h)))
                    {
                        schedule.TargetPropertyRules.Add(r);
                    }
                    else
                    {
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Properties.Resources.InvalidTargetPropertyLocationError_Format, r.LocationsWildcard + ""));
                        r = null;
                    }
                }
            }

            return r != null;
        }

        private bool WriteTargetProperties(ScheduleDefinition schedule, ProductionPropertyRule r, object[] values)
        {
            WriteProductionPropertyRule(schedule, r, values);
            return true;
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
        /// DayOfWeek member.
        /// </summary>
        private static DayOfWeek GetDayOfWeekValue(string s)
        {
            return (DayOfWeek)Enum.Parse(typeof(DayOfWeek), s);
        }

        /// <summary>
        /// Accepts sheet versions 5.1.0 and 5.0.0; a missing sheet or any other version logs an
        /// invalid-workbook error.
        /// </summary>
        private void ReadWorksheet_ms_time(ScheduleDefinition schedule, DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            bool success = false;

            if (worksheet != null)
            {
                Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_time");
                var version = GetVersion(worksheet);
                if (version.Equals(5, 1, 0))
                {
                    ReadWorksheet_ms_time_5_1(schedule, defaultSettings, worksheet);
                    success = true;
                }
                else if (version.Equals(5, 0, 0))
                {
                    ReadWorksheet_ms_time_5_0(schedule, defaultSettings, worksheet);
                    success = true;
                }
            }

            if (!success)
                Log(ErrorLevel.Error, Localizer.Format(() => Properties.Resources.ImportWorkbookError_InvalidWorkbook));
        }

        private void WriteWorksheet_ms_time(ScheduleDefinition schedule, DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            // Export always uses the 5.1.0 layout, whatever version was imported.
            SetVersion(worksheet, new WorkbookVersion(5, 1, 0));
            WriteWorksheet_ms_time_5_1(schedule, defaultSettings, worksheet);
        }

        /// <summary>
        /// Reads the 5.1 layout into the ScheduleDefinition member, but only while haveProduction
        /// is false; otherwise the sheet is ignored.
        /// </summary>
        private void ReadWorksheet_ms_time_6_1(DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            if (!haveProduction)
            {
                Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_time");
                ReadWorksheet_ms_time_5_1(ScheduleDefinition, defaultSettings, worksheet);
            }
        }

        private void ReadWorksheet_ms_time_5_1(ScheduleDefinition schedule, DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            // Three date-time format strings come from row 21, columns C to E.
            defaultSettings.InputDateTimeFormat = GetStringValue(worksheet.Cells["C21"]);
            defaultSettings.CustomReportsDateTimeFormat = GetStringValue(worksheet.Cells["D21"]);
            defaultSettings.GraphicalOutputDateTimeFormat = GetStringValue(worksheet.Cells["E21"]);
            // An empty or unreadable start date cell gives DateTime.MinValue.
            schedule.SchedulingStartDate = GetDateValue(GetStringValue(worksheet.Cells["C26"]), DateTime.MinValue);

            // Holidays on this sheet go into one new calendar marked Global and Active rather than
            // into a named holiday calendar.
            var cal = new Calendar() { Name = "Global", Active = true, Global = true, Type = Calendar.CalendarType.Holiday };

            // Each holiday block is two rows deep across C to BB, so up to 52 columns each supply
            // one pair of cells to the reader; the lambdas capture cal so all four kinds land in
            // the same calendar.
            ReadColumns(schedule, worksheet.Cells["C29:BB30"], (sched, values) => ReadWeeklyHolidays(sched, cal.HolidayCalendar, values));
            ReadColumns(schedule, worksheet.Cells["C32:BB33"], (sched, values) => ReadMonthlyHolidays(sched, cal.HolidayCalendar, values));
            ReadColumns(schedule, worksheet.Cells["C35:BB36"], (sched, values) => ReadYealyHolidays(sched, cal.HolidayCalendar, values));
            ReadColumns(schedule, worksheet.Cells["C38:BB39"], (sched, values) => ReadOnceOffHolidays(sched, cal.HolidayCalendar, values));

            // The global calendar is added after all four blocks are read, and is added on every
            // call even when it holds no holidays.
            schedule.Calendars.Add(cal);

            // Existing periods are cleared first, so the sheet's period rows from row 44 (columns
            // C to E) replace any earlier definitions rather than adding to them.
            schedule.PeriodDefinitions.Clear();

            ReadRows(schedule, worksheet.Cells["C44:E1048575"], ReadPeriods);
        }
    }
}
