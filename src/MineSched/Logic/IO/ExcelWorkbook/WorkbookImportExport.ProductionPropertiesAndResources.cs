/*
 * Moves schedule data between workbook rows and the ScheduleDefinition: production and precedence
 * properties, start positions, stockpile start balances, spatial relationships, polygon
 * precedences and the resource sheet. Row readers take an object[] of cell values and update the
 * schedule; row writers fill the same kind of array and return a flag that is true when
 * WriteInactiveItems is set or the item is active and refers to something active.
 * readProductionProperties routes each property row by the parsed parameter name, and several
 * handlers resolve the location wildcard in column 1 against the schedule. The resource sheet
 * readers reset _DevelopmentResources and then read fixed cell blocks in a set order.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;

using SpreadsheetGear;
using MineSched.Util;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Logic.Spreadsheet;
using MineSched.Logic.Properties;
using MineSched.Util.Localization;
using MineSched.Maths;
using MineSched.Model.Results;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.IO;
using Expr =MineSched.Expression;
using MineSched.Util.MineSchedTasks;
using MineSched.Logic.Parameters;
#endregion

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport : IDisposable
    {
        #region ------------------------ Get/Set -------------------------
        /// <summary>
        /// Row layout is: 0 active, 1 location wildcard, 2 property, 3 value, 4 date or event, 5
        /// lag, 6 optional comments. The return value is true only when the row was applied.
        /// </summary>
        private bool readProductionProperties(ScheduleDefinition schedule, object[] values)
        {
            // The legacy "START" keyword is matched exactly and case-sensitively. It is resolved
            // by whether column 1 names a stockpile: if so the row holds start balances, otherwise
            // a start mining position.
            if (string.Equals(GetStringValue(values[2]),"START"))
            {
                string name = GetStringValue(values[1]).Trim();
                string startValue = GetStringValue(values[3]).Trim();
                if (schedule.GetMaterialHolderByName(name) is StockpileDefinition)
                {
                    ReadStartStockpileBalances(schedule, values);
                }
                else
                {
                    ReadStartMiningPosition(schedule, values);
                }
                return true;
            }
            else
            {
                string value = GetStringValue(values[2]).Trim();
                string name = null;
                string[] args = null;
                // The parser may rewrite value, so it is stored back into column 2 before
                // dispatch. The handlers then see the parsed property text.
                var result = ParametersParsingHelper.ParseParameterDefinitionArgs(ScheduleDefinition, ref value, out name, out args);
                values[2] = value;
                switch (result)
                {
                    case ParametersParsingHelper.ParseResult.ValidParameter:
                        // Precedence parameters are checked before production parameters. A name
                        // flagged as both is therefore treated as a precedence property.
                        if (ParametersManager.IsParameterOfType(name, ParametersManager.ParameterFlag.Precedence))
                        {
                            switch (name)
                            {
                                case "START_STOCKPILE_BALANCES":
                                    ReadStartStockpileBalances(schedule, values);
                                    break;
                                case "START_MINING_POSITION":
                                    ReadStartMiningPosition(schedule, values);
                                    break;
                                case "GROUP_RANGE":
                                    ReadGroupRange(schedule, values);
                                    break;
                                default:
                                    ReadPrecedenceProductionProperty(schedule, values);
                                    break;
                            }
                            return true;
                        }
                        else if (ParametersManager.IsParameterOfType(name, ParametersManager.ParameterFlag.Production))
                        {
                            switch (name)
                            {
                                case "MSPROJECT_UNIT_NAME":
                                    return ReadMSProjectUnitName(schedule, values);
                                default:
                                    return ReadProductionParameterProperty(schedule, values);
                            }
                        }
                        else
                        {
                            // The name parsed as valid but is neither a precedence nor a
                            // production parameter, so the row is rejected with the same warning
                            // as an unknown name.
                            Log(ErrorLevel.Warning, "", Localizer.Format(() => Resources.UnsupportedProductionPropertyError_Format, value));
                            return false;
                        }
                    // This case matches only the exact combined flag value. User-defined
                    // parameters skip the precedence/production type check and always become
                    // production properties.
                    case ParametersParsingHelper.ParseResult.ValidParameter | ParametersParsingHelper.ParseResult.UserDefinedParameter:
                        return ReadProductionParameterProperty(schedule, values);
                    case ParametersParsingHelper.ParseResult.ErrorUnknownParameter:
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Resources.UnsupportedProductionPropertyError_Format, value));
                        return false;
                    case ParametersParsingHelper.ParseResult.ErrorInvalidParameter:
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Resources.InvalidProductionPropertyArgError_Format, value));
                        return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Adds one unit setting per matching LocationDefinition, taking the unit from column 3. It
        /// returns true even when the wildcard matched nothing, and a repeated row adds the
        /// settings again.
        /// </summary>
        private bool ReadMSProjectUnitName(ScheduleDefinition schedule, object[] values)
        {
            foreach (var loc in schedule.FindLocationsMatching(GetStringValue(values[1])).OfType<LocationDefinition>())
            {
                MSProjectLocationQuantiyUnit msprjlocquantityunit = new MSProjectLocationQuantiyUnit();
                msprjlocquantityunit.Location = new SpecificItemFilter(loc);
                msprjlocquantityunit.QuantityUnit = GetStringValue(values[3]);
                MSProjectSettings.MSProjectLocationQuantiyUnitSettings.Add(msprjlocquantityunit);
            }
            return true;
        }

        /// <summary>
        /// Rules built from empty rows come back null and are silently dropped, without a warning.
        /// </summary>
        private void ReadPrecedenceProductionProperty(ScheduleDefinition schedule, object[] values)
        {
            ProductionPropertyRule rule = ReadProductionPropertyRule(schedule, values);
            if (rule != null)
            {
                schedule.PrecedenceProperties.Add(rule);
            }
        }

        /// <summary>
        /// A rule is kept only if no holder it selects is a process. Because All is true on an
        /// empty sequence, a wildcard that matches nothing is still accepted.
        /// </summary>
        private bool ReadProductionParameterProperty(ScheduleDefinition schedule, object[] values)
        {
            ProductionPropertyRule rule = ReadProductionPropertyRule(schedule, values);
            if (rule != null)
            {
                if (FilterHelper.Filter<IMaterialHolder>(schedule.MaterialHolders, rule.LocationsWildcard).All(h => !(h is ProcessDefinition)))
                {
                    schedule.ProductionProperties.Add(rule);
                }
                else
                {
                    Log(ErrorLevel.Warning, "", Localizer.Format(() => Resources.InvalidProductionPropertyLocationError_Format, rule.LocationsWildcard.ToString()));
                    // The rule is cleared so that the method reports failure after the warning.
                    rule = null;
                }
            }
            return (rule != null);
        }

        /// <summary>
        /// Returns null for an empty row. Otherwise it builds a rule from columns 0–5 plus column 6
        /// when present. Active defaults to true, the lag defaults to 0, and an empty wildcard is
        /// read as all material holders.
        /// </summary>
        private ProductionPropertyRule ReadProductionPropertyRule(ScheduleDefinition schedule, object[] values)
        {
            ProductionPropertyRule rule = null;
            if (!IsRowEmpty(values))
            {
                rule = new ProductionPropertyRule();
                rule.Active = GetBooleanValue(values[0], true);
                rule.LocationsWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]),
                    FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
                rule.Property = GetStringValue(values[2]);
                rule.Value = GetStringValue(values[3]);
                rule.DateOrEvent = GetDateOrEventValue(values[4]);
                rule.DateOrEventLag = GetDecimalValue(values[5], 0m);
                // Shorter row arrays are accepted, so sheets without a comments column still read.
                if (values.Length >= 7)
                {
                    rule.Comments = GetStringValue(values[6]);
                }
            }
            return rule;
        }

        /// <summary>
        /// Writes the same column layout that ReadProductionPropertyRule reads, so a rule survives
        /// a write and a re-read.
        /// </summary>
        private bool WriteProductionPropertyRule(ScheduleDefinition schedule, ProductionPropertyRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.LocationsWildcard, WriteInactiveItems);
            values[2] = SetStringValue(r.Property);
            values[3] = SetStringValue(r.Value);
            values[4] = this.SetDateOrEventValue(r.DateOrEvent);
            values[5] = SetDecimalValue(r.DateOrEventLag);
            if (values.Length >= 7)
            {
                values[6] = SetStringValue(r.Comments);
            }
            // With WriteInactiveItems off, an active rule is still written when its wildcard is
            // Nothing or still selects at least one active item once inactive items are excluded.
            return (WriteInactiveItems || (r.Active &&
                (FilterHelper.Nothing.Equals(r.LocationsWildcard) || FilterHelper.ExcludeInactiveItems(r.LocationsWildcard).Any())));
        }

        /// <summary>
        /// Column 3 is compared in this order: compass words, "STR=n", "x=..;y=..", a value ending
        /// ".str", and anything else. The first four tests ignore case. The ".str" suffix test is
        /// case-sensitive.
        /// </summary>
        private void ReadStartMiningPosition(ScheduleDefinition schedule, object[] values)
        {
            foreach (var l in schedule.FindLocationsMatching(GetStringValue(values[1])).OfType<LocationDefinition>())
            {
                string startValue = GetStringValue(values[3]).Trim();
                if ("NORTH".Equals(startValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    l.StartPosition = LocationDefinition.StartPositionType.North;
                }
                else if ("EAST".Equals(startValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    l.StartPosition = LocationDefinition.StartPositionType.East;
                }
                else if ("SOUTH".Equals(startValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    l.StartPosition = LocationDefinition.StartPositionType.South;
                }
                else if ("WEST".Equals(startValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    l.StartPosition = LocationDefinition.StartPositionType.West;
                }
                else if (startValue.StartsWith("STR=", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Example: "STR=3" gives Substring(4) "3", so the location gets IndexedString,
                    // number 3, and its own StringFilename. With "STR=abc" the parse fails, a
                    // warning is logged and the position is left unchanged.
                    int number = -1;
                    if (int.TryParse(startValue.Substring(4), out number))
                    {
                        l.StartPosition = LocationDefinition.StartPositionType.IndexedString;
                        l.StartPositionStringNumber = number;
                        l.StartPositionFile = l.StringFilename;
                    }
                    else
                    {
                        Log(ErrorLevel.Warning, "", Localizer.Format(() => Resources.UnsupportedProductionPropertyError_Format, "START_MINING_POSITION"));
                    }
                }
                else if (startValue.StartsWith("x=", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Example: "x=100;y=250" splits into "x=100" and "y=250". Each part drops its
                    // first two characters, giving X=100 and Y=250. If either number fails to
                    // parse, nothing is set and no warning is logged.
                    string[] values2 = startValue.Split(new char[] { ';' }, 2);
                    decimal x;
                    decimal y;
                    if (values2.Length == 2 && decimal.TryParse(values2[0].Substring(2), out x) && decimal.TryParse(values2[1].Substring(2), out y))
                    {
                        l.StartPosition = LocationDefinition.StartPositionType.XY;
                        l.StartPositionX = x;
                        l.StartPositionY = y;
                    }
                }
                else
                {
                    // Any other text is stored as a file reference. A name ending in ".str"
                    // selects String mode, and everything else selects Time mode with the raw text
                    // kept in StartPositionFile.
                    if (startValue.EndsWith(".str"))
                    {
                        l.StartPosition = LocationDefinition.StartPositionType.String;
                        l.StartPositionFile = startValue;
                    }
                    else
                    {
                        l.StartPosition = LocationDefinition.StartPositionType.Time;
                        l.StartPositionFile = startValue;
                    }
                }
            }
        }

        /// <summary>
        /// Stores column 3 as-is on every LocationDefinition matched by column 1. Nothing here
        /// validates the text.
        /// </summary>
        private void ReadGroupRange(ScheduleDefinition schedule, object[] values)
        {
            foreach (var l in schedule.FindLocationsMatching(GetStringValue(values[1])).OfType<LocationDefinition>())
            {
                l.GroupRange = GetStringValue(values[3]);
            }
        }

        /// <summary>
        /// Column 3 holds the CSV starting balances and switches the stockpile to CSV mode. A date
        /// or lag in columns 4–5 is not supported for balances, so each non-empty one logs a
        /// warning per matched stockpile while the balances are still applied.
        /// </summary>
        private void ReadStartStockpileBalances(ScheduleDefinition schedule, object[] values)
        {
            foreach (var l in schedule.FindStockpilesMatching(GetStringValue(values[1])))
            {
                StockpileDefinition sd
                    = l as StockpileDefinition;
                if (sd != null)
                {
                    sd.StartingBalancesCSV = GetStringValue(values[3]);
                    sd.UseStartingBalances = StockpileDefinition.StartingBalanceEnum.CSV;
                    if (GetStringValue(values[4]) != "")
                    {
                        Log(ErrorLevel.Warning,String.Empty, Localizer.Format(() => Resources.StockpileStartBalanceDateError_Format, sd.Name));
                    }
                    if (GetStringValue(values[5]) != "")
                    {
                        Log(ErrorLevel.Warning, String.Empty, Localizer.Format(() => Resources.StockpileStartBalanceLagsError_Format, sd.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Both names must be non-empty for a relationship to be added. The raw text is stored
        /// without checking that the holders exist.
        /// </summary>
        private bool readSpatialRelationships(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[0]) != "" && GetStringValue(values[1]) != "")
            {
                schedule.SpatialRelationships.Add(new SpatialRelationshipDefinition
                {
                    Primary = GetStringValue(values[0]),
                    Secondary = GetStringValue(values[1])
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Primary holds space-separated names. Only names that resolve to an active holder are
        /// written back; for example "A B C" with B inactive writes "A C". This filtering applies
        /// even when WriteInactiveItems is set.
        /// </summary>
        private bool writeSpatialRelationships(ScheduleDefinition schedule, SpatialRelationshipDefinition def, object[] values)
        {
            if (def != null && def.Primary != null)
            {
                List<string> primaryItems = new List<string>();

                foreach (string individual in def.Primary.Split(' '))
                {
                    IMaterialHolder item = ScheduleDefinition.GetMaterialHolderByName(individual);

                    if (item != null && item.Active)
                    {
                        primaryItems.Add(item.Name);
                    }
                }

                {
                    IMaterialHolder location2 = ScheduleDefinition.GetMaterialHolderByName(def.Secondary);

                    values[0] = SetStringValue(string.Join(" ", primaryItems.ToArray()));
                    values[1] = SetStringValue(def.Secondary);
                    // With WriteInactiveItems off, the row counts only if at least one primary
                    // survived and the secondary exists and is active.
                    return (WriteInactiveItems || ((primaryItems.Count > 0) && location2 != null && location2.Active));
                }


            }
            return false;
        }

        private bool readPolygonPrecedences(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[0]) != "" && GetStringValue(values[1]) != "")
            {
                schedule.PolygonPrecedences.Add(new PolygonPrecedenceDefinition
                {
                    Primary = GetStringValue(values[0]),
                    Secondary = GetStringValue(values[1])
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike spatial relationships, both names are written verbatim. Existence and activity
        /// only decide the returned flag.
        /// </summary>
        private bool writePolygonPrecedences(ScheduleDefinition schedule, PolygonPrecedenceDefinition def, object[] values)
        {
            IMaterialHolder location = ScheduleDefinition.GetMaterialHolderByName(def.Primary);
            IMaterialHolder location2 = ScheduleDefinition.GetMaterialHolderByName(def.Secondary);

            values[0] = SetStringValue(def.Primary);
            values[1] = SetStringValue(def.Secondary);
            return (WriteInactiveItems || ((location != null) && (location2 != null)
                && location.Active && location2.Active));
        }

        /// <summary>
        /// Finds the first location whose name matches ignoring case under the current culture, or
        /// returns null. It never creates a location.
        /// </summary>
        private IMaterialHolder FindFillLocation(ScheduleDefinition schedule, string name)
        {
            foreach (LocationDefinition locationDefinition in schedule.Locations)
            {
                if (locationDefinition.Name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return locationDefinition;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first process whose name matches ignoring case. If none matches, it creates
        /// one at the default canvas position and adds it to the schedule, so repeated calls with
        /// the same name reuse it.
        /// </summary>
        private IMaterialHolder FindOrMakeProcess(ScheduleDefinition schedule, string name)
        {
            ProcessDefinition processDefinition = null;
            foreach (ProcessDefinition def2 in schedule.Processes)
            {
                if (def2.Name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    processDefinition = def2;
                    break;
                }
            }
            if (processDefinition == null)
            {
                processDefinition = new ProcessDefinition();
                processDefinition.Name = name;
                processDefinition.CanvasLocation = CanvasItem.DefaultLocation;
                schedule.Processes.Add(processDefinition);
            }
            return processDefinition;
        }

        /// <summary>
        /// Same find-or-create rule as FindOrMakeProcess, applied to stockpiles.
        /// </summary>
        private IMaterialHolder FindOrMakeStockpile(ScheduleDefinition schedule, string name)
        {
            StockpileDefinition stockpileDefinition = null;
            foreach (StockpileDefinition def2 in schedule.Stockpiles)
            {
                if (def2.Name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    stockpileDefinition = def2;
                    break;
                }
            }
            if (stockpileDefinition == null)
            {
                stockpileDefinition = new StockpileDefinition();
                stockpileDefinition.Name = name;
                stockpileDefinition.CanvasLocation = CanvasItem.DefaultLocation;
                schedule.Stockpiles.Add(stockpileDefinition);
            }
            return stockpileDefinition;
        }

        private void ReadWorksheet_ms_resource(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ImportingWorksheet_Format, "ms_resources");
            WorkbookVersion v = GetVersion(worksheet);
            // Only sheets stamped exactly 4.1.0 are read. Any other version logs an error and
            // leaves the schedule's resources untouched.
            if (v.Equals(4, 1, 0, ' '))
            {
                ReadWorksheet_ms_resource_4_1(schedule, worksheet);
            }
            else
            {
                Log(ErrorLevel.Error, "Resource sheet is the incorrect version.");
            }
        }

        private void WriteWorksheet_ms_resource(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // The version stamp matches the one ReadWorksheet_ms_resource accepts, so sheets
            // written here are read back by the 4.1 reader.
            SetVersion(worksheet, new WorkbookVersion(4, 1, 0, ' '));
            WriteWorksheet_ms_resource_4_1(schedule, worksheet);
        }

        private void ReadWorksheet_ms_resource_6_1(IWorksheet worksheet)
        {
            Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ImportingWorksheet_Format, "ms_resource");

            // The list is reset before development resources are read so that rows from an earlier
            // read do not carry over.
            _DevelopmentResources = new List<string>();

            ReadRows(ScheduleDefinition, worksheet.Cells["B30:C1048575"], readDevelopmentResources_6_1);
            ReadRows(ScheduleDefinition, worksheet.Cells["V30:AN1048575"], readHolidayCalendars);
            // These dictionaries live across all rows of the working-time block. Each row's
            // callback sees what earlier rows added.
            var calendars = new Dictionary<string, Calendar>();
            var developmentCalendars = new Dictionary<string, Calendar>();
            var productionCalendars = new Dictionary<string, Calendar>();
            ReadRows(ScheduleDefinition, worksheet.Cells["L30:T1048575"],
                (sched, values) => readResourceWorkingTimes(sched, values, calendars, developmentCalendars, productionCalendars));

            foreach (Calendar c in developmentCalendars.Values.Except(developmentCalendars.Values))
            {
                ScheduleDefinition.Calendars.Remove(c);
            }
        }

        /// <summary>
        /// Groups the existing development rate rules by resource wildcard so each capacity row can
        /// find the rules for its resource. The grouping relies on ItemFilter equality for the
        /// dictionary keys.
        /// </summary>
        private void ReadWorksheet_ms_resource_6_1(IWorksheet worksheet, Dictionary<MiningRateRule, HeadingParameterData> rateToHeadingParamData)
        {
            Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ImportingWorksheet_Format, "ms_resource");
            Dictionary<ItemFilter, List<MiningRateRule>> resourcesToDevRates = new Dictionary<ItemFilter, List<MiningRateRule>>();
            foreach (MiningRateRule rr in ScheduleDefinition.DevelopmentSetup.DevelopmentRateRules)
            {
                if (!resourcesToDevRates.ContainsKey(rr.ResourceWildcard))
                {
                    resourcesToDevRates[rr.ResourceWildcard] = new List<MiningRateRule>();
                }
                resourcesToDevRates[rr.ResourceWildcard].Add(rr);
            }

            // The whole restructuring happens under the workbook-set lock so the merge and column
            // changes are applied together.
            using (SpreadsheetLock spLock = SpreadsheetLock.Lock(worksheet.WorkbookSet))
            {
                IRange r2 = worksheet.Cells["E27:J27"];

                // A merged header is unmerged only if the full E27:J27 block is one merge area.
                // Otherwise the sheet layout is unexpected, and the method stops before any
                // columns are inserted.
                if (r2.MergeCells)
                {
                    if (r2.ColumnCount == r2[0, 0].MergeArea.ColumnCount)
                    {
                        r2.UnMerge();
                    }
                    else
                    {
                        Log(ErrorLevel.Error, Localizer.Format(() => Resources.ImportWorkbookError_InvalidWorksheetColumnCount_Format, "ms_resource"));
                        return;
                    }
                }

                // Each insert pushes column H and everything right of it one column further. After
                // two inserts, the old H–J sit at J–L and two new blank columns appear at H and I.
                worksheet.Cells["H:H"].Insert();
                worksheet.Cells["H:H"].Insert();

                // Because of the inserts, E:L now covers the old six columns E–J plus the two new
                // ones. The callback receives each row's range as well as its values.
                ReadAndUpdateRows(ScheduleDefinition, worksheet.Cells["E30:L1048575"],
                    (s, r, v) => readAndUpdateResourceCapacities_6_1(s, r, v, resourcesToDevRates, rateToHeadingParamData));
            }
        }

        /// <summary>
        /// Blocks are read in a fixed order. Production resources come first, then development
        /// resources into the freshly reset list, capacities, holiday calendars, and finally
        /// working times.
        /// </summary>
        private void ReadWorksheet_ms_resource_4_1(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            ReadRows(schedule, worksheet.Cells["B30:C1048575"], readProductionResources);

            _DevelopmentResources = new List<string>();

            ReadRows(schedule, worksheet.Cells["H30:I1048575"], readDevelopmentResources);
            ReadWorksheet_ms_resource_capacities_4_1(schedule, worksheet);
            ReadRows(schedule, worksheet.Cells["AE30:AW1048575"], readHolidayCalendars);
            var calendars = new Dictionary<string, Calendar>();
            var developmentCalendars = new Dictionary<string, Calendar>();
            var productionCalendars = new Dictionary<string, Calendar>();
            ReadRows(schedule, worksheet.Cells["U30:AC1048575"],
                (sched, values) => readResourceWorkingTimes(sched, values, calendars, developmentCalendars, productionCalendars));
            // Calendars recorded as development calendars but not also as production calendars are
            // removed from the schedule after all working-time rows are read.
            foreach (Calendar c in developmentCalendars.Values.Except(productionCalendars.Values))
            {
                schedule.Calendars.Remove(c);
            }
        }

        private void ReadWorksheet_ms_resource_capacities_4_1(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            ReadRows(schedule, worksheet.Cells["K30:S1048575"], readResourceCapacities_4_1);
        }

        /// <summary>
        /// Reads the capacity sheet found through the ResourceCapacities category. Only sheets with
        /// major version 6 or above replace the existing capacity rules. Older sheets leave the
        /// rules as they were.
        /// </summary>
        internal void ReadWorksheet_ms_resource_capacities_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo sheetinfo = WorkbookInfo.GetDefaultSheetInfo(Category.ResourceCapacities);
            IWorksheet sheet = sheetinfo.GetSheet(workbook);

            if (GetVersion(sheet).Major >= 6)
            {
                schedule.ResourceCapacityRules.Clear();

                ReadRows(schedule, sheet.Cells[sheetinfo.DataRange], readResourceCapacities_6_0);
            }
        }

        /// <summary>
        /// Mining resources come first, then processes, keeping only those that implement
        /// IHasCalendars.
        /// </summary>
        private IEnumerable<IHasCalendars> GetAllCalendarUsers(ScheduleDefinition schedule)
        {
            return schedule.MiningResources.OfType<IHasCalendars>().Concat(schedule.Processes.OfType<IHasCalendars>());
        }

        private void WriteWorksheet_ms_resource_4_1(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // Processes and then mining resources are written into the same B:C block. Each
            // WriteRows call returns the range where the next list continues.
            IRange cur_row = worksheet.Cells["B30:C1048575"];

            cur_row = WriteRows(schedule, schedule.Processes, cur_row, WriteProcessResource);

            cur_row = WriteRows(schedule, schedule.MiningResources, cur_row, WriteResource);
            // This dictionary is passed to the holiday-calendar writer first and then to both
            // working-time writers, so those writers see whatever the holiday writer records in
            // it.
            Dictionary<string, bool> calendarsWithHolidaysInUse = new Dictionary<string, bool>();
            WriteCombinedHolidayCalendars(schedule, worksheet.Cells["AE30:AW1048575"], calendarsWithHolidaysInUse);

            WriteWorksheet_ms_resource_capacities_4_1(schedule, worksheet);

            cur_row = worksheet.Cells["U30:AC1048575"];
            // Process working times continue directly below the resource working times in the same
            // U:AC block.
            cur_row = WriteResourceWorkingTimes(schedule, cur_row, calendarsWithHolidaysInUse);
            cur_row = WriteProcessWorkingTimes(schedule, cur_row, calendarsWithHolidaysInUse);
        }
        
        /// <summary>
        /// Writes a nine-column row for a process rate. The resource name is derived from the
        /// process, and column 2 is always the literal "production".
        /// </summary>
        private bool WriteProcessResourceUnits(ScheduleDefinition schedule, ProcessDefinition p, ProcessRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(MiningResourceHelper.CreateProcessResourceName(p));
            values[2] = "production";
            values[3] = SetDecimalValue(r.Rate);
            values[4] = SetStringValue(r.RateUnits);
            values[5] = SetStringValue(r.MaterialsWildcard.ToString());
            values[6] = this.SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.Delay);
            values[8] = SetStringValue(r.Comments);
            return (WriteInactiveItems || r.Active);
        }
        #endregion
    }
}
