// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid.Views.Base): the base of the grid's views and
// the column view, which holds the columns and works on its grid control's data source: it lists the source's
// rows (lists, binding lists, data tables) filtered, sorted and grouped, reads and writes their cell values
// (unbound columns through CustomUnboundColumnData), keeps the focused row and column and the selection, and
// edits a cell through an in-place editor made by the column's repository item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private string name = string.Empty;
        private int initCount;
        private int updateCount;
        private BaseViewHandler handler;
        private BaseViewInfo viewInfo;

        protected BaseView()
        {
            Appearance = new GridViewAppearances();
            AppearancePrint = new GridViewAppearances();
            PaintStyleName = "Default";
            ViewCaption = string.Empty;
        }

        public event EventHandler DataSourceChanged;

        public event EventHandler GotFocus;

        public event EventHandler LostFocus;

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        public event KeyPressEventHandler KeyPress;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseUp;

        public event MouseEventHandler MouseMove;

        public event EventHandler MouseEnter;

        public event EventHandler MouseLeave;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public event EventHandler Layout;

        public string Name
        {
            get { return Site != null ? Site.Name : name; }
            set
            {
                name = value ?? string.Empty;
                if (Site != null)
                    Site.Name = name;
            }
        }

        public object Tag { get; set; }

        public string ViewCaption { get; set; }

        public string PaintStyleName { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public GridViewAppearances Appearance { get; private set; }

        public GridViewAppearances AppearancePrint { get; private set; }

        public object Images { get; set; }

        /// <summary>The registered name of the view (its registrator's ViewName).</summary>
        protected virtual string ViewName { get { return "BaseView"; } }

        internal string ViewNameCore { get { return ViewName; } }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                GridControl prev = gridControl;
                gridControl = value;
                if (value != null && !value.ViewCollection.Contains(this))
                    value.ViewCollection.Add(this);
                handler = null;
                viewInfo = null;
                OnGridControlChanged(prev);
            }
        }

        protected virtual void OnGridControlChanged(GridControl prevControl)
        {
        }

        /// <summary>Called once the grid control has been initialized (designer EndInit or first show).</summary>
        protected virtual void OnLoaded()
        {
        }

        internal void RaiseLoaded()
        {
            OnLoaded();
        }

        /// <summary>The rows' list: for a data table its view, else the grid control's data source.</summary>
        public virtual object DataSource { get { return gridControl != null ? gridControl.DataSource : null; } }

        public bool IsLoading { get { return initCount > 0 || (gridControl != null && gridControl.IsInitializing); } }

        public bool IsLockUpdate { get { return updateCount > 0; } }

        public bool IsFocusedView { get { return gridControl != null && gridControl.FocusedView == this && gridControl.ContainsFocus; } }

        public Rectangle ViewRect { get { return gridControl != null ? gridControl.ClientRectangle : Rectangle.Empty; } }

        protected internal BaseViewHandler Handler
        {
            get
            {
                if (handler == null)
                {
                    var registrator = gridControl != null ? gridControl.AvailableViews[ViewName] : null;
                    handler = (registrator != null ? registrator.CreateHandler(this) : null) ?? CreateHandler();
                }
                return handler;
            }
        }

        protected internal BaseViewInfo ViewInfo
        {
            get
            {
                if (viewInfo == null)
                {
                    var registrator = gridControl != null ? gridControl.AvailableViews[ViewName] : null;
                    viewInfo = (registrator != null ? registrator.CreateViewInfo(this) : null) ?? CreateViewInfo();
                }
                return viewInfo;
            }
        }

        public BaseViewInfo GetViewInfo()
        {
            return ViewInfo;
        }

        public BaseHitInfo CalcHitInfo(Point pt)
        {
            return CalcHitInfoCore(pt);
        }

        protected virtual BaseHitInfo CalcHitInfoCore(Point pt)
        {
            return new BaseHitInfo { HitPoint = pt };
        }

        protected virtual BaseViewHandler CreateHandler()
        {
            return new BaseViewHandler(this);
        }

        protected virtual BaseViewInfo CreateViewInfo()
        {
            return new BaseViewInfo(this);
        }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnEndInit();
        }

        protected virtual void OnEndInit()
        {
        }

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                LayoutChanged();
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshData();
        }

        public virtual void RefreshData()
        {
        }

        /// <summary>Shows the view anew after a setting, column or appearance changed.</summary>
        public virtual void LayoutChanged()
        {
            Invalidate();
            Layout?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Invalidate()
        {
            if (gridControl != null)
                gridControl.Invalidate(true);
        }

        public void Focus()
        {
            if (gridControl != null)
                gridControl.Focus();
        }

        internal void SetDataSourceCore(object dataSource, string dataMember)
        {
            OnDataSourceChanging(dataSource, dataMember);
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDataSourceChanging(object dataSource, string dataMember)
        {
        }

        #region raising the control events as the view's own

        protected internal virtual void RaiseGotFocus(EventArgs e) { GotFocus?.Invoke(this, e); }

        protected internal virtual void RaiseLostFocus(EventArgs e) { LostFocus?.Invoke(this, e); }

        protected internal virtual void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }

        protected internal virtual void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }

        protected internal virtual void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }

        protected internal virtual void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }

        protected internal virtual void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }

        protected internal virtual void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }

        protected internal virtual void RaiseMouseEnter(EventArgs e) { MouseEnter?.Invoke(this, e); }

        protected internal virtual void RaiseMouseLeave(EventArgs e) { MouseLeave?.Invoke(this, e); }

        protected internal virtual void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }

        protected internal virtual void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && gridControl != null)
                gridControl.ViewCollection.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A view of columns over the rows of the grid control's data source.</summary>
    public abstract partial class ColumnView : BaseView
    {
        /// <summary>The rows of a group: its column value, level and the handles of its child rows.</summary>
        internal class GroupRow
        {
            public int Handle;
            public int Level;
            public GridColumn Column;
            public object Value;
            public string Key;
            public int ParentHandle;
            public int FirstDataRow;
            public int DataRowCount;
            public readonly List<int> Children = new List<int>();
        }

        private readonly GridColumnCollection columns;
        private readonly GridColumnSortInfoCollection sortInfo;
        private readonly StyleFormatConditionCollection formatConditions;
        private readonly Dictionary<Type, RepositoryItem> defaultItems = new Dictionary<Type, RepositoryItem>();
        private readonly HashSet<object> selectedRows = new HashSet<object>();
        private readonly Dictionary<string, bool> expandedGroups = new Dictionary<string, bool>();
        private readonly Dictionary<int, GroupRow> groups = new Dictionary<int, GroupRow>();
        private IList list;
        private IBindingList bindingList;
        private PropertyDescriptorCollection properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        private List<int> dataRows = new List<int>();
        private Dictionary<int, int> rowHandleByListRow = new Dictionary<int, int>();
        private List<int> visibleRows;
        private Dictionary<int, int> visibleIndexByHandle = new Dictionary<int, int>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private BaseEdit activeEditor;
        private int activeEditorRow = GridControl.InvalidRowHandle;
        private GridColumn activeEditorColumn;
        private int selectionLock;
        private bool selectionChanged;
        private object modifiedRow;
        private string activeFilterString = string.Empty;
        private bool activeFilterEnabled = true;
        private FilterCriteria filterCriteria;
        private int refreshing;
        private bool dataPending;
        private int readCount;

        protected ColumnView()
        {
            columns = CreateColumnCollection();
            sortInfo = new GridColumnSortInfoCollection(this);
            formatConditions = new StyleFormatConditionCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        #region events

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        public event CellValueChangedEventHandler CellValueChanged;

        public event CellValueChangedEventHandler CellValueChanging;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event RowFilterEventHandler CustomRowFilter;

        public event CancelEventHandler ShowingEditor;

        public event EventHandler ShownEditor;

        public event EventHandler HiddenEditor;

        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public event InvalidValueExceptionEventHandler InvalidValueException;

        public event RowObjectEventHandler RowUpdated;

        public event SelectionChangedEventHandler SelectionChanged;

        public event EventHandler RowCountChanged;

        public event EventHandler StartSorting;

        public event EventHandler EndSorting;

        public event EventHandler StartGrouping;

        public event EventHandler EndGrouping;

        public event EventHandler ColumnFilterChanged;

        public event ColumnEventHandler ColumnWidthChanged;

        public event ColumnEventHandler ColumnChanged;

        public event DragObjectOverEventHandler DragObjectOver;

        #endregion

        public GridColumnCollection Columns { get { return columns; } }

        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }

        public StyleFormatConditionCollection FormatConditions { get { return formatConditions; } }

        public ColumnViewOptionsFilter OptionsFilter { get; protected set; }

        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

        public ViewFilter ActiveFilter { get; private set; }

        public DataControllerOptions DataController { get; } = new DataControllerOptions();

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public bool CanShowEditor { get { return activeEditor == null && CanEditCell(focusedRowHandle, focusedColumn); } }

        public abstract ColumnViewOptionsBehavior OptionsBehaviorCore { get; }

        public abstract ColumnViewOptionsSelection OptionsSelectionCore { get; }

        protected virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        /// <summary>Makes a column of this view's kind (PopulateColumns, Columns.AddField).</summary>
        protected internal virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        #region columns

        /// <summary>The shown columns in their visible order.</summary>
        public GridColumnReadOnlyCollection VisibleColumns
        {
            get { return new GridColumnReadOnlyCollection(OrderVisibleColumns(columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)).ToList()); }
        }

        /// <summary>The order the visible columns are shown in: columns fixed left first, fixed right last.</summary>
        internal virtual IEnumerable<GridColumn> OrderVisibleColumns(IEnumerable<GridColumn> visible)
        {
            return visible.OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : c.Fixed == FixedStyle.Right ? 2 : 1);
        }

        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(sortInfo.Select(s => s.Column).ToList()); }
        }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(sortInfo.Take(sortInfo.GroupCount).Select(s => s.Column).ToList()); }
        }

        internal void OnColumnAdded(GridColumn column)
        {
            column.View = this;
            if (column.PendingSortOrder != ColumnSortOrder.None && sortInfo.IndexOf(column) < 0)
                sortInfo.Add(column, column.PendingSortOrder);
            if (column.PendingGroupIndex >= 0)
                sortInfo.SetGroupIndex(column, column.PendingGroupIndex);
            if (column.Visible)
                SetColumnVisible(column, true, column.VisibleIndex);
            OnColumnsChanged(column.IsUnbound || sortInfo.IndexOf(column) >= 0);
        }

        internal void OnColumnRemoved(GridColumn column)
        {
            if (focusedColumn == column)
                focusedColumn = null;
            int sortIndex = sortInfo.IndexOf(column);
            if (sortIndex >= 0)
                sortInfo.RemoveAt(sortIndex);
            column.SetVisibleCore(false, -1);
            NormalizeVisibleIndexes();
            column.View = null;
            OnColumnsChanged(false);
        }

        /// <summary>Shows a column at a visible position (moving the others up) or hides it.</summary>
        internal void SetColumnVisible(GridColumn column, bool visible, int index)
        {
            List<GridColumn> shown = columns.Where(c => c.Visible && c != column).OrderBy(c => c.VisibleIndex).ToList();
            if (visible)
                shown.Insert(Math.Max(0, Math.Min(index, shown.Count)), column);
            else
                column.SetVisibleCore(false, -1);
            for (int i = 0; i < shown.Count; i++)
                shown[i].SetVisibleCore(true, i);
            if (!visible && focusedColumn == column)
                FocusedColumn = shown.FirstOrDefault();
            OnColumnsChanged(false);
        }

        private void NormalizeVisibleIndexes()
        {
            List<GridColumn> shown = columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            for (int i = 0; i < shown.Count; i++)
                shown[i].SetVisibleCore(true, i);
        }

        internal void OnColumnChanged(GridColumn column, bool dataChanged)
        {
            ColumnChanged?.Invoke(this, new ColumnEventArgs(column));
            OnColumnsChanged(dataChanged);
        }

        internal void RaiseColumnWidthChanged(GridColumn column)
        {
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
        }

        protected virtual void OnColumnsChanged(bool dataChanged)
        {
            if (IsLockUpdate || IsLoading)
            {
                dataPending |= dataChanged;
                return;
            }
            if (dataChanged)
                RefreshData();
            else
                LayoutChanged();
        }

        /// <summary>Makes one visible column for each field of the data source.</summary>
        public virtual void PopulateColumns()
        {
            BeginUpdate();
            try
            {
                columns.Clear();
                int index = 0;
                foreach (PropertyDescriptor property in properties)
                {
                    if (!property.IsBrowsable)
                        continue;
                    GridColumn column = CreateColumn();
                    column.FieldName = property.Name;
                    column.Caption = property.DisplayName != property.Name ? property.DisplayName : null;
                    columns.Add(column);
                    column.VisibleIndex = index++;
                }
            }
            finally
            {
                EndUpdate();
            }
            RefreshData();
        }

        internal PropertyDescriptor GetProperty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                return null;
            PropertyDescriptor property = properties.Find(fieldName, false) ?? properties.Find(fieldName, true);
            int dot = fieldName.LastIndexOf('.');
            PropertyDescriptor owner = property == null && dot > 0 ? GetProperty(fieldName.Substring(0, dot)) : null;
            PropertyDescriptor nested = owner != null ? owner.GetChildProperties().Find(fieldName.Substring(dot + 1), true) : null;
            return nested != null ? new NestedPropertyDescriptor(fieldName, owner, nested) : property;
        }

        /// <summary>A dotted field name "A.B": the field B of each row's A, as DevExpress binds it.</summary>
        private class NestedPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor owner;
            private readonly PropertyDescriptor property;

            public NestedPropertyDescriptor(string name, PropertyDescriptor owner, PropertyDescriptor property) : base(name, null)
            {
                this.owner = owner;
                this.property = property;
            }

            public override Type ComponentType { get { return owner.ComponentType; } }

            public override Type PropertyType { get { return property.PropertyType; } }

            public override bool IsReadOnly { get { return property.IsReadOnly; } }

            public override object GetValue(object component)
            {
                object value = owner.GetValue(component);
                return value != null ? property.GetValue(value) : null;
            }

            public override void SetValue(object component, object value)
            {
                property.SetValue(owner.GetValue(component), value);
            }

            public override bool CanResetValue(object component) { return false; }

            public override void ResetValue(object component) { }

            public override bool ShouldSerializeValue(object component) { return false; }
        }

        internal bool IsFieldReadOnly(GridColumn column)
        {
            if (column.IsUnbound)
                return false;
            PropertyDescriptor property = GetProperty(column.FieldName);
            return property == null || property.IsReadOnly;
        }

        /// <summary>The editor a column gets when it has no ColumnEdit: a check box for flags, else a text box.</summary>
        internal RepositoryItem GetDefaultRepositoryItem(GridColumn column)
        {
            Type type = column.ColumnType;
            type = Nullable.GetUnderlyingType(type) ?? type;
            RepositoryItem item;
            if (!defaultItems.TryGetValue(type, out item))
            {
                if (type == typeof(bool))
                    item = new RepositoryItemCheckEdit { Caption = string.Empty };
                else if (type == typeof(DateTime))
                    item = new RepositoryItemDateEdit();
                else if (type == typeof(Image) || type == typeof(Bitmap) || type == typeof(byte[]))
                    item = new RepositoryItemPictureEdit();
                else
                    item = new RepositoryItemTextEdit();
                defaultItems[type] = item;
            }
            return item;
        }

        #endregion

        #region data source

        protected override void OnDataSourceChanging(object dataSource, string dataMember)
        {
            CloseEditor();
            if (bindingList != null)
                bindingList.ListChanged -= OnListChanged;
            list = null;
            bindingList = null;
            object resolved = dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember ?? string.Empty);
            list = resolved as IList;
            if (list == null && resolved is IEnumerable)
                list = new ArrayList(((IEnumerable)resolved).Cast<object>().ToArray());
            bindingList = list as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged += OnListChanged;
            properties = list != null ? GetItemProperties(list) : new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            selectedRows.Clear();
            expandedGroups.Clear();
            focusedRowHandle = GridControl.InvalidRowHandle;
            if (columns.Count == 0 && list != null && OptionsBehaviorCore.AutoPopulateColumns && properties.Count > 0)
                PopulateColumns();
            else
                RefreshData();
            if (!OptionsSelectionCore.MultiSelect)
                SetSelectionToFocused();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (refreshing > 0)
                return;
            if (e.ListChangedType == ListChangedType.ItemChanged && sortInfo.Count == 0 && filterCriteria == null && CustomRowFilter == null)
            {
                InvalidateRows();
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                properties = GetItemProperties(list);
            RefreshData();
        }

        // Mono's BindingSource bound to a list source type (a designer's typeof(DataTable)) lists that type's own
        // properties; .NET lists those of the empty list the type gives, which has none.
        private static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            Type type = list is BindingSource ? ((BindingSource)list).DataSource as Type : null;
            if (type != null && typeof(IListSource).IsAssignableFrom(type))
                return ListBindingHelper.GetListItemProperties(((IListSource)Activator.CreateInstance(type)).GetList());
            return ListBindingHelper.GetListItemProperties(list);
        }

        public override object DataSource { get { return list ?? base.DataSource; } }

        /// <summary>The number of rows of the data source itself.</summary>
        internal int ListCount { get { return list != null ? list.Count : 0; } }

        internal object GetListRow(int listSourceRow)
        {
            return list != null && listSourceRow >= 0 && listSourceRow < list.Count ? list[listSourceRow] : null;
        }

        public override void RefreshData()
        {
            if (IsLockUpdate)
            {
                dataPending = true;
                return;
            }
            dataPending = false;
            object focusedRow = GetRow(focusedRowHandle);
            int prevFocused = focusedRowHandle;
            int prevCount = RowCount;
            BuildRows();
            if (focusedRow != null)
            {
                int handle = GetRowHandleOfObject(focusedRow);
                focusedRowHandle = handle != GridControl.InvalidRowHandle ? handle : Math.Min(prevFocused, dataRows.Count - 1);
            }
            else if (!IsValidRowHandle(focusedRowHandle))
                focusedRowHandle = RowCount > 0 ? GetVisibleRowHandle(0) : GridControl.InvalidRowHandle;
            if (focusedRowHandle < 0 && !IsGroupRow(focusedRowHandle))
                focusedRowHandle = RowCount > 0 ? GetVisibleRowHandle(0) : GridControl.InvalidRowHandle;
            OnDataRefreshed();
            if (prevCount != RowCount)
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            if (prevFocused != focusedRowHandle)
                RaiseFocusedRowChanged(prevFocused, focusedRowHandle);
        }

        public void RefreshRow(int rowHandle)
        {
            InvalidateRow(rowHandle);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            InvalidateRowCell(rowHandle, column);
        }

        public virtual void InvalidateRowCell(int rowHandle, GridColumn column)
        {
            InvalidateRow(rowHandle);
        }

        public override void EndUpdate()
        {
            bool last = IsLockUpdate && !IsLoading;
            base.EndUpdate();
            if (last && !IsLockUpdate && dataPending)
                RefreshData();
        }

        protected override void OnEndInit()
        {
            if (dataPending)
                RefreshData();
            else
                LayoutChanged();
        }

        /// <summary>Once loaded (first shown), reads the rows anew where the list changed since they were read without telling (a plain list filled after binding).</summary>
        protected override void OnLoaded()
        {
            if (ListCount != readCount)
                RefreshData();
        }

        /// <summary>Filters, sorts and groups the data source's rows.</summary>
        private void BuildRows()
        {
            var rows = new List<int>();
            int count = ListCount;
            readCount = count;
            for (int i = 0; i < count; i++)
                if (IsListRowVisible(i))
                    rows.Add(i);
            if (sortInfo.Count > 0)
            {
                StartSorting?.Invoke(this, EventArgs.Empty);
                var keys = new Dictionary<int, object[]>();
                GridColumnSortInfo[] infos = sortInfo.ToArray();
                foreach (int row in rows)
                    keys[row] = infos.Select(s => GetSortValue(row, s.Column)).ToArray();
                var sorted = rows.Select((r, i) => new KeyValuePair<int, int>(r, i)).ToList();
                sorted.Sort((a, b) =>
                {
                    for (int k = 0; k < infos.Length; k++)
                    {
                        int c = CompareSortValues(infos[k], a.Key, b.Key, keys[a.Key][k], keys[b.Key][k]);
                        if (c != 0)
                            return c;
                    }
                    return a.Value.CompareTo(b.Value);
                });
                rows = sorted.Select(p => p.Key).ToList();
                EndSorting?.Invoke(this, EventArgs.Empty);
            }
            dataRows = rows;
            rowHandleByListRow = new Dictionary<int, int>(rows.Count);
            for (int i = 0; i < rows.Count; i++)
                rowHandleByListRow[rows[i]] = i;
            BuildGroups();
        }

        private bool IsListRowVisible(int listSourceRow)
        {
            bool visible = !activeFilterEnabled || filterCriteria == null || filterCriteria.Fit(name => GetFilterValue(listSourceRow, name));
            if (CustomRowFilter != null)
            {
                var e = new RowFilterEventArgs(listSourceRow, visible);
                CustomRowFilter(this, e);
                if (e.Handled)
                    visible = e.Visible;
            }
            return visible;
        }

        private object GetFilterValue(int listSourceRow, string fieldName)
        {
            GridColumn column = columns.ColumnByFieldName(fieldName);
            if (column != null)
                return GetListValue(listSourceRow, column);
            PropertyDescriptor property = GetProperty(fieldName);
            object row = GetListRow(listSourceRow);
            return property != null && row != null ? property.GetValue(row) : null;
        }

        private object GetSortValue(int listSourceRow, GridColumn column)
        {
            object value = GetListValue(listSourceRow, column);
            if (column.SortMode == ColumnSortMode.DisplayText)
                return GetDisplayTextCore(GridControl.InvalidRowHandle, listSourceRow, column, value);
            return value;
        }

        private int CompareSortValues(GridColumnSortInfo info, int row1, int row2, object value1, object value2)
        {
            int result;
            if (info.Column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var e = new CustomColumnSortEventArgs(info.Column, value1, value2, GetListRow(row1), GetListRow(row2), row1, row2, info.SortOrder);
                CustomColumnSort(this, e);
                if (e.Handled)
                    return info.SortOrder == ColumnSortOrder.Descending ? -e.Result : e.Result;
            }
            if (value1 == null || value1 is DBNull)
                result = value2 == null || value2 is DBNull ? 0 : -1;
            else if (value2 == null || value2 is DBNull)
                result = 1;
            else if (value1 is string && value2 is string)
                result = string.Compare((string)value1, (string)value2, StringComparison.CurrentCulture);
            else if (!StyleFormatCondition.TryCompare(value1, value2, out result))
                result = string.Compare(value1.ToString(), value2.ToString(), StringComparison.CurrentCulture);
            return info.SortOrder == ColumnSortOrder.Descending ? -result : result;
        }

        private void BuildGroups()
        {
            groups.Clear();
            int groupCount = sortInfo.GroupCount;
            if (groupCount == 0)
            {
                visibleRows = null;
                return;
            }
            GridColumn[] groupColumns = sortInfo.Take(groupCount).Select(s => s.Column).ToArray();
            var top = new List<int>();
            int nextHandle = -1;
            BuildGroupLevel(groupColumns, 0, 0, dataRows.Count, GridControl.InvalidRowHandle, string.Empty, top, ref nextHandle);
            visibleRows = new List<int>();
            foreach (int handle in top)
                AddVisibleRows(handle);
            IndexVisibleRows();
        }

        private void IndexVisibleRows()
        {
            visibleIndexByHandle = new Dictionary<int, int>(visibleRows.Count);
            for (int i = 0; i < visibleRows.Count; i++)
                visibleIndexByHandle[visibleRows[i]] = i;
        }

        private void BuildGroupLevel(GridColumn[] groupColumns, int level, int start, int end, int parent, string parentKey, List<int> target, ref int nextHandle)
        {
            int i = start;
            while (i < end)
            {
                object value = GetGroupValue(dataRows[i], groupColumns[level]);
                int j = i + 1;
                while (j < end && StyleFormatCondition.ValuesEqual(GetGroupValue(dataRows[j], groupColumns[level]), value))
                    j++;
                var group = new GroupRow
                {
                    Handle = nextHandle--,
                    Level = level,
                    Column = groupColumns[level],
                    Value = value,
                    ParentHandle = parent,
                    FirstDataRow = i,
                    DataRowCount = j - i,
                    Key = parentKey + "\u0001" + Convert.ToString(value)
                };
                groups[group.Handle] = group;
                target.Add(group.Handle);
                if (level + 1 < groupColumns.Length)
                    BuildGroupLevel(groupColumns, level + 1, i, j, group.Handle, group.Key, group.Children, ref nextHandle);
                else
                    for (int k = i; k < j; k++)
                        group.Children.Add(k);
                i = j;
            }
        }

        private object GetGroupValue(int listSourceRow, GridColumn column)
        {
            object value = GetListValue(listSourceRow, column);
            if (column.GroupInterval == ColumnGroupInterval.DisplayText)
                return GetDisplayTextCore(GridControl.InvalidRowHandle, listSourceRow, column, value);
            if (value is DateTime && (column.GroupInterval == ColumnGroupInterval.Date || column.GroupInterval == ColumnGroupInterval.Default))
                return ((DateTime)value).Date;
            return value;
        }

        private void AddVisibleRows(int handle)
        {
            visibleRows.Add(handle);
            GroupRow group;
            if (handle < 0 && groups.TryGetValue(handle, out group) && GetRowExpanded(handle))
                foreach (int child in group.Children)
                    AddVisibleRows(child);
        }

        #endregion

        #region rows and handles

        /// <summary>The number of shown rows (group rows and data rows of expanded groups).</summary>
        public int RowCount { get { return visibleRows != null ? visibleRows.Count : dataRows.Count; } }

        public int DataRowCount { get { return dataRows.Count; } }

        public int GroupCount
        {
            get { return sortInfo.GroupCount; }
            set { sortInfo.GroupCount = value; }
        }

        internal FilterCriteria FilterCriteria { get { return activeFilterEnabled ? filterCriteria : null; } }

        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                value = value ?? string.Empty;
                if (activeFilterString == value)
                    return;
                activeFilterString = value;
                filterCriteria = FilterCriteria.Parse(value);
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
                RefreshData();
            }
        }

        public bool ActiveFilterEnabled
        {
            get { return activeFilterEnabled; }
            set
            {
                if (activeFilterEnabled == value)
                    return;
                activeFilterEnabled = value;
                RefreshData();
            }
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < dataRows.Count;
        }

        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && groups.ContainsKey(rowHandle);
        }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == GridControl.NewItemRowHandle;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle) || IsGroupRow(rowHandle);
        }

        public virtual object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? GetListRow(dataRows[rowHandle]) : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            var view = GetRow(rowHandle) as DataRowView;
            return view != null ? view.Row : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(focusedRowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? dataRows[rowHandle] : -1;
        }

        public int GetFocusedDataSourceRowIndex()
        {
            return GetDataSourceRowIndex(focusedRowHandle);
        }

        /// <summary>The handle of the data source row listSourceRowIndex (invalid when it is filtered out).</summary>
        public int GetRowHandle(int listSourceRowIndex)
        {
            int handle;
            return rowHandleByListRow.TryGetValue(listSourceRowIndex, out handle) ? handle : GridControl.InvalidRowHandle;
        }

        private int GetRowHandleOfObject(object row)
        {
            int listRow = list != null ? list.IndexOf(row) : -1;
            return listRow >= 0 ? GetRowHandle(listRow) : GridControl.InvalidRowHandle;
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            if (rowVisibleIndex < 0 || rowVisibleIndex >= RowCount)
                return GridControl.InvalidRowHandle;
            return visibleRows != null ? visibleRows[rowVisibleIndex] : rowVisibleIndex;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            int index;
            if (visibleRows != null)
                return visibleIndexByHandle.TryGetValue(rowHandle, out index) ? index : -1;
            return IsDataRow(rowHandle) ? rowHandle : -1;
        }

        public int GetRowLevel(int rowHandle)
        {
            GroupRow group;
            if (groups.TryGetValue(rowHandle, out group))
                return group.Level;
            return sortInfo.GroupCount;
        }

        public int GetParentRowHandle(int rowHandle)
        {
            GroupRow group;
            if (groups.TryGetValue(rowHandle, out group))
                return group.ParentHandle;
            GroupRow parent = groups.Values.FirstOrDefault(g => g.Level == sortInfo.GroupCount - 1 && rowHandle >= g.FirstDataRow && rowHandle < g.FirstDataRow + g.DataRowCount);
            return parent != null ? parent.Handle : GridControl.InvalidRowHandle;
        }

        public int GetChildRowCount(int rowHandle)
        {
            GroupRow group;
            return groups.TryGetValue(rowHandle, out group) ? group.Children.Count : 0;
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            GroupRow group;
            if (groups.TryGetValue(rowHandle, out group) && childIndex >= 0 && childIndex < group.Children.Count)
                return group.Children[childIndex];
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The first data row of a group.</summary>
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
        {
            GroupRow group;
            if (groups.TryGetValue(groupRowHandle, out group))
                return group.FirstDataRow;
            return groupRowHandle;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            GroupRow group;
            return groups.TryGetValue(rowHandle, out group) ? group.Value : null;
        }

        public virtual string GetGroupRowDisplayText(int rowHandle)
        {
            GroupRow group;
            if (!groups.TryGetValue(rowHandle, out group))
                return string.Empty;
            string text = GetDisplayTextCore(rowHandle, -1, group.Column, group.Value);
            return string.Format("{0}: {1} ({2})", group.Column.GetCaption(), text, group.DataRowCount);
        }

        public bool GetRowExpanded(int rowHandle)
        {
            GroupRow group;
            if (!groups.TryGetValue(rowHandle, out group))
                return false;
            bool expanded;
            return expandedGroups.TryGetValue(group.Key, out expanded) ? expanded : OptionsBehaviorCore.AutoExpandAllGroups;
        }

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            GroupRow group;
            if (!groups.TryGetValue(rowHandle, out group) || GetRowExpanded(rowHandle) == expanded)
                return;
            expandedGroups[group.Key] = expanded;
            RebuildVisibleRows();
        }

        public void ExpandGroupRow(int rowHandle)
        {
            SetRowExpanded(rowHandle, true);
        }

        public void CollapseGroupRow(int rowHandle)
        {
            SetRowExpanded(rowHandle, false);
        }

        public void ExpandAllGroups()
        {
            foreach (GroupRow group in groups.Values)
                expandedGroups[group.Key] = true;
            RebuildVisibleRows();
        }

        public void CollapseAllGroups()
        {
            foreach (GroupRow group in groups.Values)
                expandedGroups[group.Key] = false;
            RebuildVisibleRows();
        }

        public void ClearGrouping()
        {
            StartGrouping?.Invoke(this, EventArgs.Empty);
            sortInfo.GroupCount = 0;
            EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        private void RebuildVisibleRows()
        {
            if (visibleRows == null)
                return;
            int prevCount = RowCount;
            visibleRows = new List<int>();
            foreach (GroupRow group in groups.Values.Where(g => g.Level == 0).OrderByDescending(g => g.Handle))
                AddVisibleRows(group.Handle);
            IndexVisibleRows();
            OnDataRefreshed();
            if (prevCount != RowCount)
                RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnSortInfoChanged()
        {
            if (IsLoading || IsLockUpdate)
            {
                dataPending = true;
                return;
            }
            bool grouping = sortInfo.GroupCount != (visibleRows == null ? 0 : groups.Values.Select(g => g.Level).DefaultIfEmpty(-1).Max() + 1);
            if (grouping)
                StartGrouping?.Invoke(this, EventArgs.Empty);
            RefreshData();
            if (grouping)
                EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        public void BeginSort()
        {
            BeginUpdate();
        }

        public void EndSort()
        {
            dataPending = true;
            EndUpdate();
        }

        public void ClearSorting()
        {
            sortInfo.ClearAndAddRange(sortInfo.Take(sortInfo.GroupCount).ToArray(), sortInfo.GroupCount);
        }

        #endregion

        #region cell values

        /// <summary>A column's value in a data source row: the field's value, or CustomUnboundColumnData's.</summary>
        internal object GetListValue(int listSourceRow, GridColumn column)
        {
            object row = GetListRow(listSourceRow);
            if (row == null || column == null)
                return null;
            if (column.IsUnbound)
            {
                var e = new CustomColumnDataEventArgs(column, listSourceRow, row, null, true);
                RaiseCustomUnboundColumnData(e);
                return e.Value;
            }
            PropertyDescriptor property = GetProperty(column.FieldName);
            return property != null ? property.GetValue(row) : null;
        }

        protected virtual void RaiseCustomUnboundColumnData(CustomColumnDataEventArgs e)
        {
            CustomUnboundColumnData?.Invoke(this, e);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null)
                return null;
            GroupRow group;
            if (groups.TryGetValue(rowHandle, out group))
                return group.Column == column ? group.Value : null;
            return IsDataRow(rowHandle) ? GetListValue(dataRows[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = columns.ColumnByFieldName(fieldName);
            if (column != null)
                return GetRowCellValue(rowHandle, column);
            PropertyDescriptor property = GetProperty(fieldName);
            object row = GetRow(rowHandle);
            return property != null && row != null ? property.GetValue(row) : null;
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(focusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(focusedRowHandle, fieldName);
        }

        public object GetFocusedValue()
        {
            return GetRowCellValue(focusedRowHandle, focusedColumn);
        }

        /// <summary>Writes a cell's value into the data source row (unbound: CustomUnboundColumnData) and raises CellValueChanged.</summary>
        public virtual void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            // Only data row handles are written. GetRow gives no row for
            // GridControl.NewItemRowHandle, so the call does nothing in this stub; in DevExpress,
            // that handle sets the value of the row being added.
            object row = GetRow(rowHandle);
            if (row == null || column == null)
                return;
            int listSourceRow = dataRows[rowHandle];
            refreshing++;
            try
            {
                if (column.IsUnbound)
                    RaiseCustomUnboundColumnData(new CustomColumnDataEventArgs(column, listSourceRow, row, value, false));
                else
                {
                    PropertyDescriptor property = GetProperty(column.FieldName);
                    if (property == null || property.IsReadOnly)
                        return;
                    object converted = ConvertValue(value, property.PropertyType);
                    property.SetValue(row, converted);
                    var rowView = row as DataRowView;
                    if (rowView != null && rowView.IsEdit)
                        rowView.EndEdit();
                    value = converted;
                }
            }
            finally
            {
                refreshing--;
            }
            RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
            InvalidateRowCell(rowHandle, column);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, columns.ColumnByFieldName(fieldName), value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(focusedRowHandle, column, value);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            SetRowCellValue(focusedRowHandle, fieldName, value);
        }

        public void SetFocusedValue(object value)
        {
            SetRowCellValue(focusedRowHandle, focusedColumn, value);
        }

        protected virtual void RaiseCellValueChanged(CellValueChangedEventArgs e)
        {
            CellValueChanged?.Invoke(this, e);
        }

        protected virtual void RaiseCellValueChanging(CellValueChangedEventArgs e)
        {
            CellValueChanging?.Invoke(this, e);
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                if (type == typeof(DataRowView) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null)
                    return value is DBNull && type != typeof(object) ? null : value;
                return Activator.CreateInstance(type);
            }
            if (value is string && ((string)value).Length == 0 && Nullable.GetUnderlyingType(type) != null)
                return null;
            return RepositoryItem.ConvertToType(value, type);
        }

        /// <summary>The text a cell shows: the editor's or column's format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null)
                return string.Empty;
            return GetDisplayTextCore(rowHandle, GetDataSourceRowIndex(rowHandle), column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, columns.ColumnByFieldName(fieldName));
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column, object value)
        {
            return GetDisplayTextCore(rowHandle, GetDataSourceRowIndex(rowHandle), column, value);
        }

        public string GetFocusedDisplayText()
        {
            return GetRowCellDisplayText(focusedRowHandle, focusedColumn);
        }

        internal string GetDisplayTextCore(int rowHandle, int listSourceRow, GridColumn column, object value)
        {
            string text;
            if (!column.DisplayFormat.IsEmpty)
                text = value == null || value is DBNull ? string.Empty : column.DisplayFormat.GetDisplayText(value);
            else
            {
                RepositoryItem item = IsDataRow(rowHandle) ? GetRowCellRepositoryItem(rowHandle, column) : column.RealColumnEdit;
                text = item != null ? item.GetDisplayText(value) : Convert.ToString(value);
            }
            var e = new CustomColumnDisplayTextEventArgs(rowHandle, listSourceRow, column, value, text ?? string.Empty);
            RaiseCustomColumnDisplayText(e);
            return e.DisplayText ?? string.Empty;
        }

        protected virtual void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            CustomColumnDisplayText?.Invoke(this, e);
        }

        /// <summary>The editor of one cell (the column's, unless CustomRowCellEdit chooses another).</summary>
        public virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            return column.RealColumnEdit;
        }

        internal virtual RepositoryItem GetRowCellEditorItem(int rowHandle, GridColumn column)
        {
            return GetRowCellRepositoryItem(rowHandle, column);
        }

        #endregion

        #region focus

        public virtual int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRowCore(value, false); }
        }

        internal void SetFocusedRowCore(int value, bool force)
        {
            if (!force && value == focusedRowHandle)
                return;
            if (value != GridControl.InvalidRowHandle && !IsValidRowHandle(value))
                return;
            if (activeEditor != null && !CloseEditor())
                return;
            if (modifiedRow != null && !ReferenceEquals(modifiedRow, GetRow(value)))
                UpdateCurrentRow();
            int prev = focusedRowHandle;
            focusedRowHandle = value;
            if (!OptionsSelectionCore.MultiSelect)
                SetSelectionToFocused();
            if (focusedColumn == null)
                focusedColumn = VisibleColumns.FirstOrDefault();
            RaiseFocusedRowChanged(prev, value);
        }

        protected virtual void RaiseFocusedRowChanged(int prevFocused, int focused)
        {
            OnFocusedCellChanged();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevFocused, focused));
        }

        /// <summary>The first visible column while no other was focused, an empty view's too.</summary>
        public virtual GridColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set
            {
                if (value == focusedColumn || (value != null && !columns.Contains(value)))
                    return;
                if (activeEditor != null && !CloseEditor())
                    return;
                GridColumn prev = focusedColumn;
                focusedColumn = value;
                OnFocusedCellChanged();
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
            }
        }

        public void MoveFirst() { FocusedRowHandle = GetVisibleRowHandle(0); }

        public void MoveLast() { FocusedRowHandle = GetVisibleRowHandle(RowCount - 1); }

        public void MoveNext() { MoveBy(1); }

        public void MovePrev() { MoveBy(-1); }

        public void MoveBy(int delta)
        {
            int index = GetVisibleIndex(focusedRowHandle);
            int target = Math.Max(0, Math.Min(RowCount - 1, index + delta));
            if (RowCount > 0)
                FocusedRowHandle = GetVisibleRowHandle(target);
        }

        #endregion

        #region selection

        public virtual void SelectRow(int rowHandle)
        {
            object key = GetSelectionKey(rowHandle);
            if (key != null && selectedRows.Add(key))
                OnSelectionChanged(CollectionChangeAction.Add, rowHandle);
        }

        public virtual void UnselectRow(int rowHandle)
        {
            object key = GetSelectionKey(rowHandle);
            if (key != null && selectedRows.Remove(key))
                OnSelectionChanged(CollectionChangeAction.Remove, rowHandle);
        }

        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            int a = GetVisibleIndex(startRowHandle), b = GetVisibleIndex(endRowHandle);
            if (a < 0 || b < 0)
                return;
            BeginSelection();
            try
            {
                for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
                    SelectRow(GetVisibleRowHandle(i));
            }
            finally
            {
                EndSelection();
            }
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            SelectRows(startRowHandle, endRowHandle);
        }

        public virtual void ClearSelection()
        {
            if (selectedRows.Count == 0)
                return;
            selectedRows.Clear();
            OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public virtual void SelectAll()
        {
            if (!OptionsSelectionCore.MultiSelect)
                return;
            BeginSelection();
            try
            {
                for (int i = 0; i < RowCount; i++)
                    SelectRow(GetVisibleRowHandle(i));
            }
            finally
            {
                EndSelection();
            }
        }

        public void InvertRowSelection(int rowHandle)
        {
            if (IsRowSelected(rowHandle))
                UnselectRow(rowHandle);
            else
                SelectRow(rowHandle);
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (!OptionsSelectionCore.MultiSelect)
                return rowHandle == focusedRowHandle && IsValidRowHandle(rowHandle);
            object key = GetSelectionKey(rowHandle);
            return key != null && selectedRows.Contains(key);
        }

        /// <summary>The selected rows' handles in their shown order.</summary>
        public int[] GetSelectedRows()
        {
            if (!OptionsSelectionCore.MultiSelect)
                return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            var result = new List<int>();
            if (selectedRows.Count == 0)
                return new int[0];
            for (int i = 0; i < dataRows.Count; i++)
                if (selectedRows.Contains(GetListRow(dataRows[i]) ?? (object)dataRows[i]))
                    result.Add(i);
            foreach (GroupRow group in groups.Values)
                if (selectedRows.Contains(group.Key))
                    result.Add(group.Handle);
            return result.OrderBy(h => GetVisibleIndex(h) < 0 ? int.MaxValue : GetVisibleIndex(h)).ThenBy(h => h).ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public void BeginSelection()
        {
            selectionLock++;
        }

        public void EndSelection()
        {
            if (selectionLock > 0 && --selectionLock == 0 && selectionChanged)
            {
                selectionChanged = false;
                RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
            }
        }

        public void CancelSelection()
        {
            if (selectionLock > 0)
                selectionLock--;
            selectionChanged = false;
        }

        private object GetSelectionKey(int rowHandle)
        {
            GroupRow group;
            if (groups.TryGetValue(rowHandle, out group))
                return group.Key;
            return IsDataRow(rowHandle) ? GetListRow(dataRows[rowHandle]) ?? (object)dataRows[rowHandle] : null;
        }

        internal void SetSelectionToFocused()
        {
            object key = GetSelectionKey(focusedRowHandle);
            if (selectedRows.Count == (key != null ? 1 : 0) && (key == null || selectedRows.Contains(key)))
                return;
            selectedRows.Clear();
            if (key != null)
                selectedRows.Add(key);
            OnSelectionChanged(CollectionChangeAction.Refresh, focusedRowHandle);
        }

        private void OnSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            InvalidateRows();
            if (selectionLock > 0)
            {
                selectionChanged = true;
                return;
            }
            RaiseSelectionChanged(new SelectionChangedEventArgs(action, rowHandle));
        }

        protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        #endregion

        #region adding and deleting rows

        /// <summary>Adds a row to the data source, focuses it and raises InitNewRow.</summary>
        public virtual void AddNewRow()
        {
            // In this stub, the new row goes straight into the list and is committed at once
            // through EndNew. It is then focused by its ordinary data row handle, so IsNewItemRow
            // is false for it. In DevExpress, the row being added is focused as
            // GridControl.NewItemRowHandle until it is posted.
            if (list == null || list.IsFixedSize || list.IsReadOnly)
                return;
            CloseEditor();
            object row = null;
            refreshing++;
            try
            {
                if (bindingList != null && bindingList.AllowNew)
                    row = bindingList.AddNew();
                else
                {
                    Type type = ListBindingHelper.GetListItemType(list);
                    if (type != null && type != typeof(object) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        row = Activator.CreateInstance(type);
                        list.Add(row);
                    }
                }
            }
            finally
            {
                refreshing--;
            }
            if (row == null)
                return;
            var cancelAddNew = list as ICancelAddNew;
            if (cancelAddNew != null)
                cancelAddNew.EndNew(list.IndexOf(row));
            RefreshData();
            int handle = GetRowHandleOfObject(row);
            if (handle == GridControl.InvalidRowHandle)
                return;
            RaiseInitNewRow(handle);
            SetFocusedRowCore(handle, true);
            if (OptionsSelectionCore.MultiSelect)
            {
                BeginSelection();
                ClearSelection();
                SelectRow(handle);
                EndSelection();
            }
            modifiedRow = row;
        }

        protected virtual void RaiseInitNewRow(int rowHandle)
        {
        }

        public virtual void DeleteRow(int rowHandle)
        {
            if (!IsDataRow(rowHandle) || list == null || list.IsFixedSize || list.IsReadOnly)
                return;
            if (activeEditor != null)
                HideEditor();
            list.RemoveAt(dataRows[rowHandle]);
            if (bindingList == null)
                RefreshData();
        }

        public void DeleteSelectedRows()
        {
            object[] rows = GetSelectedRows().Where(IsDataRow).Select(GetRow).ToArray();
            BeginDataUpdate();
            try
            {
                foreach (object row in rows)
                    list.Remove(row);
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>Ends the edit of the focused row: posts the editor and raises RowUpdated.</summary>
        public virtual bool UpdateCurrentRow()
        {
            if (activeEditor != null && !PostEditor())
                return false;
            if (modifiedRow == null)
                return true;
            object row = modifiedRow;
            modifiedRow = null;
            int handle = GetRowHandleOfObject(row);
            if (handle != GridControl.InvalidRowHandle)
                RowUpdated?.Invoke(this, new RowObjectEventArgs(handle, row));
            return true;
        }

        #endregion

        #region in-place editing

        public BaseEdit ActiveEditor { get { return activeEditor; } }

        public object EditingValue
        {
            get { return activeEditor != null ? activeEditor.EditValue : null; }
            set { if (activeEditor != null) activeEditor.EditValue = value; }
        }

        public bool EditingValueModified { get { return activeEditor != null && activeEditor.IsModified; } }

        /// <summary>True when the cell may be edited: the view, column and field allow it.</summary>
        protected internal virtual bool CanEditCell(int rowHandle, GridColumn column)
        {
            return column != null && IsDataRow(rowHandle) && OptionsBehaviorCore.Editable && !OptionsBehaviorCore.ReadOnly
                && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && !IsFieldReadOnly(column);
        }

        /// <summary>Opens the focused cell's editor (made by its repository item) if ShowingEditor allows it.</summary>
        public virtual void ShowEditor()
        {
            if (activeEditor != null || GridControl == null || !CanEditCell(focusedRowHandle, focusedColumn))
                return;
            Rectangle bounds = GetCellBounds(focusedRowHandle, focusedColumn);
            if (bounds.IsEmpty || !RaiseShowingEditor())
                return;
            RepositoryItem item = GetRowCellEditorItem(focusedRowHandle, focusedColumn);
            if (item == null)
                return;
            BaseEdit editor = item.CreateEditor();
            var check = editor.Properties as RepositoryItemCheckEdit;
            if (check != null)
                check.Caption = string.Empty;
            editor.BorderStyle = BorderStyles.NoBorder;
            activeEditorRow = focusedRowHandle;
            activeEditorColumn = focusedColumn;
            editor.LoadValue(GetRowCellValue(focusedRowHandle, focusedColumn));
            editor.IsModified = false;
            editor.Bounds = bounds;
            activeEditor = editor;
            editor.EditValueChanged += OnActiveEditorValueChanged;
            editor.KeyDown += OnActiveEditorKeyDown;
            editor.Leave += OnActiveEditorLeave;
            GridControl.ShowEditorControl(editor);
            if (OptionsBehaviorCore.AutoSelectAllInEditor)
                editor.SelectAll();
            RaiseShownEditor();
        }

        protected virtual bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }

        protected virtual void RaiseShownEditor()
        {
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void OnActiveEditorValueChanged(object sender, EventArgs e)
        {
            if (sender == activeEditor)
                RaiseCellValueChanging(new CellValueChangedEventArgs(activeEditorRow, activeEditorColumn, activeEditor.EditValue));
        }

        private void OnActiveEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (sender == activeEditor && !e.Handled && ProcessEditorKey(e))
                e.Handled = true;
        }

        /// <summary>The grid's keys in the active editor: Enter posts and closes it, Escape cancels it, Tab and
        /// (outside drop-downs and memos) Up and Down post it and move on. False when the editor keeps the key.</summary>
        internal bool ProcessEditorKey(KeyEventArgs e)
        {
            BaseEdit editor = activeEditor;
            if (editor == null)
                return false;
            var popup = editor as PopupBaseEdit;
            if (popup != null && popup.IsPopupOpen)
                return false;
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (editor is MemoEdit && e.Control)
                        return false;
                    if (CloseEditor())
                        GridControl?.FocusDisplay();
                    return true;
                case Keys.Escape:
                    HideEditor();
                    GridControl?.FocusDisplay();
                    return true;
                case Keys.Up:
                case Keys.Down:
                    if (popup != null || editor is MemoEdit || e.Alt)
                        return false;
                    break;
                case Keys.Tab:
                    break;
                default:
                    return false;
            }
            if (CloseEditor())
            {
                GridControl?.FocusDisplay();
                Handler.ProcessKeyDown(e);
            }
            return true;
        }

        private void OnActiveEditorLeave(object sender, EventArgs e)
        {
            if (sender != activeEditor)
                return;
            var popup = sender as PopupBaseEdit;
            if (popup != null && popup.IsPopupOpen)
                return;
            CloseEditor();
        }

        /// <summary>Writes the active editor's value into the focused cell.</summary>
        public bool PostEditor()
        {
            return PostEditor(true);
        }

        protected virtual bool PostEditor(bool causeValidation)
        {
            BaseEdit editor = activeEditor;
            if (editor == null)
                return true;
            if (!editor.IsModified)
                return true;
            object value = editor.EditValue;
            if (causeValidation)
            {
                if (!editor.DoValidate())
                    return false;
                value = editor.EditValue;
                var e = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor?.Invoke(this, e);
                if (!e.Valid)
                {
                    var invalid = new InvalidValueExceptionEventArgs(e.ErrorText, new Exception(e.ErrorText), e.Value);
                    // Nothing in the InvalidValueException arguments is read after the handlers
                    // run, so no message is shown here. DevExpress by default shows the error text
                    // in a message box.
                    InvalidValueException?.Invoke(this, invalid);
                    editor.ErrorText = e.ErrorText;
                    return false;
                }
                value = e.Value;
            }
            editor.IsModified = false;
            modifiedRow = GetRow(activeEditorRow);
            SetRowCellValue(activeEditorRow, activeEditorColumn, value);
            return true;
        }

        /// <summary>Closes the active editor without posting its value.</summary>
        public virtual void HideEditor()
        {
            BaseEdit editor = activeEditor;
            if (editor == null)
                return;
            activeEditor = null;
            editor.EditValueChanged -= OnActiveEditorValueChanged;
            editor.KeyDown -= OnActiveEditorKeyDown;
            editor.Leave -= OnActiveEditorLeave;
            var popup = editor as PopupBaseEdit;
            if (popup != null && popup.IsPopupOpen)
                popup.ClosePopup();
            bool hadFocus = editor.ContainsFocus;
            GridControl?.HideEditorControl(editor, hadFocus);
            editor.Dispose();
            activeEditorRow = GridControl.InvalidRowHandle;
            activeEditorColumn = null;
            HiddenEditor?.Invoke(this, EventArgs.Empty);
            InvalidateRow(focusedRowHandle);
        }

        /// <summary>Posts the active editor's value and closes it; false when the value was refused.</summary>
        public bool CloseEditor()
        {
            if (activeEditor == null)
                return true;
            if (!PostEditor())
                return false;
            HideEditor();
            return true;
        }

        #endregion

        internal int CalcColumnBestWidth(GridColumn column)
        {
            Font font = GridControl != null ? GridControl.Font : Control.DefaultFont;
            int width = TextRenderer.MeasureText(column.GetCaption(), font).Width + 20;
            int rows = Math.Min(RowCount, BestFitRowCount);
            for (int i = 0; i < rows; i++)
            {
                int handle = GetVisibleRowHandle(i);
                if (IsDataRow(handle))
                    width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(handle, column), font).Width + 10);
            }
            return column.MaxWidth > 0 ? Math.Min(width, column.MaxWidth) : width;
        }

        internal virtual int BestFitRowCount { get { return 1000; } }

        internal void RaiseDragObjectOver(DragObjectOverEventArgs e)
        {
            DragObjectOver?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideEditor();
                if (bindingList != null)
                    bindingList.ListChanged -= OnListChanged;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Settings of the view's data controller.</summary>
    public class DataControllerOptions
    {
        public bool AllowIEnumerableDetails { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>What is under a point of a view.</summary>
    public class BaseHitInfo
    {
        public Point HitPoint { get; set; }

        public virtual bool IsValid { get { return false; } }
    }

    /// <summary>Layout figures of a view.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }

    public class ColumnViewInfo : BaseViewInfo
    {
        public ColumnViewInfo(ColumnView view) : base(view) { }
    }
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    /// <summary>Turns the mouse and keys of the grid control into the view's focus, selection and editing.</summary>
    public class BaseViewHandler : IDisposable
    {
        public BaseViewHandler(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }

        protected internal virtual bool OnMouseDown(MouseEventArgs ev)
        {
            return false;
        }

        protected internal virtual bool OnMouseUp(MouseEventArgs ev)
        {
            return false;
        }

        protected internal virtual bool OnMouseMove(MouseEventArgs ev)
        {
            return false;
        }

        protected internal virtual bool OnDoubleClick(EventArgs e)
        {
            return false;
        }

        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        protected internal virtual void OnKeyPress(KeyPressEventArgs e)
        {
        }

        internal bool ProcessMouseDown(MouseEventArgs e)
        {
            View.RaiseMouseDown(e);
            var dx = e as DXMouseEventArgs;
            if (dx != null && dx.Handled)
                return true;
            return OnMouseDown(e);
        }

        internal bool ProcessMouseUp(MouseEventArgs e)
        {
            View.RaiseMouseUp(e);
            return OnMouseUp(e);
        }

        internal void ProcessKeyDown(KeyEventArgs e)
        {
            View.RaiseKeyDown(e);
            if (!e.Handled)
                OnKeyDown(e);
        }

        internal void ProcessKeyPress(KeyPressEventArgs e)
        {
            View.RaiseKeyPress(e);
            if (!e.Handled)
                OnKeyPress(e);
        }

        public virtual void Dispose()
        {
        }
    }
}
