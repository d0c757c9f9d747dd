/*
 * Writes advanced-settings worksheets from a schedule definition into a workbook by delegating to
 * a WorkbookImportExport worker. Each constructor builds the worker with no progress feedback,
 * around an existing workbook set and workbook, plus a working directory and optional
 * PrepareParametersOptions. The first constructor takes the directory from the scenario view and
 * the second accepts a new one. ExportSheetForAdvancedSettings selects one writer by category and
 * passes the worker's own ScheduleDefinition and _Workbook, so the sheet lands in the workbook
 * given at construction. Dispose forwards to the worker.
 */
using System;
using System.ComponentModel;
using System.Resources;
using MineSched.Logic.Properties;
using MineSched.Logic.Scheduling;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook {
  public class WorkbookV6Exporter : IDisposable {
    private WorkbookImportExport worker;
    #region Constructors
    /// <summary>
    /// Keeps the scenario view's current WorkingDirectory for the worker; options may be left null.
    /// </summary>
    public WorkbookV6Exporter(IScheduleImportExportProvider scenarioView, IWorkbookSet workbookSet, IWorkbook workbook, PrepareParametersOptions options = null) {
      this.worker = new WorkbookImportExport(scenarioView, new NoProgressFeedback(), workbookSet, workbook, scenarioView.WorkingDirectory, options);
    }

		/// <summary>
		/// newWorkingDirectory is handed to the worker in place of the scenario view's
		/// WorkingDirectory; everything else matches the other constructor.
		/// </summary>
		public WorkbookV6Exporter(IScheduleImportExportProvider scenarioView, IWorkbookSet workbookSet, IWorkbook workbook, string newWorkingDirectory, PrepareParametersOptions options = null) {
			this.worker = new WorkbookImportExport(scenarioView, new NoProgressFeedback(), workbookSet, workbook, newWorkingDirectory, options);
		}
		#endregion

		#region Export

    /// <summary>
    /// Each case writes exactly one worksheet and returns at once, so only one sheet changes per
    /// call. The writer names carry version suffixes that differ between categories (Locations uses
    /// 7.1, Cutoffs 6.0, the priority sheets 8.0), so adding a category means picking its matching
    /// writer. A category with no case falls out of the switch into the exception below.
    /// </summary>
    public void ExportSheetForAdvancedSettings(Category category) {
      switch (category) {
        case Category.Locations:
          worker.WriteWorksheet_ms_location_7_1(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.Cutoffs:
          worker.WriteWorksheet_ms_cutoff_6_0(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.ProductionRates:
          worker.WriteWorksheet_ms_production_rates_6_1(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.DevelopmentRates:
          worker.WriteWorksheet_ms_development_rates_7_0(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.ProcessRates:
          worker.WriteWorksheet_ms_process_rates_6_1(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.MaterialMovement:
          worker.WriteWorksheet_ms_material_movement_6_1(worker.ScheduleDefinition, worker._Workbook);
          return;
        case Category.ResourceCapacities:
          worker.WriteWorksheet_ms_resource_capacities_6_0(worker.ScheduleDefinition, worker._Workbook);
          return;
				
				case Category.SpatialRelationships:
					worker.WriteWorksheet_ms_spatial_relationships_6_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.PolygonPrecedences:
					worker.WriteWorksheet_ms_polygon_precedences_6_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.Tracking:
					worker.WriteWorksheet_ms_tracking_7_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.ActivityAnimation:
					worker.WriteWorksheet_ms_activity_animation_6_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.ProductionParameters:
					worker.WriteWorksheet_ms_production_parameters_6_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.GroupLocationConstraints:
					worker.WriteWorksheet_ms_group_location_constraints_7_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.Precedences:
					worker.WriteWorksheet_ms_development_precedences_7_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.DevelopmentPriorityDefinitions:
					worker.WriteWorksheet_ms_development_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.ProductionPriorityDefinitions:
					worker.WriteWorksheet_ms_production_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
					return;
				case Category.SurfacePriorityDefinitions:
					worker.WriteWorksheet_ms_surface_production_priorities_8_0(worker.ScheduleDefinition, worker._Workbook);
					return;
			}
			// Reached only when no case matched, so an unhandled Category value raises this
			// exception, naming the category, rather than writing nothing.
			throw new NotImplementedException("Cannot export sheet data for unknown category: " + category);
    }

    #endregion

    #region IDisposable Members

    public void Dispose() {
      this.worker.Dispose();
    }

    #endregion
  }
}
