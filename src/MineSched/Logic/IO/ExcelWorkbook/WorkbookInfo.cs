/*
 * Holds one fixed table, built once in the static constructor, that maps each settings category to
 * a WorksheetInfo carrying two cell ranges for that category's sheet. The constructor checks the
 * table's keys against the settings sheet lists before any member can run. Callers either take a
 * clone of a category's entry or ask the shared entry to find its sheet in a given workbook. A
 * category missing from the table makes the dictionary lookup throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SpreadsheetGear;

using MineSched.Model;
using Category = MineSched.Model.AdvancedSettings.Category;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    public static class WorkbookInfo
    {
        /// <summary>
        /// Filled only by the static constructor; both public methods read it but never change it.
        /// </summary>
        private static Dictionary<Category, WorksheetInfo> sheetInfoMap;
        static WorkbookInfo()
        {
            // Every first range covers rows 7 to 10, and every second range runs from row 11 to
            // row 1048575 in the same columns. The three priority-definition sheets are the
            // exception: their second range widens to column Q while their first ends at G.
            sheetInfoMap = new Dictionary<Category, WorksheetInfo>()
            {
                { Category.Locations, new WorksheetInfo(Category.Locations, "B7:BU10", "B11:BU1048575") },
                { Category.Cutoffs, new WorksheetInfo(Category.Cutoffs, "B7:P10", "B11:P1048575") },
                { Category.MaterialMovement, new WorksheetInfo(Category.MaterialMovement, "B7:K10", "B11:K1048575") },
                { Category.ProcessRates, new WorksheetInfo(Category.ProcessRates, "B7:I10", "B11:I1048575") },
                { Category.ResourceCapacities, new WorksheetInfo(Category.ResourceCapacities, "B7:J10", "B11:J1048575") },
                { Category.ProductionRates, new WorksheetInfo(Category.ProductionRates, "B7:J10", "B11:J1048575") },
                { Category.DevelopmentRates, new WorksheetInfo(Category.DevelopmentRates, "B7:K10", "B11:K1048575") },
                { Category.GroupLocationConstraints, new WorksheetInfo(Category.GroupLocationConstraints, "B7:K10", "B11:K1048575") },
                { Category.SpatialRelationships, new WorksheetInfo(Category.SpatialRelationships, "B7:C10", "B11:C1048575") },
                { Category.PolygonPrecedences, new WorksheetInfo(Category.PolygonPrecedences, "B7:C10", "B11:C1048575") },
                { Category.ProductionParameters, new WorksheetInfo(Category.ProductionParameters, "B7:H10", "B11:H1048575") },
                { Category.ActivityAnimation, new WorksheetInfo(Category.ActivityAnimation, "B7:M10", "B11:M1048575") },
                { Category.Tracking, new WorksheetInfo(Category.Tracking, "B7:F10", "B11:F1048575") },
                { Category.HeadingNames, new WorksheetInfo(Category.HeadingNames, "B7:C10", "B11:C1048575") },
                { Category.HeadingParameters, new WorksheetInfo(Category.HeadingParameters, "B7:G10", "B11:G1048575") },
                { Category.Precedences, new WorksheetInfo(Category.Precedences, "B7:H10", "B11:H1048575") },
                { Category.DevelopmentPriorityDefinitions, new WorksheetInfo(Category.DevelopmentPriorityDefinitions, "B7:G10", "B11:Q1048575") },
                { Category.ProductionPriorityDefinitions, new WorksheetInfo(Category.ProductionPriorityDefinitions, "B7:G10", "B11:Q1048575") },
                { Category.SurfacePriorityDefinitions, new WorksheetInfo(Category.SurfacePriorityDefinitions, "B7:G10", "B11:Q1048575") }
            };
            // Because this runs in the static constructor, a failed check reaches callers as a
            // TypeInitializationException wrapping the InvalidOperationException, on first use of
            // the class.
            EnsureHasAllCategories();
        }

        public static WorksheetInfo GetDefaultSheetInfo(Category category)
        {
            // Returns a clone so a caller's edits cannot alter the shared default entry.
            return sheetInfoMap[category].Clone();
        }

        /// <summary>
        /// Extension method: the category's entry does the actual lookup in the workbook.
        /// </summary>
        public static IWorksheet GetSheet(this IWorkbook workbook, Category category)
        {
            return sheetInfoMap[category].GetSheet(workbook);
        }

        internal static void EnsureHasAllCategories()
        {
            // LINQ Union merges both lists and drops duplicates, so a sheet that appears in both
            // lists is counted once.
            var settingsSheets = AdvancedSettings.PersistentSheets.Union(AdvancedSettings.NonPersistentSheets).ToArray();
            if (!AdvancedSettings.HasAllCategories(settingsSheets, sheetInfoMap.Keys)) {
                throw new InvalidOperationException("Given collection does not contain all known categories.");
            }
        }
    }
}
