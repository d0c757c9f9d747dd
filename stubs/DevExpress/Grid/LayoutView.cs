// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid.Views.Layout): the card view. The stand-in keeps
// its options, template card and fields and raises its events, and shows its cards' fields as the rows and columns
// of the grid control (a card layout renderer is not rebuilt); a field CustomCardLayout hides in a card shows empty
// and is not edited there.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;

namespace DevExpress.XtraGrid.Columns
{
    public class LayoutViewColumn : GridColumn
    {
        private Views.Layout.LayoutViewField layoutViewField;

        /// <summary>The layout item of the template card that shows this column.</summary>
        public Views.Layout.LayoutViewField LayoutViewField
        {
            get { return layoutViewField; }
            set
            {
                if (layoutViewField != null)
                    layoutViewField.Column = null;
                layoutViewField = value;
                if (layoutViewField != null)
                    layoutViewField.Column = this;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum CardsAlignment { Near, Center, Far }

    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public enum LayoutItemDifferenceType { ItemVisibility, ItemText, ItemAppearance }

    /// <summary>A field of a card: the layout item of a column.</summary>
    public class LayoutViewField : LayoutControlItem
    {
        public int EditorPreferredWidth { get; set; }

        public LayoutViewColumn Column { get; internal set; }
    }

    /// <summary>The template card: the layout of each card's fields and groups.</summary>
    public class LayoutViewCard : LayoutControlGroup
    {
        public GroupElementLocation ExpandButtonLocation { get; set; }
    }

    public class LayoutViewOptionsView : ColumnViewOptionsView
    {
        public LayoutViewOptionsView()
        {
            ShowCardCaption = true;
            ShowCardExpandButton = true;
            ShowCardLines = true;
            ShowHeaderPanel = true;
            AllowHotTrackFields = true;
            ViewMode = LayoutViewMode.SingleRecord;
        }

        public bool AllowHotTrackFields { get; set; }

        public CardsAlignment CardsAlignment { get; set; }

        public bool ShowCardCaption { get; set; }

        public bool ShowCardExpandButton { get; set; }

        public bool ShowCardLines { get; set; }

        public bool ShowHeaderPanel { get; set; }

        public LayoutViewMode ViewMode { get; set; }
    }

    public class LayoutViewOptionsBehavior : ColumnViewOptionsBehavior
    {
    }

    public class LayoutViewOptionsSelection : ColumnViewOptionsSelection
    {
    }

    public class LayoutView : ColumnView
    {
        private readonly LayoutViewOptionsView optionsView = new LayoutViewOptionsView();
        private readonly LayoutViewOptionsBehavior optionsBehavior = new LayoutViewOptionsBehavior();
        private readonly LayoutViewOptionsSelection optionsSelection = new LayoutViewOptionsSelection();

        public LayoutView()
        {
            OptionsFilter = new ColumnViewOptionsFilter();
        }

        public LayoutView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        /// <summary>
        /// Of the differences a handler adds, this stub acts only on ItemVisibility; ItemText and
        /// ItemAppearance differences are stored but never applied, whereas DevExpress draws each
        /// card with its changed captions and appearances.
        /// </summary>
        public event LayoutViewCustomCardLayoutEventHandler CustomCardLayout;

        protected override string ViewName { get { return "LayoutView"; } }

        public LayoutViewOptionsView OptionsView { get { return optionsView; } }

        public LayoutViewOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }

        public LayoutViewOptionsSelection OptionsSelection { get { return optionsSelection; } }

        public override ColumnViewOptionsBehavior OptionsBehaviorCore { get { return optionsBehavior; } }

        public override ColumnViewOptionsSelection OptionsSelectionCore { get { return optionsSelection; } }

        public Size CardMinSize { get; set; }

        public LayoutViewCard TemplateCard { get; set; }

        /// <summary>The layout items of the template card, groups and fields, in order.</summary>
        public ReadOnlyCollection<BaseLayoutItem> Items
        {
            get
            {
                var items = new List<BaseLayoutItem>();
                if (TemplateCard != null)
                    AddItems(TemplateCard, items);
                foreach (GridColumn column in Columns)
                {
                    var columnField = (column as LayoutViewColumn)?.LayoutViewField;
                    if (columnField != null && !items.Contains(columnField))
                        items.Add(columnField);
                }
                return new ReadOnlyCollection<BaseLayoutItem>(items);
            }
        }

        private static void AddItems(LayoutGroup group, List<BaseLayoutItem> items)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                items.Add(item);
                var inner = item as LayoutGroup;
                if (inner != null)
                    AddItems(inner, items);
            }
        }

        /// <summary>False when CustomCardLayout hides the column's field (or a group holding it) in the row's card.</summary>
        private bool IsFieldVisible(int rowHandle, GridColumn column)
        {
            var columnField = (column as LayoutViewColumn)?.LayoutViewField;
            if (columnField == null || CustomCardLayout == null || !IsDataRow(rowHandle))
                return true;
            LayoutViewCardDifferences differences = GetCardDifferences(rowHandle);
            for (BaseLayoutItem item = columnField; item != null; item = item.Parent)
                if (Equals(differences.GetItemDifference(item.Name, LayoutItemDifferenceType.ItemVisibility), false))
                    return false;
            return true;
        }

