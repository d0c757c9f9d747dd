/*
 * Moves schedule settings between a ScheduleDefinition and worksheets of a SpreadsheetGear
 * workbook: priority definitions for three categories, development manual precedences, group
 * location constraints, tracked actuals and a report sheet. Each worksheet method looks up the
 * sheet's layout through WorkbookInfo.GetDefaultSheetInfo and hands the data range and a row
 * callback to WriteRows or ReadRows. The callbacks map model properties to fixed positions of an
 * object[] row. Most read methods check the sheet's stored version before clearing the target
 * collection and rebuilding it from the rows. The priority row reader depends on the category
 * field, so a caller must set that field before ReadRows runs.
 */
namespace MineSched.Logic.IO.ExcelWorkbook
{
    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.Model;
    using static MineSched.Model.AdvancedSettings;
    using MineSched.Util;
    using MineSched.Util.MineSchedTasks;
    using SpreadsheetGear;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Set by each priority worksheet method before its rows are processed;
        /// ReadPriorityChanges_8_0 switches on it to choose the list that parsed rows go into.
        /// </summary>
        private MineSched.Model.AdvancedSettings.Category category;

        /// <summary>
        /// Filled from the development design on the first non-empty precedence row and never reset
        /// here, so later reads through this instance reuse the same lookup.
        /// </summary>
        private IDictionary<string, MineSched.Model.INamedObject> scheduleItemsLookup;

        /// <summary>
        /// Cached together with scheduleItemsLookup and resolves precedence keys that aren't plain
        /// schedule items.
        /// </summary>
        private IDictionary<string, MineSched.Model.LocationDefinition> namedWildcardLocationDefinitionLookup;

        private bool haveProduction;

        private ImportLogger _importLogger;

        private string _TargetWorkingDirectory;

        private MineSched.Util.MineSchedTasks.IProgressFeedback _Progress;

        internal IWorkbookSet _WorkbookSet;

        /// <summary>
        /// ReadGroupLocationConstraint_7_0 reads the sheet version from this workbook rather than
        /// from a parameter, so it must hold the workbook being imported.
        /// </summary>
        internal IWorkbook _Workbook;

        internal MineSched.Model.IScheduleImportExportProvider _ScenarioView;

        private bool temporaryWorkbook;

        private MineSched.Logic.Scheduling.PrepareParametersOptions options;

        private Dictionary<MineSched.Model.GeologicalModelSource, IList<string>> modelAttrMap;

        private List<MineSched.Model.GeologicalModelSource> modelColumns;

        private WorkbookVersion developmentRatesSheetVersion;

        private WorkbookVersion productionRatesSheetVersion;

        private List<string> _DevelopmentResources;

