/*
 * Connects a toolbar of list-editing commands (add, remove, move up or down, duplicate, and
 * toggling the comment and user-order columns) to a DevExpress GridView, and edits the grid's
 * underlying row list directly. The CommonControls setter subscribes the toolbar's action events
 * and the grid's focus, selection and sort events, and unsubscribes them again. Each grid data
 * source change re-checks that rows can be cloned when the copy button is shown, and sets up the
 * comment and user-order columns through the optional IMineSchedGridView provider. Row commands
 * use GridHelper to turn the selection into list indexes, change the IList, or the DataTable
 * behind DataRowView rows, and then restore the selection. A context menu built from the toolbar
 * is cached until the toolbar reports that its controls changed.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MineSched.Util;

namespace MineSched.UI.DX.Grids
{
    class CommonListControlsConnecter
    {
        CommonListControls _CommonControls;
        GridView _GridView;
        /// <summary>
        /// Stays null when the connecter is built from a plain GridView, and then the comment and
        /// user-order features do nothing.
        /// </summary>
        IMineSchedGridView _GridOpsProvider;
        GridViewMenu _ContextMenu;
        /// <summary>
        /// False means the next read of ContextMenu builds a new menu; ControlsChanged resets it to
        /// false.
        /// </summary>
        bool _IsContextMenuCurrent;

        /// <summary>
        /// The chained constructor subscribes DataSourceChanged first and only then stores the
        /// provider, so the provider is in place before any data source is bound through it.
        /// </summary>
        public CommonListControlsConnecter(IMineSchedGridView gridOpsProvider)
            : this(gridOpsProvider.View)
        {
            this._GridOpsProvider = gridOpsProvider;
        }

        public CommonListControlsConnecter(GridView view)
        {
            this._GridView = view;
            this._IsContextMenuCurrent = false;
            this._GridView.DataSourceChanged += new EventHandler(gridView_DataSourceChanged);
        }

        /// <summary>
        /// The cloneable check runs first and may throw, which skips the column setup and the
        /// special-column reordering for that data source.
        /// </summary>
        void gridView_DataSourceChanged(object sender, EventArgs e)
        {
            EnsureDataSourceCloneable();
            InitUserOrderHandling();
            InitCommentHandling();
            if (this._GridOpsProvider != null)
            {
                this._GridOpsProvider.UpdateSpecialColumnOrder();
            }
        }

        /// <summary>
        /// Runs only when the copy button is shown, because DuplicateSelectedRows casts plain row
        /// objects to ICloneable. A BindingSource whose DataSource is a Type is checked by that
        /// type, a DataTable is always rejected, and any other source is checked by the element
        /// type of its list. A data source that is not a BindingSource is not checked at all.
        /// </summary>
        private void EnsureDataSourceCloneable()
        {
            if (_CommonControls != null && _CommonControls.ShowCopyButton)
            {
                var sourceList = _GridView.DataSource as BindingSource;
                if (sourceList != null)
                {
                    if (sourceList.DataSource is Type)
                    {
                        var rowType = (Type)sourceList.DataSource;
                        if (!typeof(ICloneable).IsAssignableFrom(rowType))
                        {
                            var itfs = rowType.GetInterfaces();
                            var names = itfs.Select(t => t.FullName).ToArray();
                            throw new InvalidOperationException(
                                string.Format(
                                    "Cannot connect CommonListControl to grid with type {0}, does not implement IClonable. Interfaces are {1}",
                                    rowType.FullName,
                                    string.Join(",", names)
                                    )
                                );
                        }
                    }
                    else if (sourceList.DataSource is DataTable)
                    {
                        throw new InvalidOperationException("We don't support data tables");
                    }
                    else
                    {
                        var list = sourceList.List;
                        if (list != null)
                        {
                            var cloneableType = ClassHelper.GetListElementDerivedFromType<ICloneable>(list);
                            if (cloneableType == null)
                            {
                                var rowType = ClassHelper.GetListElementDerivedFromType<object>(list);
                                throw new InvalidOperationException(
                                        string.Format(
                                            "Cannot connect CommonListControl to grid with row object type {0}, does not implement IClonable.",
                                            rowType.FullName
                                            )
                                    );
                            }
                        }
                    }
                }
            }
        }

        public CommonListControls CommonControls
        {
            get { return _CommonControls; }
            // Unhooks the old toolbar before storing the new value, so assigning the same instance
            // again leaves each handler subscribed once. Assigning null only unhooks.
            set
            {
                if (_CommonControls != null)
                {
                    DisconnectControls();
                }
                _CommonControls = value;
                if (_CommonControls != null)
                {
                    ConnectControls();
                }
            }
        }

        /// <summary>
        /// Needs _CommonControls to be set. Calling it twice without DisconnectControls in between
        /// subscribes every handler twice. It ends by setting the button states for the current
        /// focus.
        /// </summary>
        public void ConnectControls()
        {
            _CommonControls.DefaultActionAdd += new EventHandler(controls_ActionAdd);
            _CommonControls.DefaultActionRemove += new EventHandler(controls_ActionRemove);
            _CommonControls.ActionMoveUp += new EventHandler(controls_ActionMoveUp);
            _CommonControls.ActionMoveDown += new EventHandler(controls_ActionMoveDown);
            _CommonControls.ActionCopy += new EventHandler(controls_ActionCopy);
            _CommonControls.ActionToggleComments += new EventHandler(_CommonControls_ActionToggleComments);
            _CommonControls.ActionToggleUserOrder += new EventHandler(_CommonControls_ActionToggleUserOrder);
            _CommonControls.ControlsChanged += new EventHandler(controls_ControlsChanged);
            _CommonControls.BeforeSetLayout += new EventHandler(controls_BeforeSetLayout);
            _GridView.FocusedRowChanged += MineSchedGridView_FocusedRowChanged;
            _GridView.SelectionChanged += MineSchedGridView_SelectionChanged;
            _GridView.EndSorting += _GridView_EndSorting;
            UpdateEnabledControls();
        }

        /// <summary>
        /// Fresh delegates still unsubscribe, because delegate equality compares the target and the
        /// method.
        /// </summary>
        public void DisconnectControls()
        {
            _CommonControls.DefaultActionAdd -= new EventHandler(controls_ActionAdd);
            _CommonControls.DefaultActionRemove -= new EventHandler(controls_ActionRemove);
            _CommonControls.ActionMoveUp -= new EventHandler(controls_ActionMoveUp);
            _CommonControls.ActionMoveDown -= new EventHandler(controls_ActionMoveDown);
            _CommonControls.ActionCopy -= new EventHandler(controls_ActionCopy);
            _CommonControls.ActionToggleComments -= new EventHandler(_CommonControls_ActionToggleComments);
            _CommonControls.ActionToggleUserOrder -= new EventHandler(_CommonControls_ActionToggleUserOrder);
            _CommonControls.ControlsChanged -= new EventHandler(controls_ControlsChanged);
            _CommonControls.BeforeSetLayout -= new EventHandler(controls_BeforeSetLayout);
            _GridView.FocusedRowChanged -= MineSchedGridView_FocusedRowChanged;
            _GridView.SelectionChanged -= MineSchedGridView_SelectionChanged;
            _GridView.EndSorting -= _GridView_EndSorting;
        }

        void _CommonControls_ActionToggleComments(object sender, EventArgs e)
        {
            ToggleComments();
        }

        void _CommonControls_ActionToggleUserOrder(object sender, EventArgs e)
        {
            ToggleUserOrder();
        }

        /// <summary>
        /// Adds a new row and makes it the focused, only selected row. Without grouping, the row
        /// goes just below the focused row. In a grouped view, it takes the grouped column values
        /// of the focused row so that it lands in the same group.
        /// </summary>
        void controls_ActionAdd(object sender, EventArgs e)
        {
            // Commits any open cell edit before the row list changes.
            _GridView.CloseEditor();
            if (_GridView.GroupCount == 0)
            {
                // The insert position is one below the focused handle, and Math.Max keeps it at 0
                // or above when the focused handle is negative. For example, focused handle 2
                // gives 3; after AddNewRow appends a row to a six-row view, last is 5, and the new
                // row is moved from 5 to 3.
                int focused = Math.Max(_GridView.FocusedRowHandle + 1, 0);

                _GridView.GridControl.ForceInitialize();
                _GridView.AddNewRow();
                _GridView.UpdateCurrentRow();
                int last = _GridView.RowCount - 1;
                if (focused < last)
                {
                    MoveRowToIndex(last, focused);
                }
                _GridView.FocusedRowHandle = focused;
            }
            else
            {
                var ghandle = _GridView.FocusedRowHandle;
                // A negative handle is a group row, so values are read from a data row within that
                // group.
                if (ghandle < 0)
                {
                    ghandle = _GridView.GetDataRowHandleByGroupRowHandle(ghandle);
                }
                _GridView.GridControl.ForceInitialize();
                _GridView.AddNewRow();
                foreach (GridColumn gc in _GridView.GroupedColumns)
                {
                    var val = _GridView.GetRowCellValue(ghandle, gc);
                    // After AddNewRow the focused handle is the new row, so the group values are
                    // written into it.
                    _GridView.SetRowCellValue(_GridView.FocusedRowHandle, gc, val);
                }
            }
            // Shared tail: commit the new row, make it the only selection and refresh the view.
            _GridView.UpdateCurrentRow();
            _GridView.ClearSelection();
            _GridView.SelectRow(_GridView.FocusedRowHandle);
            _GridView.PostEditor();
            _GridView.RefreshData();
        }

        void controls_ActionRemove(object sender, EventArgs e)
        {
            var rowHandle = _GridView.FocusedRowHandle;
            RemoveSelectedRows();
            if (_GridView.RowCount > 0)
            {
                // Keeps the focus near where it was, clamped to the last remaining row. With five
                // rows and focus on 4, removing one row leaves four, and the focus becomes min(3,
                // 4) = 3.
                _GridView.FocusedRowHandle = Math.Min(_GridView.RowCount - 1, rowHandle);
                _GridView.SelectRow(_GridView.FocusedRowHandle);
            }
        }

        void controls_ActionMoveUp(object sender, EventArgs e)
        {
            MoveSelectedRowUp();
        }

        void controls_ActionMoveDown(object sender, EventArgs e)
        {
            MoveSelectedRowDown();
        }

        void controls_ActionCopy(object sender, EventArgs e)
        {
            DuplicateSelectedRows();
        }

        void controls_ControlsChanged(object sender, EventArgs e)
        {
            _IsContextMenuCurrent = false;
        }

        /// <summary>
        /// Makes sure the grid control is created before a layout is applied to it.
        /// </summary>
        void controls_BeforeSetLayout(object sender, EventArgs eventArgs)
        {
            if (_GridView != null && _GridView.GridControl != null)
            {
                _GridView.GridControl.ForceInitialize();
            }
        }

        void MineSchedGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateEnabledControls();
        }

        void MineSchedGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateEnabledControls();
        }

        void _GridView_EndSorting(object sender, EventArgs e)
        {
            UpdateEnabledControls();
        }

        /// <summary>
        /// When the provider exposes a comment column, the toggle button is shown, the column
        /// starts hidden, and grouping and sorting on it are allowed; otherwise the button is
        /// hidden.
        /// </summary>
        void InitCommentHandling()
        {
            var commentColumn = _GridOpsProvider == null ? null : _GridOpsProvider.CommentColumn;
            if (this._CommonControls != null)
            {
                if (commentColumn != null)
                {
                    _CommonControls.ShowCommentsButton = true;
                    commentColumn.Visible = false;
                    commentColumn.OptionsColumn.AllowGroup = DefaultBoolean.True;
                    commentColumn.OptionsColumn.AllowSort = DefaultBoolean.True;
                }
                else
                {
                    _CommonControls.ShowCommentsButton = false;
                }
            }
        }

        void InitUserOrderHandling()
        {
            var userOrderColumn = _GridOpsProvider == null ? null : _GridOpsProvider.UserOrderColumn;
            if (this._CommonControls != null)
            {
                if (userOrderColumn != null)
                {
                    _CommonControls.ShowUserOrderButton = true;
                    userOrderColumn.Visible = false;
                    userOrderColumn.OptionsColumn.AllowGroup = DefaultBoolean.True;
                    userOrderColumn.OptionsColumn.AllowSort = DefaultBoolean.True;
                }
                else
                {
                    _CommonControls.ShowUserOrderButton = false;
                }
            }
        }

        /// <summary>
        /// Remove and duplicate need a focused data row or a selection, and remove is also gated by
        /// AllowEnableRemove. Moving is offered only when the view has no sorting and no grouping,
        /// because only then does the list order match the shown order. With four rows and selected
        /// indexes {0, 3}, up is enabled (3 &gt; 0) and down is enabled (0 + 1 &lt; 4).
        /// </summary>
        private void UpdateEnabledControls()
        {
            if (_GridView.FocusedRowHandle >= 0 || _GridView.SelectedRowsCount > 0)
            {
                _CommonControls.barButtonItemRemove.Enabled = _CommonControls.AllowEnableRemove;
                _CommonControls.barButtonItemDuplicate.Enabled = true;
            }
            else
            {
                _CommonControls.barButtonItemRemove.Enabled = false;
                _CommonControls.barButtonItemDuplicate.Enabled = false;
            }

            IList list = GridHelper.GetRowList( _GridView);
            if (list != null && _GridView.SortedColumns.Count == 0 && _GridView.GroupCount == 0)
            {
                var indexes = GridHelper.GetSelectedListIndexes(_GridView);
                _CommonControls.barButtonItemMoveUp.Enabled = indexes.Any(index => index > 0 && _CommonControls.AllowEnableUp);
                _CommonControls.barButtonItemMoveDown.Enabled = indexes.Any(index => index >= 0 && index + 1 < list.Count && _CommonControls.AllowEnableDown);
            }
            else
            {
                _CommonControls.barButtonItemMoveUp.Enabled = false;
                _CommonControls.barButtonItemMoveDown.Enabled = false;
            }
        }

        /// <summary>
        /// Removes from the last index to the first, so when the indexes are ascending, each
        /// removal leaves the indexes still to be removed unchanged. Indexes outside the list are
        /// skipped.
        /// </summary>
        private void RemoveSelectedRows()
        {
            _GridView.CloseEditor();
            IList list = GridHelper.GetRowList( _GridView);
            if (list != null)
            {
                int[] indexes = GridHelper.GetSelectedListIndexes(_GridView);
                for (var i = indexes.Length - 1; i >= 0; i--)
                {
                    if (indexes[i] >= 0 && indexes[i] < list.Count)
                    {
                        list.RemoveAt(indexes[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless from is not negative, differs from to, and to is a valid index. A
        /// DataRowView cannot be inserted back into the list, so its DataRow is reinserted into the
        /// table's row collection at position to instead.
        /// </summary>
        private void MoveRowToIndex(int from, int to)
        {
            IList list = GridHelper.GetRowList( _GridView);
            if (list != null && from >= 0 && from != to && to <= list.Count - 1)
            {
                var rowObject = list[from];
                var rowDataRowView = rowObject as DataRowView;
                if (rowDataRowView != null)
                {
                    DataRow row = rowDataRowView.Row;
                    DataTable dt = row.Table;

                    list.RemoveAt(from);
                    dt.Rows.InsertAt(row, to);
                    return;
                }
                list.RemoveAt(from);
                list.Insert(to, rowObject);
            }
        }

        /// <summary>
        /// Works from the top down, so a block of adjacent selected rows moves up as one. With
        /// selection {2, 3}, row 2 goes to 1, then row 3 goes to 2, and the selection becomes {1,
        /// 2}. A row already at index 0 stays where it is.
        /// </summary>
        void MoveSelectedRowUp()
        {
            _GridView.CloseEditor();
            IList list = GridHelper.GetRowList( _GridView);
            if (list != null)
            {
                var indexes = GridHelper.GetSelectedListIndexes(_GridView);
                for (int i = 0; i < indexes.Length; i++)
                {
                    if (indexes[i] > 0 && indexes[i] < list.Count)
                    {
                        MoveRowToIndex(indexes[i], indexes[i] - 1);
                        indexes[i] = indexes[i] - 1;
                    }
                }
                GridHelper.SetSelectedListIndexes(_GridView, indexes);
            }
        }

        /// <summary>
        /// Works from the bottom up for the same reason as moving up. In a list of five with
        /// selection {1, 2}, row 2 goes to 3, then row 1 goes to 2, and the selection becomes {2,
        /// 3}.
        /// </summary>
        void MoveSelectedRowDown()
        {
            _GridView.CloseEditor();
            IList list = GridHelper.GetRowList( _GridView);
            if (list != null)
            {
                var indexes = GridHelper.GetSelectedListIndexes(_GridView);
                for (int i = indexes.Length - 1; i >= 0; i--)
                {
                    if (indexes[i] >= 0 && indexes[i] + 1 < list.Count)
                    {
                        MoveRowToIndex(indexes[i], indexes[i] + 1);
                        indexes[i] = indexes[i] + 1;
                    }
                }
                GridHelper.SetSelectedListIndexes(_GridView, indexes);
            }
        }

        /// <summary>
        /// Appends a copy of each selected row to the end of the list, not next to its original,
        /// and selects only the appended copies of plain objects. Selecting 0 and 2 in a three-row
        /// list leaves the clones at 3 and 4, and those two are selected.
        /// </summary>
        void DuplicateSelectedRows()
        {
            _GridView.CloseEditor();
            IList list = GridHelper.GetRowList( _GridView);
            if (list != null && list.Count > 0)
            {
                var newIndexes = new System.Collections.Generic.List<int>();
                foreach (int i in GridHelper.GetSelectedListIndexes(_GridView))
                {
                    object rowObj = (i >= 0 && i < list.Count) ? list[i] : null;
                    var rdrv = rowObj as DataRowView;
                    if (rdrv != null)
                    {
                        // For DataTable rows, the values are copied column by column into a new
                        // row added to the table, and its position is not added to the new
                        // selection.
                        DataRow row = rdrv.Row;
                        DataTable dt = row.Table;
                        DataRow newRow = dt.NewRow();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            newRow[dc] = row[dc];
                        }
                        dt.Rows.Add(newRow);
                    }
                    else if (rowObj != null)
                    {
                        // Relies on the row object implementing ICloneable; a non-cloneable object
                        // makes this cast throw InvalidCastException.
                        list.Add(((ICloneable)rowObj).Clone());
                        newIndexes.Add(list.Count - 1);
                    }

                }
                GridHelper.SetSelectedListIndexes(_GridView, newIndexes);
            }
        }

        /// <summary>
        /// The button's pressed state after the click decides whether the column is shown.
        /// </summary>
        private void ToggleComments()
        {
            if (_GridOpsProvider != null)
            {
                ToggleControl(_GridOpsProvider.CommentColumn, _CommonControls.IsCommentsButtonDown);
            }
        }

        private void ToggleUserOrder()
        {
            if (_GridOpsProvider != null)
            {
                ToggleControl(_GridOpsProvider.UserOrderColumn, _CommonControls.IsUserOrderButtonDown);
            }
        }

        /// <summary>
        /// Before hiding the column, the open editor is posted so that an edit in that column is
        /// kept. The provider then reorders its special columns for the new visibility.
        /// </summary>
        private void ToggleControl(GridColumn column, bool visible)
        {
            if (column != null && _GridOpsProvider != null)
            {
                if (!visible)
                {
                    _GridView.PostEditor();
                }
                column.Visible = visible;
                _GridOpsProvider.UpdateSpecialColumnOrder();
            }
        }

        public bool AllowContextMenu
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null unless AllowContextMenu is set. Otherwise it builds a new GridViewMenu from
        /// the toolbar only when the cached menu is marked stale, and reuses the cached one after
        /// that.
        /// </summary>
        private GridViewMenu ContextMenu
        {
            get
            {
                GridViewMenu result = null;
                if (AllowContextMenu)
                {
                    if (!_IsContextMenuCurrent && _CommonControls != null)
                    {
                        _ContextMenu = new GridViewMenu(_GridView);
                        _CommonControls.CreateContextMenu(_ContextMenu);
                    }
                    result = _ContextMenu;
                }
                _IsContextMenuCurrent = true;
                return result;
            }
        }

        /// <summary>
        /// Reacts only to clicks on the empty area below the rows. It returns true when a menu was
        /// shown, so the caller can tell that the click was used.
        /// </summary>
        public bool ShowMenu(GridHitInfo hi)
        {
            if (hi.HitTest == GridHitTest.EmptyRow)
            {
                var menu = ContextMenu;
                if (menu != null)
                {
                    menu.Init(hi);
                    menu.Show(hi.HitPoint);
                    return true;
                }
            }
            return false;
        }
    }

}
