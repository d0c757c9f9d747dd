/*
 * Imports one category of advanced schedule settings from a spreadsheet workbook into the schedule
 * definition held by the inherited worker. The class can be built from a file name or from an
 * already-open workbook set and workbook, and both forms hand their arguments to the base
 * importer. ImportSheetForAdvancedSettings maps the requested category to one worksheet reader on
 * that worker. Each reader receives the worker's own ScheduleDefinition and workbook, so the base
 * class must have set both up before the method is called.
 */
using System;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    public class WorkbookV6Importer : WorkbookImporter
    {
        /// <summary>
        /// Passes only the file name, so opening the workbook is left to the base importer.
        /// </summary>
        public WorkbookV6Importer(IScheduleImportExportProvider scenarioView, string filename) : base(scenarioView, filename) { }
        /// <summary>
        /// Lets a caller reuse a workbook set and workbook it already holds instead of naming a
        /// file.
        /// </summary>
        public WorkbookV6Importer(IScheduleImportExportProvider scenarioView, IWorkbookSet workbookSet, IWorkbook workbook)
            : base(scenarioView, workbookSet, workbook) {}
      

        /// <summary>
        /// Reads the sheet for one category and reports no result, so its effect is whatever that
        /// reader writes into worker.ScheduleDefinition; importing several categories means calling
        /// this once per category.
        /// </summary>
        public void ImportSheetForAdvancedSettings(Category category)
        {
            // Each case calls exactly one reader and then breaks, so a call never runs more than
            // one reader. The version-like suffixes in the reader names differ from case to case,
            // so the suffix cannot be inferred from the category name.
            switch (category)
            {
                case Category.Locations:
                    worker.ReadWorksheet_ms_location_6_1(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.Cutoffs:
                    worker.ReadWorksheet_ms_cutoff_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ProductionRates:
                    worker.ReadWorksheet_ms_production_rates_6_1(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.DevelopmentRates:
                    worker.ReadWorksheet_ms_development_rates_7_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ProcessRates:
                    worker.ReadWorksheet_ms_process_rates_6_1(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.MaterialMovement:
                    worker.ReadWorksheet_ms_material_movement_6_1(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ResourceCapacities:
                    worker.ReadWorksheet_ms_resource_capacities_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.SpatialRelationships:
                    worker.ReadWorksheet_ms_spatial_relationships_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.PolygonPrecedences:
                    worker.ReadWorksheet_ms_polygon_precedences_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ActivityAnimation:
                    worker.ReadWorksheet_ms_activity_animation_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ProductionParameters:
                    worker.ReadWorksheet_ms_production_parameters_6_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.Tracking:
                    worker.ReadWorksheet_ms_tracking_7_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.GroupLocationConstraints:
                    worker.ReadWorksheet_ms_group_location_constraints_7_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.Precedences:
                    worker.ReadWorksheet_ms_development_precedences_7_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.DevelopmentPriorityDefinitions:
                    worker.ReadWorksheet_ms_development_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.ProductionPriorityDefinitions:
                    worker.ReadWorksheet_ms_production_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                case Category.SurfacePriorityDefinitions:
                    worker.ReadWorksheet_ms_surface_production_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
                    break;
                // Any Category value without a case throws here, and the message carries that
                // value, so a newly added category fails loudly until a case is written for it.
                default:
                    throw new NotImplementedException("Cannot import sheet data for unknown category: " + category);
            }
        }
    }
}
