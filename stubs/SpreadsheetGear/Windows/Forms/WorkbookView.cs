// Stand-in for SpreadsheetGear (not served here): a control showing the active worksheet (or the block its
// DisplayReference names) in a grid, where the cells can be edited, copied, pasted, cleared, inserted and
// deleted, with undo, through the workbook set's command manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    [ToolboxItem(true)]
    public class WorkbookView : UserControl
    {
        private const int ExtraRows = 100, ExtraColumns = 20;

        private readonly DataGridView grid;
        private readonly ToolStrip sheetTabs;
        private readonly Timer refreshTimer;
        private WorkbookSet workbookSet;
        private Workbook workbook;
        private string displayReference = "";
        private Worksheet shownSheet;
        private Rect shownArea;
        private int shownVersion = -1, shownStructure = -1, shownZoom, shownRows, shownColumns;
        private bool rebuilding;
        private readonly Dictionary<FontStyle, Font> styledFonts = new Dictionary<FontStyle, Font>();

        public WorkbookView()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AllowUserToOrderColumns = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable,
                RowHeadersWidth = 56,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                BackgroundColor = SystemColors.Window,
                ShowCellToolTips = true
            };
            grid.CellValueNeeded += Grid_CellValueNeeded;
            grid.CellValuePushed += Grid_CellValuePushed;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.CellValidating += Grid_CellValidating;
            grid.CellToolTipTextNeeded += Grid_CellToolTipTextNeeded;
            grid.EditingControlShowing += Grid_EditingControlShowing;
            grid.SelectionChanged += (s, e) => OnRangeSelectionChanged();
            grid.Scroll += (s, e) => OnScrollPositionChanged();
            grid.KeyDown += Grid_KeyDown;
            grid.CellMouseDown += Grid_CellMouseDown;
            grid.ColumnHeaderMouseClick += (s, e) => SelectWhole(false, e.ColumnIndex);
            grid.RowHeaderMouseClick += (s, e) => SelectWhole(true, e.RowIndex);
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;

            sheetTabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, Visible = false };

            ContextMenuStrip = CreateContextMenu();
            grid.ContextMenuStrip = ContextMenuStrip;

            Controls.Add(grid);
            Controls.Add(sheetTabs);

            AllowEditCommands = true;
            ActiveWorkbookSet = Factory.GetWorkbookSet();
            ActiveWorkbook = ActiveWorkbookSet.Workbooks.Add();

            refreshTimer = new Timer { Interval = 400 };
            refreshTimer.Tick += (s, e) => RefreshIfChanged();
            refreshTimer.Start();
        }

        #region Properties the program sets

        /// <summary>
        /// This stub stores these four flags but never reads them, so they change nothing. In
        /// SpreadsheetGear they allow or forbid the view's explorer and designer dialogs.
        /// </summary>
        [DefaultValue(true)] public bool AllowRangeExplorer { get; set; }
        [DefaultValue(true)] public bool AllowShapeExplorer { get; set; }
        [DefaultValue(true)] public bool AllowWorkbookDesigner { get; set; }
        [DefaultValue(true)] public bool AllowWorkbookExplorer { get; set; }

        /// <summary>The designer's saved workbook set; kept as it is, the view starts on a new workbook of its own.</summary>
        [Browsable(false)]
        public string WorkbookSetState { get; set; }

        [DefaultValue(false)]
        public bool BackgroundCalculation
        {
            get { return workbookSet != null && workbookSet.BackgroundCalculation; }
            set { if (workbookSet != null) workbookSet.BackgroundCalculation = value; }
        }

        /// <summary>Whether the cells can be changed from the view.</summary>
        [DefaultValue(true)]
        public bool AllowEditCommands { get; set; }

        /// <summary>The block shown, such as "[Book1]Sheet1!$A$1:$F$40"; empty for the whole active worksheet.</summary>
        [Browsable(false)]
        public string DisplayReference
        {
            get { return displayReference; }
            set
            {
                displayReference = value ?? "";
                Rebuild();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkbookSet ActiveWorkbookSet
        {
            get { return workbookSet; }
            set
            {
                if (workbookSet == value) return;
                if (workbookSet != null) workbookSet.RangeChangedByCommand -= WorkbookSet_RangeChangedByCommand;
                workbookSet = (WorkbookSet)value;
                if (workbookSet != null) workbookSet.RangeChangedByCommand += WorkbookSet_RangeChangedByCommand;
                if (workbook != null && workbook.Set != workbookSet) workbook = null;
                Rebuild();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkbook ActiveWorkbook
        {
            get { return workbook; }
            set
            {
                if (workbook != null) workbook.Window.Changed -= Window_Changed;
                workbook = (Workbook)value;
                if (workbook != null)
                {
                    if (workbook.Set != workbookSet) ActiveWorkbookSet = workbook.Set;
                    workbook.Window.Changed += Window_Changed;
                }
                Rebuild();
            }
        }

        [Browsable(false)]
        public IWorksheet ActiveWorksheet
        {
            get
            {
                Worksheet sheet;
                Rect area;
                Resolve(out sheet, out area);
                return sheet;
            }
        }

        [Browsable(false)]
        public IWorkbookWindowInfo ActiveWorkbookWindowInfo { get { return workbook == null ? null : workbook.WindowInfo; } }

        [Browsable(false)]
        public IWorksheetWindowInfo ActiveWorksheetWindowInfo { get { var s = ActiveWorksheet; return s == null ? null : s.WindowInfo; } }

        /// <summary>The workbook set's command manager, made when it has none.</summary>
        [Browsable(false)]
        public CommandManager ActiveCommandManager
        {
            get
            {
                if (workbookSet == null) return null;
                return workbookSet.CommandManager ?? new CommandManager(workbookSet);
            }
        }

        /// <summary>The selected cells; whole grid rows or columns stand for whole rows or columns of the shown block.</summary>
        [Browsable(false)]
        public IRange RangeSelection
        {
            get
            {
                if (shownSheet == null) return null;
                var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
                if (cells.Count == 0 && grid.CurrentCell != null) cells.Add(grid.CurrentCell);
                if (cells.Count == 0) return new Range(shownSheet, new Rect(shownArea.R1, shownArea.C1, shownArea.R1, shownArea.C1));
                int r1 = cells.Min(c => c.RowIndex), r2 = cells.Max(c => c.RowIndex), c1 = cells.Min(c => c.ColumnIndex), c2 = cells.Max(c => c.ColumnIndex);
                return new Range(shownSheet, GridToSheet(r1, c1, r2, c2));
            }
        }

        #endregion

        #region Events

        public event RangeChangedEventHandler RangeChanged;
        public event RangeSelectionChangedEventHandler RangeSelectionChanged;
        public event ScrollPositionChangedEventHandler ScrollPositionChanged;

        private void OnRangeChanged(RangeChangedEventArgs e)
        {
            if (RangeChanged != null) RangeChanged(this, e);
        }

        private void OnRangeSelectionChanged()
        {
            if (rebuilding || RangeSelectionChanged == null) return;
            var selection = RangeSelection;
            if (selection != null) RangeSelectionChanged(this, new RangeSelectionChangedEventArgs(selection));
        }

        private void OnScrollPositionChanged()
        {
            var sheet = shownSheet;
            if (sheet != null)
            {
                sheet.Window.ScrollRow = shownArea.R1 + Math.Max(0, grid.FirstDisplayedScrollingRowIndex);
                sheet.Window.ScrollColumn = shownArea.C1 + Math.Max(0, grid.FirstDisplayedScrollingColumnIndex);
            }
            if (ScrollPositionChanged != null) ScrollPositionChanged(this, new ScrollPositionChangedEventArgs());
        }

        private void WorkbookSet_RangeChangedByCommand(Range range)
        {
            if (IsDisposed) return;
            if (range.Sheet == shownSheet) RefreshIfChanged();
            OnRangeChanged(new RangeChangedEventArgs(range));
        }

        private void Window_Changed(object sender, EventArgs e)
        {
            Rebuild();
        }

        #endregion

        #region Methods the program calls

        /// <summary>The cell (or a whole row or column of the shown block, over a header) at a point of the view; null elsewhere.</summary>
        public IRange LocationToRange(Point location)
        {
            if (shownSheet == null) return null;
            var hit = grid.HitTest(location.X - grid.Left, location.Y - grid.Top);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new Range(shownSheet, GridToSheet(hit.RowIndex, hit.ColumnIndex, hit.RowIndex, hit.ColumnIndex));
                case DataGridViewHitTestType.RowHeader:
                    return new Range(shownSheet, new Rect(shownArea.R1 + hit.RowIndex, shownArea.C1, shownArea.R1 + hit.RowIndex, shownArea.C2));
                case DataGridViewHitTestType.ColumnHeader:
                    return new Range(shownSheet, new Rect(shownArea.R1, shownArea.C1 + hit.ColumnIndex, shownArea.R2, shownArea.C1 + hit.ColumnIndex));
                default:
                    return null;
            }
        }

        public void EndEdit()
        {
            if (grid.IsCurrentCellInEditMode) grid.EndEdit();
        }

        public void CancelEdit()
        {
            if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
        }

        #endregion

        #region Showing the sheet

        /// <summary>The sheet and block shown: the display reference's, else the active workbook's active sheet.</summary>
        private void Resolve(out Worksheet sheet, out Rect area)
        {
            sheet = null;
            area = new Rect(0, 0, WorkbookSet.RowLimit - 1, WorkbookSet.ColumnLimit - 1);
            if (workbook == null) return;
            if (displayReference.Length > 0 && workbook.ActiveSheet != null)
            {
                var range = Range.Resolve(workbook.ActiveSheet, displayReference);
                if (range != null && range.Sheet.Book == workbook)
                {
                    sheet = range.Sheet;
                    area = range.First;
                    return;
                }
            }
            sheet = workbook.ActiveSheet;
        }

        private Rect GridToSheet(int r1, int c1, int r2, int c2)
        {
            bool wholeRows = c1 == 0 && c2 == shownColumns - 1 && shownColumns > 0;
            bool wholeColumns = r1 == 0 && r2 == shownRows - 1 && shownRows > 0;
            return new Rect(
                shownArea.R1 + r1, wholeRows ? shownArea.C1 : shownArea.C1 + c1,
                wholeColumns ? shownArea.R2 : shownArea.R1 + r2, wholeRows ? shownArea.C2 : shownArea.C1 + c2);
        }

        /// <summary>Repaints when the shown cells changed; while other work holds the workbook set's lock, it waits for the next tick.</summary>
        private void RefreshIfChanged()
        {
            if (IsDisposed || workbook == null || !workbookSet.TryGetLock()) return;
            try
            {
                Worksheet sheet;
                Rect area;
                Resolve(out sheet, out area);
                if (sheet != shownSheet || !area.Equals(shownArea) || workbook.StructureVersion != shownStructure
                    || (sheet != null && (sheet.Version != shownVersion || sheet.Window.Zoom != shownZoom)))
                {
                    Rebuild();
                }
            }
            finally
            {
                workbookSet.ReleaseLock();
            }
        }

        /// <summary>Sets the grid's rows and columns to the shown block (up to a margin past the used cells) and repaints.</summary>
        private void Rebuild()
        {
            if (rebuilding || IsDisposed) return;
            rebuilding = true;
            try
            {
                Worksheet sheet;
                Rect area;
                Resolve(out sheet, out area);
                bool sheetChanged = sheet != shownSheet;
                shownSheet = sheet;
                shownArea = area;
                shownStructure = workbook == null ? -1 : workbook.StructureVersion;
                shownVersion = sheet == null ? -1 : sheet.Version;
                shownZoom = sheet == null ? 100 : sheet.Window.Zoom;
                if (grid.IsCurrentCellInEditMode && !sheetChanged) { grid.Invalidate(); return; }

                RebuildTabs();
                if (sheet == null)
                {
                    grid.RowCount = 0;
                    grid.ColumnCount = 0;
                    return;
                }
                var used = sheet.UsedRect();
                // This stub sizes the grid to the used block plus a margin, unlike
                // SpreadsheetGear's view, which scrolls over the whole worksheet. For example,
                // with the used cells ending at row 9 and the area starting at row 0, rows is 9 -
                // 0 + 1 + 100 = 110, unless the area is smaller. Columns get a margin of 20 and
                // are capped at 655.
                int rows = (int)Math.Min(area.Rows, Math.Max(used.R2, area.R1) - area.R1 + 1 + ExtraRows);
                int columns = (int)Math.Min(area.Columns, Math.Max(used.C2, area.C1) - area.C1 + 1 + ExtraColumns);
                rows = Math.Max(1, rows);
                columns = Math.Max(1, Math.Min(columns, 655));

                float zoom = sheet.Window.Zoom / 100f;
                var font = grid.DefaultCellStyle.Font;
                if (font == null || Math.Abs(font.SizeInPoints - 9f * zoom) > 0.01f)
                {
                    font = new Font(Font.FontFamily, 9f * zoom);
                    grid.DefaultCellStyle.Font = font;
                    foreach (var styled in styledFonts.Values) styled.Dispose();
                    styledFonts.Clear();
                }
                grid.RowTemplate.Height = (int)Math.Ceiling(font.GetHeight()) + 6;

                if (grid.ColumnCount != columns)
                {
                    grid.RowCount = 0;
                    grid.ColumnCount = columns;
                }
                for (int c = 0; c < columns; c++)
                {
                    var column = grid.Columns[c];
                    int sheetColumn = area.C1 + c;
                    column.HeaderText = A1.ColumnName(sheetColumn);
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.Width = Math.Max(2, (int)(sheet.GetColumnWidth(sheetColumn) * 7 * zoom) + 5);
                    column.Visible = !sheet.HiddenColumns.Contains(sheetColumn);
                    column.Frozen = sheet.Window.FreezePanes && sheetColumn < sheet.Window.SplitColumns;
                }
                if (grid.RowCount != rows) grid.RowCount = rows;
                for (int r = 0; r < rows; r++)
                {
                    var row = grid.Rows[r];
                    int sheetRow = area.R1 + r;
                    row.HeaderCell.Value = (sheetRow + 1).ToString();
                    bool hidden = sheet.HiddenRows.Contains(sheetRow);
                    if (row.Visible == hidden) row.Visible = !hidden;
                    if (row.Height != grid.RowTemplate.Height) row.Height = grid.RowTemplate.Height;
                    bool frozen = sheet.Window.FreezePanes && sheetRow < sheet.Window.SplitRows;
                    if (row.Frozen != frozen) row.Frozen = frozen;
                }
                shownRows = rows;
                shownColumns = columns;
                grid.Invalidate();
            }
            finally
            {
                rebuilding = false;
            }
        }

        private void RebuildTabs()
        {
            bool show = workbook != null && workbook.WindowInfo.DisplayWorkbookTabs && displayReference.Length == 0;
            sheetTabs.Visible = show;
            sheetTabs.Items.Clear();
            if (!show) return;
            foreach (var sheet in workbook.Sheets)
            {
                var tab = new ToolStripButton(sheet.Name) { Checked = sheet == shownSheet, Tag = sheet };
                tab.Click += (s, e) =>
                {
                    workbook.ActiveSheetIndex = workbook.Sheets.IndexOf((Worksheet)((ToolStripButton)s).Tag);
                    Rebuild();
                };
                sheetTabs.Items.Add(tab);
            }
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (shownSheet == null) return;
            if (!workbookSet.TryGetLock())
            {
                // Painted again once the work holding the lock is done.
                shownVersion = -1;
                return;
            }
            try
            {
                int r = shownArea.R1 + e.RowIndex, c = shownArea.C1 + e.ColumnIndex;
                e.Value = FormatText.Display(shownSheet.GetValue(r, c), shownSheet.GetFormat(r, c));
            }
            finally
            {
                workbookSet.ReleaseLock();
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (shownSheet == null || e.RowIndex < 0 || e.ColumnIndex < 0 || !workbookSet.TryGetLock()) return;
            try
            {
                FormatCell(shownArea.R1 + e.RowIndex, shownArea.C1 + e.ColumnIndex, e.CellStyle);
            }
            finally
            {
                workbookSet.ReleaseLock();
            }
        }

        private void FormatCell(int r, int c, DataGridViewCellStyle cellStyle)
        {
            var format = shownSheet.GetFormat(r, c);
            if (!format.Fill.IsEmpty) cellStyle.BackColor = format.Fill;
            cellStyle.ForeColor = format.FontColor;
            var style = (format.Bold ? FontStyle.Bold : 0) | (format.Italic ? FontStyle.Italic : 0) | (format.Underline != UnderlineStyle.None ? FontStyle.Underline : 0);
            if (style != FontStyle.Regular)
            {
                Font font;
                if (!styledFonts.TryGetValue(style, out font)) styledFonts[style] = font = new Font(grid.DefaultCellStyle.Font, style);
                cellStyle.Font = font;
            }
            var value = shownSheet.GetValue(r, c);
            var align = format.Alignment == HAlign.General ? (value is double ? HAlign.Right : value is bool || value is CellError ? HAlign.Center : HAlign.Left) : format.Alignment;
            cellStyle.Alignment = align == HAlign.Right ? DataGridViewContentAlignment.MiddleRight
                : align == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        private void Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var rule = RuleAt(e.RowIndex, e.ColumnIndex);
            if (rule != null && !string.IsNullOrEmpty(rule.InputMessage)) e.ToolTipText = rule.InputMessage;
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (rebuilding || shownSheet == null) return;
            float zoom = shownSheet.Window.Zoom / 100f;
            shownSheet.ColumnWidths[shownArea.C1 + e.Column.Index] = Math.Max(0, (e.Column.Width - 5) / (7 * zoom));
        }

        #endregion

        #region Editing

        private bool CellLocked(int gridRow, int gridColumn)
        {
            if (!AllowEditCommands || shownSheet == null) return true;
            return shownSheet.ProtectContents && shownSheet.GetFormat(shownArea.R1 + gridRow, shownArea.C1 + gridColumn).Locked;
        }

        private ValidationRule RuleAt(int gridRow, int gridColumn)
        {
            if (shownSheet == null || gridRow < 0 || gridColumn < 0) return null;
            int r = shownArea.R1 + gridRow, c = shownArea.C1 + gridColumn;
            return shownSheet.Validations.LastOrDefault(v => v.Areas.Any(a => a.Contains(r, c)));
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (CellLocked(e.RowIndex, e.ColumnIndex))
            {
                e.Cancel = true;
                return;
            }
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var box = e.Control as TextBox;
            if (box == null || grid.CurrentCell == null || shownSheet == null) return;
            // The editor starts on the formula (or the constant as typed), not on the shown text.
            var cell = GridToSheet(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
            box.Text = new Range(shownSheet, cell).Formula;
            box.SelectAll();
            var rule = RuleAt(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
            if (rule != null && rule.Type == ValidationType.List && rule.InCellDropdown)
            {
                var items = new AutoCompleteStringCollection();
                items.AddRange(rule.ListItems(shownSheet).ToArray());
                box.AutoCompleteCustomSource = items;
                box.AutoCompleteSource = AutoCompleteSource.CustomSource;
                box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            else
            {
                box.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!grid.IsCurrentCellInEditMode || shownSheet == null) return;
            var rule = RuleAt(e.RowIndex, e.ColumnIndex);
            if (rule == null || !rule.ShowError) return;
            string text = Convert.ToString(e.FormattedValue);
            // The text is tried on a scratch sheet, so the rule sees the value it would give.
            var scratch = new Worksheet(shownSheet.Book, "check");
            Range.Enter(scratch, 0, 0, text);
            if (rule.Accepts(shownSheet, scratch.GetValue(0, 0))) return;
            // In this stub the alert always shows this fixed text and the title "Validation", as
            // the rule keeps no error title or message, unlike SpreadsheetGear's validation, which
            // carries its own.
            string message = "The value entered is not valid for this cell.";
            switch (rule.AlertStyle)
            {
                case ValidationAlertStyle.Stop:
                    MessageBox.Show(this, message, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                    break;
                case ValidationAlertStyle.Warning:
                    e.Cancel = MessageBox.Show(this, message + " Keep it?", "Validation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
                    break;
                default:
                    MessageBox.Show(this, message, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (shownSheet == null) return;
            var range = new Range(shownSheet, GridToSheet(e.RowIndex, e.ColumnIndex, e.RowIndex, e.ColumnIndex));
            string text = Convert.ToString(e.Value);
            // An edit that leaves the cell as it was changes nothing.
            if (text == range.Formula) return;
            ActiveCommandManager.Execute(new EnterCommand(range, text));
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a cell outside the selection selects that cell, as the menu acts on the selection.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!cell.Selected)
            {
                grid.ClearSelection();
                grid.CurrentCell = cell;
                cell.Selected = true;
            }
        }

        private void SelectWhole(bool row, int index)
        {
            if (index < 0) return;
            grid.ClearSelection();
            if (row) { foreach (DataGridViewCell cell in grid.Rows[index].Cells) cell.Selected = true; }
            else { for (int r = 0; r < grid.RowCount; r++) grid.Rows[r].Cells[index].Selected = true; }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (grid.IsCurrentCellInEditMode) return;
            if (e.Control && e.KeyCode == Keys.C) { CopySelection(false); e.Handled = true; }
            else if (e.Control && e.KeyCode == Keys.X) { CopySelection(true); e.Handled = true; }
            else if (e.Control && e.KeyCode == Keys.V) { Paste(); e.Handled = true; }
            else if (e.Control && e.KeyCode == Keys.Z) { if (AllowEditCommands) ActiveCommandManager.Undo(); e.Handled = true; }
            else if (e.KeyCode == Keys.Delete) { ClearSelection(); e.Handled = true; }
        }

        private void CopySelection(bool cut)
        {
            var selection = (Range)RangeSelection;
            if (selection == null || workbookSet == null) return;
            workbookSet.Clipboard = selection;
            workbookSet.ClipboardIsCut = cut && AllowEditCommands;
            var text = new StringBuilder();
            var area = selection.First;
            int lastRow = Math.Min(area.R2, Math.Max(area.R1, selection.Sheet.UsedRect().R2));
            int lastColumn = Math.Min(area.C2, Math.Max(area.C1, selection.Sheet.UsedRect().C2));
            for (int r = area.R1; r <= lastRow; r++)
            {
                for (int c = area.C1; c <= lastColumn; c++)
                {
                    if (c > area.C1) text.Append('\t');
                    text.Append(FormatText.Display(selection.Sheet.GetValue(r, c), selection.Sheet.GetFormat(r, c)));
                }
                text.AppendLine();
            }
            try
            {
                if (text.Length > 0) Clipboard.SetText(text.ToString());
            }
            catch (Exception)
            {
                // Without a system clipboard the copy still pastes inside the workbook set.
            }
        }

        /// <summary>Whether protection keeps cells of the block from changing; it tells the user so.</summary>
        private bool Protected(Worksheet sheet, Rect area, bool anyCell)
        {
            if (!sheet.ProtectContents || !(anyCell || sheet.FormatsIn(area).Any(f => f.Locked))) return false;
            MessageBox.Show(this, "The cell or chart you are trying to change is protected and therefore read-only.", "Protected",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void Paste()
        {
            var selection = RangeSelection;
            if (!AllowEditCommands || selection == null) return;
            var command = ActiveCommandManager.CreateCommandPaste(selection);
            var onRange = command as CommandRange;
            if (onRange != null && Protected(shownSheet, onRange.Area, false)) return;
            ActiveCommandManager.Execute(command);
        }

        private void ClearSelection()
        {
            var selection = (Range)RangeSelection;
            if (!AllowEditCommands || selection == null || Protected(selection.Sheet, selection.First, false)) return;
            ActiveCommandManager.Execute(new ClearCommand(selection));
        }

        /// <summary>Inserts or deletes cells at the selection: whole rows or columns when those are selected.</summary>
        private void InsertOrDelete(bool insert)
        {
            var selection = RangeSelection;
            if (!AllowEditCommands || selection == null || Protected(shownSheet, shownArea, true)) return;
            var area = ((Range)selection).First;
            IRange target = selection;
            if (area.C1 == shownArea.C1 && area.C2 == shownArea.C2 && shownArea.IsEntireRows) target = selection.EntireRow;
            else if (area.R1 == shownArea.R1 && area.R2 == shownArea.R2 && shownArea.IsEntireColumns) target = selection.EntireColumn;
            workbookSet.GetLock();
            try
            {
                if (insert) target.Insert(); else target.Delete();
            }
            finally
            {
                workbookSet.ReleaseLock();
            }
            ActiveCommandManager.Clear();
            Rebuild();
            OnRangeChanged(new RangeChangedEventArgs(target));
        }

        private ContextMenuStrip CreateContextMenu()
        {
            var menu = new ContextMenuStrip();
            Func<string, string, Action, ToolStripMenuItem> item = (name, text, action) =>
            {
                var i = new ToolStripMenuItem(text) { Name = name };
                i.Click += (s, e) => action();
                return i;
            };
            menu.Items.Add(item("cutMenuItem", "Cut", () => CopySelection(true)));
            menu.Items.Add(item("copyMenuItem", "Copy", () => CopySelection(false)));
            menu.Items.Add(item("pasteMenuItem", "Paste", Paste));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(item("insertCellsMenuItem", "Insert", () => InsertOrDelete(true)));
            menu.Items.Add(item("deleteCellsMenuItem", "Delete", () => InsertOrDelete(false)));
            menu.Items.Add(item("clearContentsMenuItem", "Clear Contents", ClearSelection));
            return menu;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                refreshTimer.Stop();
                refreshTimer.Dispose();
                if (workbookSet != null) workbookSet.RangeChangedByCommand -= WorkbookSet_RangeChangedByCommand;
                if (workbook != null) workbook.Window.Changed -= Window_Changed;
            }
            base.Dispose(disposing);
        }
    }
}
