/*
 * Provides import entry points that each wrap a single WorkbookImportExport worker. The worker is
 * built either from a workbook file name or from a workbook set and workbook that are already
 * open. Constructors without a progress argument pass a NoProgressFeedback, so the worker always
 * receives a feedback object. The subclasses only choose which import routine on the worker runs:
 * the v5.1 importer calls Import, and the v6.1 development importer calls Import61Dev with a
 * production flag captured at construction. Disposing an importer disposes its worker.
 */
using System;
using System.Resources;
using MineSched.Logic.Scheduling;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook {
  /// <summary>
  /// Helper to import a .mswx workbook file.
  /// </summary>
  public abstract class WorkbookImporter : IDisposable {
		/// <summary>
		/// Set by whichever constructor runs and shared with the subclasses, which forward their
		/// Import calls to it; Dispose releases it.
		/// </summary>
		internal WorkbookImportExport worker;

    public WorkbookImporter(IScheduleImportExportProvider scenarioView, string filename) {
      this.worker = new WorkbookImportExport(scenarioView, filename, new NoProgressFeedback());
    }

    public WorkbookImporter(IScheduleImportExportProvider scenarioView, IWorkbookSet workbookSet, IWorkbook workbook) {
      this.worker = new WorkbookImportExport(scenarioView, new NoProgressFeedback(), workbookSet, workbook);
    }

    public WorkbookImporter(IScheduleImportExportProvider scenarioView, string filename, IProgressFeedback progress) {
      this.worker = new WorkbookImportExport(scenarioView, filename, progress);
    }

    public WorkbookImporter(IScheduleImportExportProvider scenarioView, IProgressFeedback progress, IWorkbookSet workbookSet, IWorkbook workbook) {
      this.worker = new WorkbookImportExport(scenarioView, progress, workbookSet, workbook);
    }

    #region IDisposable Members

    public void Dispose() {
      this.worker.Dispose();
    }

    #endregion
  }

  /// <summary>
  /// Helper to import a .mswx workbook file (v5.1+).
  /// </summary>
  public class WorkbookV51Importer : WorkbookImporter {
    public WorkbookV51Importer(IScheduleImportExportProvider scenarioView, string filename, IProgressFeedback progress) : base(scenarioView, filename, progress) {
    }

    public WorkbookV51Importer(IScheduleImportExportProvider scenarioView, IProgressFeedback progress, IWorkbookSet workbookSet, IWorkbook workbook) : base(scenarioView, progress, workbookSet, workbook) {
    }
    
    public void Import(bool copyWorkbook, ImportLogger importLogger) {
      worker.Import(copyWorkbook, importLogger);
    }
  }

	/// <summary>
	/// Helper to import a .mswx workbook file (v6.1 Development only)
	/// </summary>
	public class WorkbookV61DevImporter : WorkbookImporter {
		bool haveProduction;
		/// <summary>
		/// haveProduction is only set here and is passed to Import61Dev on every later Import call.
		/// </summary>
		public WorkbookV61DevImporter(IScheduleImportExportProvider scenarioView, bool haveProduction, string filename, IProgressFeedback progress) : base(scenarioView, filename, progress) {
			this.haveProduction = haveProduction;
		}

		public void Import(bool copyWorkbook, ImportLogger importLogger) {
			worker.Import61Dev(haveProduction, copyWorkbook, importLogger);
		}
	}
}
