// Stand-in for the DevExpress WinForms grid: the screen of a grid control, a DataGridView in virtual mode whose
// rows and columns are the main view's shown rows and visible columns. It takes its texts, colours and painting
// from the view and hands the mouse and keys to the view's handler; it never edits by itself (the view's
// in-place editors are put over its cells).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    internal class GridDisplay : DataGridView
    {
        private readonly GridControl grid;
        private ColumnView view;
        private int syncing;
        private List<GridColumn> shownColumns = new List<GridColumn>();
        private ScrollInfo scrollInfo;

        public GridDisplay(GridControl grid)
        {
            this.grid = grid;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            AutoGenerateColumns = false;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;
            BorderStyle = BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            DoubleBuffered = true;
            StandardTab = false;
            ShowCellToolTips = false;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        public ColumnView View { get { return view; } }

        public ScrollInfo ScrollInfo
        {
            get { return scrollInfo ?? (scrollInfo = new ScrollInfo(HorizontalScrollBar, VerticalScrollBar)); }
        }

        public void SetView(ColumnView value)
        {
            view = value;
            SyncLayout();
        }

        /// <summary>Shows the view's columns, options and rows anew.</summary>
        public void SyncLayout()
        {
            if (view == null)
            {
                syncing++;
                try
                {
                    Rows.Clear();
                    Columns.Clear();
                    shownColumns.Clear();
                }
                finally
                {
                    syncing--;
                }
                return;
            }
            if (view.IsLoading || view.IsLockUpdate)
                return;
            syncing++;
            try
            {
                view.ApplyDisplayOptions(this);
                List<GridColumn> columns = view.VisibleColumns.ToList();
                if (!columns.SequenceEqual(shownColumns))
                {
                    Rows.Clear();
                    Columns.Clear();
                    foreach (GridColumn column in columns)
                    {
                        var dc = new DataGridViewTextBoxColumn
                        {
                            Tag = column,
                            SortMode = DataGridViewColumnSortMode.Programmatic,
                            ReadOnly = true
                        };
                        Columns.Add(dc);
                    }
                    shownColumns = columns;
                }
                AllowUserToOrderColumns = view.AllowColumnMoving;
                bool autoWidth = view.ColumnAutoWidth;
                AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                for (int i = 0; i < columns.Count; i++)
                {
                    GridColumn column = columns[i];
                    DataGridViewColumn dc = Columns[i];
                    dc.HeaderText = column.OptionsColumn.ShowCaption ? column.GetCaption() : string.Empty;
                    dc.MinimumWidth = Math.Max(2, column.MinWidth);
                    // auto width stretches a column no wider than its MaxWidth: such a column keeps its width
                    bool fill = autoWidth && column.MaxWidth == 0;
                    dc.AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.NotSet : DataGridViewAutoSizeColumnMode.None;
                    if (fill)
                        dc.FillWeight = Math.Max(1, column.Width);
                    else
                        dc.Width = Math.Max(dc.MinimumWidth, column.Width);
                    dc.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    dc.Frozen = column.Fixed == FixedStyle.Left && i < FrozenPrefix(columns);
                    dc.ToolTipText = column.ToolTip ?? string.Empty;
                    ColumnSortOrder order = column.SortOrder;
                    dc.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                AutoSizeRowsMode = view.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders : DataGridViewAutoSizeRowsMode.None;
                DefaultCellStyle.WrapMode = view.RowAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.False;
                SyncRows();
            }
            finally
            {
                syncing--;
            }
            grid.Footer.SyncLayout();
        }

        private static int FrozenPrefix(List<GridColumn> columns)
        {
            int n = 0;
            while (n < columns.Count && columns[n].Fixed == FixedStyle.Left)
                n++;
            return n;
        }

        /// <summary>Shows the view's row count and focused cell anew.</summary>
        public void SyncRows()
        {
            if (view == null || view.IsLoading || view.IsLockUpdate)
                return;
            syncing++;
            try
            {
                SetRowCount(Columns.Count == 0 ? 0 : view.RowCount);
                SyncCurrentCell();
            }
            finally
            {
                syncing--;
            }
            Invalidate();
            grid.Footer.Invalidate();
        }

        /// <summary>Grows by copies of the last row; shrinks by clearing (removing rows one by one is slow on Mono).</summary>
        private void SetRowCount(int count)
        {
            if (count == RowCount)
                return;
            if (count < RowCount)
                Rows.Clear();
            if (RowCount == 0)
                RowCount = count;
            else
                Rows.AddCopies(RowCount - 1, count - RowCount);
        }

        public void SyncCurrentCell()
        {
            if (view == null)
                return;
            syncing++;
            try
            {
                int row = view.GetVisibleIndex(view.FocusedRowHandle);
                int col = shownColumns.IndexOf(view.FocusedColumn);
                if (col < 0 && Columns.Count > 0)
                    col = CurrentCell != null && CurrentCell.ColumnIndex < Columns.Count ? CurrentCell.ColumnIndex : FirstDisplayedColumnIndex();
                if (row >= 0 && row < RowCount && col >= 0 && col < Columns.Count && Columns[col].Visible)
                {
                    FitFilledColumns();
                    if (CurrentCell == null || CurrentCell.RowIndex != row || CurrentCell.ColumnIndex != col)
                        CurrentCell = this[col, row];
                }
                else if (RowCount == 0)
                    CurrentCell = null;
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing--;
            }
            Invalidate();
        }

        /// <summary>Auto width: Mono rounds each filled column by itself, so they can come out a pixel or two wider than
        /// the grid, which then shows a scroll bar and scrolls a whole column over when the last one is focused. The last
        /// filled column gives the excess back.</summary>
        private void FitFilledColumns()
        {
            List<DataGridViewColumn> shown = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            DataGridViewColumn last = shown.LastOrDefault(c => c.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill);
            int excess = (RowHeadersVisible ? RowHeadersWidth : 0) + shown.Sum(c => c.Width) + (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - ClientSize.Width;
            if (last == null || excess <= 0 || last.Width - excess < last.MinimumWidth)
                return;
            syncing++;
            try
            {
                last.Width -= excess;
            }
            finally
            {
                syncing--;
            }
        }

        private int FirstDisplayedColumnIndex()
        {
            return FirstDisplayedScrollingColumnIndex >= 0 ? FirstDisplayedScrollingColumnIndex : 0;
        }

        public GridColumn GetGridColumn(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < shownColumns.Count ? shownColumns[columnIndex] : null;
        }

        public int GetColumnIndex(GridColumn column)
        {
            return shownColumns.IndexOf(column);
        }

        /// <summary>A cell's bounds after scrolling it into view.</summary>
        public Rectangle GetCellBounds(int visibleIndex, GridColumn column)
        {
            int col = shownColumns.IndexOf(column);
            if (visibleIndex < 0 || visibleIndex >= RowCount || col < 0)
                return Rectangle.Empty;
            Rectangle r = GetCellDisplayRectangle(col, visibleIndex, false);
            if (r.Width < Columns[col].Width || r.Height < Rows[visibleIndex].Height)
            {
                syncing++;
                try
                {
                    if (!Columns[col].Frozen)
                        FirstDisplayedScrollingColumnIndex = col;
                    if (r.Height < Rows[visibleIndex].Height)
                        FirstDisplayedScrollingRowIndex = visibleIndex;
                }
                catch (InvalidOperationException)
                {
                }
                finally
                {
                    syncing--;
                }
                r = GetCellDisplayRectangle(col, visibleIndex, false);
            }
            return r;
        }

        public void InvalidateVisibleRow(int visibleIndex)
        {
            if (visibleIndex >= 0 && visibleIndex < RowCount)
                InvalidateRow(visibleIndex);
        }

        #region contents and painting from the view

        protected override void OnPaint(PaintEventArgs e)
        {
            FitFilledColumns();
            base.OnPaint(e);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (view == null)
                return;
            int handle = view.GetVisibleRowHandle(e.RowIndex);
            GridColumn column = GetGridColumn(e.ColumnIndex);
            if (column == null)
                return;
            e.Value = view.IsGroupRow(handle) ? string.Empty : view.GetRowCellDisplayText(handle, column);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (view == null || e.RowIndex < 0)
                return;
            int handle = view.GetVisibleRowHandle(e.RowIndex);
            GridColumn column = GetGridColumn(e.ColumnIndex);
            AppearanceObject appearance = view.GetCellAppearance(handle, column, ContainsFocus);
            ApplyAppearance(e.CellStyle, appearance);
        }

        private static void ApplyAppearance(DataGridViewCellStyle style, AppearanceObject appearance)
        {
            style.BackColor = appearance.GetBackColor();
            style.ForeColor = appearance.GetForeColor();
            style.SelectionBackColor = style.BackColor;
            style.SelectionForeColor = style.ForeColor;
            if (appearance.Options.UseFont)
                style.Font = appearance.Font;
            if (appearance.Options.UseTextOptions)
            {
                style.WrapMode = appearance.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
                switch (appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Center: style.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    case HorzAlignment.Far: style.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    case HorzAlignment.Near: style.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (view == null || e.Handled)
                return;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                if (e.RowIndex == -1 && e.ColumnIndex >= 0)
                    e.Handled = view.PaintColumnHeader(cache, GetGridColumn(e.ColumnIndex), e.CellBounds, e);
                else if (e.RowIndex >= 0 && e.ColumnIndex == -1)
                    e.Handled = view.PaintRowIndicator(cache, view.GetVisibleRowHandle(e.RowIndex), e.CellBounds, e);
                else if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    int handle = view.GetVisibleRowHandle(e.RowIndex);
                    e.Handled = view.PaintCell(cache, handle, GetGridColumn(e.ColumnIndex), e.CellBounds, e);
                }
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (view == null)
                return;
            int handle = view.GetVisibleRowHandle(e.RowIndex);
            if (!view.IsGroupRow(handle))
                return;
            Rectangle r = e.RowBounds;
            if (RowHeadersVisible)
            {
                r.X += RowHeadersWidth;
                r.Width -= RowHeadersWidth;
            }
            r.X -= HorizontalScrollingOffset;
            r.Width = Math.Max(r.Width, Columns.GetColumnsWidth(DataGridViewElementStates.Visible));
            using (var cache = new GraphicsCache(e.Graphics))
                view.PaintGroupRow(cache, handle, r);
        }

        #endregion

        #region mouse and keys to the view

        private DXMouseEventArgs ToDX(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            bool resizing = Cursor == Cursors.SizeWE || Cursor == Cursors.VSplit;
            // A click focuses the grid as the real one does; Mono leaves the focus where it is
            // when the clicked control is already its container's active control.
            if (!ContainsFocus)
                Focus();
            base.OnMouseDown(e);
            if (view == null || resizing)
                return;
            DXMouseEventArgs dx = ToDX(e);
            grid.RaiseMouseDown(dx);
            if (!dx.Handled)
                view.Handler.ProcessMouseDown(dx);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (view == null)
                return;
            DXMouseEventArgs dx = ToDX(e);
            grid.RaiseMouseUp(dx);
            if (!dx.Handled)
                view.Handler.ProcessMouseUp(dx);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            grid.RaiseMouseMove(e);
            view?.RaiseMouseMove(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            grid.RaiseMouseEnter(e);
            view?.RaiseMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            grid.RaiseMouseLeave(e);
            view?.RaiseMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            grid.RaiseClick(e);
            view?.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            grid.RaiseDoubleClick(e);
            if (view != null && !view.Handler.OnDoubleClick(e))
                view.RaiseDoubleClick(e);
        }

        protected override void OnDragEnter(DragEventArgs e) { base.OnDragEnter(e); grid.RaiseDragEnter(e); }

        protected override void OnDragOver(DragEventArgs e) { base.OnDragOver(e); grid.RaiseDragOver(e); }

        protected override void OnDragDrop(DragEventArgs e) { base.OnDragDrop(e); grid.RaiseDragDrop(e); }

        protected override void OnDragLeave(EventArgs e) { base.OnDragLeave(e); grid.RaiseDragLeave(e); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view?.RaiseGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            view?.RaiseLostFocus(e);
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        /// <summary>Keys pressed on the grid itself (not in an editor) go to the view's handler.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (view != null && view.ActiveEditor != null && view.ActiveEditor.ContainsFocus)
            {
                Keys key = keyData & Keys.KeyCode;
                if (key == Keys.Enter || key == Keys.Escape || key == Keys.Tab || key == Keys.Up || key == Keys.Down)
                {
                    var e = new KeyEventArgs(keyData);
                    grid.RaiseEditorKeyDown(e);
                    if (e.Handled || view.ProcessEditorKey(e))
                        return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            if (view != null && Focused && IsGridKey(keyData))
            {
                var e = new KeyEventArgs(keyData);
                grid.RaiseKeyDown(e);
                if (!e.Handled)
                    view.Handler.ProcessKeyDown(e);
                if (e.Handled || IsNavigationKey(keyData))
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>An Enter the view left alone goes to the form's accept button, not to the display's own row move.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && (keyData & (Keys.Control | Keys.Alt)) == 0)
            {
                Form form = FindForm();
                if (form != null && form.AcceptButton != null)
                    form.AcceptButton.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private static bool IsNavigationKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return false;
        }

        private static bool IsGridKey(Keys keyData)
        {
            if (IsNavigationKey(keyData))
                return true;
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.F2:
                case Keys.Escape:
                case Keys.Delete:
                case Keys.Space:
                case Keys.Add:
                case Keys.Subtract:
                    return true;
                case Keys.A:
                case Keys.C:
                    return (keyData & Keys.Control) == Keys.Control;
            }
            return false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (view != null && !IsGridKey(e.KeyData))
            {
                grid.RaiseKeyDown(e);
                if (!e.Handled)
                    view.Handler.ProcessKeyDown(e);
            }
            if (!e.Handled)
                base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (view != null && !e.Handled)
                view.Handler.ProcessKeyPress(e);
        }

        #endregion

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (syncing > 0 || view == null)
                return;
            GridColumn column = GetGridColumn(e.Column.Index);
            if (column == null)
                return;
            syncing++;
            try
            {
                column.WidthCore = e.Column.Width;
            }
            finally
            {
                syncing--;
            }
            view.RaiseColumnWidthChangedCore(column);
            grid.Footer.Invalidate();
        }

        /// <summary>A column the user dragged to another place: DragObjectOver may refuse it, else the view's order follows.</summary>
        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (syncing > 0 || view == null || pendingMove != null)
                return;
            pendingMove = GetGridColumn(e.Column.Index);
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)ApplyColumnMove);
            else
                ApplyColumnMove();
        }

        private GridColumn pendingMove;

        private void ApplyColumnMove()
        {
            GridColumn moved = pendingMove;
            pendingMove = null;
            if (view == null || moved == null)
                return;
            List<GridColumn> order = Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => GetGridColumn(c.Index)).ToList();
            var e = new DragObjectOverEventArgs(moved, new Dragging.ColumnPositionInfo(order.IndexOf(moved), false));
            view.RaiseDragObjectOver(e);
            if (e.DropInfo.Valid)
            {
                view.BeginUpdate();
                try
                {
                    for (int i = 0; i < order.Count; i++)
                        order[i].VisibleIndex = i;
                }
                finally
                {
                    view.EndUpdate();
                }
            }
            shownColumns = new List<GridColumn>();
            SyncLayout();
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            if (view != null && e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                view.RaiseLeftCoordChanged();
            grid.Footer.Invalidate();
            if (view != null && view.ActiveEditor != null)
                view.CloseEditor();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            grid.Footer.Invalidate();
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // Unlike the DataGridView base handler, which raises the DataError event and can show
            // an error dialog when nothing handles it, this override never calls the base, so it
            // raises no DataError event, shows no dialog, and drops the error.
            e.ThrowException = false;
        }
    }

    /// <summary>The footer of a grid control: the total summaries under their columns.</summary>
    internal class FooterPanel : Control
    {
        private readonly GridControl grid;

        public FooterPanel(GridControl grid)
        {
            this.grid = grid;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Height = 22;
        }

        public void SyncLayout()
        {
            var view = grid.Display.View;
            bool show = view != null && view.ShowFooterCore;
            if (Visible != show)
                Visible = show;
            Height = Math.Max(20, Font.Height + 8);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GridDisplay display = grid.Display;
            ColumnView view = display.View;
            e.Graphics.Clear(SystemColors.Control);
            if (view == null)
                return;
            for (int i = 0; i < display.Columns.Count; i++)
            {
                GridColumn column = display.GetGridColumn(i);
                if (column == null || column.SummaryItem.SummaryType == SummaryItemType.None)
                    continue;
                Rectangle r = display.GetColumnDisplayRectangle(i, false);
                if (r.Width <= 0)
                    continue;
                r = new Rectangle(r.X, 2, r.Width, Height - 4);
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.SunkenOuter);
                string text = column.SummaryItem.GetDisplayText(column.SummaryItem.SummaryValue);
                TextRenderer.DrawText(e.Graphics, text, Font, Rectangle.Inflate(r, -3, 0), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Scrolling
{
    /// <summary>The scroll bars of a view.</summary>
    public class ScrollInfo
    {
        public ScrollInfo(ScrollBar hScroll, ScrollBar vScroll)
        {
            HScroll = hScroll;
            VScroll = vScroll;
        }

        public ScrollBar HScroll { get; private set; }

        public ScrollBar VScroll { get; private set; }
    }
}
