// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTreeList): a tree list that shows the records of its
// data source as nodes (a node's parent is the record whose KeyFieldName value equals its ParentFieldName value),
// one column a field, under a header row that sorts by the clicked column. Rows scroll with a vertical scroll bar;
// cells raise GetNodeDisplayValue and CustomDrawNodeCell, sorting raises CompareNodeValues. Painting goes through a
// TreeListPainter over a TreeListViewInfo of the rows on screen. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.Scrolling;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Column, Cell, Row, Button, Empty }

    public enum LineStyle { Solid, None }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListColumn Column { get; internal set; }

        public TreeListNode Node { get; internal set; }
    }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior() { Editable = true; }

        /// <summary>
        /// This stub has no cell editing, so the flag changes nothing. In DevExpress, setting it
        /// lets cells open in-place editors.
        /// </summary>
        public bool Editable { get; set; }
    }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// No cell or row is ever focused or highlighted in this stub, so these flags change
        /// nothing. In DevExpress they switch the focused cell's and focused row's appearance on or
        /// off.
        /// </summary>
        public TreeListOptionsSelection() { EnableAppearanceFocusedCell = true; EnableAppearanceFocusedRow = true; }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class TreeListOptionsView
    {
        public TreeListOptionsView() { AutoWidth = true; }

        /// <summary>When set, the columns share out the control's width.</summary>
        public bool AutoWidth { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, Rectangle bounds, AppearanceObject appearance, string cellText)
        {
            Node = node;
            Column = column;
            Bounds = bounds;
            Appearance = appearance;
            CellText = cellText;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public string CellText { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    public class GetNodeDisplayValueEventArgs : EventArgs
    {
        internal GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value)
        {
            Node = node;
            Column = column;
            Value = value;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object Value { get; set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    public class CompareNodeValuesEventArgs : EventArgs
    {
        internal CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, int result)
        {
            Node1 = node1;
            Node2 = node2;
            NodeValue1 = value1;
            NodeValue2 = value2;
            Column = column;
            Result = result;
        }

        public TreeListNode Node1 { get; private set; }

        public TreeListNode Node2 { get; private set; }

        public object NodeValue1 { get; private set; }

        public object NodeValue2 { get; private set; }

        public TreeListColumn Column { get; private set; }

        /// <summary>Negative when Node1 comes first; the default comparison until a handler sets it.</summary>
        public int Result { get; set; }
    }

    public class TreeList : Control, ISupportInitialize
    {
        private object dataSource;
        private readonly int rowHeight;
        private readonly ScrollInfo scrollInfo;
        private readonly UserLookAndFeel lookAndFeel;
        private TreeListPainter painter;
        private TreeListColumn sortColumn;
        private bool sortDescending;
        private bool loaded;
        private bool initialized;

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event CompareNodeValuesEventHandler CompareNodeValues;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(null);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsView = new TreeListOptionsView();
            KeyFieldName = "ID";
            ParentFieldName = "ParentID";
            ColumnPanelRowHeight = -1;
            IndicatorWidth = 12;
            BackColor = SystemColors.Window;
            lookAndFeel = new UserLookAndFeel(this);
            rowHeight = Font.Height + 6;
            scrollInfo = new ScrollInfo();
            scrollInfo.VScroll.Dock = DockStyle.Right;
            scrollInfo.VScroll.Visible = false;
            scrollInfo.VScroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(scrollInfo.VScroll);
        }

        public TreeListColumnCollection Columns { get; private set; }

        public TreeListNodes Nodes { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public TreeListOptionsSelection OptionsSelection { get; private set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        public int IndicatorWidth { get; set; }

        /// <summary>
        /// This value is never read: the stub draws no tree lines whatever the value. DevExpress
        /// draws the lines between parent and child nodes in the chosen style.
        /// </summary>
        public LineStyle TreeLineStyle { get; set; }

        /// <summary>
        /// This value is stored but never used, because the stub has no column customization form.
        /// In DevExpress it sets where that form appears.
        /// </summary>
        public Rectangle CustomizationFormBounds { get; set; }

        internal int HeaderHeight { get { return ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : rowHeight + 2; } }

        internal int RowHeight { get { return rowHeight; } }

        /// <summary>The scroll bars; not public, as in the suite.</summary>
        internal ScrollInfo ScrollInfo { get { return scrollInfo; } }

        private TreeListViewInfo viewInfo;

        /// <summary>The rows on screen as last laid out.</summary>
        public TreeListViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = new TreeListViewInfo(this)); } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                var oldBinding = dataSource as IBindingList;
                if (oldBinding != null)
                    oldBinding.ListChanged -= OnListChanged;
                dataSource = value;
                var binding = dataSource as IBindingList;
                if (binding != null)
                    binding.ListChanged += OnListChanged;
                RefreshDataSource();
            }
        }

        /// <summary>
        /// BeginInit does nothing here, and only EndInit acts, by rebuilding the nodes. DevExpress
        /// suspends its updates from BeginInit until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { RefreshDataSource(); }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshDataSource();
        }

        public void ForceInitialize()
        {
            if (!initialized)
                RefreshDataSource();
        }

        /// <summary>Rebuilds the nodes from the data source's records, keeping the expanded ones expanded.</summary>
        public void RefreshDataSource()
        {
            initialized = true;
            var expanded = new HashSet<object>(AllNodes(Nodes).Where(n => n.Expanded).Select(n => n.Record));
            Nodes.Clear();
            IList list = ResolveList(dataSource);
            if (list != null)
            {
                var nodes = list.Cast<object>().Select(r => new TreeListNode(this, r)).ToList();
                var byKey = new Dictionary<object, TreeListNode>();
                if (!string.IsNullOrEmpty(KeyFieldName))
                    foreach (TreeListNode node in nodes)
                    {
                        object key = GetFieldValue(node.Record, KeyFieldName);
                        if (key != null && !byKey.ContainsKey(key))
                            byKey[key] = node;
                    }
                foreach (TreeListNode node in nodes)
                {
                    TreeListNode parent = null;
                    object parentKey = string.IsNullOrEmpty(ParentFieldName) ? null : GetFieldValue(node.Record, ParentFieldName);
                    if (parentKey != null)
                        byKey.TryGetValue(parentKey, out parent);
                    (parent != null && parent != node ? parent.Nodes : Nodes).Add(node);
                    node.Expanded = expanded.Contains(node.Record);
                }
                Sort(Nodes);
            }
            UpdateScrollBar();
            Invalidate();
        }

        private static IList ResolveList(object source)
        {
            var listSource = source as IListSource;
            if (listSource != null)
                return listSource.GetList();
            return source as IList;
        }

        internal static object GetFieldValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field))
                return null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(record).Find(field, true);
            return pd != null ? pd.GetValue(record) : null;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null ? node.Record : null;
        }

        public void ExpandAll()
        {
            foreach (TreeListNode node in AllNodes(Nodes))
                node.Expanded = true;
            UpdateScrollBar();
            Invalidate();
        }

        internal static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private static IEnumerable<TreeListNode> VisibleNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                if (node.Expanded)
                    foreach (TreeListNode child in VisibleNodes(node.Nodes))
                        yield return child;
            }
        }

        public int VisibleNodesCount { get { return VisibleNodes(Nodes).Count(); } }

        public TreeListNode GetNodeByVisibleIndex(int index)
        {
            return index < 0 ? null : VisibleNodes(Nodes).Skip(index).FirstOrDefault();
        }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            int index = 0;
            foreach (TreeListNode n in VisibleNodes(Nodes))
            {
                if (n == node)
                    return index;
                index++;
            }
            return -1;
        }

        internal IEnumerable<TreeListColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex); }
        }

        /// <summary>Column widths as drawn: their own widths, or shared out over the width with AutoWidth.</summary>
        internal IList<KeyValuePair<TreeListColumn, Rectangle>> ColumnBounds()
        {
            var columns = VisibleColumns.ToList();
            var result = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            int available = ClientSize.Width - IndicatorWidth - (scrollInfo.VScroll.Visible ? scrollInfo.VScroll.Width : 0);
            int total = Math.Max(1, columns.Sum(c => c.Width));
            int x = IndicatorWidth;
            foreach (TreeListColumn column in columns)
            {
                int width = OptionsView.AutoWidth ? Math.Max(8, column.Width * available / total) : column.Width;
                result.Add(new KeyValuePair<TreeListColumn, Rectangle>(column, new Rectangle(x, 0, width, HeaderHeight)));
                x += width;
            }
            return result;
        }

        internal int VisibleRowCount { get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / rowHeight); } }

        private void UpdateScrollBar()
        {
            VScrollBar bar = scrollInfo.VScroll;
            int count = VisibleNodesCount;
            int page = VisibleRowCount;
            bar.Minimum = 0;
            bar.LargeChange = page;
            bar.SmallChange = 1;
            bar.Maximum = Math.Max(0, count - 1);
            bar.Visible = count > page;
            if (bar.Value > Math.Max(0, count - page))
                bar.Value = Math.Max(0, count - page);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!loaded)
            {
                loaded = true;
                ForceInitialize();
                OnLoaded();
            }
        }

        /// <summary>Runs once, when the control is first shown.</summary>
        protected virtual void OnLoaded()
        {
        }

        protected virtual TreeListPainter CreatePainter()
        {
            return new TreeListPainter();
        }

        #region Sorting

        private void Sort(TreeListNodes nodes)
        {
            if (sortColumn != null)
            {
                TreeListColumn column = sortColumn;
                nodes.Sort((a, b) =>
                {
                    object va = a.GetValue(column), vb = b.GetValue(column);
                    int result = va == null ? (vb == null ? 0 : -1) : vb == null ? 1 : Comparer.Default.Compare(va, vb);
                    var e = new CompareNodeValuesEventArgs(a, b, va, vb, column, result);
                    if (CompareNodeValues != null)
                        CompareNodeValues(this, e);
                    return sortDescending ? -e.Result : e.Result;
                });
            }
            foreach (TreeListNode node in nodes)
                Sort(node.Nodes);
        }

        #endregion

        #region Hit test and mouse

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var hit = new TreeListHitInfo { HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(point))
                return hit;
            foreach (var pair in ColumnBounds())
                if (point.X >= pair.Value.Left && point.X < pair.Value.Right)
                    hit.Column = pair.Key;
            if (point.Y < HeaderHeight)
            {
                hit.HitInfoType = hit.Column != null ? HitInfoType.Column : HitInfoType.Empty;
                return hit;
            }
            TreeListNode node = GetNodeByVisibleIndex(scrollInfo.VScroll.Value + (point.Y - HeaderHeight) / rowHeight);
            hit.Node = node;
            hit.HitInfoType = node == null ? HitInfoType.Empty : hit.Column != null ? HitInfoType.Cell : HitInfoType.Row;
            return hit;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Column)
            {
                sortDescending = sortColumn == hit.Column && !sortDescending;
                sortColumn = hit.Column;
                Sort(Nodes);
                Invalidate();
            }
            else if (hit.Node != null && hit.Node.HasChildren && hit.Column == VisibleColumns.FirstOrDefault())
            {
                // In this stub, any click in the first column of a row that has children toggles
                // it. DevExpress expands or collapses a node from its expand button, or by a
                // double-click, rather than from any click on the cell.
                hit.Node.Expanded = !hit.Node.Expanded;
                UpdateScrollBar();
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            VScrollBar bar = scrollInfo.VScroll;
            if (bar.Visible)
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum - bar.LargeChange + 1, bar.Value - Math.Sign(e.Delta) * 3));
        }

        #endregion

        #region Painting

        internal string GetDisplayText(TreeListNode node, TreeListColumn column)
        {
            var e = new GetNodeDisplayValueEventArgs(node, column, node.GetValue(column));
            if (GetNodeDisplayValue != null)
                GetNodeDisplayValue(this, e);
            return column.Format.FormatType == FormatType.None || e.Value is string ? Convert.ToString(e.Value) : column.Format.GetDisplayText(e.Value);
        }

        internal CustomDrawNodeCellEventArgs RaiseCustomDrawNodeCell(TreeListNode node, TreeListColumn column, Rectangle bounds, string text)
        {
            var appearance = new AppearanceObject { Font = Font, ForeColor = ForeColor };
            var e = new CustomDrawNodeCellEventArgs(node, column, bounds, appearance, text);
            if (CustomDrawNodeCell != null)
                CustomDrawNodeCell(this, e);
            return e;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (painter == null)
                painter = CreatePainter();
            viewInfo = new TreeListViewInfo(this);
            painter.DoDraw(viewInfo, new DXPaintEventArgs(e));
        }

        #endregion
    }
}

