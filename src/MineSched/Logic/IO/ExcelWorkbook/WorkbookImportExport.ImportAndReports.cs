/*
 * Reads the worksheets of a simulation workbook into the schedule definition held by a scenario
 * view, and writes a schedule definition back out to those worksheets. A constructor either opens
 * a file into a new workbook set or wraps a workbook set the caller already has. Import and
 * Import61Dev run the sheet readers in a fixed order under the spreadsheet lock, then turn the MS
 * Project choices gathered in three private collections into output elements. Readers walk blocks
 * of cells through ReadColumns, ReadRows and ReadAndUpdateRows callbacks; writers go through
 * WriteColumns and WriteRows, which pass each value through StringToCellValue. Custom reports use
 * a stacked block layout that ReadReport_4_1 and WriteReport_4_1 mirror.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SG = SpreadsheetGear;
using MineSched.Util;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.Model.Results;
using MineSched.Logic.Scheduling;
using MineSched.Logic.Spreadsheet;
using MineSched.Results;
using MineSched.Maths;
using System.Globalization;
using System.Linq;
using System.Collections;
using MineSched.Util.MineSchedTasks;
using MineSched.Logic.Outputs;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    ///
    /// Reads data in a simulation workbook into a schedule definition and writes data from a 
    /// schedule definition into a simulation workbook 
    /// 
    /// </summary>
    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Material classes that ImportMSProjectQualityOutputOptions combines into one OR filter;
        /// while this list is empty, no quality output elements are produced at all.
        /// </summary>
        private IList<MaterialClassDefinition> _MSProjectEnabledMaterialClasses = new List<MaterialClassDefinition>();
        /// <summary>
        /// Maps each enabled quality to the MS Project optional field it is written to; each key
        /// becomes one output element.
        /// </summary>
        private IDictionary<MaterialQualityDefinition, string> _MSProjectEnabledQualities = new Dictionary<MaterialQualityDefinition, string>();
        /// <summary>
        /// Maps each enabled user calculation to a pair of material class wildcard (Key) and MS
        /// Project optional field (Value).
        /// </summary>
        private IDictionary<UserCalculationDefinition, KeyValuePair<string, string>> _MSProjectEnabledUserCalcs = new Dictionary<UserCalculationDefinition, KeyValuePair<string, string>>();

        #region Constructor and Destructor

        /// <summary>
        /// Opens the workbook file into a fresh workbook set and marks it as temporary. The
        /// schedule's working directory becomes the folder that holds the file.
        /// </summary>
        public WorkbookImportExport(IScheduleImportExportProvider scenarioView, string filename, IProgressFeedback progress, PrepareParametersOptions options = null)
        {
            this.options = (options == null) ? PrepareParametersOptions.Default : options;
            temporaryWorkbook = true;
            _Progress = progress;
            _TargetWorkingDirectory = System.IO.Path.GetDirectoryName(filename);
            _WorkbookSet = SG::Factory.GetWorkbookSet();
            // Turns off background calculation so that formulas are recalculated on the calling
            // thread rather than on a background thread.
            _WorkbookSet.BackgroundCalculation = false;
            _Workbook = _WorkbookSet.Workbooks.Open(filename);
            _ScenarioView = scenarioView;
            // ScheduleDefinition reads through _ScenarioView, so this call and the next line must
            // stay after the scenario view is assigned.
            SchedulingHelper.SetWorkbookFromMaster(ScheduleDefinition);
            ScheduleDefinition.WorkingDirectory = (DirectoryReference)_TargetWorkingDirectory;
        }

        /// <summary>
        /// Wraps a workbook and workbook set supplied by the caller, so temporaryWorkbook is false.
        /// Unlike the file constructor, this leaves the schedule's workbook and working directory
        /// untouched.
        /// </summary>
        public WorkbookImportExport(IScheduleImportExportProvider scenarioView, IProgressFeedback progress, SG::IWorkbookSet workbookSet, SG::IWorkbook workbook, string newWorkingDir, PrepareParametersOptions options = null)
        {
            // A null options value falls back to the defaults here. The file-based constructor
            // does the same.
            this.options = (options == null) ? PrepareParametersOptions.Default : options;
            temporaryWorkbook = false;

            this._Progress = progress;
            this._TargetWorkingDirectory = newWorkingDir;
            this._WorkbookSet = workbookSet;
            this._Workbook = workbook;
            this._ScenarioView = scenarioView;
        }

        /// <summary>
        /// Takes the working directory from the scenario view, so scenarioView must not be null; it
        /// is used before the chained constructor runs.
        /// </summary>
        public WorkbookImportExport(IScheduleImportExportProvider scenarioView, IProgressFeedback progress, SG::IWorkbookSet workbookSet, SG::IWorkbook workbook, PrepareParametersOptions options = null)
            : this(scenarioView, progress, workbookSet, workbook, (string)scenarioView.WorkingDirectory, options)
        {

        }

        internal IProgressFeedback Progress { get { return _Progress; } }

        /// <summary>
        /// Inverts the IgnoreInactiveItems option; the report writer uses it to decide whether
        /// inactive reports are written.
        /// </summary>
        internal bool WriteInactiveItems { get { return !options.IgnoreInactiveItems; } }

        #endregion Constructor and Destructor

        /// <summary>
        /// These properties forward to the scenario view on every call, so they always reflect its
        /// current state rather than a copy.
        /// </summary>
        public ScheduleDefinition ScheduleDefinition { get { return _ScenarioView.ScheduleDefinition; } }
        public DefaultSettings DefaultSettings { get { return _ScenarioView.DefaultSettings; } }
        public MSProjectOutputSettings MSProjectSettings { get { return _ScenarioView.MSProjectSettings; } }
        public DirectoryReference WorkingDirectory { get { return _ScenarioView.WorkingDirectory; } }
        /// <summary>
        /// Each sheet reader writes into the shared ScheduleDefinition. Report filters resolve
        /// names against the schedule's location, material class and resource lookups, so ms_report
        /// is read after ms_location and ms_resource. The logger is held in _importLogger so that
        /// Log calls made during the import reach it.
        /// </summary>
        public void Import(bool copyWorkbook, ImportLogger importLogger)
        {
            try
            {
                using (SpreadsheetLock.Lock(_WorkbookSet))
                {
                    _importLogger = importLogger;
                    // The workbook is loaded as a scenario older than 8.0: its production rates keep the priority column (readMiningRate_core).
                    ScheduleDefinition.Scenario.LoadedScenarioVersion = ScenarioVersion.V60;
                    ReadWorksheet_ms_time(ScheduleDefinition, DefaultSettings, _Workbook.Worksheets["ms_time"]);
                    ReadWorksheet_ms_blkmdl(ScheduleDefinition, _Workbook.Worksheets["ms_blkmdl"]);
                    ReadWorksheet_ms_location(ScheduleDefinition, _Workbook.Worksheets["ms_location"]);
                    ReadWorksheet_ms_resource(ScheduleDefinition, _Workbook.Worksheets["ms_resource"]);
                    ReadWorksheet_ms_calc(ScheduleDefinition, _Workbook.Worksheets["ms_calc"]);
                    ReadWorksheet_ms_production(ScheduleDefinition, _Workbook.Worksheets["ms_production"]);
                    ReadWorksheet_ms_target(ScheduleDefinition, _Workbook.Worksheets["ms_target"]);
                    ReadWorksheet_ms_report(ScheduleDefinition, _Workbook.Worksheets["ms_report"]);
                    ReadWorksheet_ms_activity(ScheduleDefinition, _Workbook.Worksheets["ms_activity"]);
                    ReadWorksheet_ms_animation(ScheduleDefinition, _Workbook.Worksheets["ms_animation"]);
                    ReadWorksheet_ms_cutoff(ScheduleDefinition, _Workbook.Worksheets["ms_cutoff"]);
                    ReadWorksheet_ms_development(ScheduleDefinition, _Workbook.Worksheets["ms_development"]);
                    // Runs only after every sheet has been read, so the three MS Project
                    // collections are complete when they are turned into output elements.
                    ImportMSProjectQualityOutputOptions();

                    LayoutDiagram(ScheduleDefinition);

                    // When requested, the imported sheets are also copied into the schedule's own
                    // workbook.
                    if (copyWorkbook)
                    {
                        WorkbookConverter.CopyV51toV60(_Workbook, ScheduleDefinition.Workbook);
                    }

                    _importLogger = null;
                }
            }
            catch (ImportException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Imports the development-era layout. haveProduction is stored in a field so the sheet
        /// readers can consult it, and it is set before the lock is taken.
        /// </summary>
        public void Import61Dev(bool haveProduction, bool copyWorkbook, ImportLogger errorsList)
        {
            try
            {
                this.haveProduction = haveProduction;
                using (SpreadsheetLock.Lock(_WorkbookSet))
                {
                    _importLogger = errorsList;

                    ReadWorksheet_ms_time_6_1(DefaultSettings, _Workbook.Worksheets["ms_time"]);
                    ReadWorksheet_ms_blkmdl_6_1(_Workbook.Worksheets["ms_blkmdl"]);
                    // Shared between the development reader, which fills it, and the second
                    // ms_resource pass, which consumes it.
                    var masters = new Dictionary<MiningRateRule, HeadingParameterData>();
                    // ms_resource is read twice. This first pass runs without masters, because the
                    // development sheet that builds them has not been read yet.
                    ReadWorksheet_ms_resource_6_1(_Workbook.Worksheets["ms_resource"]);
                    ReadWorksheet_ms_development_6_1(_Workbook.Worksheets["ms_development"], masters);
                    ReadWorksheet_ms_resource_6_1(_Workbook.Worksheets["ms_resource"], masters);

                    ImportMSProjectQualityOutputOptions();
                    if (copyWorkbook)
                    {
                        WorkbookConverter.CopyV61toV70(_Workbook, ScheduleDefinition.Workbook);
                    }
                    _importLogger = null;
                }
            }
            catch (ImportException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Every enabled quality becomes one element whose material filter is the OR of all enabled
        /// classes. For example, classes ore and waste with Au→Text1 and Cu→Text2 give two
        /// elements, each filtering ore or waste. Each user calculation becomes its own element
        /// with a wildcard filter built from its stored class string. Elements are appended to the
        /// existing settings list, which is not cleared first.
        /// </summary>
        private void ImportMSProjectQualityOutputOptions()
        {
            OrFilter _MaterialClassesFilterTotal = new OrFilter();

            foreach (MaterialClassDefinition materialClass in _MSProjectEnabledMaterialClasses)
            {
                _MaterialClassesFilterTotal.Add(new SpecificItemFilter(materialClass));
            }

            // If no material class is enabled, no filter is built and the enabled qualities
            // produce no elements.
            if (_MaterialClassesFilterTotal.SubFilters.Count > 0)
            {
                foreach (MaterialQualityDefinition chosenQuality in _MSProjectEnabledQualities.Keys)
                {
                    MSProjectOutputElement newElement = new MSProjectOutputElement();
                    newElement.Quality = chosenQuality.Name;
                    newElement.MaterialClassesWildcard = _MaterialClassesFilterTotal;
                    newElement.ProjectOptionalField = _MSProjectEnabledQualities[chosenQuality];
                    MSProjectSettings.MSProjectOutputElements.Add(newElement);
                }
            }

            foreach (UserCalculationDefinition chosenUserCalc in _MSProjectEnabledUserCalcs.Keys)
            {
                string ucMaterialClass = "";
                var kvp = _MSProjectEnabledUserCalcs[chosenUserCalc];
                ucMaterialClass = kvp.Key;
                string ucOptionalField = _MSProjectEnabledUserCalcs[chosenUserCalc].Value;
                MSProjectOutputElement newElement = new MSProjectOutputElement();
                newElement.Quality = chosenUserCalc.Name;
                newElement.MaterialClassesWildcard = new WildcardFilter(ucMaterialClass);
                newElement.ProjectOptionalField = ucOptionalField;
                MSProjectSettings.MSProjectOutputElements.Add(newElement);
            }
        }

        /// <summary>
        /// Writes the schedule into the named worksheets of the given workbook, under that workbook
        /// set's lock. stockpileBalancesCSV is passed only to the production sheet writer.
        /// </summary>
        public void Export_v51(ScheduleDefinition schedule, DefaultSettings defaultSettings, SG.IWorkbook workbook, string stockpileBalancesCSV)
        {
            using (SpreadsheetLock.Lock(workbook.WorkbookSet))
            {
                WriteWorksheet_ms_time(schedule, defaultSettings, workbook.Worksheets["ms_time"]);
                WriteWorksheet_ms_blkmdl(schedule, workbook.Worksheets["ms_blkmdl"]);
                WriteWorksheet_ms_location_5_0(schedule, workbook.Worksheets["ms_location"]);
                WriteWorksheet_ms_resource(schedule, workbook.Worksheets["ms_resource"]);
                WriteWorksheet_ms_production(schedule, workbook.Worksheets["ms_production"], stockpileBalancesCSV);
                WriteWorksheet_ms_target(schedule, workbook.Worksheets["ms_target"]);
                WriteWorksheet_ms_calc(schedule, workbook.Worksheets["ms_calc"]);
                WriteWorksheet_ms_report(schedule, workbook.Worksheets["ms_report"]);
                WriteWorksheet_ms_activity(schedule, workbook.Worksheets["ms_activity"]);
                WriteWorksheet_ms_animation(schedule, workbook.Worksheets["ms_animation"]);

                WriteWorksheet_ms_cutoff(schedule, workbook.Worksheets["ms_cutoff"]);

                // Leaves ms_time as the selected sheet once every sheet has been written.
                workbook.Worksheets["ms_time"].Select();
            }
        }

        #region Custom Reports

        /// <summary>
        /// Reads one report starting at row, relative to range, and returns how many rows it used.
        /// A 12-row header in column 1 is followed by code groups. Each group has a header row
        /// (column 2 location wildcard, column 3 grouping) and then 8 + TitleLineCount rows, with
        /// one report column per sheet column. With TitleLineCount = 2, the header takes 12 rows
        /// and each group takes 11.
        /// </summary>
        private int ReadReport_4_1(ScheduleDefinition schedule, SG::IRange range, int row)
        {
            int startRow = row;
            CustomReportDefinition report = new CustomReportDefinition();
            ReadColumns(schedule, range[row, 1, row + 11, 1], delegate (ScheduleDefinition s, object[] values)
            {
                GetIntValue(values[0], -1);
                report.CSVFilename = GetFilenameValue(values[1]);
                // The template name is derived from the CSV name; for example, "rep" gives
                // "rep_template.xls".
                report.ExcelTemplateFilename = (FileReference)((string)report.CSVFilename + "_template.xls");
                report.ReportType = GetCustomReportType(values[2]);
                report.PeriodOrder = GetCustomReportPeriodOrder(values[3]);
                CustomReportCSVOptions csvOptions = new CustomReportCSVOptions();
                csvOptions.TitleLine = GetIntValue(values[4], 1);
                csvOptions.DateLine = GetIntValue(values[5], 2);
                csvOptions.StartLine = GetIntValue(values[6], 4);
                report.TitleLineCount = GetIntValue(values[7], 0);
                csvOptions.GapAfterTitle = GetIntValue(values[8], 1);
                csvOptions.GapAfterDate = GetIntValue(values[9], 0);
                report.ComputeTotals = GetBooleanValue(values[10], true);
                // Titles come from the title rows in the sheet, so automatic titles are switched
                // off.
                report.AutomaticTitles = false;
                csvOptions.GapBeforeTotal = GetIntValue(values[11], 0);
                report.CSVOptions = csvOptions;
                return true;
            });
            row += 12;

            // The loop stops when column 1 holds text, which begins the next report's header, or
            // after one group yields no columns.
            int emptyGroups = 0;
            while (range[row, 1].Text == "" && emptyGroups < 1)
            {
                CustomReportCodeGroup group = new CustomReportCodeGroup();
                // EmptyMeansNone turns a blank wildcard cell into a filter that matches no item,
                // rather than every item.
                group.GlobalProductionStockpileAndFillLocationFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(range[row, 2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialHoldersLookup, true);
                group.LocationGrouping = GetCustomReportLocationGrouping(range[row, 3].Value);

                // The value array has 8 + TitleLineCount entries: five fixed rows (location, code,
                // materials, resources, movement), then the titles, then factor, order and gap
                // taken from the end of the array.
                ReadColumns(schedule, range[row + 1, 2, row + 8 + report.TitleLineCount, range.ColumnCount - 1], delegate (ScheduleDefinition s, object[] values)
                {
                    CustomReportColumnDefinition column = new CustomReportColumnDefinition();
                    column.ProductionStockpileAndFillLocationFilter = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[0]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialHoldersLookup, true);
                    // This layout has no development filter row, so every column read here gets
                    // Nothing.
                    column.DevelopmentLocationFilter = FilterHelper.Nothing;
                    column.Code = (ChartableQuality)GetStringValue(values[1]);
                    column.Materials = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MaterialClassesLookup, true);
                    column.Resources = FilterHelper.WildcardToFilter<INamedObject>(GetStringValue(values[3]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, schedule.MiningResourcesLookup, true);
                    column.MaterialMovement = GetCustomReportMaterialMovement(values[4]);
                    column.TitleLines.Clear();
                    for (int t = 0; t < report.TitleLineCount; t++)
                    {
                        column.TitleLines.Add(GetStringValue(values[5 + t]));
                    }
                    column.Factor = GetDecimalValue(values[values.Length - 3], 1m);
                    // Any order value other than 1, including a blank cell that defaults to 1,
                    // only produces a warning and is otherwise ignored.
                    int order = GetIntValue(values[values.Length - 2], 1);
                    if (order != 1)
                    {
                        Log(ErrorLevel.Warning, "MineSched no longer supports the order value for report columns. Please double check your report output and templates");
                    }
                    column.GapAfter = GetIntValue(values[values.Length - 1], 0);
                    // Returning false for a column without a code counts toward ReadColumns' limit
                    // of 20 consecutive rejected columns.
                    if (!string.IsNullOrEmpty((string)column.Code))
                    {
                        group.Columns.Add(column);
                        return true;
                    }
                    return false;
                });

                // A group with no accepted columns is dropped, and emptyGroups reaching 1 ends the
                // loop. Its rows are still counted by the advance below.
                if (group.Columns.Count > 0)
                {
                    report.CodeGroups.Add(group);
                    emptyGroups = 0;
                }
                else
                {
                    emptyGroups++;
                }
                row += 8 + report.TitleLineCount + 1;
            }

            // The report is added even when it has no code groups.
            schedule.CustomReports.Add(report);
            return row - startRow;
        }

        /// <summary>
        /// Reports are stacked downward from B24. Each WriteReport_4_1 call returns the rows it
        /// used, so the next report starts directly below the previous one.
        /// </summary>
        private void WriteWorksheet_ms_report_4_1(ScheduleDefinition schedule, SG::IWorksheet worksheet)
        {
            SG::IRange reportRange = worksheet.Cells["B24:BP1048575"];
            int row = 0;
            foreach (CustomReportDefinition report in schedule.CustomReports.Where(r => WriteInactiveItems || r.Active))
            {
                row += WriteReport_4_1(schedule, report, reportRange, row);
            }
        }

        /// <summary>
        /// Mirrors ReadReport_4_1. The 12-row header is written as a single column by passing
        /// WriteColumns a one-item array.
        /// </summary>
        private int WriteReport_4_1(ScheduleDefinition schedule, CustomReportDefinition report, SG::IRange range, int row)
        {
            int startRow = row;
            WriteColumns(schedule, new CustomReportDefinition[] { report }, range[row, 1, row + 11, 1], delegate (ScheduleDefinition s, CustomReportDefinition item, object[] values)
            {
                // The number written is the position among all reports, inactive ones included, so
                // numbering can skip values when inactive reports are not written.
                values[0] = SetIntValue(schedule.CustomReports.IndexOf(report) + 1);
                values[1] = SetFilenameValue(report.CSVFilename);
                values[2] = SetCustomReportType(report.ReportType);
                values[3] = SetCustomReportPeriodOrder(report.PeriodOrder);
                values[4] = SetIntValue(report.CSVOptions.TitleLine);
                values[5] = SetIntValue(report.CSVOptions.DateLine);
                values[6] = SetIntValue(report.CSVOptions.StartLine);
                values[7] = SetIntValue(report.TitleLineCount);
                values[8] = SetIntValue(report.CSVOptions.GapAfterTitle);
                values[9] = SetIntValue(report.CSVOptions.GapAfterDate);
                // Totals are written as "yes" or "no" text.
                values[10] = SetStringValue(report.ComputeTotals ? "yes" : "no");
                values[11] = SetIntValue(report.CSVOptions.GapBeforeTotal);
                return true;
            });
            row += 12;

            foreach (CustomReportCodeGroup group in report.CodeGroups)
            {
                // A group without any coded column is skipped and uses no rows, so the reader
                // never meets an empty group in the middle of a report.
                if (!IsValidCodeGroup(group))
                    continue;

                // Filters are tested by reference against FilterHelper.Nothing. When both filters
                // are set, the cell holds
                // "production|process|stockpile|fill=<filter>&development=<filter>".
                bool hasProductionFilter = !ReferenceEquals(group.GlobalProductionStockpileAndFillLocationFilter, FilterHelper.Nothing);
                bool hasDevelopmentFilter = !ReferenceEquals(group.GlobalDevelopmentLocationFilter, FilterHelper.Nothing);
                if (hasProductionFilter && hasDevelopmentFilter)
                {
                    range[row, 2].Value = SetStringValue("production|process|stockpile|fill=" + group.GlobalProductionStockpileAndFillLocationFilter.ToString() + "&development=" + group.GlobalDevelopmentLocationFilter.ToString());
                }
                else if (hasProductionFilter)
                {
                    range[row, 2].Value = SetStringValue("production|process|stockpile|fill=" + group.GlobalProductionStockpileAndFillLocationFilter.ToString());
                }
                else if (hasDevelopmentFilter)
                {
                    range[row, 2].Value = SetStringValue("development=" + group.GlobalDevelopmentLocationFilter.ToString());
                }
                else
                {
                    range[row, 2].Value = FilterHelper.Nothing.ToString();
                }
                range[row, 3].Value = SetCustomReportLocationGrouping(group.LocationGrouping);

                // Copies the loop variable into a local that the delegate below captures.
                CustomReportCodeGroup codeGroup = group;
                WriteColumns(schedule, group.Columns, range[row + 1, 2, row + 8 + report.TitleLineCount, range.ColumnCount - 1],
                    delegate (ScheduleDefinition s, CustomReportColumnDefinition column, object[] values)
                    {
                        return WriteCodeGroupColumn(report.TitleLineCount, report, codeGroup, column, values);
                    });
                // Advances 9 + TitleLineCount rows, the same step the reader takes: one group
                // header row plus 8 + TitleLineCount column rows.
                row += 9 + report.TitleLineCount;
            }

            return row - startRow;
        }

        /// <summary>
        /// Returns true as soon as one column has a non-empty code; a group with no columns returns
        /// false.
        /// </summary>
        private bool IsValidCodeGroup(CustomReportCodeGroup codeGroup)
        {
            bool isValid = false;
            foreach (CustomReportColumnDefinition column in codeGroup.Columns)
            {
                if (!string.IsNullOrEmpty((string)column.Code))
                {
                    isValid = true;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Fills one sheet column for a report column. A column whose code is empty or has a
        /// whitespace name has every entry blanked, yet still returns true. WriteColumns then
        /// writes the blank column and moves on, so the positions of the later columns stay in
        /// place.
        /// </summary>
        private bool WriteCodeGroupColumn(int numTitleLines, CustomReportDefinition report, CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column, object[] values)
        {
            if (!ChartableQuality.IsNullOrEmpty(column.Code) && !string.IsNullOrWhiteSpace(column.Code.Name))
            {
                bool hasProductionFilter = !ReferenceEquals(column.ProductionStockpileAndFillLocationFilter, FilterHelper.Nothing);
                bool hasDevelopmentFilter = !ReferenceEquals(column.DevelopmentLocationFilter, FilterHelper.Nothing);
                if (hasProductionFilter && hasDevelopmentFilter)
                {
                    values[0] = SetStringValue("production|process|stockpile|fill=" + column.ProductionStockpileAndFillLocationFilter.ToString() + "&development=" + column.DevelopmentLocationFilter.ToString());
                }
                else if (hasProductionFilter)
                {
                    values[0] = SetStringValue("production|process|stockpile|fill=" + column.ProductionStockpileAndFillLocationFilter.ToString());
                }
                else if (hasDevelopmentFilter)
                {
                    values[0] = SetStringValue("development=" + column.DevelopmentLocationFilter.ToString());
                }
                else
                {
                    values[0] = FilterHelper.Nothing.ToString();
                }
                values[1] = SetStringValue((string)column.Code);
                values[2] = SetStringValue(column.Materials.ToString());
                // Resources are written only for columns that are not Stockpiled and whose
                // resource filter is not the "*" wildcard; otherwise the cell is blank.
                if (column.MaterialMovement != CustomReportMaterialMovement.Stockpiled && column.Resources.ToString() != "*")
                {
                    values[3] = SetWildcardValue(column.Resources);
                }
                else
                {
                    values[3] = SetStringValue("");
                }
                values[4] = SetCustomReportMaterialMovement(column.MaterialMovement);
                // Writes at most the report's title line count. Extra titles are dropped, and
                // missing ones stay null, which StringToCellValue writes as an empty string.
                int titleCount = Math.Min(column.TitleLines.Count, numTitleLines);
                for (int t = 0; t < titleCount; t++)
                {
                    values[5 + t] = SetStringValue(OutputsHelper.FormatColumnTitle(ScheduleDefinition.Scenario.Configuration, codeGroup, column, column.TitleLines[t]));
                }
                values[values.Length - 3] = SetDecimalValue(column.Factor);
                // The order entry (values.Length - 2) is left null, so it is written empty, and a
                // reader given an empty order falls back to 1 without a warning.
                values[values.Length - 1] = SetIntValue(column.GapAfter);
                return true;
            }

            // Blanks every row for a column without a usable code.
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = "";
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Matches the name case-insensitively under the current culture and returns the first
        /// match, or null if none matches.
        /// </summary>
        private MineSched.Model.GeologicalModelSource FindGeoSource(ScheduleDefinition schedule, string name)
        {
            return schedule.GeologicalModels.Where(geo => geo.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
        }

        private MineSched.Model.MiningLocationsCollection FindCollection(ScheduleDefinition schedule, string name)
        {
            return schedule.Collections.Where(collection => collection.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
        }

        /// <summary>
        /// Walks the range column by column and passes each column's raw cell values, top to
        /// bottom, to the callback. Twenty consecutive columns rejected by the callback end the
        /// scan. For example, if columns 5 to 24 are all rejected, no column after 24 is read. Any
        /// accepted column resets the count.
        /// </summary>
        private static void ReadColumns(ScheduleDefinition schedule, SG::IRange range, Func<ScheduleDefinition, object[], bool> callback)
        {
            int consecutiveInvalidRows = 0;
            for (int c = 0; c < range.ColumnCount; c++)
            {
                object[] values = new object[range.RowCount];
                for (int r = 0; r < range.RowCount; r++)
                {
                    values[r] = range[r, c].Value;
                }

                //execute the _callback function, If the first column returns nothing we increment a counter.
                if (callback(schedule, values))
                {
                    consecutiveInvalidRows = 0;
                }
                else
                {
                    consecutiveInvalidRows++;
                    if (consecutiveInvalidRows >= 20) return;
                }
            }
        }

        /// <summary>
        /// A null value becomes an empty string; any other value is converted through its ToString
        /// form.
        /// </summary>
        internal static object StringToCellValue(object value)
        {
            return (value != null) ? StringToCellValue(value.ToString()) : string.Empty;
        }
        /// <summary>
        /// Turns text into a cell value. Text over 255 characters becomes a CONCATENATE formula of
        /// 255-character pieces, so 600 characters give pieces of 255, 255 and 90. Text containing
        /// , ; - or + becomes a ="..." text formula, so "-5" stays text. Text that does not start
        /// with '0' and parses as int or double becomes a number, so "12" gives 12 and "1.5" gives
        /// 1.5. Text starting with a letter stays as plain text. Everything else, such as "007",
        /// "0.5" or "", becomes a ="..." formula.
        /// </summary>
        internal static object StringToCellValue(string value)
        {
            const int maxLength = 255;
            if (value.Length > maxLength)
            {
                StringBuilder sbValue = new StringBuilder("=CONCATENATE(");
                for (int i = 0; i < value.Length; i += maxLength)
                {
                    // The last piece takes whatever remains, which is fewer than 255 characters
                    // unless the length is an exact multiple of 255.
                    int length = i + maxLength <= value.Length ? maxLength : value.Length - i;
                    sbValue.Append("\"");
                    sbValue.Append(value.Substring(i, length));
                    sbValue.Append("\"");
                    if (i + length < value.Length)
                    {
                        sbValue.Append(",");
                    }
                }
                sbValue.Append(")");
                return sbValue.ToString();
            }

            if (value.IndexOfAny(new char[] { ',', ';', '-', '+' }) != -1)
            {
                return string.Format("=\"{0}\"", value);
            }

            int iValue;
            if (value.Length > 0 && value[0] != '0' && int.TryParse(value, out iValue))
            {
                return iValue;
            }

            double fValue;
            // Doubles are parsed with invariant culture, so '.' is always the decimal point.
            if (value.Length > 0 && value[0] != '0' && double.TryParse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out fValue))
            {
                return fValue;
            }
            else if (value.Length > 0 && Char.IsLetter(value[0]))
            {
                return value;
            }
            else
            {
                return string.Format("=\"{0}\"", value);
            }
        }

        /// <summary>
        /// Clears the whole range first. Then each item accepted by the callback is written into
        /// the next column, so rejected items leave no gap. Every row is written, and null entries
        /// become empty strings.
        /// </summary>
        private void WriteColumns<T>(ScheduleDefinition schedule, IEnumerable<T> items, SG::IRange range, Func<ScheduleDefinition, T, object[], bool> callback)
        {
            range.ClearContents();
            int c = 0;
            foreach (T item in items)
            {
                object[] values = new object[range.RowCount];
                if (callback(schedule, item, values))
                {
                    for (int i = 0; i < range.RowCount; i++)
                    {
                        range[i, c].Value = StringToCellValue(values[i]);
                    }
                    c++;
                }
            }
        }

        /// <summary>
        /// Adapts a values-only callback to ReadAndUpdateRows by dropping the row range argument.
        /// </summary>
        private static void ReadRows(ScheduleDefinition schedule, SG::IRange range, Func<ScheduleDefinition, object[], bool> callback)
        {
            ReadAndUpdateRows(schedule, range,
            delegate (ScheduleDefinition s, SG::IRange r, object[] v)
            {
                return callback(s, v);
            });
        }

        /// <summary>
        /// Reads row by row and passes each cell's displayed text (unlike ReadColumns, which passes
        /// raw values), together with that row's cells so the callback can write back into them.
        /// Rows the callback rejects feed a consecutive counter that stops the scan at 20.
        /// </summary>
        private static void ReadAndUpdateRows(ScheduleDefinition schedule, SG::IRange range,
            Func<ScheduleDefinition, SG::IRange, object[], bool> callback)
        {
            SG.IWorksheet sheet = range.Worksheet;
            SG::IRange dataExtents = WorkbookHelper.GetSheetDataExtents(sheet);

            int firstRow = range.Row;
            // Clamps the end to the last row that holds sheet data. For example, a range covering
            // rows 10–1000 on a sheet whose data ends at row 50 gives lastRow 50; a range starting
            // at row 60 on that sheet reads nothing.
            int lastRow = Math.Min(range.Rows[range.RowCount - 1, 0].Row, dataExtents.Rows[dataExtents.RowCount - 1, 0].Row);
            if (lastRow >= firstRow)
            {
                int firstColumn = dataExtents.Column;
                int lastColumn = Math.Min(range.Columns[0, range.ColumnCount - 1].Column, dataExtents.Columns[0, dataExtents.ColumnCount - 1].Column);

                // Narrows the data extents to the range's rows, starting from the first column
                // that holds sheet data.
                dataExtents = sheet.Cells[firstRow, firstColumn, lastRow, lastColumn];

                int consecutiveInvalidRows = 0;
                for (int r = 0; r < range.RowCount; r++)
                {
                    object[] values = new object[range.ColumnCount];
                    for (int c = 0; c < range.ColumnCount; c++)
                    {
                        values[c] = range[r, c].Text;
                    }

                    SG::IRange actualRowRange = range.Cells[r, 0, r, range.ColumnCount - 1];
                    //execute the _callback function, If the first column returns nothing we increment a counter.
                    if (callback(schedule, actualRowRange, values))
                    {
                        consecutiveInvalidRows = 0;
                    }
                    else
                    {
                        // Only count the rows outside of the data region
                        if (r > dataExtents.Rows[dataExtents.RowCount - 1, 0].Row)
                        {
                            consecutiveInvalidRows++;
                            if (consecutiveInvalidRows >= 20) return;
                        }
                        else
                        {
                            // Always reset the counter inside the data region
                            consecutiveInvalidRows = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the range, then writes one row for each item the callback accepts. Null entries
        /// are skipped and stay empty after the clear. Returns the block of rows below the written
        /// ones; for example, a 100-row range with 3 rows written returns rows 3 to 99.
        /// </summary>
        private SG::IRange WriteRows<T>(ScheduleDefinition schedule, IEnumerable<T> items, SG::IRange range,
            Func<ScheduleDefinition, T, object[], bool> callback)
        {
            range.ClearContents();
            int r = 0;
            foreach (T item in items)
            {
                object[] values = new object[range.ColumnCount];
                if (callback(schedule, item, values))
                {
                    for (int c = 0; c < range.ColumnCount; c++)
                    {
                        if (values[c] != null)
                        {
                            range[r, c].Value = StringToCellValue(values[c]);
                        }
                    }

                    r++;
                }
            }

            return range[r, 0, range.RowCount - 1, range.ColumnCount - 1];
        }

        #region Error Logging Methods

        /// <summary>
        /// Logging is a no-op whenever no import logger is set, which is the case outside Import
        /// and Import61Dev.
        /// </summary>
        private void Log(ErrorLevel level, string range, string message)
        {
            if (_importLogger != null)
            {
                _importLogger.Log(level, range, message);
            }
        }


        private void Log(ErrorLevel level, string message)
        {
            if (_importLogger != null)
            {
                _importLogger.Log(level, message);
            }
        }

        private void Log(ErrorLevel level, string range, string message, params object[] args)
        {
            if (_importLogger != null)
            {
                // string.Format runs only when arguments are given, so a message with literal
                // braces and no arguments is logged as it stands.
                if (args.Length > 0)
                {
                    _importLogger.Log(level, "", string.Format(message, args));
                }
                else
                {
                    _importLogger.Log(level, "", message);
                }
            }
        }

        #endregion

        #region Singleton Handling List

        /// <summary>
        /// Builds the version from the text in the current-version cell. Any exception is logged as
        /// an error and default(WorkbookVersion) is returned instead, so callers must handle that
        /// value.
        /// </summary>
        private WorkbookVersion GetVersion(SG::IWorksheet worksheet)
        {
            try
            {
                return new WorkbookVersion(GetStringValue(worksheet.Cells[WorksheetInfo.CurrentVersionCell]));
            }
            catch (Exception e)
            {
                Log(ErrorLevel.Error, e.Message);
                return default(WorkbookVersion);
            }
        }

        #endregion

    }
}
