/*
 * A dialog for editing an ordered list of priority level names that are loaded from
 * PriorityColumns.Names and shown in a one-column grid. The user can insert, delete, move or
 * rename rows. ActivityMode records which kind of change is pending, and it enables only the
 * buttons and cell edits that belong to that kind, so different kinds of change don't mix before
 * Apply. Apply or OK raises the event that matches the mode. A delete first needs a Yes in a
 * confirmation dialog. After a successful Apply the mode goes back to Init, which takes a new
 * snapshot of the names. Names lose forbidden characters as the user types and are made unique
 * when the edit is validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Detail
{
    public partial class PriorityLevelsForm : Form, ICustomDataRowFactory
    {
        /// <summary>
        /// These characters form the body of a regex character class, escaped where the class needs
        /// it; ForbiddenMatch wraps them in brackets so that each single listed character matches.
        /// </summary>
        private const string ForbiddenChars = @"`~!@#\$%\^&\*\(\)=+\[\{\]\}\\|;:'""‘“,<\\.>\ \?";
        private const string ForbiddenMatch = "[" + ForbiddenChars + "]";
        /// <summary>
        /// The form only raises these events; it never writes back to PriorityColumns itself.
        /// </summary>
        public event EventHandler RenameColumns;
        public event EventHandler AddAndReorderColumns;
        public event EventHandler RemoveColumns;

        private FixedBindingList<PriorityLevel> priorityLevels;
        private ActivityMode currentMode = ActivityMode.Init;
        /// <summary>
        /// The caret position is saved in EditValueChanging, before FixName rewrites the text, and
        /// restored afterwards.
        /// </summary>
        private int caretPosition;

        /// <summary>
        /// Snapshot of the names taken each time the mode is set to Init; PriorityLevelsToDelete
        /// compares against it.
        /// </summary>
        List<string> originalPriorityLevelNames = new List<String>();
        /// <summary>
        /// Holds the cell value from before the first keystroke of the current edit. It is cleared
        /// after validation so the next edit captures it again.
        /// </summary>
        string originalName;

        public PriorityLevelsForm()
        {
            InitializeComponent();

            commonListControls.AddButtonCaption = Localizer.Format(() => Core.Properties.Resources.ListButtonCaptionAdd);
            // The grid is bound to the empty list here; rows added later in OnLoad appear through
            // the binding.
            mineSchedGridControl.DataSource = PriorityLevels;
            // Apply is told apart from OK and Cancel in DialogButtonStripButtonClicked by its
            // Result of None.
            applyButton = new StripButton {Caption = Localizer.Format(() => Resources.PriorityLevelsForm_InitializeComponent_Apply), Result = DialogResult.None };
            okButton = new StripButton { Caption = Localizer.Format(() => Resources.PriorityLevelsForm_InitializeComponent_OK), Result = DialogResult.OK };
            cancelButton = new StripButton { Caption = Localizer.Format(() => Resources.PriorityLevelsForm_InitializeComponent_Cancel), Result = DialogResult.Cancel };
            dialogButtonStrip.Buttons.AddRange(new[] { applyButton, okButton, cancelButton });

            // DisposeAndClose detaches these four handlers again.
            mineSchedGridView.ShowingEditor += GridViewHandleShowingCellEditor;
            mineSchedGridView.GetGridCellProperties += GridViewHandleCellProperties;
            repositoryItemTextEdit1.EditValueChanged += RepositoryItemTextEditEditValueChanged;
            repositoryItemTextEdit1.EditValueChanging += RepositoryItemTextEditEditValueChanging;

            Icon = Core.Properties.Resources.minesched_icon;
        }

        /// <summary>
        /// Must be set before the form loads, because OnLoad reads Names and the Init mode reads
        /// MaxColumnCount.
        /// </summary>
        public PriorityColumns PriorityColumns { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FixedBindingList<PriorityLevel> PriorityLevels => priorityLevels ?? (priorityLevels = new FixedBindingList<PriorityLevel>());

        public IBindingList BindingList => PriorityLevels;

        /// <summary>
        /// A fresh array in grid order each call; the setup snapshot and the uniqueness checks both
        /// use it.
        /// </summary>
        public string[] PriorityLevelNames => PriorityLevels.Select(priorityLevel => priorityLevel.Name).ToArray();

        public class PriorityLevel
        {
            public PriorityLevel(string name)
            {
                Name = name;
            }

            /// <summary>
            /// Uses the first existing name as the base, so existingNames needs at least one entry.
            /// </summary>
            public PriorityLevel(string[] existingNames, int counter) : this(existingNames[0], existingNames, counter) { }

            public PriorityLevel(string newName, string[] existingNames, int counter)
            {
                var name = FindUniqueName(newName, existingNames, counter);

                Name = name;

            }
            public string Name { get; set; }

            /// <summary>
            /// Replaces each forbidden character with one underscore, so the length is kept; for
            /// example "A B" becomes "A_B".
            /// </summary>
            public static string FixName(string newName)
            {
                return Regex.Replace(newName, ForbiddenMatch, "_");
            }

            /// <summary>
            /// If oldName equals the candidate exactly, an unchanged name is returned as is;
            /// otherwise it would clash with its own entry. Otherwise a case-insensitive clash
            /// appends "_" and the counter, which rises on every retry. Example: existing
            /// ["High","Low"], candidate "high", counter 1 gives "high_1".
            /// </summary>
            public static string FindUniqueName(object newName, string[] existingNames, int counter, string oldName = null)
            {
                var name = newName?.ToString() ?? existingNames[0];
                if (oldName != null && oldName.Equals(name))
                {
                    return name;
                }
                while (existingNames.Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    name = newName + @"_" + counter++;
                }
                return name;
            }
        }

        private ActivityMode CurrentActivityMode
        {
            get { return currentMode; }
            // Apply, OK and Cancel are re-enabled on every set; Init then turns off Apply and OK
            // because nothing is pending. The Remove flag set per case is recomputed by
            // SetRemoveEnabledModeForSelectedRow, which reads the new mode, so currentMode must be
            // stored before that call.
            set
            {
                applyButton.Enabled = true;
                okButton.Enabled = true;
                cancelButton.Enabled = true;
                switch (value)
                {
                    case ActivityMode.Init:
                        // Insert stays enabled only while the count is below the column limit.
                        commonListControls.AllowEnableAdd = PriorityLevels.Count < PriorityColumns.MaxColumnCount;
                        commonListControls.AllowEnableRemove = true;
                        commonListControls.AllowEnableUp = true;
                        commonListControls.AllowEnableDown = true;
                        applyButton.Enabled = false;
                        okButton.Enabled = false;
                        // Refreshes the grid so the read-only state of its cells is redrawn for
                        // the new mode.
                        mineSchedGridView?.LayoutChanged();
                        // The baseline is retaken at each Init, so only changes since the last
                        // Apply count as deletions.
                        originalPriorityLevelNames = new List<string>(PriorityLevelNames);
                        break;
                    case ActivityMode.AddAndReOrder:
                        commonListControls.AllowEnableAdd = PriorityLevels.Count < PriorityColumns.MaxColumnCount;
                        commonListControls.AllowEnableRemove = false;
                        commonListControls.AllowEnableUp = true;
                        commonListControls.AllowEnableDown = true;
                        break;
                    case ActivityMode.Rename:
                        commonListControls.AllowEnableAdd = false;
                        commonListControls.AllowEnableRemove = false;
                        commonListControls.AllowEnableUp = false;
                        commonListControls.AllowEnableDown = false;
                        break;
                    case ActivityMode.Delete:
                        commonListControls.AllowEnableAdd = false;
                        commonListControls.AllowEnableRemove = true;
                        commonListControls.AllowEnableUp = false;
                        commonListControls.AllowEnableDown = false;
                        break;
                }
                currentMode = value;
                SetRemoveEnabledModeForSelectedRow();
            }
        }

        #region ICustomDataRowFactory Members

        /// <summary>
        /// Names the new row after the first existing name with a suffix starting at Count + 1;
        /// with three rows and a first name "High", it gives "High_4" if that name is free.
        /// </summary>
        public object CreateDataRow()
        {
            return new PriorityLevel(PriorityLevelNames, PriorityLevels.Count+1);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            Text = Localizer.Format(() => Resources.PriorityLevels);
            commonListControls.Caption = Localizer.Format(() => Resources.PriorityLevels);
            colName.Caption = Localizer.Format(() => Resources.PriorityLevelGridColumnName);

            // Rows are added before Init is set so that the snapshot and the Insert limit include
            // them.
            foreach (var name in PriorityColumns.Names)
            {
                PriorityLevels.Add(new PriorityLevel(name));
            }

            commonListControls.ShowCommentsButton = false;
            CurrentActivityMode = ActivityMode.Init;
            base.OnLoad(e);
        }


        /// <summary>
        /// Returns false only when a pending delete is not confirmed with Yes; every other mode
        /// returns true.
        /// </summary>
        private bool ApplyPriorityNames()
        {
            var isValid = true;
            switch (CurrentActivityMode)
            {
                case ActivityMode.AddAndReOrder:
                    OnAddAndReorderColumns();
                    break;
                case ActivityMode.Rename:
                    OnRenameColumns();
                    break;
                case ActivityMode.Delete:
                    
                    // The confirmation lists the names that are in the snapshot but no longer in
                    // the grid.
                    var result = VistaDialog.ShowFromXML(
                        new VistaDialogResource(() => DialogResources.PriorityLevelsForm_DeletePriorityLevels),
                        PriorityLevelsToDelete());
                    isValid = result == DialogResult.Yes;
                    if (isValid)
                    {
                        OnRemoveColumns();
                    }
                    break;
                case ActivityMode.Init:
                    // Nothing to do in case Init mode.
                    break;
            }

            return isValid;

        }

        /// <summary>
        /// Joins the deleted names as "A, B and C", with a localized word for "and"; one name gives
        /// "A" and none gives an empty string. The names are compared case-sensitively.
        /// </summary>
        string PriorityLevelsToDelete()
        {
            var deleted = originalPriorityLevelNames.Where(name => !PriorityLevelNames.Contains(name)).ToArray();
            var sb = new StringBuilder();
            if (deleted.Any())
            {
                sb.Append(deleted[0]);
                for (var i = 1; i < deleted.Length; i++)
                {
                    if (i < deleted.Length - 1)
                    {
                        sb.Append(", ").Append(deleted[i]);
                    }
                    else
                    {
                        sb.Append(" " + Resources.PriorityLevelsForm_PriorityLevelsToDelete_and + " ").Append(deleted[i]);
                    }
                }
            }
            return sb.ToString();
        }

        private void DialogButtonStripButtonClicked(object sender, EventArgs e)
        {
            var stripButton = sender as StripButton;
            if (stripButton != null)
            {
                DialogResult result = stripButton.Result;
                switch (result)
                {
                    case DialogResult.None:
                        if (ApplyPriorityNames())
                        {
                            // A declined delete leaves the mode at Delete, so the user can apply
                            // again or cancel.
                            CurrentActivityMode = ActivityMode.Init;
                        }
                        break;
                    case DialogResult.OK:
                        if (ApplyPriorityNames())
                        {
                            DisposeAndClose();
                        }
                        else
                        {
                            // Clearing the DialogResult on both the button and the form keeps the
                            // form open after a declined delete.
                            stripButton.Button.DialogResult = DialogResult.None;
                            DialogResult = DialogResult.None;
                        }
                        break;
                    case DialogResult.Cancel:
                        // Cancel closes without raising any of the three events.
                        DisposeAndClose();
                        break;
                }
            }
        }

        void OnRenameColumns()
        {
            RenameColumns?.Invoke(this, EventArgs.Empty);
        }

        void OnAddAndReorderColumns()
        {
            AddAndReorderColumns?.Invoke(this, EventArgs.Empty);
        }

        void OnRemoveColumns()
        {
            RemoveColumns?.Invoke(this, EventArgs.Empty);
        }

        private void DisposeAndClose()
        {
            mineSchedGridView.ShowingEditor -= GridViewHandleShowingCellEditor;
            mineSchedGridView.GetGridCellProperties -= GridViewHandleCellProperties;
            repositoryItemTextEdit1.EditValueChanged -= RepositoryItemTextEditEditValueChanged;
            repositoryItemTextEdit1.EditValueChanging -= RepositoryItemTextEditEditValueChanging;
            Close();
        }

        #region Grid View Handlers.
        /// <summary>
        /// Only the first change of an edit session sets originalName, so it keeps the value from
        /// before editing.
        /// </summary>
        private void RepositoryItemTextEditEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (originalName == null)
            {
                originalName = e.OldValue.ToString();
            }
            var edit = sender as TextEdit;
            if (edit != null)
            {
                caretPosition = edit.SelectionStart;
            }
        }

        private void RepositoryItemTextEditEditValueChanged(object sender, EventArgs e)
        {
            // Any keystroke switches to Rename, which disables insert, delete and move until
            // Apply.
            CurrentActivityMode = ActivityMode.Rename;
            var edit = sender as TextEdit;
            if (edit != null)
            {
                // Forbidden characters are replaced as the user types. The uniqueness check runs
                // when the edit is validated.
                edit.Text = PriorityLevel.FixName(edit.Text);
                edit.DoValidate();
                // FixName keeps the text length, so the saved caret position is still valid after
                // the text is replaced.
                edit.SelectionStart = caretPosition;
            }
        }

        private void GridViewHandleShowingCellEditor(object sender, CancelEventArgs e)
        {
            // Refuses to open an editor on read-only cells.
            e.Cancel = IsReadonlyCell(mineSchedGridView.FocusedRowHandle);
        }

        private void GridViewHandleCellProperties(object sender, GetGridCellPropertiesEventArgs e)
        {
            e.IsReadonlyCell = IsReadonlyCell(e.SourceArgs.RowHandle);
        }
        #endregion
        #region Common List Controls Event Handlers.

        private void CommonListControlsActionAdd(object sender, EventArgs e)
        {
            // At the limit, Insert does nothing and the mode is unchanged.
            if (PriorityLevels.Count >= PriorityColumns.MaxColumnCount)
            {
                return;
            }
            if (CurrentActivityMode == ActivityMode.AddAndReOrder || CurrentActivityMode == ActivityMode.Init)
            {
                // Setting AddAndReOrder afterwards recomputes whether Insert stays enabled.
                PriorityLevels.Add(CreateDataRow() as PriorityLevel);
            }
            else
            {
                return;
            }
            CurrentActivityMode = ActivityMode.AddAndReOrder;
        }

        private void CommonListControlsActionRemoving(object sender, CancelEventArgs e)
        {
            // Removal is blocked for row 0 and while adds, reorders or renames are pending.
            if (IsDefaultPriorityRow(mineSchedGridView.FocusedRowHandle) || (CurrentActivityMode != ActivityMode.Delete && CurrentActivityMode != ActivityMode.Init))
            {
                e.Cancel = true;
                return;
            }
            CurrentActivityMode = ActivityMode.Delete;
        }

        private void CommonListControlsActionMovingDown(object sender, CancelEventArgs e)
        {
            // Row 0 is never moved down, so it keeps its place at the top.
            if (IsDefaultPriorityRow(mineSchedGridView.FocusedRowHandle) || (CurrentActivityMode != ActivityMode.AddAndReOrder && CurrentActivityMode != ActivityMode.Init))
            {
                e.Cancel = true;
                return;
            }
            CurrentActivityMode = ActivityMode.AddAndReOrder;
        }

        private void CommonListControlsActionMovingUp(object sender, CancelEventArgs e)
        {
            //can only move up if is not the top or the first unlocked or add or delete or rename
            if (mineSchedGridView.FocusedRowHandle == 1 || (CurrentActivityMode != ActivityMode.AddAndReOrder && CurrentActivityMode != ActivityMode.Init))
            {
                e.Cancel = true;
                return;
            }
            CurrentActivityMode = ActivityMode.AddAndReOrder;
        }
        #endregion
        #region Common Handlers.

        private void MineSchedGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetRemoveEnabledModeForSelectedRow();
        }
        private enum ActivityMode
        {
            AddAndReOrder = 0,
            Delete = 1,
            Rename = 2,
            Init = 3
        }

        /// <summary>
        /// Row 0 is never removable; for other rows Remove follows the mode.
        /// </summary>
        private void SetRemoveEnabledModeForSelectedRow()
        {
            if (mineSchedGridView != null && IsDefaultPriorityRow(mineSchedGridView.FocusedRowHandle))
            {
                commonListControls.AllowEnableRemove = false;
                return;
            }
            commonListControls.AllowEnableRemove = (CurrentActivityMode == ActivityMode.Delete || CurrentActivityMode == ActivityMode.Init);
        }

        /// <summary>
        /// Handle 0, the first row, is treated as the default priority level.
        /// </summary>
        private bool IsDefaultPriorityRow(int rowHandle)
        {
            return rowHandle == 0;
        }

        /// <summary>
        /// Row 0 is always read-only, and every row is read-only while adds, reorders or deletes
        /// are pending, so renames can't be combined with them.
        /// </summary>
        private bool IsReadonlyCell(int rowHandle)
        {
            return IsDefaultPriorityRow(rowHandle) ||
                   (CurrentActivityMode == ActivityMode.AddAndReOrder ||
                    CurrentActivityMode == ActivityMode.Delete);
        }

        private void MineSchedGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // The unique name is found before FixName runs; the "_" suffix is not a forbidden
            // character, so the result stays unique unless FixName itself maps two different names
            // to the same text.
            e.Value = PriorityLevel.FixName(PriorityLevel.FindUniqueName(e.Value, PriorityLevelNames, 1, originalName));
            originalName = null;
        }
        #endregion
    }
}