namespace DevExpress.XtraTreeList.Scrolling
{
    public class ScrollInfo
    {
        internal ScrollInfo()
        {
            VScroll = new DevExpress.XtraEditors.VScrollBar();
        }

        public DevExpress.XtraEditors.VScrollBar VScroll { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node, int visibleIndex, Rectangle bounds)
        {
            Node = node;
            VisibleIndex = visibleIndex;
            Bounds = bounds;
        }

        public TreeListNode Node { get; private set; }

        public int VisibleIndex { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    public class RowsInfo
    {
        internal RowsInfo()
        {
            Rows = new ArrayList();
        }

        public ArrayList Rows { get; private set; }
    }

    /// <summary>The rows on screen, their height and the border around them.</summary>
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList treeList)
        {
            TreeList = treeList;
            BorderSize = new Size(2, 2);
            TotalRowHeight = treeList.RowHeight;
            RowsInfo = new RowsInfo();
            int first = treeList.ScrollInfo.VScroll.Value;
            for (int i = 0; i < treeList.VisibleRowCount + 1; i++)
            {
                TreeListNode node = treeList.GetNodeByVisibleIndex(first + i);
                if (node == null)
                    break;
                RowsInfo.Rows.Add(new RowInfo(node, first + i, new Rectangle(0, treeList.HeaderHeight + i * TotalRowHeight, treeList.ClientSize.Width, TotalRowHeight)));
            }
        }

