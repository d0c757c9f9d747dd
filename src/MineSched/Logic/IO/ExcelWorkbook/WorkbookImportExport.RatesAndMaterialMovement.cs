/*
 * Converts schedule rules between worksheet rows and the schedule model: production and
 * development rates, process rates, material movements, stockpile starting balances, location
 * group ranges and start positions. Each reader takes one row as an object array of cell values,
 * checks its key columns, builds a rule, appends it to a schedule or process collection and
 * returns whether the row was taken. Each writer fills a caller-supplied values array and returns
 * whether that row should be emitted, mostly governed by the shared WriteInactiveItems flag.
 * Paired _4_2 and _6_1 methods handle different column layouts, and sheet versions held on the
 * instance pick further column shifts.
 */
using MineSched.Exceptions;
using MineSched.Logic.IO;
using MineSched.Logic.Parameters;
using MineSched.Logic.Properties;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.IO;
using MineSched.Util;
using MineSched.Util.Localization;
using SpreadsheetGear;
using System;
using System.Linq;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Emits a START_STOCKPILE_BALANCES row for one stockpile. In CSV mode the stockpile's own
        /// CSV text is written; in Table mode the caller-supplied stockpileBalancesCSV is written,
        /// but only if the stockpile has at least one balance. In any other case it returns false
        /// and leaves values untouched, so the caller can skip the row.
        /// </summary>
        private bool writeStockpileBalanceRules(ScheduleDefinition schedule, StockpileDefinition s, object[] values, string stockpileBalancesCSV)
        {
            string startingBalances = null;
            if (s.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.CSV)
            {
                startingBalances = s.StartingBalancesCSV;
            }
            else if (s.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.Table)
            {
                // An empty table yields no row at all, not a row with an empty value.
                if (s.StartingBalances.Count > 0)
                {
                    startingBalances = stockpileBalancesCSV;
                }
            }
            if (startingBalances != null)
            {
                // Column 0 is blanked; the rule is keyed by stockpile name in column 1.
                values[0] = "";
                values[1] = SetStringValue(s.Name);
                values[2] = SetStringValue(InternallyUsedRuleParameters.START_STOCKPILE_BALANCES.ToString());
                values[3] = SetStringValue(startingBalances);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a GROUP_RANGE row only for the five auto-group mining methods and a non-empty
        /// GroupRange; a null location returns false. Columns 1 to 3 are filled before the active
        /// check, so values may be populated even when false is returned.
        /// </summary>
        private bool writeLocationGroupRanges(ScheduleDefinition schedule, LocationDefinition l, object[] values)
        {
            //flag locations with Auto Group -> use string
            if ((l != null) && (!string.IsNullOrEmpty(l.GroupRange)))
            {
                if (l.MiningMethod == LocationDefinition.MiningMethods.AutoGroup ||
                    l.MiningMethod == LocationDefinition.MiningMethods.AutoGroup2 ||
                    l.MiningMethod == LocationDefinition.MiningMethods.AutoGroup3 ||
                    l.MiningMethod == LocationDefinition.MiningMethods.RecomputeAutoGroup ||
                    l.MiningMethod == LocationDefinition.MiningMethods.RecomputeAutoGroup2)
                {
                    values[1] = l.Name;
                    values[2] = InternallyUsedRuleParameters.GROUP_RANGE.ToString();
                    values[3] = l.GroupRange;
                    // Inactive locations are written only when WriteInactiveItems is set.
                    return WriteInactiveItems || l.Active;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a START_MINING_POSITION row only for face-slice and sublevel directions, and
        /// returns false otherwise. Column 3 encodes the start position per type, e.g. String with
        /// number 3 gives "STR=3", and XY with 100 and 250 gives "x=100 ; y=250". A
        /// StartPositionType not listed in the switch leaves column 3 unchanged, yet the method
        /// still returns true.
        /// </summary>
        private bool writeLocationStartingPositions(ScheduleDefinition schedule, LocationDefinition l, object[] values)
        {
            if (l.Direction == LocationDefinition.Directions.Faceslice
                || l.Direction == LocationDefinition.Directions.SublevelSublift
                || l.Direction == LocationDefinition.Directions.SublevelSuperlift)
            {
                values[2] = SetStringValue(InternallyUsedRuleParameters.START_MINING_POSITION.ToString());
                values[1] = SetStringValue(l.Name);
                switch (l.StartPosition)
                {
                    case LocationDefinition.StartPositionType.North:
                        values[3] = SetStringValue("NORTH");
                        break;
                    case LocationDefinition.StartPositionType.East:
                        values[3] = SetStringValue("EAST");
                        break;
                    case LocationDefinition.StartPositionType.South:
                        values[3] = SetStringValue("SOUTH");
                        break;
                    case LocationDefinition.StartPositionType.West:
                        values[3] = SetStringValue("WEST");
                        break;
                    case LocationDefinition.StartPositionType.String:
                        values[3] = SetStringValue(string.Format("STR={0}", l.StartPositionStringNumber));
                        break;
                    case LocationDefinition.StartPositionType.XY:
                        values[3] = SetStringValue(string.Format("x={0} ; y={1}", l.StartPositionX, l.StartPositionY));
                        break;
                    // Design and Shape both write the start position file as text.
                    case LocationDefinition.StartPositionType.Design:
                    case LocationDefinition.StartPositionType.Shape:
                        values[3] = SetStringValue((string)l.StartPositionFile);
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the balances sheet from scratch: the Clear call drops any earlier rows, row 0
        /// holds headers, and each StockpileBalance of each stockpile takes one row from row 1 in
        /// schedule order. A stockpile with no balances adds no rows. MaterialQuality goes under
        /// the "Parameter" heading.
        /// </summary>
        private void WriteStockpileBalances(MineSched.Model.ScheduleDefinition schedule, IWorksheet balancesSheet)
        {
            balancesSheet.Cells.Clear();
            balancesSheet.Cells[0, 0].Value = "Location";
            balancesSheet.Cells[0, 1].Value = "Material";
            balancesSheet.Cells[0, 2].Value = "Parameter";
            balancesSheet.Cells[0, 3].Value = "Value";
            int r = 1;
            foreach (StockpileDefinition s in schedule.Stockpiles)
            {
                foreach (StockpileBalance balance in s.StartingBalances)
                {
                    balancesSheet.Cells[r, 0].Value = s.Name;
                    balancesSheet.Cells[r, 1].Value = balance.MaterialClass;
                    balancesSheet.Cells[r, 2].Value = balance.MaterialQuality;
                    balancesSheet.Cells[r, 3].Value = balance.Value;

                    r++;
                }
            }
        }

        /// <summary>
        /// Reads one row in the older production-rate layout. A blank location column, or a
        /// parameter that fails validation (logged inside GetMiningRateRuleParameter), returns
        /// false. PROCESS_RATE rows are turned into per-process rate rules by readProcessRate_4_2
        /// instead of a ProductionRateRule; both branches count as taken.
        /// </summary>
        private bool readProductionRate_4_2(ScheduleDefinition schedule, object[] values)
        {
            bool ok = false;
            if (GetStringValue(values[1]) != "")
            {
                string parameter = GetProductionRateRuleParameter(values[3]);
                if (!String.IsNullOrEmpty(parameter))
                {
                    if (parameter != InternallyUsedRuleParameters.PROCESS_RATE.ToString())
                    {
                        ProductionRateRule r = new ProductionRateRule();
                        readMiningRate_core(r, schedule, parameter, values);
                        schedule.ProductionRateRules.Add(r);
                        ok = true;
                    }
                    else
                    {
                        readProcessRate_4_2(schedule, values);
                        ok = true;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Same as readProductionRate_4_2, except PROCESS_RATE rows are not read here and return
        /// false; readProcessRate_6_1 reads process rates with its own column layout.
        /// </summary>
        private bool readProductionRate_6_1(ScheduleDefinition schedule, object[] values)
        {
            bool ok = false;
            if (GetStringValue(values[1]) != "")
            {
                string parameter = GetProductionRateRuleParameter(values[3]);
                if (!String.IsNullOrEmpty(parameter))
                {
                    if (parameter != InternallyUsedRuleParameters.PROCESS_RATE.ToString())
                    {
                        ProductionRateRule r = new ProductionRateRule();
                        readMiningRate_core(r, schedule, parameter, values);
                        schedule.ProductionRateRules.Add(r);
                        ok = true;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Shared by production and development rate readers; it fills r from the row but does not
        /// add it anywhere. Development rules have one extra column after the location, so every
        /// column from the resource onward shifts by one: for a development rule the resource is
        /// read from column 3 and the value from column 5. The development sheet version is used
        /// for that case, the production sheet version otherwise.
        /// </summary>
        private void readMiningRate_core(MiningRateRule r, ScheduleDefinition schedule, string parameter, object[] values)
        {
            // For PRODFACT parameters an empty resource column means all resources; for any other
            // parameter the empty-wildcard behaviour is used instead.
            FilterHelper.EmptyWildcardBehaviour emptyWildcardBehaviour = parameter.Contains("PRODFACT") ? FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll : FilterHelper.EmptyWildcardBehaviour.EmptyWildcard;
            int offset = 0;
            var _sheetVersion = productionRatesSheetVersion;

            if (r is DevelopmentRateRule)
            {
                offset += 1;
                _sheetVersion = developmentRatesSheetVersion;
            }

            r.Active = GetBooleanValue(values[0], true);
            r.LocationWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
            r.ResourceWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2 + offset]), emptyWildcardBehaviour, schedule.MiningResourcesLookup, true);
            r.Parameter = parameter;
            r.Value = GetStringValue(values[4 + offset]);

            // The older layout with a priority column is used only when both the loaded scenario
            // predates V80 and the sheet's major version is below 8. If either is newer, the
            // layout without priority applies, with date in column 5 and lag in column 6 before
            // the offset.
            if ((schedule.Scenario.LoadedScenarioVersion < ScenarioVersion.V80) && (_sheetVersion.Major < 8))
            {
                r.Priority = new decimal?(GetIntValue(values[5 + offset], MiningRateRule.DEFAULT_PRIORITY));
                r.DateOrEvent = GetDateOrEventValue(values[6 + offset]);
                r.DateOrEventLag = GetDecimalValue(values[7 + offset], HasDateOrEvent.DEFAULT_DELAY);
                r.Comments = GetStringValue(values[8 + offset]);
            }
            else
            {
                r.DateOrEvent = GetDateOrEventValue(values[5 + offset]);
                r.DateOrEventLag = GetDecimalValue(values[6 + offset], HasDateOrEvent.DEFAULT_DELAY);

                // A UserOrder column sits before comments when minor is above 0 or release is
                // above 1. For example, version 8.0.1 reads comments from column 7, while 8.0.2 or
                // 8.1.0 reads user order from 7 and comments from 8, each plus the offset.
                if ((_sheetVersion.Minor > 0) || (_sheetVersion.Release > 1))
                {
                    r.UserOrder = GetNullableDecimalValue(values[7 + offset]);
                    r.Comments = GetStringValue(values[8 + offset]);
                }
                else
                {
                    r.Comments = GetStringValue(values[7 + offset]);
                }
            }
        }

        /// <summary>
        /// Expands one old-layout PROCESS_RATE row into one ProcessRateRule per process matching
        /// the location column, each with the same active flag, rate, date, delay and comments.
        /// Column 5 is skipped. The old row has no materials or units, so they are copied from a
        /// capacity rule found through the row's resource and date; if none is found they stay at
        /// their defaults.
        /// </summary>
        private void readProcessRate_4_2(ScheduleDefinition schedule, object[] values)
        {
            ItemFilter processFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
            foreach (ProcessDefinition process in FilterHelper.Filter(schedule.Processes, processFilter))
            {
                ProcessRateRule r = new ProcessRateRule();
                r.Active = GetBooleanValue(values[0], true);
                r.Rate = GetNullableDecimalValue(values[4]);
                r.DateOrEvent = GetDateOrEventValue(values[6]);
                r.Delay = GetDecimalValue(values[7], 0);
                r.Comments = GetStringValue(values[8]);


                // Only the first matching resource is used, and the filter is rebuilt for each
                // process even though it gives the same result each time.
                ItemFilter resourceFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MiningResourcesLookup, true);
                MiningResource resource = FilterHelper.Filter(schedule.MiningResources, resourceFilter).FirstOrDefault();
                if (resource != null)
                {
                    // The match needs an equal DateOrEvent, so a capacity rule with a different
                    // date gives no materials or units.
                    ResourceCapacityRule capacityRule = FindCapacityRule(schedule, resource, r.DateOrEvent);
                    if (capacityRule != null)
                    {
                        r.MaterialsWildcard = capacityRule.ProductionMaterialsWildcard;
                        r.RateUnits = capacityRule.ProductionUnit;
                    }
                }

                process.RateRules.Add(r);
            }
        }

        /// <summary>
        /// Reads one row in the newer process-rate layout: process in column 1, rate 2, units 3,
        /// materials 4, date 5, delay 6, comments 7. Only the first process matching the name is
        /// given the rule. An empty row returns false without logging, and an unmatched process
        /// logs a warning and returns false.
        /// </summary>
        private bool readProcessRate_6_1(ScheduleDefinition schedule, object[] values)
        {
            bool ok = false;
            if (!IsRowEmpty(values))
            {
                ProcessDefinition process = schedule.FindProcessesMatching(GetStringValue(values[1])).FirstOrDefault() as ProcessDefinition;

                if (process == null)
                {
                    Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidProcessRateLocationError));
                }
                else
                {
                    ProcessRateRule r = new ProcessRateRule();
                    r.Active = GetBooleanValue(values[0], true);
                    r.Rate = GetNullableDecimalValue(values[2]);
                    r.RateUnits = GetStringValue(values[3]);
                    r.MaterialsWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[4]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialClassesLookup, true);
                    r.DateOrEvent = GetDateOrEventValue(values[5]);
                    r.Delay = GetDecimalValue(values[6], 0);
                    r.Comments = GetStringValue(values[7]);

                    process.RateRules.Add(r);

                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>
        /// Validates a production-rate parameter cell against parameters flagged as mining rates,
        /// passing the messages used for unknown and invalid parameters.
        /// </summary>
        private string GetProductionRateRuleParameter(object value)
        {
            return GetMiningRateRuleParameter(value, ParametersManager.ParameterFlag.MiningRate,
                () => Resources.UnsupportedProductionRateParameterError_Format,
                () => Resources.InvalidProductionPropertyArgError_Format);

        }

        /// <summary>
        /// Returns the parameter as left by ParseParameterDefinitionArgs, which takes it by ref and
        /// may rewrite it. It returns an empty string for unknown or invalid parameters (each
        /// logged as a warning) and for any other parse result (not logged), and callers treat
        /// empty as reject. The parsed args are discarded.
        /// </summary>
        private string GetMiningRateRuleParameter(object value,
                                        ParametersManager.ParameterFlag allowedFlags,
                                        System.Linq.Expressions.Expression<Func<string>> unsupportedParamFunc,
                                        System.Linq.Expressions.Expression<Func<string>> invalidParamFunc)
        {
            string result = "";
            string parameter = GetStringValue(value).Trim();
            string args;
            string[] argVals;
            ParametersParsingHelper.ParseResult r = ParametersParsingHelper.ParseParameterDefinitionArgs(ScheduleDefinition, allowedFlags, ref parameter, out args, out argVals);

            switch (r)
            {
                case ParametersParsingHelper.ParseResult.ValidParameter:
                    result = parameter;
                    break;

                case ParametersParsingHelper.ParseResult.ErrorUnknownParameter:
                    Log(ErrorLevel.Warning, "", Localizer.Format(unsupportedParamFunc, parameter));
                    break;

                case ParametersParsingHelper.ParseResult.ErrorInvalidParameter:
                    Log(ErrorLevel.Warning, "", Localizer.Format(invalidParamFunc, parameter));
                    break;

                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the first capacity rule in schedule order whose resource wildcard accepts the
        /// resource and whose DateOrEvent equals the one given, or null. When several rules match,
        /// their order in ResourceCapacityRules decides which is used.
        /// </summary>
        private ResourceCapacityRule FindCapacityRule(ScheduleDefinition schedule, MiningResource resource, EventList eventList)
        {
            foreach (ResourceCapacityRule r in schedule.ResourceCapacityRules)
            {
                if (r.ResourcesWildcard.AcceptItem(resource) && r.DateOrEvent.Equals(eventList))
                {
                    return r;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the newer layout with no development offset: date in 5, lag in 6, user order in 7
        /// and comments in 8. This matches what readMiningRate_core reads for a version-8 sheet
        /// with minor above 0 or release above 1.
        /// </summary>
        private bool writeProductionRates_6_1(ScheduleDefinition schedule, MiningRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.LocationWildcard, WriteInactiveItems);
            values[2] = SetWildcardValue(r.ResourceWildcard, WriteInactiveItems);
            values[3] = SetStringValue(r.Parameter);
            values[4] = SetStringValue(r.Value);
            values[5] = SetDateOrEventValue(r.DateOrEvent);
            values[6] = SetDecimalValue(r.DateOrEventLag);
            values[7] = SetDecimalValue(r.UserOrder);
            values[8] = SetStringValue(r.Comments);

            // A row is emitted when WriteInactiveItems is set, or when the rule is active and its
            // location wildcard still has at least one active item.
            return WriteInactiveItems || (r.Active && r.LocationWildcard.ExcludeInactiveItems().Any());
        }

        /// <summary>
        /// Writes the older layout that readMiningRate_core reads when it applies the priority
        /// layout.
        /// </summary>
        private bool writeProductionRates_4_2(ScheduleDefinition schedule, MiningRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.LocationWildcard, WriteInactiveItems);
            values[2] = SetWildcardValue(r.ResourceWildcard, WriteInactiveItems);
            values[3] = SetStringValue(r.Parameter);
            values[4] = SetStringValue(r.Value);
            // Column 5 is written blank so that date, lag and comments land in columns 6 to 8 as
            // the old layout expects.
            values[5] = string.Empty; //priority not in use
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.DateOrEventLag);
            values[8] = SetStringValue(r.Comments);

            return WriteInactiveItems || (r.Active && r.LocationWildcard.ExcludeInactiveItems().Any());
        }

        /// <summary>
        /// Reads one material-movement row in the layout with a destination type column. Here ok is
        /// set when an error was found, so the method returns its negation. A blank source or
        /// destination each log their own warning and reject the row, and an empty row returns
        /// false without logging.
        /// </summary>
        private bool readMaterialMovement(ScheduleDefinition schedule, object[] values)
        {
            if (!IsRowEmpty(values))
            {
                bool ok = false;
                string sourceLocationLookupKey = GetStringValue(values[1]).Trim();
                string destinationLocationLookupKey = GetStringValue(values[3]).Trim();

                if (sourceLocationLookupKey == "")
                {
                    Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidMaterialMovementSourceLocationError));
                    ok = true;
                }

                if (destinationLocationLookupKey == "")
                {
                    Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidMaterialMovementDestLocationError));
                    ok = true;
                }

                if (!ok)
                {
                    MaterialMovementRule r = new MaterialMovementRule();
                    r.Active = GetBooleanValue(values[0], true);
                    r.SourceLocationWildcard = FilterHelper.WildcardToFilter<INamedObject>(sourceLocationLookupKey, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
                    r.MaterialClassesWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyWildcard, schedule.MaterialClassesLookup, true);

                    // The destination is first looked up by name among existing objects, and only
                    // if nothing matches is column 4 used to find or create one.
                    r.DestinationLocation = schedule.FindObjectsMatching(destinationLocationLookupKey).FirstOrDefault();

                    if (r.DestinationLocation == null)
                    {
                        // Lower-casing makes the type case-insensitive; a blank type means
                        // stockpile, and an unknown type logs a warning and also falls back to a
                        // stockpile.
                        string type = GetStringValue(values[4]).ToLower();
                        switch (type)
                        {
                            case "stockpile":
                            case "":
                                r.DestinationLocation = FindOrMakeStockpile(schedule, destinationLocationLookupKey);
                                break;

                            case "process":
                                r.DestinationLocation = FindOrMakeProcess(schedule, destinationLocationLookupKey);
                                break;

                            case "fill":
                                r.DestinationLocation = FindFillLocation(schedule, destinationLocationLookupKey);
                                break;

                            default:
                                Log(ErrorLevel.Warning, "", "Unrecognized destination type '{0}' for rule {1}. Defaulting to Stockpile.", GetStringValue(values[4]), r.SourceLocationWildcard);
                                r.DestinationLocation = FindOrMakeStockpile(schedule, destinationLocationLookupKey);
                                break;
                        }
                    }

                    // Ratio or priority defaults to 1 and lag to 0 when the cells are blank or
                    // unreadable.
                    r.RatioOrPriority = GetDecimalValue(values[5], 1);
                    r.DateOrEvent = GetDateOrEventValue(values[6]);
                    r.DateOrEventLag = GetDecimalValue(values[7], 0);
                    r.Comments = GetStringValue(values[8]);

                    schedule.MaterialMovementRules.Add(r);
                }
                return !ok;
            }
            return false;
        }

        /// <summary>
        /// Reads one material-movement row in the newer layout with a haul route in column 7 and no
        /// destination type. Unlike readMaterialMovement, ok here means valid. A missing
        /// destination is never created, so the rule's destination can be null when the name
        /// matches nothing.
        /// </summary>
        private bool readMaterialMovement_6_1(ScheduleDefinition schedule, object[] values)
        {
            bool ok = false;
            if (!IsRowEmpty(values))
            {
                string sourceLocationLookupKey = GetStringValue(values[1]).Trim();
                string destinationLocationLookupKey = GetStringValue(values[3]).Trim();
                // The haul route filter is built before validation, and its last argument is
                // false, unlike the other filters here.
                ItemFilter haulRouteFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[7]).Trim(), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.HaulRoutesLookup, false);

                ok = true;

                if (sourceLocationLookupKey == string.Empty)
                {
                    Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidMaterialMovementSourceLocationError));
                    ok = false;
                }

                if (destinationLocationLookupKey == string.Empty)
                {
                    Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidMaterialMovementDestLocationError));
                    ok = false;
                }

                // When the filter is not FilterHelper.Nothing and matches no haul route, only a
                // warning is logged; the row is still accepted with that filter.
                if (!haulRouteFilter.Equals(FilterHelper.Nothing))
                {
                    var routes = FilterHelper.Filter(schedule.HaulRoutesLookup, haulRouteFilter);
                    if (!routes.Any())
                    {
                        Log(ErrorLevel.Warning, Localizer.Format(() => Resources.InvalidMaterialMovementHaulageRouteError_Format, haulRouteFilter.ToString()));
                    }
                }


                if (ok)
                {
                    MaterialMovementRule r = new MaterialMovementRule();
                    r.Active = GetBooleanValue(values[0], true);
                    r.SourceLocationWildcard = FilterHelper.WildcardToFilter<INamedObject>(sourceLocationLookupKey, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialHoldersLookup, true);
                    r.MaterialClassesWildcard = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyWildcard, schedule.MaterialClassesLookup, true);

                    r.DestinationLocation = schedule.FindObjectsMatching(destinationLocationLookupKey).FirstOrDefault();

                    r.RatioOrPriority = GetDecimalValue(values[4], 1);
                    r.DateOrEvent = GetDateOrEventValue(values[5]);
                    r.DateOrEventLag = GetDecimalValue(values[6], 0);
                    r.HaulageRouteWildcard = haulRouteFilter;

                    // The version comes from the workbook's default material-movement sheet and is
                    // looked up again for every accepted row. Below 8.0.2, comments are read from
                    // column 8; from 8.0.2 on, column 8 holds user order and column 9 holds
                    // comments.
                    var _info = WorkbookInfo.GetDefaultSheetInfo(Category.MaterialMovement);
                    var sheet = _info.GetSheet(_Workbook);
                    var sheetVersion = GetVersion(sheet);

                    if (sheetVersion.CompareTo(8, 0, 2) < 0)
                        r.Comments = GetStringValue(values[8]);
                    else
                    {
                        r.UserOrder = GetNullableDecimalValue(values[8]);
                        r.Comments = GetStringValue(values[9]);
                    }


                    schedule.MaterialMovementRules.Add(r);
                }

            }
            return ok;
        }

        /// <summary>
        /// Writes the layout that readMaterialMovement reads, with a destination type label in
        /// column 4. The three type checks are independent, and a later match overwrites an earlier
        /// one, so the last label that applies wins. A null destination leaves columns 3 and 4 as
        /// they were.
        /// </summary>
        private bool writeMaterialMovement(ScheduleDefinition schedule, MaterialMovementRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.SourceLocationWildcard, WriteInactiveItems);
            // Material classes are written with their ToString text, not through SetWildcardValue
            // as the source is.
            values[2] = SetStringValue(r.MaterialClassesWildcard.ToString());
            if (r.DestinationLocation != null)
            {
                values[3] = SetStringValue(r.DestinationLocation.Name);
                if (r.DestinationLocation is StockpileDefinition)
                {
                    values[4] = "stockpile";
                }

                if (r.DestinationLocation is ProcessDefinition)
                {
                    values[4] = "process";
                }

                if (r.DestinationLocation is LocationDefinition)
                {
                    values[4] = "fill";
                }
            }
            values[5] = SetDecimalValue(r.RatioOrPriority);
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.DateOrEventLag);
            values[8] = SetStringValue(r.Comments);

            // Write this row if this is writing inactive - or if the schedule is active and at least some of the 
            // source locations are active and the destination is not null and also active

            return WriteInactiveItems || (r.Active && r.SourceLocationWildcard.ExcludeInactiveItems().Any() && (r.DestinationLocation != null) && r.DestinationLocation.Active);
        }

        /// <summary>
        /// Writes the layout that readMaterialMovement_6_1 reads for sheets from 8.0.2 on, with
        /// user order in 8 and comments in 9. It has no type column and always returns true, so
        /// inactive rules are written whatever WriteInactiveItems says.
        /// </summary>
        private bool writeMaterialMovement_6_1(ScheduleDefinition schedule, MaterialMovementRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(r.SourceLocationWildcard.ToString());
            values[2] = SetStringValue(r.MaterialClassesWildcard.ToString());
            if (r.DestinationLocation != null)
            {
                values[3] = SetStringValue(r.DestinationLocation.Name);
            }

            values[4] = SetDecimalValue(r.RatioOrPriority);
            values[5] = SetDateOrEventValue(r.DateOrEvent);
            values[6] = SetDecimalValue(r.DateOrEventLag);

            // The haul route column stays as it was when the wildcard equals FilterHelper.Nothing.
            if (!r.HaulageRouteWildcard.Equals(FilterHelper.Nothing))
                values[7] = SetStringValue(r.HaulageRouteWildcard.ToString());

            values[8] = SetDecimalValue(r.UserOrder);

            values[9] = SetStringValue(r.Comments);


            return true;
        }
    }
}
