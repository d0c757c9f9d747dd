// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid.Views.Grid): the grid view (rows under column
// headers, with the row indicator, group rows and footer), its hit info and view info, the handler and row
// navigators that turn the mouse and keys into focus, selection, sorting and editing, and its column menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridColumnHeaderPainter headerPainter = new GridColumnHeaderPainter();
        private int indicatorWidth = -1;
        private int rowHeight = -1;

        public GridView()
        {
            OptionsFilter = new GridOptionsFilter();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsNavigation = new GridOptionsNavigation();
            OptionsMenu = new GridOptionsMenu();
            OptionsDetail = new GridOptionsDetail();
            OptionsPrint = new GridOptionsPrint();
            GroupSummary = new GridGroupSummaryItemCollection();
            FocusRectStyle = DrawFocusRectStyle.CellFocus;
            BestFitMaxRowCount = -1;
            GroupFormat = "{0}: [#image]{1} {2}";
            PreviewFieldName = string.Empty;
            HorzScrollVisibility = ScrollVisibility.Auto;
            VertScrollVisibility = ScrollVisibility.Auto;
        }

        public GridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        #region events

        public event RowCellStyleEventHandler RowCellStyle;

        public event RowStyleEventHandler RowStyle;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        public event InitNewRowEventHandler InitNewRow;

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event CustomSummaryEventHandler CustomSummaryCalculate;

        public event CustomSummaryExistEventHandler CustomSummaryExists;

        #endregion

        protected override string ViewName { get { return "GridView"; } }

        public GridOptionsView OptionsView { get { return optionsView; } }

        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }

        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }

        public override ColumnViewOptionsBehavior OptionsBehaviorCore { get { return optionsBehavior; } }

        public override ColumnViewOptionsSelection OptionsSelectionCore { get { return optionsSelection; } }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsNavigation OptionsNavigation { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridOptionsDetail OptionsDetail { get; private set; }

        public new GridOptionsFilter OptionsFilter { get { return (GridOptionsFilter)base.OptionsFilter; } private set { base.OptionsFilter = value; } }

        public GridOptionsPrint OptionsPrint { get; private set; }

        public GridGroupSummaryItemCollection GroupSummary { get; private set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>How many rows BestFitColumns measures (-1: all).</summary>
        public int BestFitMaxRowCount { get; set; }

        public string GroupFormat { get; set; }

        public string PreviewFieldName { get; set; }

        public int GroupRowHeight { get; set; }

        public int RowSeparatorHeight { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        public int DefaultRelationIndex { get; set; }

        public Rectangle CustomizationFormBounds { get; set; }

        public ScrollVisibility HorzScrollVisibility { get; set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        /// <summary>The width of the row indicator (-1: the default).</summary>
        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set { indicatorWidth = value; LayoutChanged(); }
        }

        /// <summary>The height of a row (-1: from the font).</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; LayoutChanged(); }
        }

        protected override BaseViewHandler CreateHandler()
        {
            return new GridHandler(this);
        }

        protected override BaseViewInfo CreateViewInfo()
        {
            return new GridViewInfo(this);
        }

        internal GridViewInfo GridViewInfo { get { return ViewInfo as GridViewInfo ?? new GridViewInfo(this); } }

        internal override int BestFitRowCount { get { return BestFitMaxRowCount < 0 ? int.MaxValue : BestFitMaxRowCount; } }

        internal override bool ColumnAutoWidth { get { return optionsView.ColumnAutoWidth; } }

        internal override bool ShowFooterCore { get { return optionsView.ShowFooter; } }

        internal override bool AllowColumnMoving { get { return OptionsCustomization.AllowColumnMoving; } }

        internal override bool RowAutoHeight { get { return optionsView.RowAutoHeight; } }

        public void BestFitColumns()
        {
            BeginUpdate();
            try
            {
                foreach (GridColumn column in VisibleColumns)
                    if (!column.OptionsColumn.FixedWidth)
                        column.BestFit();
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            FocusedRowHandle = rowHandle;
            FocusedColumn = column;
            SelectRow(rowHandle);
        }

        /// <summary>
        /// Selects every row from the start handle to the end handle and ignores both columns. In
        /// DevExpress, with cell multi-select, only the block of cells between the two columns is
        /// selected.
        /// </summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            SelectRows(startRowHandle, endRowHandle);
        }

        public new GridHitInfo CalcHitInfo(Point pt)
        {
            return GridViewInfo.CalcHitInfo(pt);
        }

        protected override BaseHitInfo CalcHitInfoCore(Point pt)
        {
            return CalcHitInfo(pt);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        #region editors of the cells

        public override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = base.GetRowCellRepositoryItem(rowHandle, column);
            if (CustomRowCellEdit != null && IsDataRow(rowHandle))
            {
                var e = new CustomRowCellEditEventArgs(rowHandle, column, item, GetRowCellValue(rowHandle, column));
                CustomRowCellEdit(this, e);
                item = e.RepositoryItem ?? item;
            }
            return item;
        }

        internal override RepositoryItem GetRowCellEditorItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            if (CustomRowCellEditForEditing != null)
            {
                var e = new CustomRowCellEditEventArgs(rowHandle, column, item, GetRowCellValue(rowHandle, column));
                CustomRowCellEditForEditing(this, e);
                item = e.RepositoryItem ?? item;
            }
            return item;
        }

        protected override void RaiseInitNewRow(int rowHandle)
        {
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
        }

        protected override void RaiseCustomSummaryExists(CustomSummaryExistEventArgs e)
        {
            CustomSummaryExists?.Invoke(this, e);
        }

        protected override void RaiseCustomSummaryCalculate(CustomSummaryEventArgs e)
        {
            CustomSummaryCalculate?.Invoke(this, e);
        }

        public override string GetGroupRowDisplayText(int rowHandle)
        {
            string text = base.GetGroupRowDisplayText(rowHandle);
            if (text.Length == 0 || GroupSummary.Count == 0)
                return text;
            int first = GetDataRowHandleByGroupRowHandle(rowHandle);
            int count = CountGroupRows(rowHandle);
            var parts = new List<string>();
            foreach (GridGroupSummaryItem item in GroupSummary)
            {
                object value = CalcSummary(item, item.ShowInGroupColumnFooter, rowHandle, Enumerable.Range(first, count));
                if (value != null)
                    parts.Add(item.GetDisplayText(value));
            }
            return parts.Count > 0 ? text + " [" + string.Join("; ", parts) + "]" : text;
        }

        private int CountGroupRows(int rowHandle)
        {
            int count = 0;
            for (int i = 0; i < GetChildRowCount(rowHandle); i++)
            {
                int child = GetChildRowHandle(rowHandle, i);
                count += IsGroupRow(child) ? CountGroupRows(child) : 1;
            }
            return count;
        }

        #endregion

        #region display

        internal override void ApplyDisplayOptions(GridDisplay display)
        {
            base.ApplyDisplayOptions(display);
            display.RowHeadersVisible = optionsView.ShowIndicator;
            if (optionsView.ShowIndicator)
                display.RowHeadersWidth = Math.Max(4, indicatorWidth > 0 ? indicatorWidth : 30);
            display.ColumnHeadersVisible = optionsView.ShowColumnHeaders;
            display.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            if (ColumnPanelRowHeight > 0)
                display.ColumnHeadersHeight = ColumnPanelRowHeight;
            // Mono's DataGridView draws no text in a row under 18 pixels, nor under 19 in the first row where no
            // column headers stand above it (that row then has a top border as well).
            using (Graphics g = display.CreateGraphics())
                display.RowTemplate.Height = Math.Max(optionsView.ShowColumnHeaders ? 18 : 19, rowHeight > 0 ? rowHeight : GridViewInfo.CalcRowHeight(g, GridControl.InvalidRowHandle, GridViewInfo.MinRowHeight, 0, false, null));
            bool vertical = optionsView.ShowVerticalLines != DefaultBoolean.False;
            bool horizontal = optionsView.ShowHorizontalLines != DefaultBoolean.False;
            display.CellBorderStyle = vertical && horizontal ? DataGridViewCellBorderStyle.Single
                : vertical ? DataGridViewCellBorderStyle.SingleVertical
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.None;
            // ScrollVisibility.Always is handled like Auto here, because a DataGridView shows a
            // scroll bar only when its content overflows. In DevExpress, Always keeps the bar
            // visible even when nothing overflows.
            bool h = HorzScrollVisibility != ScrollVisibility.Never, v = VertScrollVisibility != ScrollVisibility.Never;
            display.ScrollBars = h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
            if (Appearance.HeaderPanel.Options.UseFont)
                display.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
        }

        internal override void CombineRowAppearance(AppearanceObject appearance, int rowHandle)
        {
            if (optionsView.EnableAppearanceEvenRow || optionsView.EnableAppearanceOddRow)
            {
                int index = GetVisibleIndex(rowHandle);
                if (optionsView.EnableAppearanceEvenRow && index % 2 == 0)
                    appearance.Combine(Appearance.EvenRow);
                if (optionsView.EnableAppearanceOddRow && index % 2 == 1)
                    appearance.Combine(Appearance.OddRow);
            }
            base.CombineRowAppearance(appearance, rowHandle);
        }

        internal override bool ApplyRowStyle(AppearanceObject appearance, int rowHandle)
        {
            if (RowStyle == null)
                return false;
            var rowAppearance = new AppearanceObject();
            var e = new RowStyleEventArgs(rowHandle, rowAppearance);
            RowStyle(this, e);
            OverrideWith(appearance, rowAppearance);
            return e.HighPriority;
        }

        internal override void ApplyRowCellStyle(AppearanceObject appearance, int rowHandle, GridColumn column)
        {
            if (RowCellStyle == null || column == null || !IsDataRow(rowHandle))
                return;
            RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
        }

        internal override string RaiseCustomDrawCell(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string text, out bool handled)
        {
            handled = false;
            if (CustomDrawCell == null)
                return text;
            var e = new RowCellCustomDrawEventArgs(cache, bounds, appearance, rowHandle, column, value, text);
            CustomDrawCell(this, e);
            handled = e.Handled;
            return e.DisplayText ?? string.Empty;
        }

        internal override bool PaintCell(GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            bool painted = base.PaintCell(cache, rowHandle, column, bounds, e);
            if (!painted && IsDataRow(rowHandle))
            {
                e.Paint(bounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Focus);
                painted = true;
            }
            if (painted && rowHandle == FocusedRowHandle && column == FocusedColumn && FocusRectStyle == DrawFocusRectStyle.CellFocus
                && GridControl != null && GridControl.Display.Focused)
                ControlPaint.DrawFocusRectangle(cache.Graphics, Rectangle.Inflate(bounds, -1, -1));
            return painted;
        }

        internal override bool PaintColumnHeader(GraphicsCache cache, GridColumn column, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawColumnHeader == null || column == null)
                return false;
            var info = new GridColumnInfoArgs(column)
            {
                Bounds = bounds,
                Caption = column.OptionsColumn.ShowCaption ? column.GetCaption() : string.Empty,
                Cache = cache
            };
            info.Appearance.Font = e.CellStyle.Font;
            info.Appearance.ForeColor = SystemColors.ControlText;
            ColumnSortOrder order = column.SortOrder;
            if (order != ColumnSortOrder.None)
                info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter(), new GridSortShapeInfoArgs { SortOrder = order }));
            headerPainter.CalcObjectBounds(info);
            var args = new ColumnHeaderCustomDrawEventArgs(cache, headerPainter, info);
            CustomDrawColumnHeader(this, args);
            if (!args.Handled)
                headerPainter.DrawObject(info);
            return true;
        }

        internal override bool PaintRowIndicator(GraphicsCache cache, int rowHandle, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            var info = new IndicatorObjectInfoArgs(rowHandle, true) { Bounds = bounds, Cache = cache };
            var args = new RowIndicatorCustomDrawEventArgs(cache, rowHandle, info);
            CustomDrawRowIndicator?.Invoke(this, args);
            if (args.Handled)
                return true;
            e.PaintBackground(bounds, false);
            if (rowHandle == FocusedRowHandle)
            {
                int cx = bounds.X + 8, cy = bounds.Y + bounds.Height / 2;
                cache.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 3, cy - 4), new Point(cx + 2, cy), new Point(cx - 3, cy + 4) });
            }
            if (!string.IsNullOrEmpty(info.DisplayText))
                TextRenderer.DrawText(cache.Graphics, info.DisplayText, e.CellStyle.Font, new Rectangle(bounds.X + 12, bounds.Y, bounds.Width - 14, bounds.Height),
                    SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.NoPrefix);
            return true;
        }

        #endregion

        internal void ShowColumnMenu(GridHitInfo hitInfo, Point location)
        {
            if (!OptionsMenu.EnableColumnMenu)
                return;
            var menu = new GridViewMenu(this);
            menu.Init(hitInfo);
            menu.AddColumnItems();
            var e = new PopupMenuShowingEventArgs(GridMenuType.Column, menu, hitInfo);
            PopupMenuShowing?.Invoke(this, e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0)
                e.Menu.Show(null, GridControl, location);
        }

        internal void RaisePopupMenuShowing(GridHitInfo hitInfo)
        {
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(GridMenuType.Row, null, hitInfo));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None, Column, ColumnEdge, ColumnButton, ColumnPanel, ColumnFilterButton, GroupPanel, GroupPanelColumn, Row, RowCell,
        RowIndicator, RowGroupButton, RowEdge, RowDetail, EmptyRow, Footer, RowFooter, FilterPanel, VScrollBar, HScrollBar,
        CellButton, Cell
    }

    /// <summary>What is under a point of the grid: the row, column and part.</summary>
    public class GridHitInfo : BaseHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; set; }

        public GridColumn Column { get; set; }

        public int RowHandle { get; set; }

        public GridView View { get; set; }

        public override bool IsValid { get { return HitTest != GridHitTest.None; } }

        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.RowGroupButton; } }

        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }

        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnFilterButton; } }

        public bool InColumnPanel { get { return InColumn || HitTest == GridHitTest.ColumnPanel || HitTest == GridHitTest.ColumnButton; } }

        public bool InGroupRow { get { return InRow && View != null && View.IsGroupRow(RowHandle); } }

        public bool InDataRow { get { return InRow && View != null && View.IsDataRow(RowHandle); } }
    }

    /// <summary>The columns laid out in a view.</summary>
    public class GridColumnsInfo
    {
    }

    public class GridRowInfo
    {
        public int RowHandle { get; set; }

        public bool IsGroupRow { get; set; }

        public Rectangle Bounds { get; set; }
    }

    /// <summary>The layout figures of a grid view: row heights, shown rows and hit tests.</summary>
    public class GridViewInfo : ColumnViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
        }

        public new GridView View { get { return (GridView)base.View; } }

        /// <summary>The smallest row height the font allows.</summary>
        public virtual int MinRowHeight
        {
            get
            {
                Font font = View != null && View.GridControl != null ? View.GridControl.Font : Control.DefaultFont;
                return font.Height + 6;
            }
        }

        /// <summary>
        /// Ignores the graphics, row handle, level, cache flag and columns, and gives the larger of
        /// min and the grid font height plus 4. With a 13-pixel font and min 19, that gives 19. So
        /// a row never grows for its content, unlike DevExpress, which measures the row's cells
        /// when RowAutoHeight is on.
        /// </summary>
        public virtual int CalcRowHeight(Graphics graphics, int rowHandle, int min, int level, bool useCache, GridColumnsInfo columns)
        {
            Font font = View != null && View.GridControl != null ? View.GridControl.Font : Control.DefaultFont;
            return Math.Max(min, font.Height + 4);
        }

        /// <summary>The rows on screen.</summary>
        public List<GridRowInfo> RowsInfo
        {
            get
            {
                var result = new List<GridRowInfo>();
                GridDisplay display = View != null ? View.Display : null;
                if (display == null)
                    return result;
                int first = Math.Max(0, display.FirstDisplayedScrollingRowIndex);
                int count = display.DisplayedRowCount(true);
                for (int i = first; i < Math.Min(display.RowCount, first + count); i++)
                    {
                    int handle = View.GetVisibleRowHandle(i);
                    result.Add(new GridRowInfo { RowHandle = handle, IsGroupRow = View.IsGroupRow(handle), Bounds = display.GetRowDisplayRectangle(i, false) });
                }
                return result;
            }
        }

        /// <summary>
        /// Maps only the DataGridView's own hit types. It therefore never reports GroupPanel,
        /// GroupPanelColumn, Footer, RowFooter, FilterPanel, RowDetail, RowEdge, CellButton or
        /// ColumnFilterButton, which DevExpress reports when the point lies over those areas.
        /// </summary>
        public virtual GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo { HitPoint = pt, View = View };
            GridDisplay display = View != null ? View.Display : null;
            if (display == null || !display.ClientRectangle.Contains(pt))
                return info;
            DataGridView.HitTestInfo hit = display.HitTest(pt.X, pt.Y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = View.GetVisibleRowHandle(hit.RowIndex);
                    info.Column = display.GetGridColumn(hit.ColumnIndex);
                    if (View.IsGroupRow(info.RowHandle))
                    {
                        Rectangle row = display.GetRowDisplayRectangle(hit.RowIndex, false);
                        int glyph = (display.RowHeadersVisible ? display.RowHeadersWidth : 0) + View.GetRowLevel(info.RowHandle) * 16 + 2 - display.HorizontalScrollingOffset;
                        info.HitTest = pt.X >= row.X + glyph && pt.X <= row.X + glyph + 14 ? GridHitTest.RowGroupButton : GridHitTest.Row;
                    }
                    else
                        info.HitTest = GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.RowHandle = View.GetVisibleRowHandle(hit.RowIndex);
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.Column = display.GetGridColumn(hit.ColumnIndex);
                    Rectangle header = display.GetCellDisplayRectangle(hit.ColumnIndex, -1, false);
                    info.HitTest = pt.X >= header.Right - 4 ? GridHitTest.ColumnEdge : GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnButton;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = display.ColumnHeadersVisible && pt.Y < display.ColumnHeadersHeight ? GridHitTest.ColumnPanel : GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    /// <summary>The grid view's mouse and keys: header clicks sort and open the column menu, rows go to the navigators.</summary>
    public class GridHandler : BaseViewHandler
    {
        private GridRowNavigator rowNavigator;
        private GridRowNavigator newRowNavigator;

        public GridHandler(GridView gridView) : base(gridView)
        {
        }

        public new GridView View { get { return (GridView)base.View; } }

        protected GridRowNavigator RowNavigator { get { return rowNavigator ?? (rowNavigator = CreateRowNavigator()); } }

        protected GridRowNavigator NewRowNavigator { get { return newRowNavigator ?? (newRowNavigator = CreateNewRowNavigator()); } }

        protected virtual GridRowNavigator CreateRowNavigator()
        {
            return new GridRegularRowNavigator(this);
        }

        protected virtual GridRowNavigator CreateNewRowNavigator()
        {
            return new GridNewRowNavigator(this);
        }

        private GridRowNavigator CurrentNavigator
        {
            get { return View.IsNewItemRow(View.FocusedRowHandle) ? NewRowNavigator : RowNavigator; }
        }

        protected internal override bool OnMouseDown(MouseEventArgs ev)
        {
            DXMouseEventArgs e = DXMouseEventArgs.GetMouseArgs(ev);
            GridHitInfo hit = View.CalcHitInfo(new Point(e.X, e.Y));
            if (hit.InRow || hit.HitTest == GridHitTest.EmptyRow)
                return CurrentNavigator.OnMouseDown(hit, e);
            if (hit.HitTest == GridHitTest.Column && e.Button == MouseButtons.Left)
            {
                SortByColumn(hit.Column, (Control.ModifierKeys & Keys.Shift) == Keys.Shift, (Control.ModifierKeys & Keys.Control) == Keys.Control);
                return true;
            }
            if (hit.InColumnPanel && e.Button == MouseButtons.Right)
            {
                View.ShowColumnMenu(hit, new Point(e.X, e.Y));
                return true;
            }
            return false;
        }

        protected internal override bool OnMouseUp(MouseEventArgs ev)
        {
            DXMouseEventArgs e = DXMouseEventArgs.GetMouseArgs(ev);
            GridHitInfo hit = View.CalcHitInfo(new Point(e.X, e.Y));
            if (hit.InRow)
                return CurrentNavigator.OnMouseUp(hit, e);
            return false;
        }

        protected internal override bool OnDoubleClick(EventArgs e)
        {
            Point p = View.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hit = View.CalcHitInfo(p);
            if (hit.InGroupRow)
            {
                View.SetRowExpanded(hit.RowHandle, !View.GetRowExpanded(hit.RowHandle));
                return true;
            }
            if (hit.HitTest == GridHitTest.ColumnEdge && hit.Column != null)
            {
                hit.Column.BestFit();
                return true;
            }
            return false;
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control && View.OptionsSelection.MultiSelect)
            {
                View.SelectAll();
                e.Handled = true;
                return;
            }
            CurrentNavigator.OnKeyDown(e);
        }

        protected internal override void OnKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || View.ActiveEditor != null)
                return;
            View.ShowEditor();
            var text = View.ActiveEditor as TextEdit;
            if (text != null && !(text is PopupBaseEdit && ((RepositoryItemButtonEdit)text.Properties).TextEditStyle != XtraEditors.Controls.TextEditStyles.Standard))
            {
                text.Text = e.KeyChar.ToString();
                text.SelectionStart = text.Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>A header click: ascending, then descending; Shift adds the column to the sort, Ctrl removes it.</summary>
        private void SortByColumn(GridColumn column, bool add, bool clear)
        {
            if (column == null || !View.OptionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            if (!View.CloseEditor())
                return;
            GridColumnSortInfoCollection sortInfo = View.SortInfo;
            ColumnSortOrder order = column.SortOrder;
            ColumnSortOrder next = clear ? ColumnSortOrder.None : order == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            if (!add && !clear && sortInfo.GroupCount < sortInfo.Count)
            {
                GridColumnSortInfo[] keep = sortInfo.Take(sortInfo.GroupCount).Where(s => s.Column != column).ToArray();
                int groupIndex = column.GroupIndex;
                var infos = keep.ToList();
                if (groupIndex >= 0)
                    infos.Insert(Math.Min(groupIndex, infos.Count), new GridColumnSortInfo(column, next));
                else
                    infos.Add(new GridColumnSortInfo(column, next));
                sortInfo.ClearAndAddRange(infos.ToArray(), sortInfo.GroupCount);
            }
            else
                column.SortOrder = next;
        }
    }

    /// <summary>Moves the focus and selection over the rows of a grid view.</summary>
    public class GridRowNavigator
    {
        public GridRowNavigator(GridHandler handler)
        {
            Handler = handler;
        }

        public GridHandler Handler { get; private set; }

        public GridView View { get { return Handler.View; } }

        public virtual bool OnMouseDown(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseUp(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            return false;
        }

        public virtual void OnKeyDown(KeyEventArgs e)
        {
        }
    }

    public class GridRegularRowNavigator : GridRowNavigator
    {
        private bool showOnMouseUp;

        public GridRegularRowNavigator(GridHandler handler) : base(handler)
        {
        }

        /// <summary>Focuses the clicked cell, updates the selection (Ctrl toggles, Shift extends) and opens the editor
        /// of the clicked cell (none when its column takes no focus).</summary>
        public override bool OnMouseDown(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            showOnMouseUp = false;
            GridView view = View;
            if (!hitInfo.InRow)
                return false;
            if (hitInfo.HitTest == GridHitTest.RowGroupButton)
            {
                view.FocusedRowHandle = hitInfo.RowHandle;
                view.SetRowExpanded(hitInfo.RowHandle, !view.GetRowExpanded(hitInfo.RowHandle));
                return true;
            }
            bool wasFocused = view.FocusedRowHandle == hitInfo.RowHandle && hitInfo.Column != null && view.FocusedColumn == hitInfo.Column;
            Keys modifiers = Control.ModifierKeys;
            int anchor = view.FocusedRowHandle;
            if (e.Button == MouseButtons.Right && view.IsRowSelected(hitInfo.RowHandle))
            {
                if (hitInfo.Column != null && hitInfo.Column.OptionsColumn.AllowFocus)
                    view.FocusedColumn = hitInfo.Column;
                return false;
            }
            view.FocusedRowHandle = hitInfo.RowHandle;
            if (view.FocusedRowHandle != hitInfo.RowHandle)
                return true;
            if (hitInfo.Column != null && hitInfo.Column.OptionsColumn.AllowFocus)
                view.FocusedColumn = hitInfo.Column;
            if (view.OptionsSelection.MultiSelect)
            {
                view.BeginSelection();
                try
                {
                    if ((modifiers & Keys.Control) == Keys.Control)
                        view.InvertRowSelection(hitInfo.RowHandle);
                    else if ((modifiers & Keys.Shift) == Keys.Shift && view.IsValidRowHandle(anchor))
                    {
                        view.ClearSelection();
                        view.SelectRows(anchor, hitInfo.RowHandle);
                    }
                    else
                    {
                        view.ClearSelection();
                        view.SelectRow(hitInfo.RowHandle);
                    }
                }
                finally
                {
                    view.EndSelection();
                }
            }
            if (e.Button != MouseButtons.Left || hitInfo.HitTest != GridHitTest.RowCell || hitInfo.Column != view.FocusedColumn || (modifiers & (Keys.Control | Keys.Shift)) != 0)
                return true;
            EditorShowMode mode = view.OptionsBehavior.EditorShowMode;
            if (mode == EditorShowMode.Default)
                mode = view.OptionsSelection.MultiSelect ? EditorShowMode.MouseUp : EditorShowMode.MouseDown;
            if (mode == EditorShowMode.MouseDown || (mode == EditorShowMode.MouseDownFocused && wasFocused))
                ShowEditorByMouse();
            else if (mode == EditorShowMode.MouseUp || (mode == EditorShowMode.Click && wasFocused))
                showOnMouseUp = true;
            return true;
        }

        public override bool OnMouseUp(GridHitInfo hitInfo, DXMouseEventArgs e)
        {
            if (!showOnMouseUp)
                return false;
            showOnMouseUp = false;
            if (hitInfo.HitTest == GridHitTest.RowCell && hitInfo.RowHandle == View.FocusedRowHandle && hitInfo.Column == View.FocusedColumn)
                ShowEditorByMouse();
            return true;
        }

        /// <summary>Opens the editor under the mouse; a check box toggles at once, a button under the mouse is pressed (a popup editor's opens its list).</summary>
        private void ShowEditorByMouse()
        {
            View.ShowEditor();
            BaseEdit editor = View.ActiveEditor;
            var check = editor as CheckEdit;
            if (check != null)
                check.Toggle();
            var buttons = editor as ButtonEdit;
            if (buttons != null)
                buttons.PressButtonAt(buttons.PointToClient(Control.MousePosition));
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            GridView view = View;
            switch (e.KeyCode)
            {
                case Keys.F2:
                case Keys.Enter:
                    if (view.IsGroupRow(view.FocusedRowHandle))
                        view.SetRowExpanded(view.FocusedRowHandle, !view.GetRowExpanded(view.FocusedRowHandle));
                    else
                        view.ShowEditor();
                    e.Handled = view.ActiveEditor != null || view.IsGroupRow(view.FocusedRowHandle);
                    return;
                case Keys.Space:
                    if (view.FocusedColumn != null && view.FocusedColumn.RealColumnEdit is RepositoryItemCheckEdit)
                        ShowEditorByMouse();
                    else if (view.OptionsSelection.MultiSelect && e.Control)
                        view.InvertRowSelection(view.FocusedRowHandle);
                    else
                        return;
                    e.Handled = true;
                    return;
                case Keys.Add:
                case Keys.Subtract:
                    if (view.IsGroupRow(view.FocusedRowHandle))
                        view.SetRowExpanded(view.FocusedRowHandle, e.KeyCode == Keys.Add);
                    e.Handled = true;
                    return;
                case Keys.Delete:
                    if (e.Control && view.OptionsBehavior.AllowDeleteRows == DefaultBoolean.True)
                    {
                        view.DeleteSelectedRows();
                        e.Handled = true;
                    }
                    return;
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                case Keys.Tab:
                    DoNavigation(e);
                    e.Handled = true;
                    return;
            }
        }

        /// <summary>Moves the focus for a navigation key; Shift extends the selection in a multi-select view.</summary>
        protected virtual void DoNavigation(KeyEventArgs e)
        {
            GridView view = View;
            int anchor = view.FocusedRowHandle;
            int index = view.GetVisibleIndex(anchor);
            List<GridColumn> columns = view.VisibleColumns.Where(c => c.OptionsColumn.AllowFocus).ToList();
            int col = columns.IndexOf(view.FocusedColumn);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    DoNavigationUp(e);
                    break;
                case Keys.Down:
                    view.FocusedRowHandle = view.GetVisibleRowHandle(Math.Min(view.RowCount - 1, index + 1));
                    break;
                case Keys.PageUp:
                    view.FocusedRowHandle = view.GetVisibleRowHandle(Math.Max(0, index - PageRows()));
                    break;
                case Keys.PageDown:
                    view.FocusedRowHandle = view.GetVisibleRowHandle(Math.Min(view.RowCount - 1, index + PageRows()));
                    break;
                case Keys.Home:
                    if (e.Control || columns.Count == 0)
                        view.FocusedRowHandle = view.GetVisibleRowHandle(0);
                    else
                        view.FocusedColumn = columns[0];
                    break;
                case Keys.End:
                    if (e.Control || columns.Count == 0)
                        view.FocusedRowHandle = view.GetVisibleRowHandle(view.RowCount - 1);
                    else
                        view.FocusedColumn = columns[columns.Count - 1];
                    break;
                case Keys.Left:
                    if (view.IsGroupRow(anchor))
                        view.SetRowExpanded(anchor, false);
                    else if (col > 0)
                        view.FocusedColumn = columns[col - 1];
                    break;
                case Keys.Right:
                    if (view.IsGroupRow(anchor))
                        view.SetRowExpanded(anchor, true);
                    else if (col >= 0 && col < columns.Count - 1)
                        view.FocusedColumn = columns[col + 1];
                    break;
                case Keys.Tab:
                    if (columns.Count == 0)
                        break;
                    if (e.Shift)
                    {
                        if (col > 0)
                            view.FocusedColumn = columns[col - 1];
                        else if (index > 0)
                        {
                            view.FocusedRowHandle = view.GetVisibleRowHandle(index - 1);
                            view.FocusedColumn = columns[columns.Count - 1];
                        }
                    }
                    else if (col < columns.Count - 1)
                        view.FocusedColumn = columns[col + 1];
                    else if (index < view.RowCount - 1)
                    {
                        view.FocusedRowHandle = view.GetVisibleRowHandle(index + 1);
                        view.FocusedColumn = columns[0];
                    }
                    else if (view.GridControl != null && view.OptionsBehavior.FocusLeaveOnTab)
                        view.GridControl.Parent?.SelectNextControl(view.GridControl, true, true, true, true);
                    break;
            }
            if (view.OptionsSelection.MultiSelect && view.FocusedRowHandle != anchor)
            {
                view.BeginSelection();
                try
                {
                    if (e.Shift && e.KeyCode != Keys.Tab)
                        view.SelectRows(anchor, view.FocusedRowHandle);
                    else if (!e.Control)
                    {
                        view.ClearSelection();
                        view.SelectRow(view.FocusedRowHandle);
                    }
                }
                finally
                {
                    view.EndSelection();
                }
            }
        }

        /// <summary>Moves the focus one row up; gives the new focused row.</summary>
        protected virtual int DoNavigationUp(KeyEventArgs e)
        {
            GridView view = View;
            int index = view.GetVisibleIndex(view.FocusedRowHandle);
            if (index > 0)
                view.FocusedRowHandle = view.GetVisibleRowHandle(index - 1);
            return view.FocusedRowHandle;
        }

        private int PageRows()
        {
            GridDisplay display = View.Display;
            return display != null ? Math.Max(1, display.DisplayedRowCount(false) - 1) : 10;
        }
    }

    /// <summary>Navigation from the new item row.</summary>
    public class GridNewRowNavigator : GridRegularRowNavigator
    {
        public GridNewRowNavigator(GridHandler handler) : base(handler)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>A menu of a grid view: the caller's items, or the column header menu's (sorting, grouping, hiding and best fit).</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view)
        {
            View = view;
        }

        public GridView View { get; private set; }

        public GridColumn Column { get; private set; }

        /// <summary>Takes the place the menu is for; the items stay as the caller made them.</summary>
        public void Init(GridHitInfo hitInfo)
        {
            Column = hitInfo != null ? hitInfo.Column : null;
        }

        /// <summary>The column header menu's items, for the column Init took.</summary>
        internal void AddColumnItems()
        {
            Items.Clear();
            GridColumn column = Column;
            bool canSort = column != null && View.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.False;
            bool canGroup = column != null && View.OptionsCustomization.AllowGroup && column.OptionsColumn.AllowGroup != DefaultBoolean.False;
            // Captions are fixed English text, and the string id is only kept in Tag. DevExpress
            // instead takes these captions from the active GridLocalizer, so they follow its
            // localization.
            Add("Sort Ascending", GridStringId.MenuColumnSortAscending, canSort, () => column.SortOrder = ColumnSortOrder.Ascending);
            Add("Sort Descending", GridStringId.MenuColumnSortDescending, canSort, () => column.SortOrder = ColumnSortOrder.Descending);
            Add("Clear Sorting", GridStringId.MenuColumnClearSorting, canSort && column.SortOrder != ColumnSortOrder.None, () => column.SortOrder = ColumnSortOrder.None);
            if (column != null && column.GroupIndex >= 0)
                Add("Ungroup", GridStringId.MenuColumnUnGroup, canGroup, () => column.UnGroup()).BeginGroup = true;
            else
                Add("Group By This Column", GridStringId.MenuColumnGroup, canGroup, () => column.Group()).BeginGroup = true;
            Add("Show Group By Box", GridStringId.MenuColumnGroupBox, View.OptionsCustomization.AllowGroup, () => View.OptionsView.ShowGroupPanel = !View.OptionsView.ShowGroupPanel);
            Add("Remove This Column", GridStringId.MenuColumnRemoveColumn, column != null && column.OptionsColumn.AllowShowHide && View.OptionsCustomization.AllowQuickHideColumns,
                () => column.Visible = false).BeginGroup = true;
            // Always disabled, with an action that does nothing. In DevExpress this item opens the
            // column customization form.
            Add("Column Chooser", GridStringId.MenuColumnColumnCustomization, false, () => { });
            Add("Best Fit", GridStringId.MenuColumnBestFit, column != null, () => column.BestFit()).BeginGroup = true;
            Add("Best Fit (all columns)", GridStringId.MenuColumnBestFitAllColumns, true, () => View.BestFitColumns());
        }

        private DXMenuItem Add(string caption, GridStringId id, bool enabled, Action action)
        {
            var item = new DXMenuItem(caption, (s, e) => action()) { Tag = id, Enabled = enabled };
            Items.Add(item);
            return item;
        }

        public void Show(Point pos)
        {
            Show(null, View.GridControl, pos);
        }
    }
}
