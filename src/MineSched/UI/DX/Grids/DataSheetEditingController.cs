/*
 * Adds a spreadsheet button to a list toolbar and, when it is clicked, lets the user edit the
 * grid's rows in a modal spreadsheet form. The subclass's CreateReadWriter supplies the
 * reader-writer. WriteSheet runs on the scenario task queue to build the worksheet. The sheet is
 * then sized, protected and shown. Each validation request from the form runs
 * ReadAndValidateSheetContent, which reads the range back on the task queue and then raises
 * OnWorksheetValidated and GridDataModified. An optional filter controller re-evaluates whether
 * the button is enabled whenever a filter is applied.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Logic;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.UI.DX.Grids {
    /// <summary>
    /// A class that can write and then read spreadsheet data, and allow for validation of that data.
    /// </summary>
    public abstract class DataSheetEditingController {
        /// <summary>
        /// Created by CreateCustomListControls from the constructor, so it is set before any other
        /// member can use it.
        /// </summary>
        BarButtonItem butEditInSheetView;
        /// <summary>
        /// True only while the read-back queue runs in ReadAndValidateSheetContent; the finally
        /// block clears it even if reading throws.
        /// </summary>
        bool updatingGridView;

        IGridFilterModeController filterModeController;

        public DataSheetEditingController(CommonListControls listControls, int index = -1)
            : this(listControls, false, index) {
        }

        public DataSheetEditingController(CommonListControls listControls, bool newGroupForButton, int index = -1) {
            CommonListControls = listControls;
            AllowNewRows = true;

            CreateCustomListControls(newGroupForButton, index);
        }

        public event EventHandler GridDataModified;

        public IScenarioReference ScenarioReference { get; set; }

        public CommonListControls CommonListControls { get; private set; }

        public Model.Scenario CurrentScenario {
            get { return ScenarioReference.CurrentScenario; }
        }

        public virtual bool AllowNewRows { get; set; }

        public bool IsUpdatingGridView { get { return updatingGridView; } }

        public IGridFilterModeController FilterModeController {
            get { return filterModeController; }
            // Detaches from the previous controller before attaching to the new one, so a replaced
            // controller no longer toggles this button; assigning null just detaches.
            set {
                if (filterModeController != null) {
                    filterModeController.FilterApplied -= FilterModeController_FilterApplied;
                }
                filterModeController = value;
                if (filterModeController != null) {
                    filterModeController.FilterApplied += FilterModeController_FilterApplied;
                }
            }
        }

        public void UpdateToolbarButtonEnabledStatus() {
            butEditInSheetView.Enabled = IsToolbarButtonEnabled;
        }

        void FilterModeController_FilterApplied(object sender, EventArgs e) {
            UpdateToolbarButtonEnabledStatus();
        }

        protected virtual bool IsToolbarButtonEnabled {
            get {
                // Enabled with no filter controller, or when new rows are allowed, or when the
                // filtered grid still has rows. For example, AllowNewRows false with 0 visible
                // rows disables the button.
                return filterModeController == null ||
                       (AllowNewRows || filterModeController.GridView.RowCount > 0);
            }
        }

        /// <summary>
        /// Runs as a task-queue callback, using the host for progress, and hands the created sheet
        /// and range back through out parameters that DoEditInSheetView captures.
        /// </summary>
        void WriteSheet(IWorksheetReaderWriter readwriter, IWorkbookSet set, ITaskHost host, out IWorksheet worksheet, out IRange range) {
            IWorkbook workbook = set.Workbooks.Add();
            worksheet = workbook.Worksheets.Add();
            range = worksheet.Cells;

            using (MSLog.Block("Exporting rows to spreadsheet")) {
                readwriter.WriteColumnTitlesAndFormatting(range);
                readwriter.WriteRows(range, host);
            }

            // Without new rows, the range shrinks to the used rows. In the grid reader-writer,
            // ProtectColumns unlocks only the range it is given, so the blank rows below stay
            // locked once ProtectContents is set.
            if (!AllowNewRows) {
                range = worksheet.UsedRange.EntireRow;
            }
            readwriter.ProtectColumns(range);
        }

        #region Protected methods

        protected abstract IWorksheetReaderWriter CreateReadWriter();

        public virtual void OnWorksheetValidated(WorksheetValidationResult result) {
        }

        #endregion

        #region Private methods

        void CreateCustomListControls(bool newGroupForButton, int index = -1) {
            butEditInSheetView = new BarButtonItem();

            butEditInSheetView.Name = "barButtonEditInSheet";
            butEditInSheetView.Caption = string.Empty;
            butEditInSheetView.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            butEditInSheetView.Visibility = BarItemVisibility.Always;
            butEditInSheetView.Glyph = MineSched.UI.Properties.Resources.spreadsheet_16;
            butEditInSheetView.GlyphDisabled = MineSched.UI.Properties.Resources.spreadsheet_16_disabled;
            butEditInSheetView.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => MineSched.UI.Properties.Resources.EditGridInSpreadsheet));

            // The default index of -1 appends the button after all existing items; for example,
            // index 2 inserts it at position 2.
            int useIndex = index > -1 ? index : CommonListControls.ItemCount;
            CommonListControls.AddCustomItem("EditInSheet", butEditInSheetView, EditInSheetView_ItemClick, useIndex, false, newGroupForButton);
        }

        protected virtual void OnGridDataModified() {
            if (GridDataModified != null) {
                GridDataModified(this, EventArgs.Empty);
            }
        }

        protected virtual void EditInSheetView() {
            DoEditInSheetView();
        }

        #endregion

        #region Event Handlers

        void EditInSheetView_ItemClick(object sender, EventArgs e) {
            EditInSheetView();
        }

        #endregion

        /// <summary>
        /// The workbook set is disposed when the using block ends, after the modal form closes, so
        /// the sheet and range must not outlive this call.
        /// </summary>
        void DoEditInSheetView() {
            // this function is an special case in that it does not access properties on GridView directly
            // or even in the ScenarioReference.TaskQueue.Add closure

            using (IWorkbookSet set = Factory.GetWorkbookSet()) {
                // if background calculation is not disabled the color scale formatting will not be applied
                set.BackgroundCalculation = false;
                IWorksheet sheet = null;
                IRange range = null;
                // Created before queueing, so any grid state the reader-writer snapshots is read
                // here and not inside the callback.
                IWorksheetReaderWriter readwriter = CreateReadWriter();
                // Originally the intention was that the writing to sheet happened in
                // the TaskQueue callback but that can be called asynchronously, so all
                // access to GridView has been removed, instead all access occurs after the
                // callback is complete - note that the value returned is captured by reference.
                ScenarioReference.TaskQueue.Add(string.Empty, host => WriteSheet(readwriter, set, host, out sheet, out range));

                // The sheet and range are assigned only if the queued write ran, so they are used
                // only when ProcessAll reports success.
                if (ScenarioReference.TaskQueue.ProcessAll(Localizer.Format(() => MineSched.UI.Properties.Resources.ModalSheetView_ExportData))) {
                    readwriter.SizeColumns(range);
                    // Protection makes the cells that ProtectColumns left locked uneditable in the
                    // form.
                    sheet.ProtectContents = true;

                    // modal form
                    using (var fm = new GridDataSpreadsheetEditorForm(range, ScenarioReference)) {
                        // Every validation request re-reads the whole range, so edits made after a
                        // failed validation are picked up on the next attempt.
                        fm.WorksheetValidated +=
                            result => ReadAndValidateSheetContent(readwriter, range, result);
                        fm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Fills in and returns the same result instance the form passed in, rather than a new one.
        /// </summary>
        WorksheetValidationResult ReadAndValidateSheetContent(IWorksheetReaderWriter readWriter, IRange range, WorksheetValidationResult result) {
            var sheetValidationResult = new WorksheetValidationResult();
            bool processed;

            try {
                updatingGridView = true;
                // The lambda writes the captured local, which is read only after ProcessAll
                // returns.
                ScenarioReference.TaskQueue.Add(string.Empty, h => sheetValidationResult = readWriter.ReadSheet(h, range));
                processed = ScenarioReference.TaskQueue.ProcessAll(Localizer.Format(() => MineSched.UI.Properties.Resources.ModalSheetView_ImportData));
            } finally {
                updatingGridView = false;
            }
            // A read-back that failed or was cancelled keeps the form open, so its edits are not
            // taken as read. Rows it applied before it stopped are still shown.
            if (!processed) {
                result.Valid = false;
                result.FormAction = WorksheetValidationResult.FormActionOnFailure.KeepOpen;
                OnGridDataModified();
                return result;
            }
            // Copies the reader's outcome onto the form's result object.
            result.AssignFrom(sheetValidationResult);
            // Lets subclasses inspect or change the result before it is returned to the form.
            OnWorksheetValidated(result);
            // Raised after every completed read-back, whether or not validation found problems.
            OnGridDataModified();

            return result;
        }
    }
}
