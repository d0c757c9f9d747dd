/*
 * Shows a dialog with a spreadsheet control over a given workbook range for a scenario. The
 * control is set read-only when it is created. OnLoad restores saved window bounds, and OnShown
 * attaches the range and starts counting range changes. On closing, Cancel asks for confirmation
 * if anything changed. OK ends any cell edit and raises WorksheetValidated, whose handlers fill in
 * a result that can keep the form open. After an OK close the spreadsheet is detached and
 * disposed, and the window bounds are saved after every close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Logic.IO.ExcelWorkbook;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using SpreadsheetGear.Windows.Forms;
using MineSched.WinForms;

namespace MineSched.UI.Spreadsheet
{
    public class GridDataSpreadsheetEditorForm : XtraForm
    {
        public GridDataSpreadsheetEditorForm(SpreadsheetGear.IRange viewRange, IScenarioReference scenarioReference)
        {
            InitializeComponent();

            Icon = Core.Properties.Resources.minesched_icon;

            this.mineSchedSpreadsheet1.ScenarioReference = scenarioReference;
            this.viewRange = viewRange;
            // Only the RangeChanged handler sets this to true, and nothing resets it.
            this.sheetChanged = false;
        }

        /// <summary>
        /// Gets whether anything has been changed in the underlying scheduling workbook
        /// </summary>
        public bool HasChanges
        {
            get { return this.sheetChanged; }
        }

        /// <summary>
        /// Event occurs when the user has clicked OK to close the scheduling workbook, so that the worksheet can be validated
        /// </summary>
        public event Action<WorksheetValidationResult> WorksheetValidated;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadWindowSettings();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // OpenSpreadsheet runs here rather than in the constructor. It subscribes only after
            // assigning ViewRange, so a RangeChanged raised by that assignment is not counted as a
            // user change.
            OpenSpreadsheet();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Base runs first, so outside FormClosing handlers run before this logic.
            base.OnFormClosing(e);

            if (DialogResult == DialogResult.Cancel)
            {
                if (HasChanges)
                {
                    DialogResult result = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.TempWorkbook_ReportChangesBeforeCancel));

                    // Only a Cancel answer in the prompt keeps the form open. Any other answer
                    // lets it close without validation.
                    e.Cancel = result == DialogResult.Cancel;
                }
            }
            else
            {
                // EndEdit commits any pending cell edit so validation sees the final values.
                this.mineSchedSpreadsheet1.EndEdit();

                var validationResult = ValidateWorksheet();

                // An invalid result with any other FormAction still lets the form close.
                if (!validationResult.Valid && validationResult.FormAction == WorksheetValidationResult.FormActionOnFailure.KeepOpen)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The spreadsheet is unhooked and disposed only after an OK close.
            if (DialogResult == DialogResult.OK)
            {
                CloseSpreadsheet();
            }

            SaveWindowSettings();

            base.OnFormClosed(e);
        }

        private void OpenSpreadsheet()
        {
            this.mineSchedSpreadsheet1.ViewRange = this.viewRange;
            this.mineSchedSpreadsheet1.RangeChanged += MineSchedSpreadsheet1_RangeChanged;
        }

        private void CloseSpreadsheet()
        {
            this.mineSchedSpreadsheet1.RangeChanged -= MineSchedSpreadsheet1_RangeChanged;
            this.mineSchedSpreadsheet1.Dispose();
        }

        private void MineSchedSpreadsheet1_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            this.sheetChanged = true;
        }

        private void LoadWindowSettings()
        {
            MineSchedSettings settings = MineSchedSettings.Load();

            // A width of 0 means no size was ever saved, so the designer bounds stay. Otherwise
            // the form is forced to Normal state and the saved rectangle is passed through
            // EnsureBoundsVisible before use.
            if (settings.TempWorkbookFormSize.Width > 0)
            {
                WindowState = FormWindowState.Normal;
                Bounds = WinFormsHelper.EnsureBoundsVisible(new Rectangle(settings.TempWorkbookFormLocation, settings.TempWorkbookFormSize));
            }
        }

        private void SaveWindowSettings()
        {
            // Settings are loaded first so that only the two bounds values change and all other
            // settings are written back unchanged.
            MineSchedSettings settings = MineSchedSettings.Load();

            settings.TempWorkbookFormSize = Bounds.Size;
            settings.TempWorkbookFormLocation = Bounds.Location;

            MineSchedSettings.Save(settings);
        }

        private WorksheetValidationResult ValidateWorksheet()
        {
            // Every subscriber gets the same result object, so each handler sees values set by
            // handlers that ran before it.
            var result = new WorksheetValidationResult();

            if (WorksheetValidated != null)
            {
                WorksheetValidated(result);
            }

            return result;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel strip buttons set the DialogResult values that OnFormClosing and
        /// OnFormClosed branch on.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GridDataSpreadsheetEditorForm));
            StripButton dialogButton2 = new MineSched.UI.DX.StripButton();
            StripButton dialogButton3 = new MineSched.UI.DX.StripButton();
            this.mineSchedSpreadsheet1 = new MineSchedSpreadsheet();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            this.SuspendLayout();
            // 
            // mineSchedSpreadsheet1
            // 
            mineSchedSpreadsheet1.Category = default(Nullable<Category>);
            resources.ApplyResources(this.mineSchedSpreadsheet1, "mineSchedSpreadsheet1");
            this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
            this.mineSchedSpreadsheet1.ReadOnly = true;
            this.mineSchedSpreadsheet1.Title = "";
            this.mineSchedSpreadsheet1.ViewRange = null;
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            dialogButton2.Caption = "OK";
            dialogButton2.Result = System.Windows.Forms.DialogResult.OK;
            dialogButton3.Caption = "Cancel";
            dialogButton3.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            dialogButton2,
            dialogButton3});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.SetFormAcceptButton = false;
            this.dialogButtonStrip1.SetFormCancelButton = false;
            // 
            // GridDataSpreadsheetEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mineSchedSpreadsheet1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "GridDataSpreadsheetEditorForm";
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private readonly SpreadsheetGear.IRange viewRange;
        private System.ComponentModel.IContainer components;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSchedSpreadsheet mineSchedSpreadsheet1;

        /// <summary>
        /// This flag is what HasChanges reports.
        /// </summary>
        private bool sheetChanged;
    }
}
