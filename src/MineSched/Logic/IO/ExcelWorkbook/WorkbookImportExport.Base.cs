/*
 * Moves schedule data between SpreadsheetGear worksheets and the schedule model, covering cutoffs,
 * development rates, the older development sheet and locations. Public and internal entry points
 * read a sheet's version stamp and pass control to a reader for that version, or log an error.
 * Readers give a cell range and a per-row callback to ReadRows or ReadAndUpdateRows, and writers
 * give a collection and a per-item callback to WriteRows. Each callback works on a positional
 * object array, so a reader and its matching writer must use the same column order. The 6.1
 * development reader reshapes the sheet while holding a workbook-set lock, reads it, and then
 * deletes columns again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using MineSched.Expression;
using MineSched.Logic.IO;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    partial class WorkbookImportExport
    {
        /// <summary>
        /// Accepts only a version 5.0 cutoff sheet here; any other version is logged as an error
        /// and the schedule's cutoffs are left unchanged.
        /// </summary>
        public void ReadWorksheet_ms_cutoff(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            Progress.SubTask = MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_cutoff");
            WorkbookVersion sheetVersion = GetVersion(worksheet);

            if (sheetVersion.Equals(5, 0, 0))
            {
                ReadWorksheet_ms_cutoff_5_0(schedule, worksheet);
            }
            else
            {
                Log(ErrorLevel.Error, "Cutoff sheet is the incorrect version.");
            }
            return;
        }

        private void WriteWorksheet_ms_cutoff(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            SetVersion(worksheet, new WorkbookVersion(5, 0, 0, ' '));
            WriteWorksheet_ms_cutoff_5_0(schedule, worksheet);
        }

        /// <summary>
        /// Columns B to P give 15 cells per row, which matches values[0] to values[14] in
        /// ReadCutoff and WriteCutoff. Existing cutoffs are not cleared first, so rows are added to
        /// what the schedule already holds.
        /// </summary>
        private void ReadWorksheet_ms_cutoff_5_0(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            ReadRows(schedule, worksheet.Cells["B23:P1048575"], ReadCutoff);
            // Promotion runs once, after every row has been read, and only on the 5.0 path.
            PromoteGlobalCutoffs(schedule);
        }

        internal void ReadWorksheet_ms_cutoff_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo sheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Cutoffs);
            IWorksheet sheet = sheetInfo.GetSheet(workbook);
            // Clearing first makes the sheet replace the schedule's cutoffs instead of adding to
            // them.
            schedule.CutoffDefinitions.Clear();
            ReadRows(schedule, sheet.Cells[sheetInfo.DataRange], ReadCutoff);
        }

        /// <summary>
        /// CreateInstanceFromCutoff returns null for a cutoff that cannot become a global
        /// assignment, and that cutoff is skipped. Each cutoff that does convert adds its
        /// assignment to the schedule, and the imported-cutoff note is appended to the assignment's
        /// comments. Cutoffs are not removed one at a time. With 3 cutoffs of which 2 convert, all
        /// 3 stay and 2 assignments are added. If all 3 convert, the cutoff list is cleared.
        /// </summary>
        private void PromoteGlobalCutoffs(ScheduleDefinition schedule)
        {
            List<CutoffDefinition> globalsPromoted = new List<CutoffDefinition>();

            foreach (CutoffDefinition cutoff in schedule.CutoffDefinitions)
            {
                GlobalMaterialClassAssignment glo = MineSched.Model.GlobalMaterialClassAssignment.CreateInstanceFromCutoff(cutoff);
                if (glo == null) continue;

                schedule.GlobalMaterialClassAssignments.Add(glo);
                globalsPromoted.Add(cutoff);
                // The separator is added only when the assignment already has comments, so "old"
                // becomes "old; " followed by the imported note, and an empty comment gets the
                // note alone.
                if (!string.IsNullOrEmpty(glo.Comments)) glo.Comments += "; ";
                glo.Comments += MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.Imported_Cutoff_Comment);
            }

            // The counts are equal only when every cutoff converted. An empty list also passes
            // this test, and clearing it changes nothing.
            if (schedule.CutoffDefinitions.Count == globalsPromoted.Count)
            {
                schedule.CutoffDefinitions.Clear();
            }
        }

        private void WriteWorksheet_ms_cutoff_5_0(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            SetVersion(worksheet, new WorkbookVersion(5, 0, 0, ' '));
            WriteRows(schedule, schedule.CutoffDefinitions, worksheet.Cells["B23:P1048575"], WriteCutoff);
        }

        internal void WriteWorksheet_ms_cutoff_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo sheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Cutoffs);
            IWorksheet sheet = sheetInfo.GetSheet(workbook);

            SetVersion(sheet, new WorkbookVersion(6, 0, 0, ' '));
            WriteRows(schedule, schedule.CutoffDefinitions, sheet.Cells[sheetInfo.DataRange], WriteCutoff);
        }

        /// <summary>
        /// A row counts only when its model value (third column) is not empty. Otherwise the method
        /// returns false and adds nothing. The material class is found by matching the cell against
        /// each class's ModelValue first, then against its Code. Example: the cell "ORE" first
        /// looks for a class whose ModelValue is "ORE", then for one whose Code is "ORE". If
        /// neither matches, MaterialClass is set to an empty string.
        /// </summary>
        private bool ReadCutoff(ScheduleDefinition schedule, object[] values)
        {
            if (GetStringValue(values[2]) != string.Empty)
            {
                {
                    CutoffDefinition cutoff = new CutoffDefinition();
                    cutoff.Active = GetBooleanValue(values[0], true);

                    // An empty location text gives an empty filter, resolved against the
                    // schedule's location lookup.
                    cutoff.LocationsWildcard = FilterHelper.WildcardToFilter(GetStringValue(values[1]),
                        FilterHelper.EmptyWildcardBehaviour.EmptyFilter,
                        schedule.LocationsLookup, true);
                    cutoff.ModelValue = GetStringValue(values[2]);
                    MaterialClassDefinition mat = schedule.MaterialClasses.FirstOrDefault(
                        mat2 => mat2.ModelValue == cutoff.ModelValue);

                    if (mat == null) mat = schedule.MaterialClasses.FirstOrDefault(mat2 => mat2.Code == cutoff.ModelValue);
                    if (mat != null)
                    {
                        cutoff.MaterialClass = mat.Code;
                    }
                    else
                    {
                        cutoff.MaterialClass = string.Empty;
                    }

                    cutoff.GradeAttrName = GetStringValue(values[3]);

                    // -1 is the fallback passed to GetDecimalValue for the minimum and maximum
                    // grade cells.
                    cutoff.MinValue = GetDecimalValue(values[4], -1);
                    cutoff.MaxValue = GetDecimalValue(values[5], -1);
                    cutoff.EffectiveDate = GetStringValue(values[6]);

                    cutoff.ConstrainingAttrName1 = GetStringValue(values[7]);
                    cutoff.ConstrainingOperator1 = GetStringValue(values[8]);
                    cutoff.ConstrainingValue1 = GetStringValue(values[9]);
                    cutoff.ConstrainingAttrName2 = GetStringValue(values[10]);
                    cutoff.ConstrainingOperator2 = GetStringValue(values[11]);
                    cutoff.ConstrainingValue2 = GetStringValue(values[12]);
                    cutoff.AdditionalConstraintFile = GetStringValue(values[13]);

                    cutoff.Comments = GetStringValue(values[14]);

                    schedule.CutoffDefinitions.Add(cutoff);
                }

                return true;

            }
            return false;
        }

        /// <summary>
        /// Uses the same column positions as ReadCutoff. Column 3 receives ModelValue, not the
        /// resolved MaterialClass, so a reread repeats the same lookup. Every cutoff returns true.
        /// </summary>
        private bool WriteCutoff(ScheduleDefinition schedule, CutoffDefinition c, object[] values)
        {
            values[0] = SetBooleanValue(c.Active);
            values[1] = SetStringValue(c.LocationsWildcard.ToString());
            values[2] = SetStringValue(c.ModelValue);
            values[3] = SetStringValue(c.GradeAttrName);
            values[4] = SetDecimalValue(c.MinValue);
            values[5] = SetDecimalValue(c.MaxValue);
            values[6] = SetStringValue(c.EffectiveDate);
            values[7] = SetStringValue(c.ConstrainingAttrName1);
            values[8] = SetStringValue(c.ConstrainingOperator1);
            values[9] = SetStringValue(c.ConstrainingValue1);
            values[10] = SetStringValue(c.ConstrainingAttrName2);
            values[11] = SetStringValue(c.ConstrainingOperator2);
            values[12] = SetStringValue(c.ConstrainingValue2);
            values[13] = SetStringValue(c.AdditionalConstraintFile);
            values[14] = SetStringValue(c.Comments);

            return true;
        }

        private void ReadWorksheet_ms_development(ScheduleDefinition schedule, IWorksheet worksheet)
        {

        }

        /// <summary>
        /// Works on the ScheduleDefinition property, not a parameter. The two heading ranges must
        /// each be either unmerged or merged as one block. Columns are then inserted so the two
        /// data blocks line up with the offsets the row callbacks use. After reading, the added
        /// columns are deleted again. Any layout error logs a message and returns before reading
        /// anything, and leaving the using block releases the lock.
        /// </summary>
        private void ReadWorksheet_ms_development_6_1(IWorksheet worksheet, Dictionary<MiningRateRule, HeadingParameterData> rateToHeadingParamData)
        {
            Progress.SubTask = MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_development");
            if (worksheet != null)
            {
                // The lock is held for all structural edits and both reads, so other users of the
                // workbook set cannot see the sheet half reshaped.
                using (SpreadsheetLock excelLock = SpreadsheetLock.Lock(worksheet.WorkbookSet))
                {

                    IRange headingRange = worksheet.Cells["B25:H25"];

                    if (headingRange.MergeCells)
                    {
                        // The range is unmerged only when the first cell's merge area spans every
                        // column of the range (7 columns for B:H). A partial merge means an
                        // unexpected layout.
                        if (headingRange.ColumnCount == headingRange[0, 0].MergeArea.ColumnCount)
                        {
                            headingRange.UnMerge();
                        }
                        else
                        {
                            Log(ErrorLevel.Error, MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ImportWorkbookError_InvalidWorksheetColumnCount_Format, "ms_development"));
                            return;
                        }
                    }//end if


                    headingRange = worksheet.Cells["J25:T25"];

                    if (headingRange.MergeCells)
                    {
                        if (headingRange.ColumnCount == headingRange[0, 0].MergeArea.ColumnCount)
                        {
                            headingRange.UnMerge();
                        }
                        else
                        {
                            Log(ErrorLevel.Error, MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ImportWorkbookError_InvalidWorksheetColumnCount_Format, "ms_development"));
                            return;
                        }
                    }


                    //Add the additional columns to ensure correct data read.
                    //Insert new columns left to write.Only called on load. Not on write.
                    worksheet.Cells["L:L"].Insert();
                    // Each insert at a column pushes that column and everything to its right one
                    // place over. This includes columns inserted earlier, so the order of these
                    // inserts fixes where the blank columns end up.
                    worksheet.Cells["L:L"].Insert();
                    worksheet.Cells["L:L"].Insert();
                    worksheet.Cells["L:L"].Insert();

                    //Insert column in Location Position-1    
                    worksheet.Cells["F:F"].Insert();

                    //Insert column in Length Position-1    
                    worksheet.Cells["D:D"].Insert();
                    worksheet.Cells["D:D"].Insert();

                    // ReadAndUpdateRows also passes each row's range, so the callbacks can write
                    // back into the sheet. B:K gives 10 cells per row and M:AA gives 15, matching
                    // the value indexes each callback reads.
                    ReadAndUpdateRows(ScheduleDefinition, worksheet.Cells["B28:K1048575"], readAndUpdateGroupLocationConstraint_6_1);
                    ReadAndUpdateRows(ScheduleDefinition, worksheet.Cells["M28:AA1048575"], (s, r, v) => readAndUpdateHeadingParameters_6_1(s, r, v, rateToHeadingParamData));

                    // With exactly one geological model, that model becomes every heading's
                    // initial model. With more than one, the per-row model column is used inside
                    // readAndUpdateHeadingParameters_6_1.
                    if (ScheduleDefinition.GeologicalModels.Count == 1)
                    {
                        HeadingParameter headingParam = new HeadingParameter { Model = ScheduleDefinition.GeologicalModels[0] };
                        foreach (MineSched.Model.Development.Heading h in ScheduleDefinition.DevelopmentSetup.Design.Headings)
                        {
                            h.InitialParameters.ApplyFrom(headingParam);
            }
                    }

                    //remove the invalid/inserted columns.
                    worksheet.Cells["Z:Z"].Delete();
                    // Deleting from right to left means each deletion leaves the letters of the
                    // columns still to be deleted unchanged.
                    worksheet.Cells["W:W"].Delete();
                    worksheet.Cells["U:U"].Delete();
                    worksheet.Cells["T:T"].Delete();
                    worksheet.Cells["S:S"].Delete();
                    worksheet.Cells["F:F"].Delete();
                }//end using
            }
            else
            {
                Log(ErrorLevel.Error, MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ImportWorkbookError_InvalidWorkbook));
            }
            return;

        }


        /// <summary>
        /// Writes every development rate rule into the data range of the default DevelopmentRates
        /// sheet, one row per rule, through writeDevelopmentRates.
        /// </summary>
        internal void WriteWorksheet_ms_development_rates_7_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo ratesSheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.DevelopmentRates);
            IWorksheet ratesSheet = ratesSheetInfo.GetSheet(workbook);
            IRange sheetData = ratesSheet.Cells[ratesSheetInfo.DataRange];
                sheetData = WriteRows(schedule, schedule.DevelopmentSetup.DevelopmentRateRules, sheetData, this.writeDevelopmentRates);
        }

        /// <summary>
        /// The ten columns here are read back by readDevelopmentRate_6_1 and readMiningRate_core.
        /// The return value is true whenever WriteInactiveItems is set. Otherwise it is true only
        /// for an active rule whose location wildcard still has at least one item after inactive
        /// items are removed. Example: an active rule whose locations are all inactive returns
        /// false.
        /// </summary>
        private bool writeDevelopmentRates(ScheduleDefinition schedule, MiningRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.LocationWildcard, this.WriteInactiveItems);
            values[2] = SetDecimalValue(r.Length);
            values[3] = SetWildcardValue(r.ResourceWildcard, this.WriteInactiveItems);
            values[4] = SetStringValue(r.Parameter);
            values[5] = SetStringValue(r.Value);
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.DateOrEventLag);
            values[8] = SetDecimalValue(r.UserOrder);
            values[9] = SetStringValue(r.Comments);
            return WriteInactiveItems || (r.Active && FilterHelper.ExcludeInactiveItems(r.LocationWildcard).Any());
        }

        /// <summary>
        /// Accepts a sheet equal to 6.1.0 or any major version above 6. The version is stored in
        /// the developmentRatesSheetVersion field for later use. Existing rules are cleared, so the
        /// sheet replaces them.
        /// </summary>
        internal void ReadWorksheet_ms_development_rates_7_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo ratesSheetInfo = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.DevelopmentRates);
            IWorksheet ratesSheet = ratesSheetInfo.GetSheet(workbook);
            developmentRatesSheetVersion = GetVersion(ratesSheet);
            if (developmentRatesSheetVersion.Equals(6, 1, 0) || developmentRatesSheetVersion.Major > 6)
            {
                using (schedule.DevelopmentSetup.DevelopmentRateRules.UpdateBlock(true))
                {
                    // Events from DevelopmentRateRule are switched off during the clear and the
                    // bulk read inside the update block, and are switched back on before the block
                    // ends.
                    DevelopmentRateRule.RaiseEventsFlag = false;
                    schedule.DevelopmentSetup.DevelopmentRateRules.Clear();
                    ReadRows(schedule, ratesSheet.Cells[ratesSheetInfo.DataRange], readDevelopmentRate_6_1);
                    DevelopmentRateRule.RaiseEventsFlag = true;
                }
            }
            else
            {
                Log(ErrorLevel.Error, "Development rates sheet is the incorrect version.");
            }
            return;
        }

        /// <summary>
        /// A row counts only when its location column (values[1]) is not empty. The parameter in
        /// values[4] is checked through GetDevelopmentRateRuleParameter before the rule is built.
        /// </summary>
        private bool readDevelopmentRate_6_1(ScheduleDefinition schedule, object[] values)
        {
            bool readInRate = false;
            if (GetStringValue(values[1]) != "")
            {
                string param = GetDevelopmentRateRuleParameter(values[4]);
                readDevelopmentRate(schedule, param, values);
                readInRate = true;
            }
            return readInRate;
        }

        private void readDevelopmentRate(ScheduleDefinition schedule, string parameter, object[] values)
        {
            DevelopmentRateRule dr = new DevelopmentRateRule();

            // readMiningRate_core fills the fields shared by all mining rate rules. Only Length is
            // specific to development rules.
            readMiningRate_core(dr, schedule, parameter, values);

            // Mandatory value
            dr.Length = GetDecimalValue(values[2], 0m);

            // Add to parent collection
            schedule.DevelopmentSetup.DevelopmentRateRules.Add(dr);
        }

        /// <summary>
        /// Checks the parameter against those flagged as mining-rate parameters and chooses the
        /// development-specific resource strings for unsupported-parameter and invalid-argument
        /// messages.
        /// </summary>
        private string GetDevelopmentRateRuleParameter(object value)
        {
            return GetMiningRateRuleParameter(value, Parameters.ParametersManager.ParameterFlag.MiningRate,
                () => Properties.Resources.UnsupportedDevelopmentRateParameterError_Format,
                () => Properties.Resources.InvalidDevelopmentPropertyArgError_Format);
        }

        /// <summary>
        /// Reads one row of the B:K block. Rows where every cell is empty are skipped. Only offsets
        /// 0, 1, 4, 5, 7, 8 and 9 are read. Offsets 2 and 3 are overwritten with the new rule's
        /// Locations and Materials text. Offsets 4 and 6 are linked by a CopyRange that carries
        /// values, formulas, number formats and formats, so the sheet matches the column layout
        /// used by the later model.
        /// </summary>
        private bool readAndUpdateGroupLocationConstraint_6_1(ScheduleDefinition schedule, IRange valuesRange,
           object[] values)
        {
            bool read = false;
            if (!IsRowEmpty(values))
            {
                GroupLocationConstraintRule rule = new GroupLocationConstraintRule();

                rule.Active = GetBooleanValue(values[0], defaultValue: true);
                rule.Headings = FilterHelper.WildcardToFilter(GetStringValue(values[1]),
                        FilterHelper.EmptyWildcardBehaviour.EmptyFilter, schedule.DevelopmentSetup.Design.HeadingsLookup, true);
                // The value stays null when the cell gives no number, unlike Delay below, which
                // falls back to 0.
                rule.Value = GetNullableDecimalValue(values[4]);
                rule.Unit = GetStringValue(values[5]);
                rule.DateOrEvent = GetDateOrEventValue(values[7]);

                rule.Delay = GetDecimalValue(values[8], 0);
                rule.Comments = GetStringValue(values[9]);

                valuesRange[0, 2].Value = rule.Locations.ToString(); // Locations column
                valuesRange[0, 3].Value = rule.Materials.ToString(); //Material column

                valuesRange[0,4].CopyRange(valuesRange[0,6],
                    PasteOperation.None,
                    false,
                    false,
                    PasteType.Values,
                    PasteType.Formula,
                    PasteType.NumberFormat,
                    PasteType.Formats);

                schedule.GroupLocationConstraints.Add(rule);
                read = true;
            }
            return read;
        }

        /// <summary>
        /// Turns one row of the older heading-parameter block into a development rate rule. A row
        /// counts only when its location text is not empty. The maximum rate is the single round
        /// quantity times the metres-per-round (MPR) cell. Example: 4.5 and 2 give MAX_RATE with a
        /// value of 9 after ToDecimal(3). If either cell is blank, Parameter and Value are both
        /// empty. The row is then rewritten in the newer layout, and the round data is kept in
        /// rateToHeadingParamData for the caller.
        /// </summary>
        private bool readAndUpdateHeadingParameters_6_1(ScheduleDefinition schedule, IRange valuesRange, object[] values, Dictionary<MiningRateRule, HeadingParameterData> rateToHeadingParamData)
        {
            bool read = false;
            string locs = GetStringValue(values[1]);

            if (locs != "")
            {
                var rule = new DevelopmentRateRule();

                rule.Active = GetBooleanValue(values[0], defaultValue: true);
                rule.LocationWildcard = FilterHelper.WildcardToFilter(locs, FilterHelper.EmptyWildcardBehaviour.EmptyFilter, schedule.DevelopmentSetup.Design.HeadingsLookup, true);
                rule.Length = 0; // Mandatory value
                var ss = GetNullableDecimalValue(values[6]); // Single Round Quantity
                var sunit = GetStringValue(values[7]);// SingleRoundUnit
                var mpr = GetNullableDecimalValue(values[8]);// MPR

                if (ss == null || mpr == null)
                {
                    rule.Parameter = "";
                    rule.Value = "";
                }
                else
                {
                    rule.Parameter = "MAX_RATE";
                    // Multiplication is done in double and turned back into a decimal only when
                    // the result is formatted.
                    var tempVal = (double)ss * (double)mpr;
                    rule.Value = tempVal.ToDecimal(3).ToString();
                }

                rule.Priority = GetDecimalValue(values[9], MiningRateRule.DEFAULT_PRIORITY);
                rule.ResourceWildcard = FilterHelper.WildcardToFilter(
                    GetStringValue(values[10]),
                    FilterHelper.EmptyWildcardBehaviour.EmptyFilter,
                    schedule.MiningResourcesLookup, true);

                rule.DateOrEvent = GetDateOrEventValue(values[11]);
                rule.Delay = GetDecimalValue(values[12], 0);

                var model_name = GetStringValue(values[13]); 
                // The per-row model applies only when the schedule has more than one geological
                // model and haveProduction is false. The single-model case is handled by the
                // caller after all rows are read.
                if (!this.haveProduction && ! string.IsNullOrEmpty(model_name) && schedule.GeologicalModels.Count > 1)
                {
                    // Model names are compared with Scenario.NameEqualityComparer. If no model
                    // matches, no heading is changed.
                    var models = schedule.GeologicalModels.FirstOrDefault(m => Scenario.NameEqualityComparer.Equals(m.Name, model_name));
                    if (models != null)
                    {
                        var headingParam = new HeadingParameter { Model = models };
                        foreach (var h in schedule.DevelopmentSetup.Design.HeadingsLookup.Filter(rule.LocationWildcard))
                        {
                            h.InitialParameters.ApplyFrom(headingParam);    
                        }
                    }
                }

                rule.Comments = GetStringValue(values[14]); 

                // These write-backs give the row the length, parameter and value columns of the
                // newer layout. Offsets 10 and 3 are linked by a CopyRange that carries values,
                // formulas and formats.
                valuesRange[0, 2].Value = rule.Length; // Mandatory value
                valuesRange[0, 10].CopyRange(valuesRange[0, 3],
                    PasteOperation.None,
                    false,
                    false,
                    PasteType.Values,
                    PasteType.Formula,
                    PasteType.NumberFormat,
                    PasteType.Formats);
                valuesRange[0, 4].Value = rule.Parameter;
                valuesRange[0, 5].Value = rule.Value;
                // The indexer overwrites any entry already stored for the same rule object.
                rateToHeadingParamData[rule] = new HeadingParameterData() { Resources = rule.ResourceWildcard, SingleRoundQuantity = ss, SingleRoundUnit = sunit };

                schedule.DevelopmentSetup.DevelopmentRateRules.Add(rule);
                read = true;
            }
            return read;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the second test reads as major above 6, or
        /// major 6 with minor 1. So 6.1 and 7.0 go to the 6.1 reader, 6.0 is rejected, and 5.0 has
        /// its own branch.
        /// </summary>
        public void ReadWorksheet_ms_location(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            Progress.SubTask = MineSched.Util.Localization.Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_location");
            WorkbookVersion sheetVersion = GetVersion(worksheet);

            if (sheetVersion.Equals(5, 0, 0))
            {
                ReadWorksheet_ms_location_5_0(schedule, worksheet);
            }
            else if (sheetVersion.Major > 6 || sheetVersion.Major == 6 && sheetVersion.Minor == 1)
            {
                // The 6.1 reader is given the whole workbook, not this sheet, and finds its sheet
                // on its own.
                ReadWorksheet_ms_location_6_1(schedule, worksheet.Workbook);
            }
            else
            {
                Log(ErrorLevel.Error, "Location sheet is the incorrect version.");
            }
            return;
        }

        private void ReadWorksheet_ms_location_5_0(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            List<LocationDefinition> locationsReadIn = new List<LocationDefinition>();
            // One list is created for each read and captured by the lambda, so every row callback
            // in this read receives the same list.
            ReadRows(schedule, worksheet.Cells["B24:BP1048575"], (s, v) => ReadLocation_5_0(s, v, locationsReadIn));
        }

    }
}