        protected override void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            base.RaiseCustomColumnDisplayText(e);
            if (!IsFieldVisible(e.RowHandle, e.Column))
                e.DisplayText = string.Empty;
        }

        protected internal override bool CanEditCell(int rowHandle, GridColumn column)
        {
            return base.CanEditCell(rowHandle, column) && IsFieldVisible(rowHandle, column);
        }

        protected internal override GridColumn CreateColumn()
        {
            return new LayoutViewColumn();
        }

        protected override BaseViewHandler CreateHandler()
        {
            return new LayoutViewHandler(this);
        }

        /// <summary>Asks the code for a card's differences from the template card.</summary>
        public LayoutViewCardDifferences GetCardDifferences(int rowHandle)
        {
            var e = new LayoutViewCustomCardLayoutEventArgs(rowHandle);
            CustomCardLayout?.Invoke(this, e);
            return e.CardDifferences;
        }

        /// <summary>
        /// This stub only ever reports FieldValue, Card, FieldCaption or EmptyCellArea, and None
        /// outside the display; it never reports CardCaption, GroupCaption, Field or ExpandButton,
        /// which DevExpress gives for the matching parts of a drawn card.
        /// </summary>
        public new LayoutViewHitInfo CalcHitInfo(Point pt)
        {
            var info = new LayoutViewHitInfo { HitPoint = pt };
            GridDisplay display = Display;
            if (display == null || !display.ClientRectangle.Contains(pt))
                return info;
            var hit = display.HitTest(pt.X, pt.Y);
            if (hit.RowIndex >= 0)
            {
                info.RowHandle = GetVisibleRowHandle(hit.RowIndex);
                info.Column = display.GetGridColumn(hit.ColumnIndex);
                info.HitTest = info.Column != null ? LayoutViewHitTest.FieldValue : LayoutViewHitTest.Card;
            }
            else if (hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
            {
                info.Column = display.GetGridColumn(hit.ColumnIndex);
                info.HitTest = LayoutViewHitTest.FieldCaption;
            }
            else
                info.HitTest = LayoutViewHitTest.EmptyCellArea;
            return info;
        }

        protected override BaseHitInfo CalcHitInfoCore(Point pt)
        {
            return CalcHitInfo(pt);
        }
    }

    /// <summary>A click focuses the card and field (and opens its editor); Up and Down move between cards.</summary>
    public class LayoutViewHandler : BaseViewHandler
    {
        public LayoutViewHandler(LayoutView view) : base(view)
        {
        }

        public new LayoutView View { get { return (LayoutView)base.View; } }

        protected internal override bool OnMouseDown(MouseEventArgs ev)
        {
            LayoutViewHitInfo hit = View.CalcHitInfo(new Point(ev.X, ev.Y));
            if (!View.IsValidRowHandle(hit.RowHandle))
                return false;
            View.FocusedRowHandle = hit.RowHandle;
            if (hit.Column != null)
                View.FocusedColumn = hit.Column;
            if (ev.Button == MouseButtons.Left && hit.Column != null && View.FocusedRowHandle == hit.RowHandle)
                View.ShowEditor();
            return true;
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.PageUp:
                    View.MovePrev();
                    break;
                case Keys.Down:
                case Keys.PageDown:
                    View.MoveNext();
                    break;
                case Keys.Enter:
                case Keys.F2:
                    View.ShowEditor();
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }
    }

    /// <summary>The differences of one card from the template card, by layout item name.</summary>
    public class LayoutViewCardDifferences
    {
        private readonly Dictionary<string, Dictionary<LayoutItemDifferenceType, object>> items = new Dictionary<string, Dictionary<LayoutItemDifferenceType, object>>();

        public void AddItemDifference(string itemName, LayoutItemDifferenceType type, object value)
        {
            Dictionary<LayoutItemDifferenceType, object> differences;
            if (!items.TryGetValue(itemName ?? string.Empty, out differences))
                items[itemName ?? string.Empty] = differences = new Dictionary<LayoutItemDifferenceType, object>();
            differences[type] = value;
        }

        public object GetItemDifference(string itemName, LayoutItemDifferenceType type)
        {
            Dictionary<LayoutItemDifferenceType, object> differences;
            object value;
            return items.TryGetValue(itemName ?? string.Empty, out differences) && differences.TryGetValue(type, out value) ? value : null;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public delegate void LayoutViewCustomCardLayoutEventHandler(object sender, LayoutViewCustomCardLayoutEventArgs e);

    public class LayoutViewCustomCardLayoutEventArgs : EventArgs
    {
        public LayoutViewCustomCardLayoutEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
            CardDifferences = new LayoutViewCardDifferences();
        }

        public int RowHandle { get; private set; }

        public LayoutViewCardDifferences CardDifferences { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public enum LayoutViewHitTest { None, EmptyCellArea, Card, CardCaption, GroupCaption, FieldCaption, FieldValue, Field, ExpandButton }

    public class LayoutViewHitInfo : BaseHitInfo
    {
        public LayoutViewHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public LayoutViewHitTest HitTest { get; set; }

        public GridColumn Column { get; set; }

        public int RowHandle { get; set; }

        /// <summary>The layout item under the point: the field of the column hit.</summary>
        public BaseLayoutItem LayoutItem { get { return (Column as LayoutViewColumn)?.LayoutViewField; } }

        public override bool IsValid { get { return HitTest != LayoutViewHitTest.None; } }
    }
}
