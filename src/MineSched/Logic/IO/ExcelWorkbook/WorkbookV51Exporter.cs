using System;

using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// Export v5.1 workbook from drive plotter scenario.
    /// <para>NOTE: the new workbook directory must be valid for target workbook, when not null, and all contents will be deleted. It's recommended
    /// to copy the input workbook to the output directory to export raster files.</para>
    /// </summary>
    public class WorkbookV51Exporter : IDisposable
    {
        /// <summary>
        /// Does all the export work. The exporter owns it and releases it in Dispose.
        /// </summary>
        WorkbookImportExport worker;

        /// <summary>
        /// Create a workbook exporter that can be used to export data to the target v51 workbook.
        /// </summary>
        /// <param name="scenarioView">Source drive plotter scenario.</param>
        /// <param name="workbookSet">Target workbook set.</param>
        /// <param name="workbook">Target workbook.</param>
        /// <param name="newWorkingDirectory">New working directory of target workbook.</param>
        /// <param name="options">Parameters from optimiser environment.</param>
        public WorkbookV51Exporter(IScheduleImportExportProvider scenarioView, IWorkbookSet workbookSet, IWorkbook workbook, string newWorkingDirectory, PrepareParametersOptions options = null)

        {
            // Progress reporting is turned off for this export.
            worker = new WorkbookImportExport(scenarioView, new NoProgressFeedback(), workbookSet, workbook, newWorkingDirectory, options);
        }

        public void Export(string stockpileBalancesCSV)
        {
            // Passes the worker's own schedule, defaults and workbook back into it, so the target
            // workbook is always the one given to the constructor.
            worker.Export_v51(worker.ScheduleDefinition, worker.DefaultSettings, worker._Workbook, stockpileBalancesCSV);
        }

        public void Dispose()
        {
            worker.Dispose();
        }
    }
}
