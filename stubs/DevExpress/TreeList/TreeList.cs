// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTreeList): a tree list that shows the records of its
// data source as nodes (a node's parent is the record whose KeyFieldName value equals its ParentFieldName value),
// one column a field, with a header row that can be hit-tested. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Column, Cell, Row, Button, Empty }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListColumn Column { get; internal set; }

        public TreeListNode Node { get; internal set; }
    }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior() { Editable = true; }

        public bool Editable { get; set; }
    }

    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private object dataSource;
        private int rowHeight = 20;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(null);
            OptionsBehavior = new TreeListOptionsBehavior();
            ColumnPanelRowHeight = -1;
            BackColor = SystemColors.Window;
        }

        public TreeListColumnCollection Columns { get; private set; }

        public TreeListNodes Nodes { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        private int HeaderHeight { get { return ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : rowHeight + 2; } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { RefreshDataSource(); }

        /// <summary>Rebuilds the nodes from the data source's records.</summary>
        public void RefreshDataSource()
        {
            Nodes.Clear();
            IList list = ResolveList(dataSource);
            if (list != null)
            {
                var records = list.Cast<object>().ToList();
                var byKey = new Dictionary<object, TreeListNode>();
                var nodes = records.Select(r => new TreeListNode(this, r)).ToList();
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
                }
            }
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

        private IEnumerable<TreeListNode> VisibleNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                if (node.Expanded)
                    foreach (TreeListNode child in VisibleNodes(node.Nodes))
                        yield return child;
            }
        }

        private IEnumerable<TreeListColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex); }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var hit = new TreeListHitInfo { HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(point))
                return hit;
            int x = 0;
            TreeListColumn column = null;
            foreach (TreeListColumn c in VisibleColumns)
            {
                if (point.X >= x && point.X < x + c.Width)
                {
                    column = c;
                    break;
                }
                x += c.Width;
            }
            hit.Column = column;
            if (point.Y < HeaderHeight)
            {
                hit.HitInfoType = column != null ? HitInfoType.Column : HitInfoType.Empty;
                return hit;
            }
            int index = (point.Y - HeaderHeight) / rowHeight;
            TreeListNode node = VisibleNodes(Nodes).Skip(index).FirstOrDefault();
            hit.Node = node;
            hit.HitInfoType = node == null ? HitInfoType.Empty : column != null ? HitInfoType.Cell : HitInfoType.Row;
            return hit;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node != null && hit.Node.HasChildren && hit.Column == VisibleColumns.FirstOrDefault())
            {
                hit.Node.Expanded = !hit.Node.Expanded;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int x = 0;
            foreach (TreeListColumn column in VisibleColumns)
            {
                var header = new Rectangle(x, 0, column.Width, HeaderHeight);
                ControlPaint.DrawButton(g, header, ButtonState.Normal);
                TextRenderer.DrawText(g, column.GetCaption(), Font, Rectangle.Inflate(header, -3, 0), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                x += column.Width;
            }
            int y = HeaderHeight;
            foreach (TreeListNode node in VisibleNodes(Nodes))
            {
                x = 0;
                bool first = true;
                foreach (TreeListColumn column in VisibleColumns)
                {
                    var cell = new Rectangle(x, y, column.Width, rowHeight);
                    var text = cell;
                    if (first)
                    {
                        int indent = node.Level * Indent;
                        if (node.HasChildren)
                            TextRenderer.DrawText(g, node.Expanded ? "-" : "+", Font, new Rectangle(x + indent, y, Indent, rowHeight), ForeColor,
                                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        text = new Rectangle(x + indent + Indent, y, Math.Max(0, column.Width - indent - Indent), rowHeight);
                        first = false;
                    }
                    object value = node.GetValue(column);
                    TextRenderer.DrawText(g, Convert.ToString(value), Font, Rectangle.Inflate(text, -2, 0), ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawRectangle(SystemPens.ControlLight, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                    x += column.Width;
                }
                y += rowHeight;
                if (y > ClientSize.Height)
                    break;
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

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}
