// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid.Columns and DevExpress.XtraGrid): a grid column,
// its option objects, the column and sort collections, format conditions and summary items. A column reads its
// value from the field of its view's data source that FieldName names, or through the view's
// CustomUnboundColumnData when UnboundType is set, and edits it through ColumnEdit.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public enum ColumnFilterMode { Value, DisplayText }

    /// <summary>Gives its appearance to the cells (or whole rows) whose column value meets the condition.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition()
        {
            Appearance = new AppearanceObjectEx();
            Enabled = true;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) : this()
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public AppearanceObjectEx Appearance { get; private set; }

        public bool ApplyToRow { get; set; }

        public FormatConditionEnum Condition { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        public GridColumn Column { get; set; }

        public object Tag { get; set; }

        public bool Enabled { get; set; }

        /// <summary>True when the value meets the condition.</summary>
        public bool Check(object value)
        {
            if (!Enabled || Condition == FormatConditionEnum.None)
                return false;
            int c;
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return ValuesEqual(value, Value1);
                case FormatConditionEnum.NotEqual: return !ValuesEqual(value, Value1);
                case FormatConditionEnum.Less: return TryCompare(value, Value1, out c) && c < 0;
                case FormatConditionEnum.LessOrEqual: return TryCompare(value, Value1, out c) && c <= 0;
                case FormatConditionEnum.Greater: return TryCompare(value, Value1, out c) && c > 0;
                case FormatConditionEnum.GreaterOrEqual: return TryCompare(value, Value1, out c) && c >= 0;
                case FormatConditionEnum.Between:
                case FormatConditionEnum.NotBetween:
                    int lo, hi;
                    bool inside = TryCompare(value, Value1, out lo) && TryCompare(value, Value2, out hi) && lo >= 0 && hi <= 0;
                    return Condition == FormatConditionEnum.Between ? inside : !inside;
            }
            // Any condition that reaches this line, which in practice is Expression, never matches
            // in this stub, unlike DevExpress, which evaluates the condition's Expression string.
            return false;
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (a == null || a is DBNull)
                return b == null || b is DBNull;
            if (Equals(a, b))
                return true;
            int c;
            return TryCompare(a, b, out c) && c == 0;
        }

        internal static bool TryCompare(object a, object b, out int result)
        {
            result = 0;
            if (a == null || b == null || a is DBNull || b is DBNull)
                return false;
            try
            {
                if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
                {
                    if (a is Enum || b is Enum)
                    {
                        result = string.Compare(a.ToString(), b.ToString(), StringComparison.Ordinal);
                        return true;
                    }
                    b = Convert.ChangeType(b, a.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                }
                var comparable = a as IComparable;
                if (comparable == null)
                    return false;
                result = comparable.CompareTo(b);
                return true;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is ArgumentException || ex is OverflowException)
            {
                return false;
            }
        }
    }

    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        private readonly BaseView view;

        internal StyleFormatConditionCollection(BaseView view)
        {
            this.view = view;
        }

        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition condition in conditions)
                Add(condition);
        }

        protected override void InsertItem(int index, StyleFormatCondition item)
        {
            base.InsertItem(index, item);
            view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            view.LayoutChanged();
        }
    }

    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
            SummaryType = SummaryItemType.None;
            FieldName = string.Empty;
            DisplayFormat = string.Empty;
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : this()
        {
            SummaryType = summaryType;
            FieldName = fieldName ?? string.Empty;
            DisplayFormat = displayFormat ?? string.Empty;
        }

        public string FieldName { get; set; }

        public SummaryItemType SummaryType { get; set; }

        public string DisplayFormat { get; set; }

        public object Tag { get; set; }

        /// <summary>The value worked out for this summary over the view's data rows.</summary>
        public object SummaryValue { get; internal set; }

        /// <summary>The summary value shown through DisplayFormat.</summary>
        public string GetDisplayText(object value)
        {
            if (string.IsNullOrEmpty(DisplayFormat))
                return value == null ? string.Empty : value.ToString();
            return string.Format(DisplayFormat, value);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInColumn;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            var item = new GridGroupSummaryItem(summaryType, fieldName, showInColumn, displayFormat);
            Add(item);
            return item;
        }

        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInColumn)
        {
            return Add(summaryType, fieldName, showInColumn, string.Empty);
        }
    }

    /// <summary>A level of master-detail data: the view that shows the relation RelationName.</summary>
    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection();
        }

        public BaseView LevelTemplate { get; set; }

        public string RelationName { get; set; }

        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes)
                Add(node);
        }
    }

    public class GridLevelTree : GridLevelNode
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowGroup = DefaultBoolean.Default;
            AllowIncrementalSearch = true;
            AllowMerge = DefaultBoolean.Default;
            AllowMove = true;
            AllowShowHide = true;
            AllowSize = true;
            AllowSort = DefaultBoolean.Default;
            ShowCaption = true;
            TabStop = true;
            ShowInCustomizationForm = true;
        }

        public bool AllowEdit { get; set; }

        public bool AllowFocus { get; set; }

        public DefaultBoolean AllowGroup { get; set; }

        public bool AllowIncrementalSearch { get; set; }

        public DefaultBoolean AllowMerge { get; set; }

        public bool AllowMove { get; set; }

        public bool AllowShowHide { get; set; }

        public bool AllowSize { get; set; }

        public DefaultBoolean AllowSort { get; set; }

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; }

        public bool ShowCaption { get; set; }

        public bool TabStop { get; set; }

        public bool ShowInCustomizationForm { get; set; }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowAutoFilter = true;
            AllowFilter = true;
            ImmediateUpdateAutoFilter = true;
        }

        public bool AllowAutoFilter { get; set; }

        public bool AllowFilter { get; set; }

        public bool ImmediateUpdateAutoFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption;
        private string name = string.Empty;
        private RepositoryItem columnEdit;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;
        private FixedStyle fixedStyle;
        private UnboundColumnType unboundType;
        private ColumnSortOrder sortOrder;
        private int groupIndex = -1;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObjectEx();
            AppearanceHeader = new AppearanceObjectEx();
            DisplayFormat = new FormatInfo();
            SummaryItem = new GridColumnSummaryItem();
            ImageIndex = -1;
            ShowButtonMode = ShowButtonModeEnum.Default;
            UnboundExpression = string.Empty;
            FieldNameSortGroup = string.Empty;
            ToolTip = string.Empty;
        }

        /// <summary>The view the column belongs to.</summary>
        public ColumnView View { get; internal set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; OnChanged(true); }
        }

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

        public string Caption
        {
            get { return caption ?? string.Empty; }
            set { caption = value; OnChanged(false); }
        }

        /// <summary>The caption shown: Caption, else the field name split into words.</summary>
        public string GetCaption()
        {
            if (!string.IsNullOrEmpty(caption))
                return caption;
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < fieldName.Length; i++)
            {
                if (i > 0 && char.IsUpper(fieldName[i]) && !char.IsUpper(fieldName[i - 1]))
                    text.Append(' ');
                text.Append(fieldName[i]);
            }
            return text.ToString();
        }

        public string GetTextCaption()
        {
            return GetCaption();
        }

        public string CustomizationCaption { get; set; }

        public string ToolTip { get; set; }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; OnChanged(false); }
        }

        /// <summary>The editor used for the cells: ColumnEdit, else the view's default for the column type.</summary>
        public RepositoryItem RealColumnEdit
        {
            get { return columnEdit ?? (View != null ? View.GetDefaultRepositoryItem(this) : null); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                if (View != null)
                    View.SetColumnVisible(this, value, value ? int.MaxValue : -1);
                else
                {
                    visible = value;
                    visibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                if (View != null)
                    View.SetColumnVisible(this, value >= 0, value);
                else
                {
                    visible = value >= 0;
                    visibleIndex = value;
                }
            }
        }

        internal void SetVisibleCore(bool value, int index)
        {
            visible = value;
            visibleIndex = value ? index : -1;
        }

        public int Width
        {
            get { return width; }
            set
            {
                int w = Math.Max(value, minWidth);
                if (maxWidth > 0)
                    w = Math.Min(w, maxWidth);
                width = w;
                OnChanged(false);
            }
        }

        /// <summary>Takes the width the user dragged the column to.</summary>
        internal int WidthCore
        {
            set { width = Math.Max(value, minWidth); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = Math.Max(0, value); if (width < minWidth) Width = minWidth; }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = Math.Max(0, value); if (maxWidth > 0 && width > maxWidth) Width = maxWidth; }
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; OnChanged(false); }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public AppearanceObjectEx AppearanceCell { get; private set; }

        public AppearanceObjectEx AppearanceHeader { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public GridColumnSummaryItem SummaryItem { get; private set; }

        public UnboundColumnType UnboundType
        {
            get { return unboundType; }
            set { unboundType = value; OnChanged(true); }
        }

        public string UnboundExpression { get; set; }

        public bool IsUnbound { get { return unboundType != UnboundColumnType.Bound; } }

        /// <summary>The type of the column's values: the data source field's type, else the unbound type's.</summary>
        public Type ColumnType
        {
            get
            {
                switch (unboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Object: return typeof(object);
                }
                PropertyDescriptor property = View != null ? View.GetProperty(fieldName) : null;
                return property != null ? property.PropertyType : typeof(object);
            }
        }

        public bool ReadOnly { get { return OptionsColumn.ReadOnly || (View != null && View.IsFieldReadOnly(this)); } }

        public ColumnSortMode SortMode { get; set; }

        public ColumnGroupInterval GroupInterval { get; set; }

        public ColumnFilterMode FilterMode { get; set; }

        public string FieldNameSortGroup { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public int ImageIndex { get; set; }

        public System.Drawing.StringAlignment ImageAlignment { get; set; }

        public object Tag { get; set; }

        public int AbsoluteIndex { get { return View != null ? View.Columns.IndexOf(this) : -1; } }

        public ColumnSortOrder SortOrder
        {
            get { return View != null ? View.SortInfo.GetSortOrder(this) : sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null)
                    View.SortInfo.SetSortOrder(this, value);
            }
        }

        public int SortIndex
        {
            get { return View != null ? View.SortInfo.IndexOf(this) : -1; }
        }

        public int GroupIndex
        {
            get { return View != null ? View.SortInfo.GetGroupIndex(this) : groupIndex; }
            set
            {
                groupIndex = value;
                if (View != null)
                    View.SortInfo.SetGroupIndex(this, value);
            }
        }

        internal ColumnSortOrder PendingSortOrder { get { return sortOrder; } }

        internal int PendingGroupIndex { get { return groupIndex; } }

        public void Group()
        {
            GroupIndex = View != null ? View.SortInfo.GroupCount : 0;
        }

        public void UnGroup()
        {
            GroupIndex = -1;
        }

        /// <summary>The width that shows the caption and the widest of the first rows' texts.</summary>
        public int GetBestWidth()
        {
            return View != null ? View.CalcColumnBestWidth(this) : width;
        }

        public void BestFit()
        {
            Width = GetBestWidth();
        }

        private void OnChanged(bool dataChanged)
        {
            if (View != null)
                View.OnColumnChanged(this, dataChanged);
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public ColumnView View { get { return view; } }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string columnName)
        {
            return this.FirstOrDefault(c => c.Name == columnName);
        }

        public void AddRange(GridColumn[] columns)
        {
            view.BeginUpdate();
            try
            {
                foreach (GridColumn column in columns)
                    Add(column);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>Adds a new column of the view's kind.</summary>
        public GridColumn Add()
        {
            GridColumn column = view.CreateColumn();
            Add(column);
            return column;
        }

        public GridColumn AddField(string fieldName)
        {
            var column = view.CreateColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            if (Contains(item))
                return;
            base.InsertItem(index, item);
            view.OnColumnAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn column = this[index];
            base.RemoveItem(index);
            view.OnColumnRemoved(column);
        }

        protected override void ClearItems()
        {
            GridColumn[] old = this.ToArray();
            base.ClearItems();
            foreach (GridColumn column in old)
                view.OnColumnRemoved(column);
        }

        protected override void SetItem(int index, GridColumn item)
        {
            RemoveAt(index);
            Insert(index, item);
        }
    }

    /// <summary>A read-only list of columns (the visible, sorted or grouped ones).</summary>
    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> columns) : base(columns) { }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>The sorted columns of a view in sort order; the first GroupCount of them group the rows.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView view;
        private int groupCount;
        private int lockCount;

        public GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        /// <summary>How many of the first sorted columns group the rows. It may be set before the sort infos are
        /// added (as designer code does); it counts only the columns there are.</summary>
        public int GroupCount
        {
            get { return Math.Min(groupCount, Count); }
            set
            {
                value = Math.Max(0, value);
                if (groupCount == value)
                    return;
                groupCount = value;
                OnChanged();
            }
        }

        public GridColumnSortInfo this[GridColumn column] { get { return this.FirstOrDefault(s => s.Column == column); } }

        public int IndexOf(GridColumn column)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Column == column)
                    return i;
            return -1;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            lockCount++;
            try
            {
                foreach (GridColumnSortInfo info in infos)
                    Add(info);
            }
            finally
            {
                lockCount--;
            }
            OnChanged();
        }

        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            var info = new GridColumnSortInfo(column, sortOrder);
            Add(info);
            return info;
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount)
        {
            lockCount++;
            try
            {
                Clear();
                foreach (GridColumnSortInfo info in infos)
                    Add(info);
                this.groupCount = Math.Max(0, groupCount);
            }
            finally
            {
                lockCount--;
            }
            OnChanged();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            ClearAndAddRange(infos, 0);
        }

        internal ColumnSortOrder GetSortOrder(GridColumn column)
        {
            GridColumnSortInfo info = this[column];
            return info != null ? info.SortOrder : ColumnSortOrder.None;
        }

        internal void SetSortOrder(GridColumn column, ColumnSortOrder order)
        {
            int index = IndexOf(column);
            if (order == ColumnSortOrder.None)
            {
                if (index >= 0)
                    RemoveAt(index);
                return;
            }
            if (index >= 0)
            {
                this[index].SortOrder = order;
                OnChanged();
            }
            else
                Add(column, order);
        }

        internal int GetGroupIndex(GridColumn column)
        {
            int index = IndexOf(column);
            return index >= 0 && index < GroupCount ? index : -1;
        }

        internal void SetGroupIndex(GridColumn column, int groupIndex)
        {
            lockCount++;
            try
            {
                int index = IndexOf(column);
                GridColumnSortInfo info = index >= 0 ? this[index] : new GridColumnSortInfo(column, ColumnSortOrder.Ascending);
                if (index >= 0)
                {
                    RemoveAt(index);
                    if (index < groupCount)
                        groupCount--;
                }
                if (groupIndex >= 0)
                {
                    groupCount = GroupCount;
                    groupIndex = Math.Min(groupIndex, groupCount);
                    Insert(groupIndex, info);
                    groupCount++;
                }
            }
            finally
            {
                lockCount--;
            }
            OnChanged();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            int old = IndexOf(item.Column);
            if (old >= 0)
            {
                base.RemoveItem(old);
                if (old < groupCount)
                    groupCount--;
                if (old < index)
                    index--;
            }
            base.InsertItem(Math.Min(index, Count), item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (index < groupCount)
                groupCount--;
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            groupCount = 0;
            OnChanged();
        }

        private void OnChanged()
        {
            if (lockCount == 0)
                view.OnSortInfoChanged();
        }
    }
}
