/*
 * Reads and writes the production-related worksheets of a schedule workbook in two layouts: the
 * older single ms_production sheet at version 4.2, with fixed column blocks starting at row 30,
 * and the newer per-category sheets at versions 6.0 or 6.1, found through WorkbookInfo's default
 * sheet info. Each reader checks the sheet version, clears the matching schedule collection, then
 * hands the sheet's data range and a row parser to ReadRows. Each writer hands a collection and a
 * row formatter to WriteRows; the range one WriteRows call returns is passed to the next, so
 * several collections share one column block in sequence. The WriteConstraint overloads fill a row
 * array with keyword tokens for one kind of constraint.
 */
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.DynamicProperties;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

using SpreadsheetGear;
using System;
using System.Diagnostics;
using System.Linq;
using MineSched.Logic.Spreadsheet;
using static MineSched.Model.AdvancedSettings;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Writes a block attribute comparison as the row [negation, operator, "BLOCK", attribute
        /// name, value]. Only "&lt;", "=" and "&gt;" are ever written. Inclusive and not-equal
        /// operators become a NOT of the opposite test: GreaterOrEqual becomes NOT &lt;,
        /// LessOrEqual becomes NOT &gt;, and NotEqual becomes NOT =. For the three plain operators,
        /// values[0] is not assigned here, so it keeps whatever the caller's array already held.
        /// </summary>
        private void WriteConstraint(BlockConstraint c, object[] values)
        {
            switch (c.Operator)
            {
                case BlockConstraint.Operators.Less:
                    values[1] = SetStringValue("<"); break;
                case BlockConstraint.Operators.Equal:
                    values[1] = SetStringValue("="); break;
                case BlockConstraint.Operators.Greater:
                    values[1] = SetStringValue(">"); break;
                case BlockConstraint.Operators.GreaterOrEqual:
                    values[0] = "NOT";
                    values[1] = SetStringValue("<"); break;
                case BlockConstraint.Operators.LessOrEqual:
                    values[0] = "NOT";
                    values[1] = SetStringValue(">"); break;
                case BlockConstraint.Operators.NotEqual:
                    values[0] = "NOT";
                    values[1] = SetStringValue("="); break;
                default:
                    // Any operator value outside the six cases throws, and the message includes
                    // the constraint's ToString text.
                    throw new InvalidOperationException("Unknown operator " + c);
            }
            values[2] = SetStringValue("BLOCK");
            values[3] = SetStringValue(c.AttributeName);
            values[4] = SetStringValue(c.Value);
        }

        /// <summary>
        /// Writes a plane constraint as "ABOVE PLANE" followed by the four coefficients A, B, C and
        /// D in columns 3 to 6. Column 0 holds "NOT" when Above is false and an empty string when
        /// it is true.
        /// </summary>
        private void WriteConstraint(PlaneConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = "ABOVE";
            values[2] = "PLANE";
            values[3] = SetDecimalValue(c.A);
            values[4] = SetDecimalValue(c.B);
            values[5] = SetDecimalValue(c.C);
            values[6] = SetDecimalValue(c.D);
        }

        /// <summary>
        /// Same negation and ABOVE prefix as the plane row, but a grid is identified only by the
        /// file name in column 3.
        /// </summary>
        private void WriteConstraint(GridConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = SetStringValue("ABOVE");
            values[2] = SetStringValue("GRID");
            values[3] = SetFilenameValue(c.Filename);
        }

        /// <summary>
        /// The X, Y and Z plane rows share one layout: negation, "ABOVE", the plane keyword, and a
        /// single coordinate in column 3.
        /// </summary>
        private void WriteConstraint(XPlaneConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = "ABOVE";
            values[2] = "X PLANE";
            values[3] = SetDecimalValue(c.Value);
        }

        private void WriteConstraint(YPlaneConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = "ABOVE";
            values[2] = "Y PLANE";
            values[3] = SetDecimalValue(c.Value);
        }

        private void WriteConstraint(ZPlaneConstraint c, object[] values)
        {
            values[0] = SetStringValue(c.Above ? "" : "NOT");
            values[1] = "ABOVE";
            values[2] = "Z PLANE";
            values[3] = SetDecimalValue(c.Value);
        }
   
        /// <summary>
        /// Only a sheet stamped exactly 4.2.0 with a blank suffix is read. Any other version is
        /// logged as an error, nothing is imported and no exception is thrown.
        /// </summary>
        private void ReadWorksheet_ms_production(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // Shows the sheet name as the progress subtask while it is being imported.
            Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, new object[] { "ms_production" });
            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(4, 2, 0, ' '))
                ReadWorksheet_ms_production_4_2(schedule, worksheet);
            else
                Log(ErrorLevel.Error, "Production sheet is the incorrect version.");
        }

        /// <summary>
        /// The 4.2 stamp is written before the data so that a later read of this sheet passes the
        /// exact version check in ReadWorksheet_ms_production.
        /// </summary>
        private void WriteWorksheet_ms_production(ScheduleDefinition schedule, IWorksheet worksheet, String stockpileBalancesCSV)
        {
            SetVersion(worksheet, new WorkbookVersion(4, 2, 0, ' '));
            WriteWorksheet_ms_production_4_2(schedule, worksheet, stockpileBalancesCSV);
        }

        /// <summary>
        /// Each block spans one column range from row 30 down to row 1048575. Material movement is
        /// read first and production rates second, although rates come first on the sheet. Unlike
        /// the 6.x readers, nothing in the schedule is cleared here before the rows are read.
        /// </summary>
        private void ReadWorksheet_ms_production_4_2(ScheduleDefinition schedule, IWorksheet worksheet)
        {
            ReadRows(schedule, worksheet.Cells["L30:T1048575"], readMaterialMovement);
            ReadRows(schedule, worksheet.Cells["B30:J1048575"], readProductionRate_4_2);
            ReadRows(schedule, worksheet.Cells["V30:AB1048575"], readProductionProperties);
            ReadRows(schedule, worksheet.Cells["AD30:AE1048575"], readSpatialRelationships);
            ReadRows(schedule, worksheet.Cells["AG30:AH1048575"], readPolygonPrecedences);
        }

        /// <summary>
        /// The version goes into the productionRatesSheetVersion field rather than a local, so it
        /// outlives this call. The sheet is accepted at exactly 6.1.0 or at any major version above
        /// 6: 7.0 is read, while 6.0 is logged as an error. The rules are cleared before reading,
        /// so the sheet replaces the existing rules instead of merging with them.
        /// </summary>
        internal void ReadWorksheet_ms_production_rates_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo mrRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProductionRates);

            IWorksheet worksheet = mrRulesBlockInfo.GetSheet(workbook);
            productionRatesSheetVersion = GetVersion(worksheet);
            if (productionRatesSheetVersion.Equals(6, 1, 0, ' ') || productionRatesSheetVersion.Major > 6)
            {
                schedule.ProductionRateRules.Clear();
                ReadRows(schedule, worksheet.Cells[mrRulesBlockInfo.DataRange], readProductionRate_6_1);
            }
            else
            {
                Log(ErrorLevel.Error, "Production rates sheet is the incorrect version.");
            }
        }

        /// <summary>
        /// Process rate rules belong to each process, so every process's RateRules is cleared
        /// before the shared sheet is parsed. The version gate is the same as for production rates.
        /// </summary>
        internal void ReadWorksheet_ms_process_rates_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo prRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProcessRates);

            IWorksheet worksheet = prRulesBlockInfo.GetSheet(workbook);
            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(6, 1, 0, ' ') || version.Major > 6)
            {
                foreach (ProcessDefinition process in schedule.Processes)
                    process.RateRules.Clear();

                ReadRows(schedule, worksheet.Cells[prRulesBlockInfo.DataRange], readProcessRate_6_1);
            }
            else
            {
                Log(ErrorLevel.Error, "Process rates sheet is the incorrect version.");
            }
        }

        internal void ReadWorksheet_ms_material_movement_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo mmRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.MaterialMovement);

            IWorksheet worksheet = mmRulesBlockInfo.GetSheet(workbook);
            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(6, 1, 0, ' ') || version.Major > 6)
            {
                schedule.MaterialMovementRules.Clear();

                ReadRows(schedule, worksheet.Cells[mmRulesBlockInfo.DataRange], readMaterialMovement_6_1);
            }
            else
            {
                Log(ErrorLevel.Error, "Material movement sheet is the incorrect version.");
            }
        }
      
        /// <summary>
        /// Only an exact 6.0.0 version is read. Any other version is skipped silently, with no log,
        /// and the existing spatial relationships are kept.
        /// </summary>
        internal void ReadWorksheet_ms_spatial_relationships_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo srRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.SpatialRelationships);

            IWorksheet worksheet = srRulesBlockInfo.GetSheet(workbook);
            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(6, 0, 0, ' '))
            {
                schedule.SpatialRelationships.Clear();
                ReadRows(schedule, worksheet.Cells[srRulesBlockInfo.DataRange], readSpatialRelationships);
            }
        }

        /// <summary>
        /// Same exact 6.0.0 gate as spatial relationships: on a mismatch, nothing is logged and the
        /// current production properties stay as they are.
        /// </summary>
        internal void ReadWorksheet_ms_production_parameters_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo ppRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProductionParameters);

            IWorksheet worksheet = ppRulesBlockInfo.GetSheet(workbook);
            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(6, 0, 0, ' '))
            {
                schedule.ProductionProperties.Clear();
                ReadRows(schedule, worksheet.Cells[ppRulesBlockInfo.DataRange], readProductionProperties);
            }
        }

        /// <summary>
        /// No version is stamped here. Rows go into the category's default data range using the
        /// same formatter that the 4.2 property block uses.
        /// </summary>
        internal void WriteWorksheet_ms_production_parameters_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo ppRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProductionParameters);

            IWorksheet worksheet = ppRulesBlockInfo.GetSheet(workbook);
            WriteRows(schedule,
                      schedule.ProductionProperties,
                      worksheet.Cells[ppRulesBlockInfo.DataRange],
                      WriteProductionPropertyRule);
        }

        internal void WriteWorksheet_ms_spatial_relationships_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo srRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.SpatialRelationships);

            IWorksheet worksheet = srRulesBlockInfo.GetSheet(workbook);
            WriteRows(schedule,
                      schedule.SpatialRelationships,
                      worksheet.Cells[srRulesBlockInfo.DataRange],
                      writeSpatialRelationships);
        }

        internal void ReadWorksheet_ms_polygon_precedences_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo psRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.PolygonPrecedences);

            IWorksheet worksheet = psRulesBlockInfo.GetSheet(workbook);

            WorkbookVersion version = GetVersion(worksheet);
            if (version.Equals(6, 0, 0, ' '))
            {
                schedule.PolygonPrecedences.Clear();
                ReadRows(schedule, worksheet.Cells[psRulesBlockInfo.DataRange], readPolygonPrecedences);
            }
        }

        internal void WriteWorksheet_ms_polygon_precedences_6_0(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo psRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.PolygonPrecedences);

            IWorksheet worksheet = psRulesBlockInfo.GetSheet(workbook);
            WriteRows(schedule,
                      schedule.PolygonPrecedences,
                      worksheet.Cells[psRulesBlockInfo.DataRange], 
                      writePolygonPrecedences);
        }

        internal void WriteWorksheet_ms_material_movement_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo mmRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.MaterialMovement);

            IWorksheet worksheet = mmRulesBlockInfo.GetSheet(workbook);
            WriteRows(schedule,
                      schedule.MaterialMovementRules,
                      worksheet.Cells[mmRulesBlockInfo.DataRange],
                      writeMaterialMovement_6_1);
        }

        internal void WriteWorksheet_ms_production_rates_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo mrRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProductionRates);

            IWorksheet worksheet = mrRulesBlockInfo.GetSheet(workbook);
            IRange newLocation = worksheet.Cells[mrRulesBlockInfo.DataRange];
            newLocation = WriteRows(schedule,
                                    schedule.ProductionRateRules,
                                    newLocation,
                                    writeProductionRates_6_1);
        }

        /// <summary>
        /// Stamps version 6.1 and then writes every process's rules one after another in the same
        /// range. The lambda captures the loop's process, so each row carries the name of its
        /// owning process. In C# 5 and later, every foreach iteration gets its own process
        /// variable.
        /// </summary>
        internal void WriteWorksheet_ms_process_rates_6_1(ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo prRulesBlockInfo = WorkbookInfo.GetDefaultSheetInfo(Category.ProcessRates);

            IWorksheet worksheet = prRulesBlockInfo.GetSheet(workbook);
            SetVersion(worksheet, new WorkbookVersion(6, 1, 0, ' '));
            IRange newLocation = worksheet.Cells[prRulesBlockInfo.DataRange];

            foreach (ProcessDefinition process in schedule.Processes)

                newLocation = WriteRows(schedule, 
                                        process.RateRules, 
                                        newLocation,
                                        (ScheduleDefinition s, ProcessRateRule r, object[] v) =>
                                        { return WriteProcessRates61(process, r, v); });
        }

        /// <summary>
        /// Writes the legacy single-sheet layout in fixed column blocks: rates in B to J, material
        /// movement in L to T, production properties in V to AB, spatial relationships in AD to AE,
        /// and polygon precedences in AG to AH. The order within a block matters, because each
        /// WriteRows call continues at the range the previous call returned.
        /// </summary>
        private void WriteWorksheet_ms_production_4_2(ScheduleDefinition schedule, IWorksheet worksheet, String stockpileBalancesCSV)
        {
            var productionRateRange = worksheet.Cells["B30:J1048575"];
            var productionPropertyRange = worksheet.Cells["V30:AB1048575"];

            var locationRuleRange = worksheet.Cells["L30:T1048575"];        

            // The rate block receives all process rate rules first, grouped by process, and then
            // the schedule's production rate rules below them.
            foreach (ProcessDefinition process in schedule.Processes)
                productionRateRange = WriteRows(schedule, 
                                                process.RateRules,
                                                productionRateRange,
                                                (ScheduleDefinition s, ProcessRateRule r, object[] v) =>
                                                { return WriteProcessRates60(process, r, v); });
            
            productionRateRange = WriteRows(schedule, schedule.ProductionRateRules, productionRateRange, writeProductionRates_4_2);

            locationRuleRange = WriteRows(schedule, schedule.MaterialMovementRules, locationRuleRange, writeMaterialMovement);

            // Start balances go to a separate sheet, which is fetched by name or created. Only the
            // balance rules for each stockpile go into the property block.
            IWorksheet stockpileStartBalancesSheet = WorkbookHelper.GetOrAdd(_Workbook.Worksheets, "ms_stockpile_start_balances");
            WriteStockpileBalances(schedule, stockpileStartBalancesSheet);

            // The property block is filled in this order: stockpile balance rules, location
            // starting positions, location group ranges, precedence properties, production
            // properties, heading initial parameters, heading parameters and location user
            // parameters.
            productionPropertyRange = WriteRows(schedule,
                                                schedule.Stockpiles,
                                                productionPropertyRange,
                                                (def, s, values) => { return writeStockpileBalanceRules(def, s, values, stockpileBalancesCSV); });

            productionPropertyRange = WriteRows(schedule, schedule.Locations, productionPropertyRange, writeLocationStartingPositions);

            productionPropertyRange = WriteRows(schedule, schedule.Locations, productionPropertyRange, writeLocationGroupRanges);

            productionPropertyRange = WriteRows(schedule, schedule.PrecedenceProperties, productionPropertyRange, WriteProductionPropertyRule);

            // Keeps a production property rule when its property is not a user-defined parameter,
            // or when it is one whose type is not Formula. The cast assumes every value in
            // UserDefinedParametersLookup is a UserDefinedParameterDefinition.
            productionPropertyRange = WriteRows(schedule,
                                                schedule.ProductionProperties.Where(r => !schedule.UserDefinedParametersLookup.ContainsKey(r.Property) || ((UserDefinedParameterDefinition)schedule.UserDefinedParametersLookup[r.Property]).Type != UserDefinedParameterType.Formula).ToList(), 
                                               productionPropertyRange, WriteProductionPropertyRule);


            // Turns each heading's numeric stored user parameters that have a non-empty value into
            // a property rule scoped to that heading. Parameters with a null or empty value, and
            // those that are not numeric, are left out.
            foreach (HeadingParameter p in schedule.DevelopmentSetup.Design.InitialParameters)
            {
                var userParameters = p.StoredUserParameters.Where(up => p[up] != null && !string.IsNullOrEmpty(p[up].ToString()) && up.Type == UserDefinedParameterType.Numeric);
                productionPropertyRange = WriteRows(schedule, userParameters.Select(up => new ProductionPropertyRule()
                                                                                          {
                                                                                              LocationsWildcard = new SpecificItemFilter(p.Heading),
                                                                                              Property = up.Code, 
                                                                                              Value = p[up].ToString()
                                                                                          }), productionPropertyRange, WriteProductionPropertyRule);
            }

            // Same conversion as for initial parameters, but each rule is timed by the distance
            // along the heading. A LengthAlong of 25 gives the event text "LENGTH=25".
            foreach (HeadingParameter p in schedule.DevelopmentSetup.Design.Parameters)
            {
                var userParameters = p.StoredUserParameters.Where(up => p[up] != null && !string.IsNullOrEmpty(p[up].ToString()) && up.Type == UserDefinedParameterType.Numeric);
                productionPropertyRange = WriteRows(schedule, userParameters.Select(up =>
                {
                    var rule = new ProductionPropertyRule();
                    rule.LocationsWildcard = new SpecificItemFilter(p.Heading);
                    rule.Property = up.Code;
                    rule.Value = p[up].ToString();
                    rule.DateOrEvent = EventList.Parse("LENGTH=" + p.LengthAlong);

                    return rule;
                }), productionPropertyRange, WriteProductionPropertyRule);
            }

            // Only a discard target for TryParse in the location filter below; its value is never
            // read.
            decimal number;
            foreach (LocationDefinition l in schedule.Locations)            
            {
                // Location parameters must also parse as a decimal under the current culture. For
                // example, "12.5" is written, while "abc" is dropped even though the parameter is
                // typed Numeric.
                var userParameters = l.UserParameters.StoredUserParameters.Where(up => l.UserParameters[up] != null && decimal.TryParse(l.UserParameters[up].ToString(), out number) && !string.IsNullOrEmpty(l.UserParameters[up].ToString()) && up.Type == UserDefinedParameterType.Numeric);
                productionPropertyRange = WriteRows(schedule, userParameters.Select(up => new ProductionPropertyRule()
                                                                                          {
                                                                                              LocationsWildcard = new SpecificItemFilter(l),
                                                                                              Property = up.Code,
                                                                                              Value = l.UserParameters[up].ToString()
                                                                                          }), productionPropertyRange, WriteProductionPropertyRule);
            }
            
            // These two blocks start at their own fixed ranges. The ranges returned here are not
            // needed, because nothing else is written below them.
            WriteRows(schedule, schedule.SpatialRelationships, worksheet.Cells["AD30:AE1048575"], writeSpatialRelationships);
            WriteRows(schedule, schedule.PolygonPrecedences, worksheet.Cells["AG30:AH1048575"], writePolygonPrecedences);
        }

        /// <summary>
        /// Fills one 4.2 rate row for a process. Column 2 holds the process resource name, column 3
        /// the literal PROCESS_RATE, and column 5 a fixed 100. Every rule yields a row and returns
        /// true.
        /// </summary>
        private bool WriteProcessRates60(ProcessDefinition process, ProcessRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(process.Name);
            values[2] = SetStringValue(MiningResourceHelper.CreateProcessResourceName(process));
            values[3] = SetStringValue("PROCESS_RATE");
            values[4] = SetDecimalValue(r.Rate);
            values[5] = 100;
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.Delay);
            values[8] = SetStringValue(r.Comments);

            return true;
        }

        /// <summary>
        /// The 6.1 row drops the resource name, the PROCESS_RATE keyword and the fixed 100 of the
        /// 4.2 layout. It writes rate units and the materials wildcard text instead, so every later
        /// column moves.
        /// </summary>
        private bool WriteProcessRates61(ProcessDefinition process, ProcessRateRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetStringValue(process.Name);
            values[2] = SetDecimalValue(r.Rate);
            values[3] = SetStringValue(r.RateUnits);
            values[4] = SetStringValue(r.MaterialsWildcard.ToString());
            values[5] = SetDateOrEventValue(r.DateOrEvent);
            values[6] = SetDecimalValue(r.Delay);
            values[7] = SetStringValue(r.Comments);

            return true;
        }
    }
}
