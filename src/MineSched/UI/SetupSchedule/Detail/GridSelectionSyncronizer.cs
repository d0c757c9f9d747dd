/*
 * Links a DevExpress GridView to another view by watching the row under the mouse, the grid
 * selection and the focus. It reports these changes through the abstract HighlightObjectsForRow,
 * queued to run when the application is idle. Derived classes send back sets of row handles
 * through SetRowHighlights. The RowStyle handler paints those rows, and the highlight colour wins
 * over the selection colour. The constructor subscribes to the grid and control events, and
 * Dispose clears the highlights, unsubscribes and drops the grid reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Scrolling;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Events;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace MineSched.UI.SetupSchedule.Detail
{
    public abstract class GridSelectionSyncronizer : IDisposable
    {
        public static readonly Color DefaultHighlightColor = Color.FromArgb(230, 255, 255);
        public static readonly Color DefaultSelectionColor = Color.FromArgb(192, 255, 255);
        private IDictionary<int, bool> selectedRows;
        private IDictionary<int, bool> highlightedRows;
        /// <summary>
        /// int.MinValue is the "no row under the mouse" sentinel. It cannot be confused with real
        /// handles, which DevExpress also makes negative for group rows.
        /// </summary>
        private int lastRowUnderMouse;
        private bool allowRowSelection;
        private GridView grid;

        [NonLocalised]
        protected enum FocusChangeType
        {
            Selection,
            MouseOver
        }

        protected GridSelectionSyncronizer(GridView grid)
        {
            this.grid = grid;
            // Events are hooked before the properties are set. Setting AllowRowSelection to true
            // does not touch the grid.
            ConnectGridView();
            AddSelectedRowsToGridSelection = false;
            AllowRowSelection = true;
            lastRowUnderMouse = int.MinValue;
            GridRowBackgroundColor = SystemColors.Window;
            HighlightColor = DefaultHighlightColor;
            SelectionColor = DefaultSelectionColor;
        }

        public GridView Grid { get { return grid; } }
        public Color HighlightColor { get; set; }
        public Color SelectionColor { get; set; }
        public Color GridRowBackgroundColor { get; set; }
        /// <summary>
        /// Turning selection off clears both stored row sets and refreshes the grid. RowStyle then
        /// also skips the selection colour.
        /// </summary>
        public bool AllowRowSelection
        {
            get { return allowRowSelection; }
            set
            {
                allowRowSelection = value;
                if (!allowRowSelection)
                {
                    ClearRowHighlights();
                }
            }
        }

        protected abstract void HighlightObjectsForRow(int hoverRowHandleHandle, int[] selectedRowHandleHandles);
        protected abstract void UpdateFocusedRows();
        protected abstract void UpdateSelectedRows(bool updateFromSource);

        /// <summary>
        /// Specifies whether the rows object highlights are added to the grid selection.
        /// Defaults to false.
        /// </summary>
        public bool AddSelectedRowsToGridSelection { get; set; }

        public event EventHandler<RowUnderMouseChangedEventArgs> RowUnderMouseChanged;

        /// <summary>
        /// This is true only while the control is visible and the mouse was last seen over a row.
        /// </summary>
        protected virtual bool GridViewContainsMouse
        {
            get { return grid.GridControl.Visible && lastRowUnderMouse != int.MinValue; }
        }

        public virtual void Dispose()
        {
            // Called directly, not through the idle queue, with hover -1 and no selection, so the
            // derived class can clear its external highlights while the grid is still attached.
            HighlightObjectsForRow(-1, new int[]{});
            ClearRowHighlights();

            DisconnectGridView();
            grid = null;
        }

        protected void SetRowHighlights(int[] selected, int[] highlighted)
        {
            // A null array counts as empty. Handles must be distinct, because ToDictionary rejects
            // duplicate keys.
            selected = selected ?? new int[] {};
            highlighted = highlighted ?? new int[] {};
            SetRowHighlights(
                selected.ToDictionary(row => row, row=> true),
                highlighted.ToDictionary(row => row, row => true));
        }

        protected void SetRowHighlights(Dictionary<int, bool> selected, Dictionary<int, bool> highlighted)
        {
            // The new sets replace the old ones outright. PostEditor commits any open cell edit
            // before the rows are repainted.
            selectedRows = selected ?? new Dictionary<int, bool>();
            highlightedRows = highlighted ?? new Dictionary<int, bool>();

            UpdateGridSelection();
            Grid.PostEditor();

            // Only visible rows are refreshed, which is enough to make RowStyle run again for
            // everything on screen.
            RefreshVisibleRowAppearances();
        }

        private void RefreshVisibleRowAppearances()
        {
            var visibleRows = Grid.GetVisibleRowIndexes();
            foreach (var r in visibleRows)
            {
                Grid.RefreshRow(r);
            }
        }

        private void UpdateGridSelection()
        {
            // Highlight selected rows in grid
            if (AddSelectedRowsToGridSelection && selectedRows.Any())
            {
                // Rows that were already selected are skipped, because inverting them would
                // deselect them.
                var gridSelection = grid.GetSelectedRows().ToDictionary(row => row, row => true);
                // The inversions are bracketed so they apply as one selection update, and invalid
                // handles are skipped.
                grid.BeginSelection();
                Func<int, bool> shouldHighlightRow =
                    r => grid.IsValidRowHandle(r) && !gridSelection.ContainsKey(r);
                foreach (int r in selectedRows.Keys.Where(shouldHighlightRow))
                {
                    grid.InvertRowSelection(r);
                }
                grid.EndSelection();
            }
        }

        protected void ClearRowHighlights()
        {
            // With both sets null, RowStyle gives every row the plain background. RefreshData
            // reloads the whole grid rather than only the visible rows.
            selectedRows = null;
            highlightedRows = null;
            Grid.PostEditor();
            Grid.RefreshData();
        }

        protected void GridRowStyleHandler(object sender, RowStyleEventArgs e)
        {
            // Each row is first reset to the background colour, so a row dropped from both sets
            // loses its old colour. HighPriority lets the chosen colour override other appearance
            // settings.
            e.Appearance.BackColor = GridRowBackgroundColor;

            if (highlightedRows != null && highlightedRows.ContainsKey(e.RowHandle))
            {
                e.Appearance.BackColor = HighlightColor;
                e.HighPriority = true;
            }
            else if (selectedRows != null && AllowRowSelection && selectedRows.ContainsKey(e.RowHandle))
            {
                e.Appearance.BackColor = SelectionColor;
                e.HighPriority = true;
            }
        }

        protected void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = Grid.CalcHitInfo(e.Location);

            // Hits outside any row, such as the header or the empty area, map to the sentinel.
            var rowHandle = hitInfo.InRow ? hitInfo.RowHandle : int.MinValue;
            SetCurrentRow(rowHandle);
        }

        private void GridControl_MouseLeave(object sender, EventArgs e)
        {
            SetCurrentRow(int.MinValue);
        }

        private void SetCurrentRow(int rowHandle)
        {
            // Listeners are notified only when the hovered row actually changes.
            if (rowHandle != lastRowUnderMouse)
            {
                lastRowUnderMouse = rowHandle;

                OnRowUnderMouseChanged(rowHandle);
            }
        }

       
        protected void GridFocusedRowChangedHandler(object sender, FocusedRowChangedEventArgs e)
        {
            // A focus change redoes the highlight only while the mouse is over a row.
            if (GridViewContainsMouse)
            {
                DoHighlightObjectsForRow(lastRowUnderMouse, grid.GetSelectedRows());
            }
        }

        /// <summary>
        /// A selection change always redoes the highlight, passing the current hover row even when
        /// it is the sentinel.
        /// </summary>
        private void GridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DoHighlightObjectsForRow(lastRowUnderMouse, grid.GetSelectedRows());
        }

        private void DoHighlightObjectsForRow(int hoverRowHandleHandle, int[] selectedRowHandleHandles)
        {
            // Nothing is queued if the grid is gone or if the control or its parent is hidden. The
            // handles captured now are used when the idle action runs later.
            if (grid != null && grid.GridControl.Visible && grid.GridControl.Parent.Visible)
            {
                IdleActionQueue.Default.Add(ActionPriority.Normal, () =>
                    HighlightObjectsForRow(hoverRowHandleHandle, selectedRowHandleHandles));
            }
            
        }

        private void OnRowUnderMouseChanged(int rowHandle)
        {
            // When the mouse is off the rows, the sentinel and an empty selection are passed so
            // the derived class can clear its highlights.
            if (GridViewContainsMouse)
            {
                DoHighlightObjectsForRow(rowHandle, grid.GetSelectedRows());
            }
            else
            {
                DoHighlightObjectsForRow(int.MinValue, new int[0]);
            }

            // The event is raised after the highlight is queued, not after it has run.
            if (RowUnderMouseChanged != null)
            {
                var args = new RowUnderMouseChangedEventArgs(Grid, rowHandle);
                RowUnderMouseChanged(this, args);
            }
        }

        private void GridControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!Grid.GridControl.Visible)
            {
                DoHighlightObjectsForRow(-1, grid.GetSelectedRows());
            }
        }

        private void GridVScroller_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling asks the derived class to refresh the selected rows with updateFromSource
            // false.
            UpdateSelectedRows(false);
        }

        private bool isRefreshingData;

        void Grid_EndGrouping(object sender, EventArgs e)
        {
            // The flag stops the row refresh from re-entering if it raises another EndGrouping.
            if (!this.isRefreshingData)
            {
                this.isRefreshingData = true;
                RefreshVisibleRowAppearances();
                this.isRefreshingData = false;
            }
        }

        private void ConnectGridView()
        {
            grid.RowStyle += GridRowStyleHandler;
            grid.FocusedRowChanged += GridFocusedRowChangedHandler;
            grid.SelectionChanged += GridSelectionChanged;
            grid.EndGrouping += Grid_EndGrouping;

            grid.MouseMove += Grid_MouseMove;
            grid.GridControl.MouseLeave += GridControl_MouseLeave;
            grid.GridControl.VisibleChanged += GridControl_VisibleChanged;

            // The vertical scroller may be absent. Both its Scroll and ValueChanged events use the
            // same handler, so one scroll can call UpdateSelectedRows twice.
            var scrollInfo = grid.GetScrollInfo();
            if (scrollInfo != null)
            {
                scrollInfo.VScroll.Scroll += GridVScroller_ValueChanged;
                scrollInfo.VScroll.ValueChanged += GridVScroller_ValueChanged;
            }
        }

        private void DisconnectGridView()
        {
            // This mirrors ConnectGridView and must remove exactly the handlers added there.
            grid.RowStyle -= GridRowStyleHandler;
            grid.FocusedRowChanged -= GridFocusedRowChangedHandler;
            grid.SelectionChanged -= GridSelectionChanged;
            grid.EndGrouping -= Grid_EndGrouping;

            grid.MouseMove -= Grid_MouseMove;
            grid.GridControl.MouseLeave -= GridControl_MouseLeave;
            grid.GridControl.VisibleChanged -= GridControl_VisibleChanged;

            var scrollInfo = grid.GetScrollInfo();
            if (scrollInfo != null)
            {
                scrollInfo.VScroll.Scroll -= GridVScroller_ValueChanged;
                scrollInfo.VScroll.ValueChanged -= GridVScroller_ValueChanged;
            }
        }
    }
}