        internal TreeList TreeList { get; private set; }

        public Size BorderSize { get; private set; }

        public int TotalRowHeight { get; private set; }

        public RowsInfo RowsInfo { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.Painter
{
    /// <summary>Draws the header, the indicator column and the rows of a TreeListViewInfo.</summary>
    public class TreeListPainter
    {
        private const int Indent = 16;

        protected internal virtual void DoDraw(TreeListViewInfo viewInfo, DXPaintEventArgs e)
        {
            TreeList tree = viewInfo.TreeList;
            Graphics g = e.Graphics;
            g.Clear(tree.BackColor);
            var columns = tree.ColumnBounds();
            var headerRect = new Rectangle(0, 0, tree.IndicatorWidth, tree.HeaderHeight);
            ControlPaint.DrawButton(g, headerRect, ButtonState.Normal);
            foreach (var pair in columns)
            {
                ControlPaint.DrawButton(g, pair.Value, ButtonState.Normal);
                TextRenderer.DrawText(g, pair.Key.GetCaption(), tree.Font, Rectangle.Inflate(pair.Value, -3, 0), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            foreach (RowInfo row in viewInfo.RowsInfo.Rows)
            {
                TreeListNode node = row.Node;
                var indicator = new Rectangle(0, row.Bounds.Y, tree.IndicatorWidth, row.Bounds.Height);
                g.FillRectangle(SystemBrushes.Control, indicator);
                g.DrawRectangle(SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);
                bool first = true;
                foreach (var pair in columns)
                {
                    var cell = new Rectangle(pair.Value.X, row.Bounds.Y, pair.Value.Width, row.Bounds.Height);
                    var textBounds = cell;
                    if (first)
                    {
                        int indent = node.Level * Indent;
                        if (node.HasChildren)
                            TextRenderer.DrawText(g, node.Expanded ? "-" : "+", tree.Font, new Rectangle(cell.X + indent, cell.Y, Indent, cell.Height), tree.ForeColor,
                                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        textBounds = new Rectangle(cell.X + indent + Indent, cell.Y, Math.Max(0, cell.Width - indent - Indent), cell.Height);
                        first = false;
                    }
                    CustomDrawNodeCellEventArgs args = tree.RaiseCustomDrawNodeCell(node, pair.Key, cell, tree.GetDisplayText(node, pair.Key));
                    if (!args.Handled)
                        TextRenderer.DrawText(g, args.CellText, args.Appearance.Font ?? tree.Font, Rectangle.Inflate(textBounds, -2, 0), args.Appearance.ForeColor,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawRectangle(SystemPens.ControlLight, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                }
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        private bool visible = true;

        public TreeListColumn()
        {
            Width = 75;
            VisibleIndex = -1;
            Format = new FormatInfo();
        }

        /// <summary>How the cell values are turned into text.</summary>
        public FormatInfo Format { get; private set; }

        /// <summary>Widens or narrows the column to its caption and the text of its visible cells.</summary>
        public void BestFit()
        {
            if (TreeList == null)
                return;
            int width = TextRenderer.MeasureText(GetCaption() ?? string.Empty, TreeList.Font).Width + 8;
            bool first = TreeList.VisibleColumns.FirstOrDefault() == this;
            for (int i = 0; i < TreeList.VisibleNodesCount; i++)
            {
                TreeListNode node = TreeList.GetNodeByVisibleIndex(i);
                int indent = first ? (node.Level + 1) * 16 : 0;
                width = Math.Max(width, TextRenderer.MeasureText(TreeList.GetDisplayText(node, this), TreeList.Font).Width + 8 + indent);
            }
            Width = width;
            TreeList.Invalidate();
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public int VisibleIndex { get; set; }

        public bool Visible { get { return visible; } set { visible = value; } }

        public TreeList TreeList { get; internal set; }

        public string GetCaption()
        {
            return !string.IsNullOrEmpty(Caption) ? Caption : FieldName ?? Name;
        }
    }

    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = owner;
            // A column added with a negative VisibleIndex gets the next index here; for example,
            // the third column added gets 2. Together with Visible defaulting to true, every added
            // column is shown. In DevExpress, a new column with VisibleIndex -1 stays hidden until
            // it is made visible.
            if (item.VisibleIndex < 0)
                item.VisibleIndex = Count;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList tree, object record)
        {
            TreeList = tree;
            Record = record;
            Nodes = new TreeListNodes(this);
        }

        public TreeList TreeList { get; private set; }

        internal object Record { get; private set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; private set; }

        public bool Expanded { get; set; }

        public bool HasChildren { get { return Nodes.Count > 0; } }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public object GetValue(Columns.TreeListColumn column)
        {
            return column == null ? null : TreeList.GetFieldValue(Record, column.FieldName);
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeListNode owner;

        internal TreeListNodes(TreeListNode owner)
        {
            this.owner = owner;
        }

        public int Count { get { return nodes.Count; } }

        public TreeListNode this[int index] { get { return nodes[index]; } }

        internal void Add(TreeListNode node)
        {
            node.ParentNode = owner;
            nodes.Add(node);
        }

        internal void Clear()
        {
            nodes.Clear();
        }

        internal void Sort(Comparison<TreeListNode> comparison)
        {
            // A stable sort, so equal values keep the data source's order.
            var sorted = nodes.Select((n, i) => new { n, i }).OrderBy(p => p.n, Comparer<TreeListNode>.Create(comparison)).ThenBy(p => p.i).Select(p => p.n).ToList();
            nodes.Clear();
            nodes.AddRange(sorted);
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}
