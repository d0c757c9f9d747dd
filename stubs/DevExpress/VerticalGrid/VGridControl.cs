// Stand-in for the DevExpress WinForms suite (DevExpress.XtraVerticalGrid): a vertical grid, one row a field and one
// column a record of its data source (or the one SelectedObject). Row captions sit at the left; each cell is
// painted by its row's repository item through the VGridPainter, and edited in place by the item's editor, the
// value going back into the record's property. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridHitInfo
    {
        public BaseRow Row { get; internal set; }

        public int RecordIndex { get; internal set; }

        public HitInfoTypeEnum HitInfoType { get; internal set; }
    }

    public class VGridAppearanceCollection
    {
        public VGridAppearanceCollection()
        {
            FocusedRecord = new AppearanceObject { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
            FocusedRecord.BackColor2 = SystemColors.Highlight;
            FocusedRecord.Options.UseBackColor = true;
            FocusedRecord.Options.UseForeColor = true;
        }

        public AppearanceObject FocusedRecord { get; private set; }

        /// <summary>The area with no rows or records.</summary>
        public AppearanceObject Empty { get; private set; } = new AppearanceObject();

        /// <summary>
        /// The painter never reads this. Value cells start from the editor view info's
        /// PaintAppearance, then take RecordCellStyle and CustomDrawRowValueCell changes.
        /// DevExpress applies RecordValue to value cells.
        /// </summary>
        public AppearanceObject RecordValue { get; private set; } = new AppearanceObject();

        /// <summary>
        /// The painter never reads this. Headers are always filled with the system control colour
        /// and drawn in the system control text colour. DevExpress styles the header panel from
        /// this appearance.
        /// </summary>
        public AppearanceObject RowHeaderPanel { get; private set; } = new AppearanceObject();
    }

    public enum HitInfoTypeEnum { None, Empty, HeaderCell, ValueCell, ExpandButton, RecordImage, OutLeftSide, OutRightSide, OutTopSide, OutBottomSide }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedRecord, ShowForFocusedCell, ShowOnlyInEditor }

    public class VGridOptionsBehavior
    {
        /// <summary>
        /// The stub never reads this. When an IBindingList reports an added item, OnListChanged
        /// only keeps the old focused index in range. DevExpress moves focus to the new record when
        /// this is true.
        /// </summary>
        public bool AutoFocusNewRecord { get; set; }

        /// <summary>
        /// None of the three Resize options is read. The stub has no mouse resizing of the header
        /// panel, row headers or record cells at all. DevExpress lets the user drag those edges
        /// while the matching option is true.
        /// </summary>
        public bool ResizeHeaderPanel { get; set; } = true;

        public bool ResizeRowHeaders { get; set; } = true;

        public bool ResizeRowValues { get; set; } = true;
    }

    public class VGridOptionsView
    {
        public int FixedLineWidth { get; set; } = 2;

        public bool ShowButtons { get; set; } = true;

        /// <summary>
        /// The stub never reads this. Its painter draws the focus rectangle on the focused cell
        /// whenever the grid has input focus, even when this is false. DevExpress leaves that frame
        /// out when it is false.
        /// </summary>
        public bool ShowFocusedFrame { get; set; } = true;

        /// <summary>
        /// Ignored here: every header and value cell gets its full border rectangle whatever this
        /// says. DevExpress stops drawing the horizontal grid lines when it is false.
        /// </summary>
        public bool ShowHorzLines { get; set; } = true;

        public bool ShowRootCategories { get; set; } = true;

        public bool ShowRows { get; set; } = true;
    }

    public partial class VGridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private object selectedObject;
        private int focusedRecord;
        private BaseRow focusedRow;
        private int leftVisibleRecord;
        private BaseEdit activeEditor;
        private VGridPainter painter;
        private int updateCount;
        private ToolTipController toolTipController;

        public event IndexChangedEventHandler FocusedRecordChanged;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>Asks for (and hands over) the values of rows with an UnboundType.</summary>
        public event CustomDataEventHandler CustomUnboundData;

        /// <summary>Lets the owner change a value cell's appearance before it is painted.</summary>
        public event GetCustomRowCellStyleEventHandler RecordCellStyle;

        /// <summary>Lets the owner give one cell another editor than its row's RowEdit.</summary>
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;

        /// <summary>Lets the owner change a value cell's text or appearance as it is painted.</summary>
        public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;

        public event EventHandler ShownEditor;

        /// <summary>Key presses in the active cell editor.</summary>
        public event KeyEventHandler EditorKeyDown;

        public VGridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Rows = new VGridRows(this);
            Appearance = new VGridAppearanceCollection();
            RowHeaderWidth = 100;
            RecordWidth = 100;
            RowHeight = 20;
            BackColor = SystemColors.Window;
        }

        public VGridRows Rows { get; private set; }

        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();

        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();

        /// <summary>The editors the rows' RowEdit and CustomRecordCellEdit hand out.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>
        /// Stored only: OnPaint paints the same way whether or not the control is enabled.
        /// DevExpress draws a disabled grid greyed out when this is true.
        /// </summary>
        public bool UseDisabledStatePainter { get; set; }

        /// <summary>The controller whose GetActiveObjectInfo gives this grid's tooltips.</summary>
        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                if (toolTipController != null)
                    toolTipController.RemoveClientControl(this);
                toolTipController = value;
                if (value != null)
                    value.AddClientControl(this);
            }
        }

        /// <summary>Stops repainting until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                Invalidate();
        }

        /// <summary>Like BeginUpdate, while the data source changes; EndDataUpdate re-reads the records.</summary>
        public void BeginDataUpdate()
        {
            CloseEditor();
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            focusedRecord = RecordCount > 0 ? Math.Max(0, Math.Min(focusedRecord, RecordCount - 1)) : 0;
            EndUpdate();
        }

        public VGridAppearanceCollection Appearance { get; private set; }

        public int RowHeaderWidth { get; set; }

        public int RecordWidth { get; set; }

        public int RowHeight { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList)
                    ((IBindingList)dataSource).ListChanged -= OnListChanged;
                dataSource = value; selectedObject = null;
                if (value is IBindingList)
                    ((IBindingList)value).ListChanged += OnListChanged;
                OnDataChanged();
            }
        }

        public object SelectedObject
        {
            get { return selectedObject; }
            set { DataSource = null; selectedObject = value; OnDataChanged(); }
        }

        private IList Records
        {
            get
            {
                if (selectedObject != null)
                    return new[] { selectedObject };
                var listSource = dataSource as IListSource;
                return listSource != null ? listSource.GetList() : dataSource as IList;
            }
        }

        public int RecordCount { get { IList records = Records; return records != null ? records.Count : 0; } }

        public int FocusedRecord
        {
            get { return focusedRecord; }
            set
            {
                if (value == focusedRecord)
                    return;
                CloseEditor();
                int old = focusedRecord;
                focusedRecord = value;
                RaiseFocusedRecordChanged(new IndexChangedEventArgs(value, old));
                Invalidate();
            }
        }

        public BaseRow FocusedRow
        {
            get { return focusedRow; }
            set
            {
                CloseEditor();
                BaseRow old = focusedRow;
                focusedRow = value;
                if (old != value && FocusedRowChanged != null)
                    FocusedRowChanged(this, new FocusedRowChangedEventArgs(value, old));
                Invalidate();
            }
        }

        public int LeftVisibleRecord
        {
            get { return leftVisibleRecord; }
            set { leftVisibleRecord = Math.Max(0, Math.Min(value, Math.Max(0, RecordCount - 1))); Invalidate(); }
        }

        public BaseEdit ActiveEditor { get { return activeEditor; } }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { Invalidate(); }

        /// <summary>The records changed: a changed one is repainted; else the editor goes and the focus stays in range.</summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                HideEditor();
                focusedRecord = RecordCount > 0 ? Math.Min(focusedRecord, RecordCount - 1) : 0;
            }
            Invalidate();
        }

        private void OnDataChanged()
        {
            CloseEditor();
            focusedRecord = RecordCount > 0 ? Math.Min(focusedRecord, RecordCount - 1) : 0;
            leftVisibleRecord = 0;
            Invalidate();
        }

        public object GetRecordObject(int recordIndex)
        {
            IList records = Records;
            return records != null && recordIndex >= 0 && recordIndex < records.Count ? records[recordIndex] : null;
        }

        private static PropertyDescriptor FindProperty(object record, BaseRow row)
        {
            if (record == null || row == null || string.IsNullOrEmpty(row.Properties.FieldName))
                return null;
            return TypeDescriptor.GetProperties(record).Find(row.Properties.FieldName, false);
        }

        public object GetCellValue(BaseRow row, int recordIndex)
        {
            if (row != null && row.Properties.UnboundType != UnboundColumnType.Bound)
            {
                var e = new CustomDataEventArgs(row, recordIndex, true, null);
                if (CustomUnboundData != null)
                    CustomUnboundData(this, e);
                return e.Value;
            }
            object record = GetRecordObject(recordIndex);
            PropertyDescriptor pd = FindProperty(record, row);
            return pd != null ? pd.GetValue(record) : null;
        }

        /// <summary>The text a cell shows: its value through the row's format, else its editor's display text.</summary>
        public string GetCellDisplayText(BaseRow row, int recordIndex)
        {
            object value = GetCellValue(row, recordIndex);
            if (row.Properties.Format.FormatType != FormatType.None)
                return row.Properties.Format.GetDisplayText(value);
            return GetRowCellEdit(row, recordIndex).GetDisplayText(value);
        }

        /// <summary>Sizes the row header column to its widest caption.</summary>
        public void BestFit()
        {
            int width = 30;
            foreach (BaseRow row in VisibleRows)
                width = Math.Max(width, TextRenderer.MeasureText(row.Properties.Caption ?? row.Name ?? string.Empty, Font).Width + 12);
            RowHeaderWidth = width;
            Invalidate();
        }

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            if (row != null && row.Properties.UnboundType != UnboundColumnType.Bound)
            {
                if (CustomUnboundData != null)
                    CustomUnboundData(this, new CustomDataEventArgs(row, recordIndex, false, value));
                InvalidateRow(row);
                return;
            }
            object record = GetRecordObject(recordIndex);
            PropertyDescriptor pd = FindProperty(record, row);
            if (pd != null && !pd.IsReadOnly)
            {
                pd.SetValue(record, RepositoryItem.ConvertToType(value, pd.PropertyType));
                InvalidateRow(row);
            }
        }

        /// <summary>The editor of a cell: its row's RowEdit unless CustomRecordCellEdit gives another.</summary>
        internal RepositoryItem GetRowCellEdit(BaseRow row, int recordIndex)
        {
            var e = new GetCustomRowCellEditEventArgs(row, recordIndex, row.Properties.RowEdit ?? new RepositoryItemTextEdit());
            if (CustomRecordCellEdit != null)
                CustomRecordCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal void RaiseRecordCellStyle(GetCustomRowCellStyleEventArgs e)
        {
            if (RecordCellStyle != null)
                RecordCellStyle(this, e);
        }

        protected virtual void RaiseFocusedRecordChanged(IndexChangedEventArgs e)
        {
            if (FocusedRecordChanged != null)
                FocusedRecordChanged(this, e);
        }

        #region Layout and hit test

        /// <summary>The rows shown, top to bottom, children of expanded rows included.</summary>
        public List<BaseRow> VisibleRows
        {
            get { return AllRows(Rows).Where(r => r.Visible).ToList(); }
        }

        internal int GetRowHeight(BaseRow row)
        {
            return row.Height > 0 ? row.Height : RowHeight;
        }

        private static IEnumerable<BaseRow> AllRows(VGridRows rows)
        {
            foreach (BaseRow row in rows)
            {
                yield return row;
                if (row.Expanded)
                    foreach (BaseRow child in AllRows(row.ChildRows))
                        yield return child;
            }
        }

        private Rectangle GetRowBounds(BaseRow row)
        {
            // Heights are summed from the first visible row with no scroll offset. Rows below the
            // client area are therefore never drawn on screen or reachable by a click. DevExpress
            // scrolls rows vertically and measures from its top visible row.
            int y = VisibleRows.TakeWhile(r => r != row).Sum(r => GetRowHeight(r));
            return new Rectangle(0, y, ClientSize.Width, GetRowHeight(row));
        }

        private Rectangle GetCellBounds(BaseRow row, int recordIndex)
        {
            Rectangle r = GetRowBounds(row);
            return new Rectangle(RowHeaderWidth + (recordIndex - leftVisibleRecord) * RecordWidth, r.Y, RecordWidth, r.Height);
        }

        public VGridHitInfo CalcHitInfo(Point point)
        {
            var hit = new VGridHitInfo { RecordIndex = -1, HitInfoType = HitInfoTypeEnum.None };
            if (point.X < 0 || point.X >= ClientSize.Width || point.Y < 0 || point.Y >= ClientSize.Height)
            {
                hit.HitInfoType = point.X < 0 ? HitInfoTypeEnum.OutLeftSide : point.X >= ClientSize.Width ? HitInfoTypeEnum.OutRightSide
                    : point.Y < 0 ? HitInfoTypeEnum.OutTopSide : HitInfoTypeEnum.OutBottomSide;
                return hit;
            }
            BaseRow row = null;
            int top = 0;
            foreach (BaseRow visible in VisibleRows)
            {
                top += GetRowHeight(visible);
                if (point.Y < top)
                {
                    row = visible;
                    break;
                }
            }
            hit.Row = row;
            if (row == null)
            {
                hit.HitInfoType = HitInfoTypeEnum.Empty;
                return hit;
            }
            if (point.X < RowHeaderWidth)
            {
                // Anywhere in a category row's header counts as ExpandButton here, so any click
                // there toggles Expanded in OnMouseDown. DevExpress reports ExpandButton only over
                // the button glyph and HeaderCell for the rest of the header.
                hit.HitInfoType = row is CategoryRow ? HitInfoTypeEnum.ExpandButton : HitInfoTypeEnum.HeaderCell;
                return hit;
            }
            int record = leftVisibleRecord + (point.X - RowHeaderWidth) / RecordWidth;
            hit.RecordIndex = record;
            hit.HitInfoType = record < RecordCount ? HitInfoTypeEnum.ValueCell : HitInfoTypeEnum.Empty;
            return hit;
        }

        public void MakeRecordVisible(int recordIndex)
        {
            if (recordIndex < 0 || recordIndex >= RecordCount)
                return;
            int visibleCount = Math.Max(1, (ClientSize.Width - RowHeaderWidth) / RecordWidth);
            if (recordIndex < leftVisibleRecord)
                LeftVisibleRecord = recordIndex;
            else if (recordIndex >= leftVisibleRecord + visibleCount)
                LeftVisibleRecord = recordIndex - visibleCount + 1;
        }

        public void InvalidateRecord(int recordIndex)
        {
            Invalidate(new Rectangle(RowHeaderWidth + (recordIndex - leftVisibleRecord) * RecordWidth, 0, RecordWidth, ClientSize.Height));
        }

        public void InvalidateRow(BaseRow row)
        {
            Invalidate(GetRowBounds(row));
        }

        #endregion

        #region Editing

        public void ShowEditor()
        {
            if (activeEditor != null || focusedRow == null || focusedRow is CategoryRow || focusedRow.Properties.ReadOnly || !focusedRow.Enabled)
                return;
            object record = GetRecordObject(focusedRecord);
            PropertyDescriptor pd = FindProperty(record, focusedRow);
            bool unbound = focusedRow.Properties.UnboundType != UnboundColumnType.Bound;
            if (!unbound && (pd == null ? !string.IsNullOrEmpty(focusedRow.Properties.FieldName) : pd.IsReadOnly))
                return;
            RepositoryItem item = GetRowCellEdit(focusedRow, focusedRecord);
            BaseEdit editor = item.CreateEditor();
            editor.LoadValue(GetCellValue(focusedRow, focusedRecord));
            editor.IsModified = false;
            editor.Bounds = GetCellBounds(focusedRow, focusedRecord);
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += (s, e) => CloseEditor();
            activeEditor = editor;
            Controls.Add(editor);
            editor.Focus();
            if (ShownEditor != null)
                ShownEditor(this, EventArgs.Empty);
        }

        /// <summary>Writes the active editor's value into the focused cell; false when it is invalid.</summary>
        public virtual bool PostEditor()
        {
            BaseEdit editor = activeEditor;
            if (editor == null || !editor.IsModified)
                return true;
            if (!editor.DoValidate())
                return false;
            editor.IsModified = false;
            SetCellValue(focusedRow, focusedRecord, editor.EditValue);
            return true;
        }

        public void CloseEditor()
        {
            if (activeEditor == null)
                return;
            PostEditor();
            HideEditor();
        }

        public void HideEditor()
        {
            BaseEdit editor = activeEditor;
            if (editor == null)
                return;
            activeEditor = null;
            Controls.Remove(editor);
            editor.Dispose();
            Invalidate();
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (EditorKeyDown != null)
                EditorKeyDown(this, e);
            if (e.Handled)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
                Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
                Focus();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            VGridHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Row == null)
                return;
            if (hit.HitInfoType == HitInfoTypeEnum.ExpandButton)
            {
                hit.Row.Expanded = !hit.Row.Expanded;
                Invalidate();
                return;
            }
            bool sameCell = hit.Row == focusedRow && hit.RecordIndex == focusedRecord;
            FocusedRow = hit.Row;
            if (hit.HitInfoType == HitInfoTypeEnum.ValueCell)
            {
                FocusedRecord = hit.RecordIndex;
                if (sameCell && e.Button == MouseButtons.Left)
                    ShowEditor();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2)
                ShowEditor();
        }

        #endregion

        #region Painting

        protected virtual VGridPainter CreatePainterCore(PaintEventHelper eventHelper)
        {
            return new VGridPainter(eventHelper);
        }

        internal void RaiseCustomDrawRowValueCell(CustomDrawRowValueCellEventArgs e)
        {
            if (CustomDrawRowValueCell != null)
                CustomDrawRowValueCell(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (updateCount > 0)
                return;
            if (painter == null)
                painter = CreatePainterCore(new PaintEventHelper(this));
            using (var cache = new GraphicsCache(e))
                painter.Paint(cache, new BaseViewInfo(this));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                HideEditor();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public RowProperties()
        {
            Format = new FormatInfo();
        }

        public string Caption { get; set; }

        /// <summary>How the row's values are turned into text.</summary>
        public FormatInfo Format { get; private set; }

        public string FieldName { get; set; }

        public RepositoryItem RowEdit { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>Other than Bound: the values come from the grid's CustomUnboundData event.</summary>
        public UnboundColumnType UnboundType { get; set; }
    }

    public class BaseRow : Component
    {
        public BaseRow()
        {
            Properties = new RowProperties();
            // The child collection is built with no grid. Rows added to it get Grid set to null,
            // so their VisibleIndex stays -1 even when shown, and adding or removing them does not
            // repaint. In DevExpress, nested rows belong to the same grid as their parent.
            ChildRows = new VGridRows(null);
            Appearance = new AppearanceObject();
            Visible = true;
            Expanded = true;
        }

        /// <summary>
        /// The painter never reads a row's Appearance: captions and cells of every row use the same
        /// colours and font. DevExpress applies a row's own appearance to that row.
        /// </summary>
        public AppearanceObject Appearance { get; private set; }

        internal VGridRows Owner { get; set; }

        /// <summary>The row's place among its neighbours; setting it moves the row there.</summary>
        public int Index
        {
            get { return Owner != null ? Owner.IndexOf(this) : -1; }
            set { if (Owner != null) Owner.Move(this, value); }
        }

        public string Name { get; set; }

        public RowProperties Properties { get; private set; }

        public VGridRows ChildRows { get; private set; }

        public bool Visible { get; set; }

        public bool Expanded { get; set; }

        public VGridControl Grid { get; internal set; }

        public object Tag { get; set; }

        /// <summary>The row's height; 0 or less takes the grid's RowHeight.</summary>
        public int Height { get; set; }

        /// <summary>A disabled row's cells can't be edited.</summary>
        public bool Enabled { get; set; } = true;

        public VGridOptionsRow OptionsRow { get; } = new VGridOptionsRow();

        /// <summary>The row's place among the grid's visible rows; -1 when it isn't shown.</summary>
        public int VisibleIndex
        {
            get { return Grid != null ? Grid.VisibleRows.IndexOf(this) : -1; }
        }
    }

    public class VGridOptionsRow
    {
        /// <summary>
        /// None of these flags is read. The stub has no row dragging, no customization form and no
        /// row sizing, all of which DevExpress offers and allows or blocks by these options.
        /// </summary>
        public bool AllowMove { get; set; } = true;

        public bool AllowMoveToCustomizationForm { get; set; } = true;

        public bool AllowSize { get; set; } = true;
    }

    public class EditorRow : BaseRow
    {
    }

    public class CategoryRow : BaseRow
    {
    }

    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private readonly VGridControl grid;

        internal VGridRows(VGridControl grid)
        {
            this.grid = grid;
        }

        public int Count { get { return rows.Count; } }

        public BaseRow this[int index] { get { return rows[index]; } }

        public BaseRow this[string name] { get { return rows.FirstOrDefault(r => r.Name == name); } }

        public void Add(BaseRow row)
        {
            row.Grid = grid;
            row.Owner = this;
            rows.Add(row);
            if (grid != null)
                grid.Invalidate();
        }

        public void Insert(BaseRow row, int index)
        {
            Add(row);
            Move(row, index);
        }

        public void Remove(BaseRow row)
        {
            rows.Remove(row);
            row.Owner = null;
            if (grid != null)
                grid.Invalidate();
        }

        public int IndexOf(BaseRow row)
        {
            return rows.IndexOf(row);
        }

        internal void Move(BaseRow row, int index)
        {
            if (rows.Remove(row))
                rows.Insert(Math.Max(0, Math.Min(index, rows.Count)), row);
            if (grid != null)
                grid.Invalidate();
        }

        public void AddRange(BaseRow[] newRows)
        {
            foreach (BaseRow row in newRows)
                Add(row);
        }

        public void Clear()
        {
            rows.Clear();
            if (grid != null)
                grid.Invalidate();
        }

        public IEnumerator<BaseRow> GetEnumerator() { return rows.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }
}

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BaseViewInfo
    {
        internal BaseViewInfo(VGridControl grid)
        {
            Grid = grid;
            PaintAppearance = grid.Appearance;
        }

        public VGridControl Grid { get; private set; }

        public VGridAppearanceCollection PaintAppearance { get; private set; }
    }

    /// <summary>The object a value cell's tooltip is for.</summary>
    public class VGridCellToolTipInfo
    {
        public VGridCellToolTipInfo(int recordIndex, BaseRow row, object cellInfo)
        {
            RecordIndex = recordIndex;
            Row = row;
            CellInfo = cellInfo;
        }

        public int RecordIndex { get; private set; }

        public BaseRow Row { get; private set; }

        public object CellInfo { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as VGridCellToolTipInfo;
            return other != null && other.RecordIndex == RecordIndex && other.Row == Row;
        }

        public override int GetHashCode()
        {
            return RecordIndex ^ (Row != null ? Row.GetHashCode() : 0);
        }
    }

    /// <summary>What is known about the value cell being painted.</summary>
    public class RowValueInfo
    {
        public Rectangle Bounds { get; internal set; }

        public BaseEditViewInfo EditorViewInfo { get; internal set; }

        public bool DrawFocusFrame { get; internal set; }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void IndexChangedEventHandler(object sender, IndexChangedEventArgs e);

    public class IndexChangedEventArgs : EventArgs
    {
        public IndexChangedEventArgs(int newIndex, int oldIndex)
        {
            NewIndex = newIndex;
            OldIndex = oldIndex;
        }

        public int NewIndex { get; private set; }

        public int OldIndex { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow)
        {
            Row = row;
            OldRow = oldRow;
        }

        public BaseRow Row { get; private set; }

        public BaseRow OldRow { get; private set; }
    }

    public delegate void CustomDataEventHandler(object sender, CustomDataEventArgs e);

    /// <summary>An unbound cell's value: the handler sets Value when IsGetData, stores it when IsSetData.</summary>
    public class CustomDataEventArgs : EventArgs
    {
        public CustomDataEventArgs(BaseRow row, int listSourceRowIndex, bool isGetData, object value)
        {
            Row = row;
            ListSourceRowIndex = listSourceRowIndex;
            IsGetData = isGetData;
            Value = value;
        }

        public BaseRow Row { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData { get { return !IsGetData; } }

        public object Value { get; set; }
    }

    public delegate void GetCustomRowCellStyleEventHandler(object sender, GetCustomRowCellStyleEventArgs e);

    public class GetCustomRowCellStyleEventArgs : EventArgs
    {
        public GetCustomRowCellStyleEventArgs(BaseRow row, int recordIndex, AppearanceObject appearance)
        {
            Row = row;
            RecordIndex = recordIndex;
            Appearance = appearance;
        }

        public BaseRow Row { get; private set; }

        public int RecordIndex { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);

    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, int recordIndex, RepositoryItem repositoryItem)
        {
            Row = row;
            RecordIndex = recordIndex;
            RepositoryItem = repositoryItem;
        }

        public BaseRow Row { get; private set; }

        public int RecordIndex { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);

    public class CustomDrawRowValueCellEventArgs : EventArgs
    {
        public CustomDrawRowValueCellEventArgs(BaseRow row, int recordIndex, Rectangle bounds, AppearanceObject appearance, string cellText)
        {
            Row = row;
            RecordIndex = recordIndex;
            Bounds = bounds;
            Appearance = appearance;
            CellText = cellText;
        }

        public BaseRow Row { get; private set; }

        public int RecordIndex { get; private set; }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public string CellText { get; set; }
    }
}

namespace DevExpress.XtraVerticalGrid.Drawing
{
    /// <summary>The graphics a VGridPainter draws with.</summary>
    public class VGridDrawInfo
    {
        internal VGridDrawInfo(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; private set; }
    }
}

namespace DevExpress.XtraVerticalGrid.Painters
{
    using DevExpress.XtraVerticalGrid.Drawing;

    public class PaintEventHelper
    {
        internal PaintEventHelper(VGridControl grid)
        {
            Grid = grid;
        }

        internal VGridControl Grid { get; private set; }

        public RowValueInfo DrawnCell { get; internal set; }
    }

    /// <summary>Paints the row headers and, through DrawRowValueCellCore, each value cell.</summary>
    public class VGridPainter
    {
        public VGridPainter(PaintEventHelper eventHelper)
        {
            EventHelper = eventHelper;
        }

        public PaintEventHelper EventHelper { get; private set; }

        public VGridDrawInfo DrawInfo { get; private set; }

        protected Graphics Graphics { get { return DrawInfo.Cache.Graphics; } }

        internal void Paint(GraphicsCache cache, BaseViewInfo vi)
        {
            DrawInfo = new VGridDrawInfo(cache);
            VGridControl grid = vi.Grid;
            Graphics g = cache.Graphics;
            // An empty colour sets none (Clear would paint it black).
            g.Clear(grid.Appearance.Empty.Options.UseBackColor && !grid.Appearance.Empty.BackColor.IsEmpty ? grid.Appearance.Empty.BackColor : grid.BackColor);
            int y = 0;
            foreach (BaseRow row in grid.VisibleRows)
            {
                int height = grid.GetRowHeight(row);
                var header = new Rectangle(0, y, grid.RowHeaderWidth, height);
                g.FillRectangle(SystemBrushes.Control, header);
                g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height - 1);
                Font font = row is CategoryRow ? new Font(grid.Font, FontStyle.Bold) : grid.Font;
                TextRenderer.DrawText(g, row.Properties.Caption ?? row.Name, font, Rectangle.Inflate(header, -3, 0), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (!(row is CategoryRow))
                {
                    for (int record = grid.LeftVisibleRecord; record < grid.RecordCount; record++)
                    {
                        var bounds = new Rectangle(grid.RowHeaderWidth + (record - grid.LeftVisibleRecord) * grid.RecordWidth, y, grid.RecordWidth, height);
                        if (bounds.X > grid.ClientSize.Width)
                            break;
                        RepositoryItem item = grid.GetRowCellEdit(row, record);
                        object value = grid.GetCellValue(row, record);
                        BaseEditViewInfo bvi = item.CreateViewInfo();
                        bvi.EditValue = value;
                        bvi.Bounds = Rectangle.Inflate(bounds, -1, -1);
                        bvi.CalcViewInfo(g);
                        var appearance = new AppearanceObject();
                        appearance.Assign(bvi.PaintAppearance);
                        grid.RaiseRecordCellStyle(new Events.GetCustomRowCellStyleEventArgs(row, record, appearance));
                        var args = new Events.CustomDrawRowValueCellEventArgs(row, record, bounds, appearance, grid.GetCellDisplayText(row, record));
                        grid.RaiseCustomDrawRowValueCell(args);
                        EventHelper.DrawnCell = new RowValueInfo
                        {
                            Bounds = bounds,
                            EditorViewInfo = bvi,
                            DrawFocusFrame = grid.Focused && row == grid.FocusedRow && record == grid.FocusedRecord
                        };
                        DrawRowValueCellCore(args, item.CreatePainter(), bvi, vi);
                        g.DrawRectangle(SystemPens.ControlLight, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    }
                }
                y += height;
            }
        }

        protected virtual void DrawRowValueCellCore(Events.CustomDrawRowValueCellEventArgs e, BaseEditPainter pb, BaseEditViewInfo bvi, BaseViewInfo vi)
        {
            bvi.PaintAppearance = e.Appearance;
            bvi.SetDisplayText(e.CellText);
            if (vi.Grid.FocusedRecord == e.RecordIndex)
                bvi.PaintAppearance.BackColor = vi.PaintAppearance.FocusedRecord.BackColor;
            pb.Draw(new ControlGraphicsInfoArgs(bvi, DrawInfo.Cache, EventHelper.DrawnCell.EditorViewInfo.Bounds));
            if (EventHelper.DrawnCell.DrawFocusFrame)
                ControlPaint.DrawFocusRectangle(Graphics, EventHelper.DrawnCell.Bounds);
        }
    }
}