        /// <summary>
        /// Reshapes a priority sheet so it shows one extra column per entry in
        /// schedule.PriorityColumns. The read methods call it as well, so reading also rewrites the
        /// sheet's formatting and validation.
        /// </summary>
        private static IWorksheet GetAdaptedWorksheet(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook, WorksheetInfo info)
        {
            IWorksheet worksheet = info.GetSheet(workbook);
            IRange range = worksheet.Range[info.TitleRange];
            IRange allColumns = null;
            // Up to ten extra priority columns sit at offsets 6 to 15 from the title range's first
            // column. With 3 priority columns, offsets 6, 7 and 8 are formatted and named, and
            // offsets 9 to 15 are cleared entirely.
            for (int col = 0; col < 10; col++)
            {
                // Takes the title range's first column, full height, and shifts it right to the
                // column being adapted.
                IRange column = range[0, 0, range.RowCount - 1, 0].Offset(0, 6 + col);
                if (col < schedule.PriorityColumns.Count)
                {
                    // The top cell copies the fill of the title's top-left cell and loses its
                    // bottom border so it blends into the header band.
                    IRange firstCell = column[0, 0];
                    firstCell.Interior.Color = range[0, 0].Interior.Color;
                    firstCell.Borders[BordersIndex.EdgeBottom].LineStyle = LineStyle.None;
                    for (int row = 1; row < column.RowCount; row++)
                    {
                        firstCell = column[row, 0];
                        // Only the second title row receives the priority column's name and the
                        // matching font size.
                        if (row == 1)
                        {
                            firstCell.Font.Size = range[row, 0].Font.Size;
                            firstCell.Value = schedule.PriorityColumns.Names[col];
                        }

                        firstCell.Interior.Color = range[row, 0].Interior.Color;
                        firstCell.Borders[BordersIndex.EdgeRight].LineStyle = LineStyle.None;
                        firstCell.Borders[BordersIndex.EdgeTop].LineStyle = LineStyle.Continuous;
                        firstCell.Borders[BordersIndex.EdgeBottom].LineStyle = LineStyle.Continuous;
                    }

                    // After the loop, firstCell is the last title row, which loses the bottom
                    // border the loop just gave it.
                    firstCell.Borders[BordersIndex.EdgeBottom].LineStyle = LineStyle.None;
                    allColumns = column.EntireColumn;
                }
                else
                {
                    column.EntireColumn.Clear();
                }

                // allColumns holds the last formatted column; its right border is removed on every
                // pass, including passes that only clear a column.
                if (allColumns != null)
                {
                    allColumns.Borders[BordersIndex.EdgeRight].LineStyle = LineStyle.None;
                }
            }

            IRange dataRange = worksheet.Range[info.DataRange];
            // Covers every data column from offset 6 to the right edge: the overall priority and
            // any extra priority columns.
            IRange priorities = dataRange[0, 6, dataRange.RowCount - 1, dataRange.ColumnCount - 1];
            priorities.Validation.Delete();
            // Information style only warns when a value below 0 or a non-decimal is entered; it
            // doesn't block the entry.
            priorities.Validation.Add(
                ValidationType.Decimal,
                ValidationAlertStyle.Information,
                ValidationOperator.GreaterEqual,
                "0",
                string.Empty);
            return worksheet;
        }

