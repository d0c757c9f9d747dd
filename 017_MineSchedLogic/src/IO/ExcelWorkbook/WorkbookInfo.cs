using System;
using System.Collections.Generic;
using System.Linq;

using SpreadsheetGear;

using MineSched.Model;
using Category = MineSched.Model.AdvancedSettings.Category;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// Default layout per settings category: header rows 7 to 10 and data from row 11 to the last
    /// row of the sheet, across each category's columns.
    /// </summary>
    public static class WorkbookInfo
    {
        private static Dictionary<Category, WorksheetInfo> sheetInfoMap;
        static WorkbookInfo()
        {
            sheetInfoMap = new Dictionary<Category, WorksheetInfo>()
            {
                { Category.ProductionRates, new WorksheetInfo(Category.ProductionRates, "B7:BU10", "B11:BU1048575") },
                { Category.Locations, new WorksheetInfo(Category.Locations, "B7:K10", "B11:K1048575") },
                { Category.HaulNetwork, new WorksheetInfo(Category.HaulNetwork, "B7:I10", "B11:I1048575") },
                { Category.LocationQuantityRestrictions, new WorksheetInfo(Category.LocationQuantityRestrictions, "B7:J10", "B11:J1048575") },
                { Category.LocationProductionRestrictions, new WorksheetInfo(Category.LocationProductionRestrictions, "B7:J10", "B11:J1048575") },
                { Category.LocationGradeMaterialOverrides, new WorksheetInfo(Category.LocationGradeMaterialOverrides, "B7:K10", "B11:K1048575") },
                { Category.LocationGradeMaterials, new WorksheetInfo(Category.LocationGradeMaterials, "B7:C10", "B11:C1048575") },
                { Category.Gradings, new WorksheetInfo(Category.Gradings, "B7:C10", "B11:C1048575") },
                { Category.Attributes, new WorksheetInfo(Category.Attributes, "B7:M10", "B11:M1048575") },
                { Category.General, new WorksheetInfo(Category.General, "B7:P10", "B11:P1048575") },
                { Category.Crushing, new WorksheetInfo(Category.Crushing, "B7:H10", "B11:H1048575") },
                { Category.Stockpiles, new WorksheetInfo(Category.Stockpiles, "B7:F10", "B11:F1048575") },
                { Category.Reclaimers, new WorksheetInfo(Category.Reclaimers, "B7:K10", "B11:K1048575") },
                { Category.PeriodsAndFrequencies, new WorksheetInfo(Category.PeriodsAndFrequencies, "B7:I10", "B11:I1048575") },
                { Category.PushbackPeriodConstraints, new WorksheetInfo(Category.PushbackPeriodConstraints, "B7:K10", "B11:K1048575") },
                { Category.OptimizationParameters, new WorksheetInfo(Category.OptimizationParameters, "B7:H10", "B11:H1048575") },
                { Category.OptimizationDefinition, new WorksheetInfo(Category.OptimizationDefinition, "B7:Q10", "B11:Q1048575") },
                { Category.ProcessingDefinition, new WorksheetInfo(Category.ProcessingDefinition, "B7:Q10", "B11:Q1048575") },
                { Category.ScheduleDefinition, new WorksheetInfo(Category.ScheduleDefinition, "B7:Q10", "B11:Q1048575") }
            };
            // Runs in the static constructor, so a missing category makes every use of this class
            // fail with a type initialization error.
            EnsureHasAllCategories();
        }

        public static WorksheetInfo GetDefaultSheetInfo(Category category)
        {
            // Returns a clone so callers can alter their copy without changing the shared default.
            return sheetInfoMap[category].Clone();
        }

        public static IWorksheet GetSheet(this IWorkbook workbook, Category category)
        {
            // Throws KeyNotFoundException for a category not in the map.
            return sheetInfoMap[category].GetSheet(workbook);
        }

        internal static void EnsureHasAllCategories()
        {
            var settingsSheets = AdvancedSettings.PersistentSheets.Union(AdvancedSettings.NonPersistentSheets).ToArray();
            // Every category in the persistent and non-persistent sheet lists must have a layout
            // entry here.
            if (!AdvancedSettings.HasAllCategories(settingsSheets, sheetInfoMap.Keys)) {
                throw new InvalidOperationException("Given collection does not contain all known categories.");
            }
        }
    }
}
