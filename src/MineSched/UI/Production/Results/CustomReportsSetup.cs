/*
 * Lists a schedule's custom report definitions in a grid and shows the focused one in a report
 * editor beside it. Connecting a scenario binds the grid to CurrentSchedule.CustomReports, and the
 * editor is refreshed when that list changes or the focused row moves. Disconnecting rebinds to
 * the type so the grid has no rows. Report names (CSVFilename) are made unique against the other
 * reports when one is added through the binding, inserted as a new row, copied, or pasted with a
 * clashing name. Copy and paste use the clipboard, carrying either whole report definitions or
 * code groups that get wrapped in a new report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.ImportExport;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Production.Results
{
    public partial class CustomReportsSetup : ScenarioAwareControl
    {
        public CustomReportsSetup()
        {
            // Column headers are hidden here rather than in the designer. UpdateView runs at the
            // end so the editor's visibility matches whatever row is focused before any scenario
            // is connected.
            InitializeComponent();
            mineSchedGridView1.OptionsView.ShowColumnHeaders = false;
            mineSchedGridView1.SetDefaultColours(true, false, false);
            UpdateView();
            commonListControls1.AddButtonCaption = Localizer.Format(() => Core.Properties.Resources.ListButtonCaptionCreate);
        }

        /// <summary>
        /// Returns null when no row is focused or the focused row is not a CustomReportDefinition.
        /// UpdateView and the context menu treat null as "nothing to edit".
        /// </summary>
        public CustomReportDefinition CurrentReport
        {
            get 
            {
                return mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as CustomReportDefinition;
            }
        }

        protected override void OnConnectScenarioReference()
        {
            // The editor is given the scenario reference directly because it is not a child that
            // receives it through this control.
            customReportEditor1.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // The data source is assigned before UpdateView, so CurrentReport reads from the new
            // list rather than the previous binding.
            AddVisibleScenarioListChanged(
                CurrentSchedule.CustomReports,
                (s, e) => UpdateView());
            bindingSourceCustomReports.DataSource = CurrentSchedule.CustomReports;
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // After this the grid has no rows, so the UpdateView that follows hides the editor.
            bindingSourceCustomReports.DataSource = typeof(CustomReportDefinition); // force null;
            UpdateView();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The default tooltip controller is shared, so the handler is attached only while the
            // handle exists. Detaching it on destruction stops the controller from keeping this
            // control alive through the delegate and calling into it afterwards.
            ToolTipController.DefaultController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            ToolTipController.DefaultController.GetActiveObjectInfo -= ToolTipController_GetActiveObjectInfo;
            base.OnHandleDestroyed(e);
        }

        private void UpdateView()
        {
            // When nothing is focused the editor is hidden and its DataSource becomes null.
            customReportEditor1.Visible = (CurrentReport != null);
            customReportEditor1.DataSource = CurrentReport;
        }

        private void mineSchedGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateView();
        }

        private void mineSchedGridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var report = mineSchedGridView1.GetRow(e.RowHandle) as CustomReportDefinition;
            // A row inserted through the grid gets a unique name and a template filename before
            // the user edits it.
            InitNewReport(report);
        }

        private void InitNewReport(CustomReportDefinition report)
        {
            // A null report is ignored. The name is made unique first so the template filename
            // follows the final name; for example, "costs" gives "costs_template.xls".
            if (report != null)
            {
                EnsureUniqueReportName(report);
                report.ExcelTemplateFilename = (FileReference)((string)report.CSVFilename + "_template.xls");
            }
        }

        private void mineSchedGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // colImage is unbound, so every row shows the same fixed icon here.
            if (e.Column == colImage)
            {
                e.Value = Properties.Resources._31customreports48;
            }
        }

        private void commonListControls1_ActionRemoving(object sender, CancelEventArgs e)
        {
            // Removal goes ahead only on a Yes answer. If no report is focused, there is no prompt
            // and nothing is cancelled.
            var report = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as CustomReportDefinition;
            if (report != null)
            {
                var result = VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmDelete, Path.GetFileName(report.CSVFilename));
                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        private void mineSchedGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the file-name part of the stored path is displayed, so "reports\costs.csv"
            // shows as "costs.csv". Null values keep the grid's default text.
            if (e.Column == colCSVFilename && e.Value != null)
            {
                e.DisplayText = Path.GetFileName(e.Value.ToString());
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // A null result from GetSelectedListIndexes is treated as an empty selection, which
            // disables copy-as-new and delete.
            var rowIndexes = GridHelper.GetSelectedListIndexes(mineSchedGridView1) ?? new int[0];
            copyToolStripMenuItem.Enabled = rowIndexes.Length > 0;
            copyToolStripMenuItem1.Enabled = CurrentReport != null;
            deleteToolStripMenuItem.Enabled = rowIndexes.Length > 0;
            pasteToolStripMenuItem.Enabled = CanPasteFromClipboardIntoReport();
        }
 
        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CopyReportToClipboard();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteFromClipboardIntoReport();
        }

        private IEnumerable<CustomReportDefinition> SelectedReports
        {
            get
            {
                // Selected row handles are mapped to their definitions and null rows are dropped.
                // The query is lazy and reads the selection each time it is enumerated.
                return mineSchedGridView1
                    .GetSelectedRows()
                    .Select(i => (CustomReportDefinition)mineSchedGridView1.GetRow(i))
                    .Where(report => report != null);
            }
        }

        private void CopyReportToClipboard()
        {
            var reports = SelectedReports;
            ClipboardHelper.SetCustomReports(reports);
        }

        private bool CanPasteFromClipboardIntoReport()
        {
            var dataObject = Clipboard.GetDataObject();
            // Paste is offered only with a connected schedule and a clipboard that holds either
            // report definitions or code groups.
            return CurrentSchedule != null
                && (ClipboardHelper.GetCustomReports(dataObject, CurrentSchedule).Any()
                    || CustomReportEditor.GetCodeGroupsFromClipboard(dataObject, CurrentSchedule).Any());
        }

        private void PasteFromClipboardIntoReport()
        {
            var dataObject = Clipboard.GetDataObject();
            var reports = ClipboardHelper.GetCustomReports(dataObject, CurrentSchedule);
            // Report definitions take precedence; code groups are read only when the clipboard
            // holds no reports.
            if (reports.Any())
            {
                foreach (var newReport in reports)
                {
                    // A pasted report is renamed only when its CSVFilename matches an existing
                    // report. InitNewReport then also replaces its template filename.
                    if (CurrentSchedule.CustomReports.Any(r => r.CSVFilename == newReport.CSVFilename))
                    {
                        InitNewReport(newReport);
                    }

                    CurrentSchedule.CustomReports.Add(newReport);
                }

                mineSchedGridView1.ClearSelection();
                // Assumes the pasted report was appended last and the grid keeps list order.
                // Sorting is turned off in the grid options, so that order holds.
                mineSchedGridView1.FocusedRowHandle = mineSchedGridView1.GetRowHandle(CurrentSchedule.CustomReports.Count - 1);
                mineSchedGridView1.SelectRow(mineSchedGridView1.GetRowHandle(CurrentSchedule.CustomReports.Count - 1));
            }
            else
            {
                var codeGroups = CustomReportEditor.GetCodeGroupsFromClipboard(dataObject, CurrentSchedule);
                if (codeGroups.Any())
                {
                    // put them into a new report
                    var newReport = new CustomReportDefinition();
                    // Each code group on the clipboard goes into one new report, which then gets
                    // the usual unique name and template filename.
                    foreach (var codeGroup in codeGroups)
                    {
                        newReport.CodeGroups.Add(codeGroup);
                    }

                    InitNewReport(newReport);
                    CurrentSchedule.CustomReports.Add(newReport);

                    mineSchedGridView1.ClearSelection();
                    mineSchedGridView1.FocusedRowHandle = mineSchedGridView1.GetRowHandle(CurrentSchedule.CustomReports.Count - 1);
                    mineSchedGridView1.SelectRow(mineSchedGridView1.GetRowHandle(CurrentSchedule.CustomReports.Count - 1));
                }
            }
        }

        private void mineSchedGridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the click point in the grid's own coordinates.
                contextMenuStrip1.Show(mineSchedGridControl1, e.Location);
            }
        }

        private void mineSchedGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so combinations such as Ctrl+Shift+C fall
            // through to the grid.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
            {
                CopyReportToClipboard();
                e.Handled = true;
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
            {
                if (CanPasteFromClipboardIntoReport())
                {
                    PasteFromClipboardIntoReport();
                }
                // Ctrl+V is marked handled even when there is nothing to paste, so the keystroke
                // is not passed on.
                e.Handled = true;
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            commonListControls1.DeleteSelected();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            commonListControls1.CreateCopyOfSelected();
        }

        private void CheckForUniqueReportNames()
        {
            // Runs after a copy. Each report in turn is renamed against all the others, so earlier
            // reports are settled first.
            if (CurrentSchedule != null)
            {
                foreach (var report in CurrentSchedule.CustomReports)
                {
                    EnsureUniqueReportName(report);
                }
            }
        }

        private void EnsureUniqueReportName(CustomReportDefinition report)
        {
            // A null or empty name falls back to "report" before the uniqueness check.
            var name = report.CSVFilename;
            if (string.IsNullOrEmpty(name))
            {
                name = "report";
            }

            // The report itself is excluded by reference so it never clashes with its own name.
            // This needs a connected schedule.
            var otherReports = CurrentSchedule.CustomReports.Where(other => !object.ReferenceEquals(other, report));
            report.CSVFilename = ScheduleDefinition.GetUniqueName(otherReports, name);
        }

        private void commonListControls1_ActionCopy(object sender, EventArgs e)
        {
            CheckForUniqueReportNames();
        }

        private void bindingSourceCustomReports_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // NewIndex is used to index CurrentSchedule.CustomReports, which relies on that
                // list being the bound data source.
                var newReport = CurrentSchedule.CustomReports[e.NewIndex];
                EnsureUniqueReportName(newReport);
            }
        }

        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var grid = mineSchedGridControl1;
            // The controller is shared across controls, so only events for this grid are handled.
            if (!object.ReferenceEquals(e.SelectedControl, grid))
            {
                return;
            }

            // Info is cleared first so only cells in the Active column of a report row show a tip.
            e.Info = null;
                GridView view = grid.GetViewAt(e.ControlMousePosition) as GridView;

                if (view != null)
                {
                    GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

                    if (hitInfo.HitTest == GridHitTest.Cell)
                    {
                        var row = view.GetRow(hitInfo.RowHandle) as CustomReportDefinition;

                        if (row != null)
                        {
                            if (hitInfo.Column == colActive)
                            {
                                var tooltip = SuperTipHelper.CreateSuperTip(
                                    Localizer.Format(() => Properties.Resources.CustomReportsSetup_colActive_SuperTip_Body),
                                    Localizer.Format(() => Properties.Resources.CustomReportsSetup_colActive_SuperTip_Title));
                                e.Info = SuperTipHelper.CreateSuperTipInfo(tooltip, colActive);
                            }
                        }
                    }
                }
        }
    }
}
