using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using MineSched.Logic.Properties;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.Model.IO.XML;
using ScenarioReader = MineSched.Model.IO.XML.ScenarioReader;
using SpreadsheetGear;
using MineSched.Util.Shared.Geometry;
using Category = MineSched.Model.AdvancedSettings.Category;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// The helper provides code for upgrading and updating .MineSched spreadsheets and contained elements
    /// </summary>
    public static class WorkbookConverter
    {
        /// <summary>
        /// Copies each data block from a v5.1 workbook into a v6.0 workbook (the location, production
        /// rate, material movement and resource capacity sheets into the current layout of the
        /// master's). Source sheets must already exist in v51 under their fixed names, and v60 must
        /// already have the destination category sheets.
        /// </summary>
        public static void CopyV51toV60(IWorkbook v51, IWorkbook v60)
        {
            CopyLocationSheet(v51, v60);
            CopyProductionRates(v51, v60);
            CopyMaterialMovement(v51, v60);
            CopyResourceCapacities(v51, v60);
            CopySpatialRelationships(v51, v60);
            CopyPolygonPrecedences(v51, v60);
            CopyCutoffs(v51, v60);
            CopyActivityAnimations(v51, v60);
        }

        /// <summary>
        /// Copies resource, development and heading group data from a v6.1 layout into a v7.0
        /// workbook. The development and heading group blocks both come from the single
        /// ms_development sheet.
        /// </summary>
        public static void CopyV61toV70(IWorkbook v61, IWorkbook v70)
        {
            CopyResourceCapacities61To70(v61, v70);
            CopyDevelopmentRates61To70(v61, v70);
            CopyHeadingGroupConstraints61To70(v61, v70);
        }
       
        #region Stockpile Balances 4.0 - 6.0 

        /// <summary>
        /// In place modification of the workbook.
        /// Validation and updates spreadsheets for current workbook schema versions.
        /// </summary>
        /// <param name="scenario">scenario containing workbook.</param>
        public static void UpdateMineSchedWorkbook(this Scenario scenario)
        {
            //grab the latest default workbook - use the input adapter here since this is a complex migration across categories
            IWorkbook defaultSpreadsheet = null;

            // The default template is opened into the same workbook set, so the finally block must
            // close it even when an upgrade step throws.
            try
            {
                IWorkbook workbook = scenario.ScheduleDefinition.Workbook;
                defaultSpreadsheet = workbook.WorkbookSet.Workbooks.OpenFromMemory(Resources.Master_MineSched_prod_params_71);

                List<Category> copiedSheets = new List<Category>();
                // First pass: sheets missing from the scenario are added as copies of the current
                // template. They are recorded so the upgrade pass below skips them, because they
                // are already in the latest layout.
                foreach (Category category in AdvancedSettings.PersistentSheets)
                {
                    WorksheetInfo newInfo = WorkbookInfo.GetDefaultSheetInfo(category);
                    IWorksheet persistentSheet = defaultSpreadsheet.Worksheets[newInfo.Name];

                    //if the current scenario has this persistent sheet, skip upgrade for sheet
                    if (!WorkbookHelper.Contains(workbook.Worksheets, newInfo.Name))
                    {
                        //otherwise copy persistent category sheet header to end
                        IWorksheet copiedSheet = workbook.Worksheets.Add();
                        // A name that already exists throws, but the Contains check above only
                        // lets through sheets that are absent.
                        copiedSheet.Name = persistentSheet.Name;

                        //NOTE - copying the header sheet describes fields, but options lists and parameters for preprocessing won't be valid (these are added by the application code)
                        persistentSheet.Cells.Copy(copiedSheet.Cells);

                        copiedSheets.Add(category);
                    }
                }
                // Structural edits below insert and delete whole columns, which a protected
                // workbook would reject.
                WorkbookHelper.UnprotectWorkbook(workbook);

                // Set when development or production sheets were processed. Dependent settings
                // sheets are re-exported afterwards so they match the migrated data.
                bool addedDevelopmentOrPrecedence = false;
                //update sheets that need upgrading, this will get complex
                foreach (Category category in AdvancedSettings.PersistentSheets.Except(copiedSheets))
                {
                    WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(category);
                    IWorksheet sheet = defaultSpreadsheet.Worksheets[info.Name];
                    // Each upgrade step checks the sheet's own stored version. Running the loop
                    // again on a sheet that is already current leaves its columns unchanged.
                    switch (category)
                    {
                        case Category.Locations:
                            UpdateLocationsSheet(scenario);
                            break;
                        case Category.DevelopmentRates:
                            addedDevelopmentOrPrecedence = true;
                            UpdateDevelopmentRates(scenario);
                            EnsureHasCustomOrderColumn(workbook, Category.DevelopmentRates);
                            break;
                        case Category.ProductionRates:
                            addedDevelopmentOrPrecedence = true;
                            UpdateProductionRates(scenario);
                            EnsureHasCustomOrderColumn(workbook, Category.ProductionRates);
                            break;
                        case Category.ActivityAnimation:
                            UpdateActivityAnimationSheet(scenario);
                            break;
                        //ensure material movement, resource and heading group sheets have a consistent format - needed when loading a v6.0 file
                        case Category.MaterialMovement:
                            EnsureHasCustomOrderColumn(workbook, Category.MaterialMovement);
                            break;
                        case Category.ResourceCapacities:
                            EnsureHasCustomOrderColumn(workbook, Category.ResourceCapacities);
                            break;
                        case Category.GroupLocationConstraints:
                            EnsureHasCustomOrderColumn(workbook, Category.GroupLocationConstraints);
                            break;
                        case Category.Precedences:
                            UpdatePrecedences(scenario);
                            break;

                        //note - these sheets have no updates
                        case Category.Cutoffs:
                        case Category.SpatialRelationships:
                        case Category.PolygonPrecedences:
                            break;
                    }

                    //get bounds of whole sheet - use float title cell with columns so merged title cells don't trigger range errors
                    IRange title = sheet.Cells["A1"];
                    // The title range usually starts at column A or B. Combining it with A1 makes
                    // the copied block cover the whole header area.
                    IRange titleAndCols = sheet.Cells[info.TitleRange];
                    IRange entireSheetRange = title.GetBoundingRange(titleAndCols);

                    //copy v6.0 values into v7.1
                    IWorksheet destinationSheet = info.GetSheet(workbook);
                    // Overwrites the scenario's header area with the template's title cells at the
                    // same address, after the columns have been reshaped. Data rows below the
                    // title range are not touched.
                    entireSheetRange.Copy(destinationSheet.Cells[entireSheetRange.Address]);
                }

                // Uses the scenario's live workbook and set, so the exported sheets land next to
                // the upgraded ones.
                if (addedDevelopmentOrPrecedence)
                {
                    WorkbookV6Exporter wbType = new WorkbookV6Exporter(scenario, scenario.ScheduleDefinition.WorkbookSet, scenario.ScheduleDefinition.Workbook);
                    wbType.ExportSheetForAdvancedSettings(Category.DevelopmentPriorityDefinitions);
                    wbType.ExportSheetForAdvancedSettings(Category.ProductionPriorityDefinitions);
                    wbType.ExportSheetForAdvancedSettings(Category.SurfacePriorityDefinitions);
                }
            }
            finally
            {
                if (defaultSpreadsheet != null)
                    defaultSpreadsheet.Close();
            }
        }

        private static void UpdateActivityAnimationSheet(Scenario scenario)
        {
            IWorkbook workbook = scenario.ScheduleDefinition.Workbook;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.ActivityAnimation);
            IWorksheet sheet = info.GetSheet(workbook);
            // Only exact version 6.0.0 sheets are reshaped. Any other version is left as it is.
            if (info.GetSheetVersion(workbook).Equals(6, 0, 0, ' '))
            {
                //remove obsolete columns
                sheet.Cells["N:Q"].Delete();

                IRange dataRange = sheet.Cells[info.DataRange];
                // Rows are rewritten using the column positions after the deletion above, so this
                // must come after it.
                UpdateRows(dataRange, UpdateActivityAnimationRowFrom6To8);
            }
        }

        /// <summary>
        /// Adds a column in front of the FIRST Timesteps column ("B Timesteps")
        /// Column can be used for custom Ordering persistence 
        /// Also provides a stopper column similar to the Column B on the other advanced settings sheets (to check the cells on the right side)
        /// </summary>
        /// <param name="workbook">current workbook to edit</param>
        /// <param name="category">which category needs a custom order column (new in v80)</param>
        private static void EnsureHasCustomOrderColumn(IWorkbook workbook, Category category)
        {
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(category);
            IWorksheet sheet = info.GetSheet(workbook);
            // Sheets saved at 8.0.2 or later already have the column, which keeps repeated
            // upgrades from inserting it twice.
            if (info.GetSheetVersion(workbook).CompareTo(8, 0, 2) < 0)
            {
                IRange titleRange = sheet.Cells[info.TitleRange];
                Debug.Assert(titleRange.Column <= 1); //check if first cell or 2nd first

                //insert timesteps column 
                IRange insertTimesteps = titleRange.Cells[0, titleRange.ColumnCount - 2].EntireColumn;
                // With a title width of 5 columns, the insert happens at relative offset 3, just
                // before the second to last title column.
                insertTimesteps.Insert();

                //clear the border of the stopper column
                IRange stopperColumn = insertTimesteps.AdjustRangeSize(0, -1).EntireColumn;
                // The cell to the left of the inserted column acts as the stopper. Its left border
                // is removed so it does not look like part of the table.
                stopperColumn.Borders[BordersIndex.EdgeLeft].LineStyle = LineStyle.None;
            }
        }

        /// <summary>
        /// Adds 2 new column to Precedences for Delay and Comment
        /// </summary>
        /// <param name="scenario">current workbook to edit</param>
        private static void UpdatePrecedences(Scenario scenario)
        {
            IWorkbook workbook = scenario.ScheduleDefinition.Workbook;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.Precedences);
            IWorksheet sheet = info.GetSheet(workbook);
            // Applies below 8.0.4 only, so the two header cells are written once.
            if (info.GetSheetVersion(workbook).CompareTo(8, 0, 4) < 0)
            {
                IRange titleRange = sheet.Cells[info.TitleRange];
                Debug.Assert(titleRange.Column <= 1); //check if first cell or 2nd first

                //insert commit delay and comments column at the end of titles
                IRange insertCommitAndComments = titleRange.Cells[0, titleRange.ColumnCount - 4].EntireColumn;
                // This inserts a single column, four from the end of the title range. The fixed E8
                // and H8 labels assume the shifted layout that results.
                insertCommitAndComments.Insert();

                sheet.Cells["E8"].Formula = "Delay";
                sheet.Cells["H8"].Formula = "Comments";
            }
        }

        private static void UpdateDevelopmentRates(Scenario scenario)
        {
            IWorkbook workbook = scenario.ScheduleDefinition.Workbook;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.DevelopmentRates);
            IWorksheet sheet = info.GetSheet(workbook);

            // Only scenarios loaded from before V80 are migrated. Newer ones already lack the
            // Miner constraint column.
            if (scenario.LoadedScenarioVersion < ScenarioVersion.V80)
            {
                WorkbookV6Importer wbType = new WorkbookV6Importer(scenario, scenario.ScheduleDefinition.WorkbookSet, scenario.ScheduleDefinition.Workbook);
                if (scenario.AdvancedSettings.IsSpreadsheetDriven(Category.DevelopmentRates))
                {
                    // The import must run while column H still exists, because the importer reads
                    // the old layout.
                    wbType.ImportSheetForAdvancedSettings(Category.DevelopmentRates);
                    //now transform other parts of the model
                    ScenarioReader.ConvertDevelopmentPriorities(scenario);
                }

                //remove Miner constraint column H
                sheet.Cells["H:H"].Delete();
            }
        }

        private static void UpdateProductionRates(Scenario scenario)
        {
            IWorkbook workbook = scenario.ScheduleDefinition.Workbook;
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.ProductionRates);
            IWorksheet sheet = info.GetSheet(workbook);
            // Follows the same rule as development rates. The import happens before column G is
            // deleted.
            if (scenario.LoadedScenarioVersion < ScenarioVersion.V80)
            {
                WorkbookV6Importer wbType = new WorkbookV6Importer(scenario, scenario.ScheduleDefinition.WorkbookSet, scenario.ScheduleDefinition.Workbook);
                if (scenario.AdvancedSettings.IsSpreadsheetDriven(Category.ProductionRates))
                {
                    wbType.ImportSheetForAdvancedSettings(Category.ProductionRates);
                    //now transform other parts of the model
                    ScenarioReader.ConvertAllProductionPriorities(scenario);
                }

                //remove Miner constraint column G
                sheet.Cells["G:G"].Delete();
            }
        }

        /// <summary>
        /// Read each row skipping empty rows. This will call the callback with:
        /// 1.) A range containing the row
        /// 2.) the row values as an object list
        /// 
        /// Where the callback also passes back whether the row was handled ok, if consecutive rows that are not handled are found, it will stop updating
        /// </summary>
        /// <param name="dataRange">range to iterate by row.</param>
        /// <param name="callback">callback information.</param>
        private static void UpdateRows(IRange dataRange, Func<IRange, object[], bool> callback)
        {
            // Twenty rows in a row that the callback does not handle are treated as the end of the
            // data, so sparse gaps shorter than that are still processed.
            int consecutiveRowsNotHandled = 0;

            for (int rowIt = 0; rowIt < dataRange.RowCount; rowIt++)
            {
                IRange rowRange = dataRange.Cells[rowIt, 0, rowIt, dataRange.ColumnCount - 1];
                var rowValues = new object[rowRange.ColumnCount];

                for (int colIt = 0; colIt < rowRange.ColumnCount; colIt++)
                {
                    // Uses the cell text, so callbacks always receive strings or null and never
                    // numbers or dates.
                    rowValues[colIt] = rowRange[0, colIt].Text;
                }

                if (callback(rowRange, rowValues))
                {
                    consecutiveRowsNotHandled = 0;
                }
                else
                {
                    consecutiveRowsNotHandled++;

                    if (consecutiveRowsNotHandled >= 20)
                        // we keep going but have consecutive rows that has been not handled, so we probably are at the end of the data
                        return;
                }
            }
        }

        /// <summary>
        /// Column inserts are applied in order from right to left: Q first, then D:E, then D. This
        /// keeps the column letters of earlier steps valid. A 6.0.0 sheet receives all three
        /// inserts.
        /// </summary>
        private static bool UpdateLocationsSheet(Scenario scenario)
        {
            bool updated = false;
            IWorkbook workbook = scenario.ScheduleDefinition.Workbook;

            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.Locations);
            IWorksheet sheet = info.GetSheet(workbook);

            WorkbookVersion version = info.GetSheetVersion(workbook);
            if (version.Equals(6, 0, 0))
            {
                //insert image column
                sheet.Cells["Q:Q"].Insert();
                updated = true;
            }

            if (version.Major < 7 || (version.Major == 7 && version.Minor < 1))
            {
                //insert 3D Geometry regions
                sheet.Cells["D:E"].Insert();
                updated = true;
            }

            // Any earlier insert also forces the geometry source column. A 7.1 sheet with release
            // 0 gets only this column.
            if (updated || (version.Major == 7 && version.Minor == 1 && version.Release < 1)) //forgot to update the ms_location schema for release 1 for 7.1
            {
                //insert geometry source column
                sheet.Cells["D:D"].Insert();
                updated = true;
            }

            if (updated)
            {
                IRange dataRange = sheet.Cells[info.DataRange];
                // Passes the original version so each row knows which legacy conversions apply.
                UpdateRows(dataRange, (r,v) => UpdateLocationsRow(scenario.ScheduleDefinition, version, r, v));
            }

            return updated;
        }

        private static bool UpdateActivityAnimationRowFrom6To8(IRange rowRange, object[] rowValues)
        {
            bool updated = false;

            if (!WorkbookImportExport.IsRowEmpty(rowValues))
            {
                //if the node type is not mining, clear it
                string nodeType = rowValues[1].ToString().Trim();
                // A null cell here would throw, so the caller relies on column 1 being filled in
                // any row that is not empty.
                if (!nodeType.Equals("mining", StringComparison.OrdinalIgnoreCase))
                    rowRange[0, 1].Value = string.Empty;

                rowRange[0, 7].Value = string.Empty;

                //update the colour mode options to supported values
                string legend = rowValues[6] == null ? string.Empty : rowValues[6].ToString().Trim();
                switch (legend)
                {
                    // The text column is mapped in this order: empty becomes individual, add
                    // becomes individual, evolution becomes add. Any other value stays as it is.
                    case "": //new default is individual Legends (before was default)
                    case "add": //replace add with individual Legends
                        rowRange[0, 6].Value = "individual";
                        break;
                    case "evolution":
                        // replace evolution with add
                        rowRange[0, 6].Value = "add";
                        break;
                }
                //update the "min" animation alpha colour value if not set
                if (rowValues[8] == null || rowValues[8].ToString().Trim().Equals("0"))
                {
                    // A zero or missing minimum alpha is raised to 0.01.
                    rowRange[0, 8].Value = "0.01"; //old value was 0
                }

                //set the "Max Opacity" value correctly regardless if it's set or not - because we may not have correct xls values
                if (rowValues[9] != null)
                {
                    Color? colour = WorkbookImportExport.GetColorValue(rowValues[9].ToString().Trim());
                    decimal? maxOpacity = null;
                    if (colour != null)
                    {
                        double avg = (colour.Value.R + colour.Value.G + colour.Value.B) / 3.0;
                        // Grey brightness is converted to a 0 to 1 value truncated to two
                        // decimals. For example, RGB(128,128,128) gives an average of 128, then
                        // 50.19, then 50, then 0.5. Text that cannot be parsed as a colour clears
                        // the cell.
                        maxOpacity = (decimal)((int)(avg / 2.55) / 100.0);
                    }
                    rowRange[0, 9].Value = maxOpacity.HasValue ? string.Format("{0}", maxOpacity) : string.Empty;
                }

                //clean up other stuff
                rowRange[0, 11].Value = string.Empty;

                updated = true;
            }

            return updated;
        }

        private static bool UpdateLocationsRow(ScheduleDefinition schedule, WorkbookVersion version, IRange rowRange, object[] rowValues)
        {
            bool updated = false;

            if (!WorkbookImportExport.IsRowEmpty(rowValues))
            {
                // Any exception leaves the row marked as not handled. Twenty such rows in a row
                // stop the sheet update.
                try {
                    string miningMethodDesc = rowValues[5] == null ? string.Empty : rowValues[5].ToString().Trim();
                    if (miningMethodDesc.Equals("mining", StringComparison.InvariantCultureIgnoreCase)) {
                        rowRange[0, 5].Value = "surface";
                    }
                    //move DTM file references of boundary locations to the DTM column
                    LocationDefinition.MiningMethods method = WorkbookImportExport.ParseLocationDefinitionMiningMethodsValue(rowValues[8]);
                    string dtmObject = String.Empty;
                    if (method == LocationDefinition.MiningMethods.Boundary || method == LocationDefinition.MiningMethods.BoundaryWithHeight) {
                        // The cast needs the filename as a string. A missing value becomes an
                        // empty string, so GetExtension does not fail.
                        string fileName = (string)(WorkbookImportExport.GetFilenameValue(rowValues[17]) ?? (FileReference)string.Empty);
                        if (System.IO.Path.GetExtension(fileName).Equals(".dtm", StringComparison.OrdinalIgnoreCase)) {
                            dtmObject = fileName;
                        }
                    }
                    if (!String.IsNullOrEmpty(dtmObject)) {
                        // A DTM file on a boundary location moves from column 17 to column 18 and
                        // leaves column 17 empty.
                        rowRange[0, 17].Copy(rowRange[0, 18], PasteType.AllExceptBorders, PasteOperation.None, false, false);
                        rowRange[0, 17].ClearContents();
                    }

                    // Geometry is derived only for sheets older than 7.1, which have no geometry
                    // source column of their own.
                    if ((version.Major == 7 && version.Minor == 0) || (version.Major < 7))
                    {
                        string locName = (rowValues[1] ?? string.Empty).ToString();
                        if (schedule.LocationsLookup.ContainsKey(locName))
                        {
                            //set geometry column with conveyorObj property if conveyor (must have already been copied and loaded in
                            LocationDefinition location = schedule.LocationsLookup[locName] as LocationDefinition;
                            if (location != null)
                            {
                                string geometrySource = (rowValues[3] ?? string.Empty).ToString();

                                //NOTE: don't override current settings if geometry is NOT default, because this just repeats what's in the file
                                if (String.IsNullOrEmpty(geometrySource))
                                {
                                    // just call LocationHelper.SyncTo3DRepresentation since we it contains the code of the 3D legacy calculations
                                    Logic.ScheduleDefinitionHelpers.LocationHelper.SyncTo3DRepresentation(schedule.Scenario, location);

                                    // assume default geometry source if we were able to derive some 3d geometry from the legacy settings
                                    if (location.GeometrySource != null)
                                    {
                                        // Writes into columns 3 and 4 that were just inserted.
                                        // This only happens when the legacy settings produced a
                                        // geometry source.
                                        rowRange[0, 3].Value = GeometrySourceFactory.ToSerialized(location.GeometrySource);
                                        rowRange[0, 4].Value = location.DTMObject;
                                    }
                                }
                            }
                        }
                    }

                    updated = true;
                }
                catch (Exception)
                { 
                }
            }

            return updated;
        }

        #endregion Advanced Settings

        #region Stockpile Balances 3.0 - 4.0
        private static void CopyLocationSheet(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_location"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.Locations);
            int section1NumRows = WorkbookHelper.GetSheetDataExtents(srcSheet).RowCount;
            // The destination is the current location sheet, so each 5.1 column goes where
            // ReadLocation_5_0 places it: the location type through the string file move to G:S
            // (after the collection, geometry source and DTM columns), and partial percentages
            // onward to V (after the solids and group range columns). Column P is copied twice:
            // once to the string geometry S, and once to the 3D column, the solids geometry T.
            WorkbookHelper.CopyRange(srcSheet, "B24:C1048575", destSheet, "B11:C1048575", section1NumRows, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "D24:P1048575", destSheet, "G11:S1048575", section1NumRows, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "Q24:BP1048575", destSheet, "V11:BU1048575", section1NumRows, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            //3D Stuff
            WorkbookHelper.CopyRange(srcSheet, "P24:P1048575", destSheet, "T11:T1048575", section1NumRows, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyProductionRates(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_production"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.ProductionRates);
            // Unlike the location copy, these calls have no row count limit. The 5.1 priority
            // column G has no place in the current sheet: the date and delay go to G:H, and the
            // comments to J, after the custom order column.
            WorkbookHelper.CopyRange(srcSheet, "B30:F1048575", destSheet, "B11:F1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "H30:I1048575", destSheet, "G11:H1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "J30:J1048575", destSheet, "J11:J1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyMaterialMovement(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_production"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.MaterialMovement);

            //copy equipment definitions
            WorkbookHelper.CopyRange(srcSheet, "L30:O1048575", destSheet, "B11:E1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);

            //copy route definitions (the comments after the haulage route and custom order columns)
            WorkbookHelper.CopyRange(srcSheet, "Q30:S1048575", destSheet, "F11:H1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "T30:T1048575", destSheet, "K11:K1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyResourceCapacities(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_resource"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.ResourceCapacities);

            //copy resource
            WorkbookHelper.CopyRange(srcSheet, "K30:L1048575", destSheet, "B11:C1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);

            //copy resource capacity (the comments after the custom order column)
            WorkbookHelper.CopyRange(srcSheet, "N30:R1048575", destSheet, "D11:H1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
            WorkbookHelper.CopyRange(srcSheet, "S30:S1048575", destSheet, "J11:J1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopySpatialRelationships(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_production"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.SpatialRelationships);

            WorkbookHelper.CopyRange(srcSheet, "AD30:AE1048575", destSheet, "B11:C1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyPolygonPrecedences(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_production"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.PolygonPrecedences);

            WorkbookHelper.CopyRange(srcSheet, "AG30:AH1048575", destSheet, "B11:C1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyCutoffs(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_cutoff"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.Cutoffs);

            //start at B11
            WorkbookHelper.CopyRange(srcSheet, "B23:P1048575", destSheet, "B11:P1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyActivityAnimations(IWorkbook v51, IWorkbook v60)
        {
            IWorksheet srcSheet = v51.Worksheets["ms_animation"];
            IWorksheet destSheet = WorkbookInfo.GetSheet(v60, Category.ActivityAnimation);

            //start at B11
            WorkbookHelper.CopyRange(srcSheet, "G31:V1048575", destSheet, "B11:Q1048575", PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }
        #endregion Stockpile Balances V3.0 to V4.0

        #region Stockpile Balances 6.1 - 7.0
        private static void CopyResourceCapacities61To70(IWorkbook v61, IWorkbook v70)
        {
            IWorksheet srcSheet = v61.Worksheets["ms_resource"];
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.ResourceCapacities);
            IWorksheet destSheet = info.GetSheet(v70);

            //copy resource capacity, 8 columns from E across
            WorkbookHelper.CopyRange(srcSheet, "E30:L1048575", destSheet, info.DataRange, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyDevelopmentRates61To70(IWorkbook v61, IWorkbook v70)
        {
            IWorksheet srcSheet = v61.Worksheets["ms_development"];
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.DevelopmentRates);
            IWorksheet destSheet = info.GetSheet(v70);

            //copy development rates, 10 columns from L across
            WorkbookHelper.CopyRange(srcSheet, "L28:U1048575", destSheet, info.DataRange, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }

        private static void CopyHeadingGroupConstraints61To70(IWorkbook v61, IWorkbook v70)
        {
            IWorksheet srcSheet = v61.Worksheets["ms_development"];
            WorksheetInfo info = WorkbookInfo.GetDefaultSheetInfo(Category.GroupLocationConstraints);
            IWorksheet destSheet = info.GetSheet(v70);

            //copy heading group constraints, 9 columns from B across
            WorkbookHelper.CopyRange(srcSheet, "B28:J1048575", destSheet, info.DataRange, PasteOperation.None, false, false, PasteType.Values, PasteType.Formats, PasteType.Comments, PasteType.Validation);
        }
        #endregion

    }
}
