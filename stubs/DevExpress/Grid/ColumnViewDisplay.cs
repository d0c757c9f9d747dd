// Stand-in for the DevExpress WinForms grid: how a column view is shown in its grid control's display (the
// appearance of a cell from the view's appearances, format conditions and states, and the painting of cells,
// non-text editors, group rows, headers and the row indicator).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Scrolling;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class ColumnView
    {
        public event EventHandler LeftCoordChanged;

        /// <summary>The display when this view is its grid's main view.</summary>
        internal GridDisplay Display
        {
            get { return GridControl != null && GridControl.Display.View == this ? GridControl.Display : null; }
        }

        protected internal ScrollInfo ScrollInfo
        {
            get { return GridControl != null ? GridControl.Display.ScrollInfo : null; }
        }

        public int LeftCoord
        {
            get { return Display != null ? Display.HorizontalScrollingOffset : 0; }
            set
            {
                if (Display != null)
                    Display.HorizontalScrollingOffset = Math.Max(0, value);
            }
        }

        public int TopRowIndex
        {
            get { return Display != null ? Math.Max(0, Display.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                if (Display != null && value >= 0 && value < Display.RowCount)
                    Display.FirstDisplayedScrollingRowIndex = value;
            }
        }

        public void MakeRowVisible(int rowHandle)
        {
            int index = GetVisibleIndex(rowHandle);
            if (Display != null && index >= 0 && index < Display.RowCount && !Display.Rows[index].Displayed)
                Display.FirstDisplayedScrollingRowIndex = index;
        }

        internal void RaiseLeftCoordChanged()
        {
            LeftCoordChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseColumnWidthChangedCore(GridColumn column)
        {
            RaiseColumnWidthChanged(column);
        }

        internal virtual bool ColumnAutoWidth { get { return true; } }

        internal virtual bool ShowFooterCore { get { return false; } }

        internal virtual bool AllowColumnMoving { get { return false; } }

        internal virtual bool RowAutoHeight { get { return false; } }

        /// <summary>Sets the display's header, indicator and line options from the view's options.</summary>
        internal virtual void ApplyDisplayOptions(GridDisplay display)
        {
            display.RowHeadersVisible = false;
            display.ColumnHeadersVisible = true;
            display.Font = GridControl.Font;
            display.RowTemplate.Height = Math.Max(display.Font.Height + 6, 18);
            display.BackgroundColor = Appearance.Empty.Options.UseBackColor && !Appearance.Empty.BackColor.IsEmpty ? Appearance.Empty.BackColor : SystemColors.Window;
        }

        public override void LayoutChanged()
        {
            if (Display != null)
                Display.SyncLayout();
            base.LayoutChanged();
        }

        /// <summary>Tells the display that the rows were built anew.</summary>
        protected virtual void OnDataRefreshed()
        {
            UpdateSummary();
            if (Display != null)
                Display.SyncLayout();
        }

        public override void Invalidate()
        {
            if (Display != null)
                Display.Invalidate();
        }

        public virtual void InvalidateRow(int rowHandle)
        {
            if (Display != null)
                Display.InvalidateVisibleRow(GetVisibleIndex(rowHandle));
        }

        public virtual void InvalidateRows()
        {
            Invalidate();
        }

        /// <summary>Moves the display's current cell to the focused one.</summary>
        protected virtual void OnFocusedCellChanged()
        {
            if (Display != null)
                Display.SyncCurrentCell();
        }

        /// <summary>The bounds of a cell in the display (scrolled into view); empty when it is not shown.</summary>
        protected internal virtual Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            return Display != null ? Display.GetCellBounds(GetVisibleIndex(rowHandle), column) : Rectangle.Empty;
        }

        /// <summary>Works out the total summaries of the columns over the shown data rows.</summary>
        public virtual void UpdateSummary()
        {
            foreach (GridColumn column in Columns)
            {
                GridColumnSummaryItem item = column.SummaryItem;
                if (item.SummaryType == SummaryItemType.None)
                    continue;
                item.SummaryValue = CalcSummary(item, column, GridControl.InvalidRowHandle, Enumerable.Range(0, DataRowCount));
            }
            if (GridControl != null)
                GridControl.Footer.Invalidate();
        }

        /// <summary>A summary over rows: of the item's field, else of the column it belongs to.</summary>
        internal object CalcSummary(GridSummaryItem item, GridColumn ownerColumn, int groupRowHandle, System.Collections.Generic.IEnumerable<int> rowHandles)
        {
            string fieldName = string.IsNullOrEmpty(item.FieldName) ? null : item.FieldName;
            GridColumn column = fieldName != null ? Columns.ColumnByFieldName(fieldName) : ownerColumn;
            Func<int, object> value = h => column != null ? GetRowCellValue(h, column) : GetRowCellValue(h, fieldName);
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var exists = new CustomSummaryExistEventArgs(item);
                RaiseCustomSummaryExists(exists);
                if (!exists.Exists)
                    return null;
                var start = new CustomSummaryEventArgs(groupRowHandle, groupRowHandle, null, item, CustomSummaryProcess.Start);
                RaiseCustomSummaryCalculate(start);
                object total = start.TotalValue;
                foreach (int handle in rowHandles)
                {
                    var calc = new CustomSummaryEventArgs(handle, groupRowHandle, value(handle), item, CustomSummaryProcess.Calculate) { TotalValue = total };
                    RaiseCustomSummaryCalculate(calc);
                    total = calc.TotalValue;
                }
                var finish = new CustomSummaryEventArgs(groupRowHandle, groupRowHandle, null, item, CustomSummaryProcess.Finalize) { TotalValue = total };
                RaiseCustomSummaryCalculate(finish);
                return finish.TotalValue;
            }
            if (item.SummaryType == SummaryItemType.Count)
                return rowHandles.Count();
            decimal sum = 0;
            decimal? min = null, max = null;
            int count = 0;
            foreach (int handle in rowHandles)
            {
                object v = value(handle);
                if (v == null || v is DBNull)
                    continue;
                decimal d;
                try
                {
                    d = Convert.ToDecimal(v, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    continue;
                }
                sum += d;
                min = min.HasValue ? Math.Min(min.Value, d) : d;
                max = max.HasValue ? Math.Max(max.Value, d) : d;
                count++;
            }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Min: return min;
                case SummaryItemType.Max: return max;
                case SummaryItemType.Average: return count > 0 ? (object)(sum / count) : null;
            }
            return null;
        }

        protected virtual void RaiseCustomSummaryExists(CustomSummaryExistEventArgs e)
        {
        }

        protected virtual void RaiseCustomSummaryCalculate(CustomSummaryEventArgs e)
        {
        }

        #region appearance and painting

        /// <summary>The appearance of a cell: the column's, then the row's, format conditions, the RowStyle and
        /// RowCellStyle handlers, then the focus and selection states. Colours no part sets are the window's,
        /// with their Use flags off (so a handler's Combine still fills them).</summary>
        internal virtual AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, bool gridFocused)
        {
            var appearance = new AppearanceObject();
            appearance.BackColor = SystemColors.Window;
            appearance.ForeColor = SystemColors.WindowText;
            appearance.Options.UseBackColor = false;
            appearance.Options.UseForeColor = false;
            if (column != null)
                appearance.Combine(column.AppearanceCell);
            CombineRowAppearance(appearance, rowHandle);
            ApplyFormatConditions(appearance, rowHandle, column);
            bool highPriority = ApplyRowStyle(appearance, rowHandle);
            ApplyRowCellStyle(appearance, rowHandle, column);
            if (!highPriority)
                ApplyStates(appearance, rowHandle, column, gridFocused);
            return appearance;
        }

        private void ApplyFormatConditions(AppearanceObject appearance, int rowHandle, GridColumn column)
        {
            if (!IsDataRow(rowHandle))
                return;
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || (!condition.ApplyToRow && condition.Column != column))
                    continue;
                if (condition.Check(GetRowCellValue(rowHandle, condition.Column)))
                    OverrideWith(appearance, condition.Appearance);
            }
        }

        /// <summary>Puts the set parts of source over the appearance.</summary>
        internal static void OverrideWith(AppearanceObject appearance, AppearanceObject source)
        {
            if (source.Options.UseBackColor)
                appearance.BackColor = source.BackColor;
            if (source.Options.UseForeColor)
                appearance.ForeColor = source.ForeColor;
            if (source.Options.UseFont)
                appearance.Font = source.Font;
            if (source.Options.UseTextOptions)
            {
                appearance.TextOptions.Assign(source.TextOptions);
                appearance.Options.UseTextOptions = true;
            }
        }

        internal virtual void CombineRowAppearance(AppearanceObject appearance, int rowHandle)
        {
            appearance.Combine(Appearance.Row);
        }

        internal virtual bool ApplyRowStyle(AppearanceObject appearance, int rowHandle)
        {
            return false;
        }

        internal virtual void ApplyRowCellStyle(AppearanceObject appearance, int rowHandle, GridColumn column)
        {
        }

        internal virtual void ApplyStates(AppearanceObject appearance, int rowHandle, GridColumn column, bool gridFocused)
        {
            bool focusedRow = rowHandle == FocusedRowHandle;
            bool selected = IsRowSelected(rowHandle);
            if (selected && (gridFocused || !OptionsSelectionCore.EnableAppearanceHideSelection))
                OverrideWith(appearance, StateAppearance(Appearance.SelectedRow, SystemColors.Highlight, SystemColors.HighlightText));
            if (focusedRow && OptionsSelectionCore.EnableAppearanceFocusedRow && (gridFocused || !OptionsSelectionCore.EnableAppearanceHideSelection))
                OverrideWith(appearance, StateAppearance(Appearance.FocusedRow, SystemColors.Highlight, SystemColors.HighlightText));
            if ((selected || focusedRow) && !gridFocused && OptionsSelectionCore.EnableAppearanceHideSelection)
                OverrideWith(appearance, StateAppearance(Appearance.HideSelectionRow, SystemColors.Control, SystemColors.ControlText));
            if (focusedRow && column != null && column == FocusedColumn && OptionsSelectionCore.EnableAppearanceFocusedCell && gridFocused)
                OverrideWith(appearance, StateAppearance(Appearance.FocusedCell, SystemColors.Window, SystemColors.WindowText));
        }

        /// <summary>A state's colours: its defaults (a text colour that goes with its back colour) where the state's
        /// appearance sets no back colour, else what it sets, the text keeping the cell's colour unless it sets one.</summary>
        private static AppearanceObject StateAppearance(AppearanceObject set, Color back, Color fore)
        {
            var result = new AppearanceObject();
            if (!set.Options.UseBackColor)
            {
                result.BackColor = back;
                result.ForeColor = fore;
            }
            OverrideWith(result, set);
            return result;
        }

        /// <summary>Paints a data cell; false leaves it to the display.</summary>
        internal virtual bool PaintCell(GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            if (column == null || !IsDataRow(rowHandle))
            {
                if (IsGroupRow(rowHandle))
                {
                    e.PaintBackground(bounds, false);
                    return true;
                }
                return false;
            }
            object value = GetRowCellValue(rowHandle, column);
            string text = e.FormattedValue as string ?? string.Empty;
            var appearance = new AppearanceObject();
            appearance.BackColor = e.CellStyle.BackColor;
            appearance.ForeColor = e.CellStyle.ForeColor;
            appearance.Font = e.CellStyle.Font;
            bool handled;
            string customText = RaiseCustomDrawCell(cache, bounds, appearance, rowHandle, column, value, text, out handled);
            if (handled)
                return true;
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            bool buttons = ShowsButtons(item, rowHandle, column);
            // a colour is drawn by its editor's painter (a colour editor shows a swatch)
            bool textEditor = item == null || item is RepositoryItemTextEdit && !buttons && !(value is Color);
            bool recoloured = appearance.BackColor != e.CellStyle.BackColor || appearance.ForeColor != e.CellStyle.ForeColor;
            if (textEditor && customText == text && !recoloured && appearance.Font == e.CellStyle.Font)
                return false;
            cache.Graphics.FillRectangle(cache.GetSolidBrush(appearance.GetBackColor()), bounds);
            e.Paint(bounds, DataGridViewPaintParts.Border);
            Rectangle content = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            if (textEditor)
            {
                TextRenderer.DrawText(cache.Graphics, customText, appearance.Font, Rectangle.Inflate(content, -2, 0), appearance.GetForeColor(),
                    TextFormatFor(e.CellStyle.Alignment));
                return true;
            }
            BaseEditViewInfo info = GetCellPaintItem(item).CreateViewInfo();
            info.EditValue = value;
            info.Bounds = content;
            info.CalcViewInfo(cache.Graphics);
            if (!buttons && info is ButtonEditViewInfo)
            {
                ((ButtonEditViewInfo)info).ButtonRects.Clear();
                info.ContentRect = Rectangle.Inflate(content, -2, -2);
            }
            info.FillBackground = false;
            info.PaintAppearance.ForeColor = appearance.GetForeColor();
            BaseEditPainter painter = item.CreatePainter();
            painter.Draw(new ControlGraphicsInfoArgs(info, cache, content));
            return true;
        }

        /// <summary>Whether a cell draws its editor's buttons, as the column's ShowButtonMode (else the view's) says, where
        /// its editor can open (a field hidden in a card draws none).</summary>
        private bool ShowsButtons(RepositoryItem item, int rowHandle, GridColumn column)
        {
            ShowButtonModeEnum mode = column.ShowButtonMode != ShowButtonModeEnum.Default ? column.ShowButtonMode : ShowButtonMode;
            return item is RepositoryItemButtonEdit && CanEditCell(rowHandle, column) && (mode == ShowButtonModeEnum.ShowAlways || rowHandle == FocusedRowHandle
                && (mode == ShowButtonModeEnum.ShowForFocusedRow || mode == ShowButtonModeEnum.ShowForFocusedCell && column == FocusedColumn));
        }

        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<RepositoryItem, RepositoryItem> cellPaintItems =
            new System.Runtime.CompilerServices.ConditionalWeakTable<RepositoryItem, RepositoryItem>();

        /// <summary>The settings a cell is painted with: the item's, without a check box's caption (cells show the box only).</summary>
        private RepositoryItem GetCellPaintItem(RepositoryItem item)
        {
            var check = item as RepositoryItemCheckEdit;
            if (check == null || string.IsNullOrEmpty(check.Caption))
                return item;
            return cellPaintItems.GetValue(item, key =>
            {
                var copy = (RepositoryItemCheckEdit)Activator.CreateInstance(key.GetType());
                copy.Assign(key);
                copy.Caption = string.Empty;
                return copy;
            });
        }

        internal static TextFormatFlags TextFormatFor(DataGridViewContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (alignment == DataGridViewContentAlignment.MiddleRight || alignment == DataGridViewContentAlignment.TopRight || alignment == DataGridViewContentAlignment.BottomRight)
                flags |= TextFormatFlags.Right;
            else if (alignment == DataGridViewContentAlignment.MiddleCenter || alignment == DataGridViewContentAlignment.TopCenter || alignment == DataGridViewContentAlignment.BottomCenter)
                flags |= TextFormatFlags.HorizontalCenter;
            return flags;
        }

        /// <summary>Raises CustomDrawCell; gives the text to show.</summary>
        internal virtual string RaiseCustomDrawCell(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string text, out bool handled)
        {
            handled = false;
            return text;
        }

        internal virtual bool PaintColumnHeader(GraphicsCache cache, GridColumn column, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            return false;
        }

        internal virtual bool PaintRowIndicator(GraphicsCache cache, int rowHandle, Rectangle bounds, DataGridViewCellPaintingEventArgs e)
        {
            return false;
        }

        /// <summary>Paints a group row across the display: the expand glyph and the group text.</summary>
        internal virtual void PaintGroupRow(GraphicsCache cache, int rowHandle, Rectangle bounds)
        {
            var appearance = new AppearanceObject();
            appearance.BackColor = SystemColors.Control;
            appearance.ForeColor = SystemColors.ControlText;
            OverrideWith(appearance, Appearance.GroupRow);
            if (rowHandle == FocusedRowHandle)
                OverrideWith(appearance, StateAppearance(Appearance.FocusedRow, SystemColors.Highlight, SystemColors.HighlightText));
            cache.Graphics.FillRectangle(cache.GetSolidBrush(appearance.GetBackColor()), bounds);
            int indent = GetRowLevel(rowHandle) * 16 + 4;
            var glyph = new Rectangle(bounds.X + indent, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
            cache.Graphics.DrawRectangle(SystemPens.ControlDark, glyph);
            cache.Graphics.DrawLine(SystemPens.ControlText, glyph.X + 2, glyph.Y + 4, glyph.Right - 2, glyph.Y + 4);
            if (!GetRowExpanded(rowHandle))
                cache.Graphics.DrawLine(SystemPens.ControlText, glyph.X + 4, glyph.Y + 2, glyph.X + 4, glyph.Bottom - 2);
            var textBounds = new Rectangle(glyph.Right + 6, bounds.Y, Math.Max(0, bounds.Right - glyph.Right - 6), bounds.Height);
            TextRenderer.DrawText(cache.Graphics, GetGroupRowDisplayText(rowHandle), appearance.Font, textBounds, appearance.GetForeColor(),
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            cache.Graphics.DrawLine(SystemPens.ControlDark, bounds.X, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
        }

        #endregion
    }
}