        internal void WriteWorksheet_ms_development_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.DevelopmentPriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            // WriteRows calls WritePriorityChanges_8_0 for each definition; the category set above
            // is what the reading side depends on.
            this.WriteRows(schedule, schedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges, worksheet.Cells[info.DataRange], WritePriorityChanges_8_0);
        }

        internal void ReadWorksheet_ms_development_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.DevelopmentPriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            // Only sheets with major version 8 are read. Any other version leaves the existing
            // list untouched instead of clearing it.
            var version = this.GetVersion(worksheet);
            if (version.Major == 8)
            {
                if (version.Minor >= 0)
                {
                    schedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges.Clear();
                    ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadPriorityChanges_8_0);
                }
            }
        }

        internal void WriteWorksheet_ms_production_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.ProductionPriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            this.WriteRows(schedule, schedule.ProductionPriorityDefinitionChanges, worksheet.Cells[info.DataRange], WritePriorityChanges_8_0);
        }

        internal void ReadWorksheet_ms_production_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.ProductionPriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            var version = this.GetVersion(worksheet);
            if (version.Major == 8)
            {
                if (version.Minor >= 0)
                {
                    // Cleared before ReadRows because each parsed row is appended to this list.
                    schedule.ProductionPriorityDefinitionChanges.Clear();
                    ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadPriorityChanges_8_0);
                }
            }
        }

        internal void WriteWorksheet_ms_surface_production_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.SurfacePriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            this.WriteRows(schedule, schedule.SurfacePriorityDefinitionChanges, worksheet.Cells[info.DataRange], WritePriorityChanges_8_0);
        }

        internal void ReadWorksheet_ms_surface_production_priorities_8_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            this.category = MineSched.Model.AdvancedSettings.Category.SurfacePriorityDefinitions;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(this.category);
            IWorksheet worksheet = GetAdaptedWorksheet(schedule, workbook, info);
            var version = this.GetVersion(worksheet);
            if (version.Major == 8)
            {
                if (version.Minor >= 0)
                {
                    schedule.SurfacePriorityDefinitionChanges.Clear();
                    ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadPriorityChanges_8_0);
                }
            }
        }

        /// <summary>
        /// Fills one sheet row from a definition and returns whether the row should be written.
        /// Inactive definitions are skipped unless WriteInactiveItems is set.
        /// </summary>
        private bool WritePriorityChanges_8_0(MineSched.Model.ScheduleDefinition schedule, PriorityDefinition pd, object[] values)
        {
            values[0] = SetBooleanValue(pd.Active);
            values[1] = SetWildcardValue(pd.LocationWildcard, this.WriteInactiveItems);
            values[2] = SetWildcardValue(pd.ResourceWildcard, this.WriteInactiveItems);
            values[3] = SetDateOrEventValue(pd.DateOrEvent);
            values[4] = SetDecimalValue(pd.DateOrEventLag);
            values[5] = SetStringValue(pd.Comments);
            values[6] = SetDecimalValue(pd.Priority);
            // first index is the overall priority value, so array indexing off by 1
            // item 7 is the TaskPriority value
            int nextFreeField = 7;
            // With CurrentPriorityColumnsCount 3, priority values 1 and 2 go to values[7] and
            // values[8]; value 0 has already gone out as pd.Priority in values[6].
            for (int i = 1; i < pd.CurrentPriorityColumnsCount; i++)
            {
                values[nextFreeField++] = SetDecimalValue(pd.GetPriorityValue(i));
            }

            return this.WriteInactiveItems || pd.Active;
        }

        /// <summary>
        /// Chooses the target list from the category set by the calling ReadWorksheet method. For
        /// any category other than the three priority ones, the target stays null and a non-empty
        /// row has nowhere to go.
        /// </summary>
        private bool ReadPriorityChanges_8_0(MineSched.Model.ScheduleDefinition schedule, object[] values)
        {
            FixedBindingList<PriorityDefinition> priorityResult = null;
            switch (this.category)
            {
                case MineSched.Model.AdvancedSettings.Category.DevelopmentPriorityDefinitions:
                    priorityResult = schedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges;
                    break;
                case MineSched.Model.AdvancedSettings.Category.ProductionPriorityDefinitions:
                    priorityResult = schedule.ProductionPriorityDefinitionChanges;
                    break;
                case MineSched.Model.AdvancedSettings.Category.SurfacePriorityDefinitions:
                    priorityResult = schedule.SurfacePriorityDefinitionChanges;
                    break;
            }

            return this.ReadPriorityChanges_8_0(schedule, values, priorityResult);
        }

        /// <summary>
        /// Parses one priority row into a new definition and appends it. Returns false, adding
        /// nothing, when every cell is empty.
        /// </summary>
        private bool ReadPriorityChanges_8_0(
            MineSched.Model.ScheduleDefinition schedule,
            object[] values,
            FixedBindingList<PriorityDefinition> listToAddRowInto)
        {
            if (!IsRowEmpty(values))
            {
                PriorityDefinition pd = new PriorityDefinition(schedule.PriorityColumns);
                // Locations resolve against underground mining locations and stockpiles, while
                // resources resolve against mining resources; each filter is built with its own
                // empty-cell behaviour.
                var scheduleItemsLookup = schedule.UndergroundMiningLocationsAndStockpilesLookup;
                var schedulingResourcesLookup = schedule.MiningResourcesLookup;

                pd.Active = GetBooleanValue(values[0], true);
                pd.LocationWildcard =
                    FilterHelper.WildcardToFilter(
                        GetStringValue(values[1]),
                        FilterHelper.EmptyWildcardBehaviour.UsePreviousWildcard,
                        scheduleItemsLookup,
                        false);
                pd.ResourceWildcard =
                    FilterHelper.WildcardToFilter(
                        GetStringValue(values[2]),
                        FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll,
                        schedulingResourcesLookup,
                        false);
                pd.DateOrEvent = GetDateOrEventValue(values[3]);
                pd.DateOrEventLag = GetDecimalValue(values[4], 0m);
                pd.Comments = GetStringValue(values[5]);
                // A blank priority cell is given 100 as the value to fall back on, while a blank
                // lag is given 0.
                pd.Priority = GetDecimalValue(values[6], 100m);
                // first index is the overall priority value, so array indexing off by 1
                // item 7 is the TaskPriority value
                int nextFreeField = 7;
                // Rows shorter than the current priority column count still load: missing cells
                // fall back to 100. For example, with 4 priority columns and 8 values, values[7]
                // feeds index 1 and indexes 2 and 3 get 100.
                for (int i = 1; i < pd.CurrentPriorityColumnsCount; i++)
                {
                    pd.SetPriorityValue(i, nextFreeField < values.Length ? GetDecimalValue(values[nextFreeField], 100m) : 100m);
                    nextFreeField++;
                }

                listToAddRowInto.Add(pd);
                return true;
            }

            return false;
        }

        internal void WriteWorksheet_ms_development_precedences_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Precedences);
            // Precedences use the sheet unchanged; only the priority sheets are reshaped.
            IWorksheet worksheet = info.GetSheet(workbook);
            this.WriteRows(
                schedule,
                schedule.DevelopmentSetup.ManualPrecedences,
                worksheet.Cells[info.DataRange],
                WriteDevelopmentPrecedences_7_0);
        }

        internal void ReadWorksheet_ms_development_precedences_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Precedences);
            IWorksheet worksheet = info.GetSheet(workbook);

            // The update block wraps the clear and every add so the list is rebuilt as one update.
            using (schedule.DevelopmentSetup.ManualPrecedences.UpdateBlock(true))
            {
                // This flag is static, so it is cleared for every ManualPrecedence while rows are
                // created and set back once the read finishes.
                MineSched.Model.Development.ManualPrecedence.RaiseEventsFlag = false;
                var version = this.GetVersion(worksheet);
                // Accepts version 7.0.0 and anything later; older sheets leave the current
                // precedences in place.
                if (version.CompareTo(7, 0, 0) >= 0)
                {
                    schedule.DevelopmentSetup.ManualPrecedences.Clear();
                    ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadDevelopmentPrecedence_7_0);
                }

                MineSched.Model.Development.ManualPrecedence.RaiseEventsFlag = true;
            }
        }

        private bool WriteDevelopmentPrecedences_7_0(MineSched.Model.ScheduleDefinition schedule, MineSched.Model.Development.ManualPrecedence mp, object[] values)
        {
            values[0] = SetBooleanValue(mp.Active);
            // Primary and Secondary are single nodes, so each is wrapped in a SpecificItemFilter
            // to go through the same wildcard formatter as the filter columns.
            values[1] = SetWildcardValue(new SpecificItemFilter(mp.Primary), this.WriteInactiveItems);
            values[2] = SetDoubleValue(mp.PrimaryDistanceAlong);
            values[3] = SetDoubleValue(mp.DelayDays);
            values[4] = SetWildcardValue(new SpecificItemFilter(mp.Secondary), this.WriteInactiveItems);
            values[5] = SetDoubleValue(mp.SecondaryDistanceAlong);
            values[6] = SetStringValue(mp.Comments);
            return this.WriteInactiveItems || mp.Active;
        }

        /// <summary>
        /// Builds one manual precedence from a row. A key that matches neither a sequence-node
        /// schedule item nor a named wildcard definition leaves that end of the precedence null,
        /// but the row is still added.
        /// </summary>
        private bool ReadDevelopmentPrecedence_7_0(MineSched.Model.ScheduleDefinition schedule, object[] values)
        {
            if (!IsRowEmpty(values))
            {
                MineSched.Model.Development.ManualPrecedence mp = new MineSched.Model.Development.ManualPrecedence();

                if (this.scheduleItemsLookup == null)
                {
                    this.scheduleItemsLookup = schedule.DevelopmentSetup.Design.ScheduleItemsLookup;
                    this.namedWildcardLocationDefinitionLookup = schedule.DevelopmentSetup.Design.NamedWildcardLocationDefinitionLookup;
                }

                string primaryKey = values[1].ToString();
                string secondaryKey = values[4].ToString();

                // A key containing a wildcard gets a named wildcard location definition created in
                // the design before the key is looked up.
                if (NamedWildcardHelper.ContainsWildcard(primaryKey))
                {
                    NamedWildcardHelper.CreateNamedWildcardLocationDefinition(
                        schedule.DevelopmentSetup.Design.NamedWildcardLocationDefinitions, this.scheduleItemsLookup, false, primaryKey);
                }

                if (NamedWildcardHelper.ContainsWildcard(secondaryKey))
                {
                    NamedWildcardHelper.CreateNamedWildcardLocationDefinition(
                        schedule.DevelopmentSetup.Design.NamedWildcardLocationDefinitions, this.scheduleItemsLookup, false, secondaryKey);
                }

                mp.Active = GetBooleanValue(values[0], true);
                // Schedule items are tried first and must be sequence nodes; only then is the
                // named wildcard lookup consulted.
                mp.Primary = IsListedSequenceNode(primaryKey, this.scheduleItemsLookup) ? this.scheduleItemsLookup[primaryKey] as MineSched.Model.Development.ISequenceNode
                    : (IsListedSequenceNode(primaryKey, this.namedWildcardLocationDefinitionLookup) ? this.namedWildcardLocationDefinitionLookup[primaryKey] : null);
                mp.PrimaryDistanceAlong = this.GetDoubleValue(values[2], 0);
                mp.DelayDays = this.GetDoubleValue(values[3], 0);
                mp.Secondary = IsListedSequenceNode(secondaryKey, this.scheduleItemsLookup) ? this.scheduleItemsLookup[secondaryKey] as MineSched.Model.Development.ISequenceNode
                    : (IsListedSequenceNode(secondaryKey, this.namedWildcardLocationDefinitionLookup) ? this.namedWildcardLocationDefinitionLookup[secondaryKey] : null);
                mp.SecondaryDistanceAlong = this.GetDoubleValue(values[5], 0);
                mp.Comments = GetStringValue(values[6]);

                schedule.DevelopmentSetup.ManualPrecedences.Add(mp);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires the entry to be a sequence node, because schedule items may be other kinds of
        /// named objects.
        /// </summary>
        private static bool IsListedSequenceNode(string key, IDictionary<string, MineSched.Model.INamedObject> lookup)
        {
            return lookup.ContainsKey(key) && lookup[key] is MineSched.Model.Development.ISequenceNode;
        }

        /// <summary>
        /// Location definitions are returned as they are, so only the key's presence is checked.
        /// </summary>
        private static bool IsListedSequenceNode(string key, IDictionary<string, MineSched.Model.LocationDefinition> lookup)
        {
            return lookup.ContainsKey(key);
        }

        internal void WriteWorksheet_ms_group_location_constraints_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.GroupLocationConstraints);
            IWorksheet worksheet = info.GetSheet(workbook);
            this.WriteRows(schedule, schedule.GroupLocationConstraints, worksheet.Cells[info.DataRange], WriteGroupLocationConstraint_7_0);
        }

        internal void ReadWorksheet_ms_group_location_constraints_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.GroupLocationConstraints);
            IWorksheet worksheet = info.GetSheet(workbook);
            var version = this.GetVersion(worksheet);
            // Any sheet with major version 7 or higher is read. The column layout within those
            // versions is chosen per row in ReadGroupLocationConstraint_7_0.
            if (version.Major >= 7)
            {
                schedule.GroupLocationConstraints.Clear();
                ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadGroupLocationConstraint_7_0);
            }
        }

        /// <summary>
        /// Always writes the 10-column layout with UserOrder in column 8 and Comments in column 9.
        /// </summary>
        private bool WriteGroupLocationConstraint_7_0(MineSched.Model.ScheduleDefinition schedule, GroupLocationConstraintRule r, object[] values)
        {
            values[0] = SetBooleanValue(r.Active);
            values[1] = SetWildcardValue(r.Headings, this.WriteInactiveItems);
            values[2] = SetWildcardValue(r.Locations, this.WriteInactiveItems);
            values[3] = SetWildcardValue(r.Materials, this.WriteInactiveItems);
            values[4] = SetStringValue(r.Unit);
            values[5] = SetDecimalValue(r.Value);
            values[6] = SetDateOrEventValue(r.DateOrEvent);
            values[7] = SetDecimalValue(r.DateOrEventLag);
            values[8] = SetDecimalValue(r.UserOrder);
            values[9] = SetStringValue(r.Comments);
            return this.WriteInactiveItems || r.Active;
        }

        private bool ReadGroupLocationConstraint_7_0(MineSched.Model.ScheduleDefinition schedule, object[] values)
        {
            if (!IsRowEmpty(values))
            {
                GroupLocationConstraintRule r = new GroupLocationConstraintRule();
                r.Active = GetBooleanValue(values[0], true);
                // Headings resolve against the development design and locations against the
                // schedule's locations; both pass UsePreviousWildcard, while materials pass
                // EmptyMeansAll.
                r.Headings = FilterHelper.WildcardToFilter(GetStringValue(values[1]), FilterHelper.EmptyWildcardBehaviour.UsePreviousWildcard, schedule.DevelopmentSetup.Design.HeadingsLookup, true);
                r.Locations = FilterHelper.WildcardToFilter(GetStringValue(values[2]), FilterHelper.EmptyWildcardBehaviour.UsePreviousWildcard, schedule.LocationsLookup, true);
                r.Materials = FilterHelper.WildcardToFilter(GetStringValue(values[3]), FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, schedule.MaterialClassesLookup, true);
                r.Unit = GetStringValue(values[4]);
                r.Value = GetDecimalValue(values[5], 0);
                r.DateOrEvent = GetDateOrEventValue(values[6]);
                r.DateOrEventLag = GetDecimalValue(values[7], 0);
                WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.GroupLocationConstraints);
                IWorksheet worksheet = info.GetSheet(this._Workbook);
                var version = this.GetVersion(worksheet);
                // Sheets older than 8.0.2 have no UserOrder column, so column 8 holds Comments.
                // For example, a 8.0.1 sheet loads Comments from values[8] and leaves UserOrder
                // unset, while a 8.0.2 sheet reads UserOrder from values[8] and Comments from
                // values[9].
                if (version.CompareTo(8, 0, 2) < 0)
                {
                    r.Comments = GetStringValue(values[8]);
                }
                else
                {
                    r.UserOrder = GetNullableDecimalValue(values[8]);
                    r.Comments = GetStringValue(values[9]);
                }

                schedule.GroupLocationConstraints.Add(r);
                return true;
            }

            return false;
        }

        internal void WriteWorksheet_ms_tracking_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Tracking);
            IWorksheet worksheet = info.GetSheet(workbook);
            this.WriteRows(schedule, schedule.DevelopmentSetup.TrackedActuals, worksheet.Cells[info.DataRange], this.WriteTrackedActual);
        }

        /// <summary>
        /// Writes one tracked actual per row. It always returns true, so inactive entries are
        /// written whatever WriteInactiveItems says.
        /// </summary>
        private bool WriteTrackedActual(MineSched.Model.ScheduleDefinition schedule, MineSched.Model.Development.TrackedActual t, object[] values)
        {
            values[0] = SetBooleanValue(t.Active);
            // A missing heading or reach date leaves that cell unset rather than writing an empty
            // value.
            if (t.Heading != null)
            {
                values[1] = SetStringValue(t.Heading.Name);
            }

            values[2] = SetDoubleValue(t.LengthAlong);
            if (t.DateReached.HasValue)
            {
                values[3] = SetDateAndTimeValue(t.DateReached.Value);
            }

            values[4] = SetStringValue(t.Comments);

            return true;
        }

        internal void ReadWorksheet_ms_tracking_7_0(MineSched.Model.ScheduleDefinition schedule, IWorkbook workbook)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(MineSched.Model.AdvancedSettings.Category.Tracking);
            IWorksheet worksheet = info.GetSheet(workbook);
            // Only an exact 7.0.0 version with a blank suffix is read; any other version keeps the
            // current tracked actuals.
            if (this.GetVersion(worksheet).Equals(7, 0, 0, ' '))
            {
                using (schedule.DevelopmentSetup.TrackedActuals.UpdateBlock(true))
                {
                    // The mass-update flag stays set for the whole clear and reload and is cleared
                    // once the rows are in.
                    schedule.DevelopmentSetup.TrackedActualsInMassUpdate = true;
                    schedule.DevelopmentSetup.TrackedActuals.Clear();
                    ReadRows(schedule, worksheet.Cells[info.DataRange], this.ReadTrackedActual);
                    schedule.DevelopmentSetup.TrackedActualsInMassUpdate = false;
                }
            }
        }

        /// <summary>
        /// A row counts as data only when its heading cell is non-empty; a row with a blank heading
        /// is skipped even if other cells hold values.
        /// </summary>
        private bool ReadTrackedActual(MineSched.Model.ScheduleDefinition schedule, object[] values)
        {
            bool someDataRead = false;

            if (GetStringValue(values[1]) != string.Empty)
            {
                var active = GetBooleanValue(values[0], true);
                var heading = GetStringValue(values[1]).Trim();
                var lengthAlong = this.GetDoubleValue(values[2], 0);
                var dateReached = this.GetDateAndTimeValue(values[3]);
                var comments = GetStringValue(values[4]);

                MineSched.Model.Development.TrackedActual t = new MineSched.Model.Development.TrackedActual();

                t.Active = active;
                // The trimmed cell text must match a heading name exactly. With duplicate names
                // the first match wins, and with no match the actual is still added with a null
                // heading.
                t.Heading = schedule.DevelopmentSetup.Design.Headings.FirstOrDefault(h => h.Name == heading);
                t.LengthAlong = lengthAlong;
                t.DateReached = dateReached;
                t.Comments = comments;

                schedule.DevelopmentSetup.TrackedActuals.Add(t);
                someDataRead = true;
            }

            return someDataRead;
        }

        public void LayoutDiagram(MineSched.Model.ScheduleDefinition result)
        {
            // Positions the schedule's material holders, starting from the origin point.
            LayoutHelper.LayoutDiagram(result, result.MaterialHolders, new Diagram.PointD(0, 0));
        }

        private void ReadWorksheet_ms_report(
            MineSched.Model.ScheduleDefinition schedule, IWorksheet worksheet)
        {
            Progress.SubTask = MineSched.Util.Localization.Localizer.Format(() => MineSched.Logic.Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_report");
            var version = this.GetVersion(worksheet);
            // Only version 4.1.0 is understood. Any other version logs an error and reads nothing,
            // leaving the schedule's reports as they were.
            if (version.Equals(4, 1, 0, ' '))
            {
                this.ReadWorksheet_ms_report_4_1(schedule, worksheet);
            }
            else
            {
                Log(ErrorLevel.Error, "Report sheet is the incorrect version.");
            }
        }

        private void WriteWorksheet_ms_report(
            MineSched.Model.ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // The version is stamped before the content so the sheet carries the only layout
            // ReadWorksheet_ms_report accepts.
            SetVersion(worksheet, new WorkbookVersion(4, 1, 0, ' '));
            this.WriteWorksheet_ms_report_4_1(schedule, worksheet);
        }

        private void ReadWorksheet_ms_report_4_1(
            MineSched.Model.ScheduleDefinition schedule, IWorksheet worksheet)
        {
            // Reports are read from row 24 down to row 1048575, across columns B to BP.
            this.ReadReports_4_1(schedule, worksheet.Cells["B24:BP1048575"]);
        }

        /// <summary>
        /// Scans the range row by row and stops after ten consecutive blank rows. A non-blank row
        /// starts a report, and ReadReport_4_1 returns the number of rows it used, which moves the
        /// scan past that report. That count must be at least 1, or the scan stays on the same row.
        /// </summary>
        private void ReadReports_4_1(MineSched.Model.ScheduleDefinition schedule, IRange range)
        {
            int blankRowsFound = 0;
            var rowIndex = 0;
            while (blankRowsFound < 10)
            {
                if (this.isBlankRow(range, rowIndex))
                {
                    blankRowsFound++;
                    rowIndex++;
                }
                else
                {
                    // Blank gaps inside the reports area reset the count; only a run of ten ends
                    // the scan.
                    blankRowsFound = 0;
                    rowIndex += this.ReadReport_4_1(schedule, range, rowIndex);
                }
            }
        }

        /// <summary>
        /// A row is blank when every cell across the range's width is null or converts to an empty
        /// string. A cell holding only spaces counts as content.
        /// </summary>
        private bool isBlankRow(IRange range, int row)
        {
            for (int i = 0; i < range.ColumnCount; i++)
            {
                var content = range[row, i].Value;
                var contentAsString = content != null ? content.ToString() : string.Empty;
                if (!string.IsNullOrEmpty(contentAsString))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
