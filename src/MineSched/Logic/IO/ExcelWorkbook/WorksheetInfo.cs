/*
 * Describes one advanced settings worksheet: its category, a fixed sheet name taken from a static
 * map, a localized display name, and the title and data range addresses on that sheet. The static
 * constructor checks that the map covers every Category value before any instance exists. Instance
 * methods find the sheet by name in a SpreadsheetGear workbook and combine or intersect its
 * ranges. GetSheetVersion reads a version string from a fixed cell and turns any failure into
 * WorkbookVersion.Error. Equality compares the category and both range addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using SpreadsheetGear;
using Category = MineSched.Model.AdvancedSettings.Category;
using MineSched.Util.Localization;
using MineSched.Model.Properties;
using MineSched.Util.RuntimeResources;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// See Scenario.ScheduleDefinition.WorksheetInformation and manipulation functions for details on this class.
    /// </summary>
    public class WorksheetInfo
    {
        static WorksheetInfo()
        {
            // Static field initializers run before this body, so the map declared further down is
            // already filled here. If the check fails, the exception surfaces as a
            // TypeInitializationException and the type cannot be used at all.
            if (!AdvancedSettings.HasAllCategories(categoryToNameMap.Keys, Enum.GetValues(typeof(Category)).Cast<Category>()))
                throw new Exception("Given collection does not contain all known categories.");
        }

        public WorksheetInfo(Category category, string titleRange, string dataRange)
        {
            Category = category;
            // A category with no entry in the map gets an empty sheet name.
            if (categoryToNameMap.ContainsKey(category))
                Name = categoryToNameMap[category];
            else
                Name = String.Empty;
            DisplayName = EnumLocalizer.GetEnumDisplayValue(category, "WorksheetDisplayName", Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default);
            TitleRange = titleRange;
            DataRange = dataRange;
        }

        /// <summary>
        /// The parameter category represented by the worksheet.
        /// </summary>
        public Category Category { get; private set; }

        /// <summary>
        /// The name of the sheet within the workbook.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The display name of the sheet within the workbook.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Where the headings for a parameter set can be found.
        /// </summary>
        public string TitleRange { get; set; }

        /// <summary>
        /// Where the parameters outputted can be found.
        /// </summary>
        public string DataRange { get; set; }

        /// <summary>
        /// The range we are expecting to find the data within.
        /// </summary>
        public IRange GetViewableRange(IWorkbook workbook)
        {
            // A sheet missing from the workbook yields null rather than a range.
            var sheet = workbook.Worksheets[Name];
            if (sheet == null)
                return null;
            var titleRange = sheet.Cells[TitleRange];
            var dataRange = sheet.Cells[DataRange];
            // When both ranges resolve, their union is returned; for example, title A1:C1 and data
            // A2:C20 together cover A1:C20. Otherwise whichever one resolved is returned, or null
            // if neither did.
            if (titleRange != null && dataRange != null)
                return titleRange.Union(dataRange);
            return titleRange ?? dataRange;

        }

        public IWorksheet GetSheet(IWorkbook workbook)
        {
            return workbook.Worksheets[Name];
        }

        public IRange GetDataRangeInUse(IWorkbook workbook)
        {
            var sheet = GetSheet(workbook);
            var dataRange = sheet.Cells[DataRange];
            // Trims the data range to the part the sheet actually uses; for example, a used range
            // of A1:D10 with data A2:F50 gives A2:D10.
            return sheet.UsedRange.Intersect(dataRange);
        }

        public override bool Equals(object obj)
        {
            var other = obj as WorksheetInfo;
            // Name is not compared because it is derived from Category, so equal categories
            // already mean equal names.
            return other != null && Category == other.Category && TitleRange == other.TitleRange && DataRange == other.DataRange;
        }

        public override int GetHashCode()
        {
            // Equal instances share a Category and therefore a Name, so hashing on Name agrees
            // with Equals. Changing TitleRange or DataRange never changes the hash.
            return Name.GetHashCode();
        }

        public WorksheetInfo Clone()
        {
            // Passing only the category and ranges lets the constructor recompute the name and
            // display name from the category.
            return new WorksheetInfo(Category, TitleRange, DataRange);
        }

        internal WorkbookVersion GetSheetVersion(IWorkbook workbook)
        {
            // A missing sheet, an empty version cell or an exception from building the version all
            // return Error instead of propagating.
            try
            {
                IWorksheet worksheet = GetSheet(workbook);
                string versionString = worksheet.Cells[CurrentVersionCell].Value.ToString();
                return new WorkbookVersion(versionString);

            }
            catch (Exception)
            {
                return WorkbookVersion.Error;
            }
        }


        /// <summary>
        /// This cell holds each sheet's version string, which GetSheetVersion reads.
        /// </summary>
        public static readonly string CurrentVersionCell = "B2";

        /// <summary>
        /// Maps each category to the name of its sheet within the workbook.
        /// </summary>
        private static Dictionary<Category, string> categoryToNameMap = new Dictionary<Category, string>
        {
            {Category.Locations, "ms_location"}, 
            {Category.Cutoffs, "ms_cutoff"}, 
            {Category.MaterialMovement, "ms_material_movement"}, 
            {Category.ResourceCapacities, "ms_resource_capacities"},
            {Category.ProcessRates, "ms_process_rates"}, 
            {Category.ProductionRates, "ms_production_rates"}, 
            {Category.DevelopmentRates, "ms_development_rates"}, 
            {Category.SpatialRelationships, "ms_spatial_relationships"}, 
            {Category.PolygonPrecedences, "ms_polygon_precedences"}, 
            {Category.ProductionParameters, "ms_production_parameters"}, 
            {Category.ActivityAnimation, "ms_activity_animation"}, 
            {Category.Tracking, "ms_tracking"}, 
            {Category.GroupLocationConstraints, "ms_group_location_constraints"}, 
            {Category.Precedences, "ms_development_precedences"}, 
            {Category.DevelopmentPriorityDefinitions, "ms_development_priority_changes"}, 
            {Category.ProductionPriorityDefinitions, "ms_production_priority_changes"}, 
            {Category.SurfacePriorityDefinitions, "ms_surface_priority_changes"},
            {Category.HeadingNames, "temp_heading_names"}, 
            {Category.HeadingParameters, "temp_heading_parameters"}
        };
    }
}
