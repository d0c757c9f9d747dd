// Stand-in for the DevExpress WinForms grid: the event arguments and delegates the grid views raise
// (DevExpress.XtraGrid.Views.Base, .Views.Grid, .Dragging), and the enums of their options.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public enum ScrollVisibility { Never, Always, Auto }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn;
            FocusedColumn = focusedColumn;
        }

        public GridColumn PrevFocusedColumn { get; private set; }

        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound column in a row.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetAction)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetAction;
        }

        public GridColumn Column { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public object Row { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData { get { return !IsGetData; } }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, int listSourceRowIndex, GridColumn column, object value, string displayText)
        {
            RowHandle = rowHandle;
            ListSourceRowIndex = listSourceRowIndex;
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public int RowHandle { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, object row1, object row2, int listSourceRow1, int listSourceRow2, Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            RowObject1 = row1;
            RowObject2 = row2;
            ListDataSourceRowIndex1 = listSourceRow1;
            ListDataSourceRowIndex2 = listSourceRow2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public object Value1 { get; private set; }

        public object Value2 { get; private set; }

        public object RowObject1 { get; private set; }

        public object RowObject2 { get; private set; }

        public int ListDataSourceRowIndex1 { get; private set; }

        public int ListDataSourceRowIndex2 { get; private set; }

        public Data.ColumnSortOrder SortOrder { get; private set; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public string DisplayText { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    /// <summary>Lets the code show or hide a data source row (Visible) when Handled is set.</summary>
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible)
        {
            ListSourceRow = listSourceRow;
            Visible = visible;
        }

        public int ListSourceRow { get; private set; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public PositionInfo DropInfo { get; private set; }
    }

    public class ViewFilter
    {
        private readonly ColumnView view;

        internal ViewFilter(ColumnView view)
        {
            this.view = view;
        }

        /// <summary>The parsed ActiveFilterString; null when there is none.</summary>
        public object Criteria { get { return view.FilterCriteria; } }

        /// <summary>
        /// The real ViewFilter counts one entry per filtered column; this stub gives 1 whenever
        /// FilterCriteria is not null and 0 otherwise, so filters on several columns still count as
        /// one.
        /// </summary>
        public int Count { get { return view.FilterCriteria == null ? 0 : 1; } }

        public void Clear()
        {
            view.ActiveFilterString = string.Empty;
        }
    }
}

namespace DevExpress.XtraGrid.Dragging
{
    /// <summary>Where a dragged object would land; a handler sets Valid to refuse it.</summary>
    public class PositionInfo
    {
        public PositionInfo(int index)
        {
            Index = index;
            Valid = true;
        }

        public int Index { get; private set; }

        public bool Valid { get; set; }
    }

    public class ColumnPositionInfo : PositionInfo
    {
        public ColumnPositionInfo(int index, bool inGroupPanel) : base(index)
        {
            InGroupPanel = inGroupPanel;
        }

        public bool InGroupPanel { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        /// <summary>
        /// Only ten of the grid's localizable menu strings are declared here, while the real
        /// GridStringId holds many more ids.
        /// </summary>
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup,
        MenuColumnGroupBox, MenuColumnRemoveColumn, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnBestFitAllColumns
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What a column header is drawn from: its column, caption and inner elements (sort glyph).</summary>
    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    /// <summary>The sort glyph of a column header.</summary>
    public class GridSortShapeInfoArgs : SortedShapeObjectInfoArgs
    {
        public Data.ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>Paints the sort glyph of a header.</summary>
    public class SortedShapeObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as GridSortShapeInfoArgs;
            // Where DevExpress draws the sort glyph through the current skin, this stub draws
            // nothing unless the args are GridSortShapeInfoArgs with a Graphics and a sort order
            // other than None. It then fills a fixed triangle, 8 pixels wide and centred in
            // Bounds, with the ControlDark system brush: apex up for Ascending, down otherwise.
            if (info == null || e.Graphics == null || info.SortOrder == Data.ColumnSortOrder.None)
                return;
            Rectangle r = e.Bounds;
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            Point[] shape = info.SortOrder == Data.ColumnSortOrder.Ascending
                ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
                : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
            e.Graphics.FillPolygon(SystemBrushes.ControlDark, shape);
        }
    }

    /// <summary>Paints a column header with its inner elements; CalcObjectBounds lays the elements out.</summary>
    public class GridColumnHeaderPainter : HeaderObjectPainter
    {
        public virtual void CalcObjectBounds(ObjectInfoArgs e)
        {
            var header = e as HeaderObjectInfoArgs;
            if (header == null)
                return;
            // Unlike the real painter, which sizes inner elements through their own painters, this
            // stub gives every visible element a fixed 12-pixel slot at the caption's right edge,
            // at full header height. It also takes 14 pixels (the slot plus a gap) off the caption
            // for each element. For a header at X 0 with width 100, the caption starts at X 3 with
            // width 94. A first element gets X 85 to 97 and the caption shrinks to 80, so a second
            // element would get X 71.
            Rectangle caption = Rectangle.Inflate(e.Bounds, -3, 0);
            foreach (DrawElementInfo element in header.InnerElements)
            {
                if (!element.Visible)
                    continue;
                element.ElementInfo.Bounds = new Rectangle(caption.Right - 12, e.Bounds.Y, 12, e.Bounds.Height);
                caption.Width -= 14;
            }
            header.CaptionRect = caption;
        }

        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            var header = e as HeaderObjectInfoArgs;
            if (header == null)
                return;
            foreach (DrawElementInfo element in header.InnerElements)
            {
                if (!element.Visible)
                    continue;
                element.ElementInfo.Cache = e.Cache;
                element.ElementPainter.DrawObject(element.ElementInfo);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public enum GridMenuType { User, Summary, Column, Group, Row }

    public enum NewItemRowPosition { None, Top, Bottom }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Lets the code choose the editor of one cell.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
            CellValue = cellValue;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }

        public object CellValue { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>When set, the row's appearance wins over the focused and selected row colours.</summary>
        public bool HighPriority { get; set; }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumnHeaderPainter painter, GridColumnInfoArgs info)
        {
            Cache = cache;
            Painter = painter;
            Info = info;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public GridColumnHeaderPainter Painter { get; private set; }

        public GridColumnInfoArgs Info { get; private set; }

        public GridColumn Column { get { return Info.Column; } }

        public Rectangle Bounds { get { return Info.Bounds; } }

        public bool Handled { get; set; }
    }

    public class IndicatorObjectInfoArgs : StyleObjectInfoArgs
    {
        public IndicatorObjectInfoArgs(int rowHandle, bool isRowIndicator)
        {
            RowHandle = rowHandle;
            IsRowIndicator = isRowIndicator;
            DisplayText = string.Empty;
        }

        public int RowHandle { get; private set; }

        public bool IsRowIndicator { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, IndicatorObjectInfoArgs info)
        {
            Cache = cache;
            RowHandle = rowHandle;
            Info = info;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public int RowHandle { get; private set; }

        public IndicatorObjectInfoArgs Info { get; private set; }

        public Rectangle Bounds { get { return Info.Bounds; } }

        public bool Handled { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }

        public DXPopupMenu Menu { get; set; }

        public GridHitInfo HitInfo { get; private set; }

        public bool Allow { get; set; }
    }
}
