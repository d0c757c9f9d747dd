// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): list boxes (a WinForms list box inside the
// control's border, drawn by the control so DrawItem can change an item's appearance) and checked list boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Graphics = graphics;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
            State = state;
        }

        public Graphics Graphics { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public Rectangle Bounds { get; private set; }

        public object Item { get; private set; }

        public int Index { get; private set; }

        public DrawItemState State { get; private set; }

        public bool Handled { get; set; }
    }

    public class ListBoxControl : BaseControl, ISupportInitialize
    {
        private readonly ListBox listBox;
        private readonly AppearanceObject appearance = new AppearanceObject();

        public ListBoxControl()
        {
            listBox = new ListBox
            {
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                DrawMode = DrawMode.OwnerDrawFixed,
                IntegralHeight = false
            };
            listBox.DrawItem += OnListDrawItem;
            listBox.SelectedIndexChanged += (s, e) => OnSelectedIndexChanged(e);
            listBox.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            listBox.Click += (s, e) => OnClick(e);
            listBox.DoubleClick += (s, e) => OnDoubleClick(e);
            listBox.MouseDown += (s, e) => OnMouseDown(e);
            listBox.MouseUp += (s, e) => OnMouseUp(e);
            listBox.MouseMove += (s, e) => OnMouseMove(e);
            listBox.KeyDown += (s, e) => OnKeyDown(e);
            listBox.KeyPress += (s, e) => OnKeyPress(e);
            Controls.Add(listBox);
            appearance.Changed += (s, e) => ApplyAppearance();
            Size = new Size(120, 95);
        }

        public event ListBoxDrawItemEventHandler DrawItem;

        public event EventHandler SelectedIndexChanged;

        public event EventHandler SelectedValueChanged;

        /// <summary>The WinForms list box inside.</summary>
        protected internal ListBox ListBox { get { return listBox; } }

        public AppearanceObject Appearance { get { return appearance; } }

        public ListBox.ObjectCollection Items { get { return listBox.Items; } }

        public string ValueMember { get { return listBox.ValueMember; } set { listBox.ValueMember = value; } }

        public SelectionMode SelectionMode { get { return listBox.SelectionMode; } set { listBox.SelectionMode = value; } }

        public int SelectedIndex { get { return listBox.SelectedIndex; } set { listBox.SelectedIndex = value; } }

        public ListBox.SelectedObjectCollection SelectedItems { get { return listBox.SelectedItems; } }

        public int ItemCount { get { return listBox.Items.Count; } }

        public object GetItem(int index)
        {
            return index >= 0 && index < listBox.Items.Count ? listBox.Items[index] : null;
        }

        public virtual object GetItemValue(int index)
        {
            object item = GetItem(index);
            if (item == null || string.IsNullOrEmpty(ValueMember))
                return item is CheckedListBoxItem ? ((CheckedListBoxItem)item).Value : item;
            return listBox.GetItemText(item);
        }

        public Rectangle GetItemRectangle(int index)
        {
            Rectangle r = listBox.GetItemRectangle(index);
            r.Offset(listBox.Location);
            return r;
        }

        public void BeginUpdate() { listBox.BeginUpdate(); }

        public void EndUpdate() { listBox.EndUpdate(); }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        private void ApplyAppearance()
        {
            if (appearance.Options.UseBackColor) listBox.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor) listBox.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) listBox.Font = appearance.Font;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (!appearance.Options.UseFont)
                listBox.Font = Font;
            listBox.ItemHeight = listBox.Font.Height + 2;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int b = BorderWidth;
            listBox.Bounds = new Rectangle(b, b, Math.Max(0, Width - 2 * b), Math.Max(0, Height - 2 * b));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBorder(e.Graphics, ClientRectangle);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            listBox.Focus();
        }

        /// <summary>Draws an item: DrawItem may change the appearance or draw it itself.</summary>
        private void OnListDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= listBox.Items.Count)
                return;
            var itemAppearance = new AppearanceObject(appearance);
            bool selected = (e.State & DrawItemState.Selected) != 0;
            itemAppearance.BackColor = selected ? SystemColors.Highlight : appearance.Options.UseBackColor ? appearance.BackColor : listBox.BackColor;
            itemAppearance.ForeColor = selected ? SystemColors.HighlightText : appearance.Options.UseForeColor ? appearance.ForeColor : listBox.ForeColor;
            if (!appearance.Options.UseFont)
                itemAppearance.Font = listBox.Font;
            object item = listBox.Items[e.Index];
            var args = new ListBoxDrawItemEventArgs(e.Graphics, itemAppearance, e.Bounds, item is CheckedListBoxItem ? ((CheckedListBoxItem)item).Value : item, e.Index, e.State);
            DrawItem?.Invoke(this, args);
            if (args.Handled)
                return;
            using (var brush = new SolidBrush(itemAppearance.BackColor))
                e.Graphics.FillRectangle(brush, e.Bounds);
            DrawItemContent(e.Graphics, e.Bounds, e.Index, item, itemAppearance);
        }

        protected virtual void DrawItemContent(Graphics g, Rectangle bounds, int index, object item, AppearanceObject itemAppearance)
        {
            TextRenderer.DrawText(g, listBox.GetItemText(item), itemAppearance.Font, bounds, itemAppearance.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A list box whose items have check boxes; ItemChecking can refuse a change.</summary>
    public class CheckedListBoxControl : ListBoxControl
    {
        private readonly CheckedListBoxItemCollection checkItems;

        public CheckedListBoxControl()
        {
            checkItems = new CheckedListBoxItemCollection(ListBox.Items);
            ListBox.MouseClick += (s, e) =>
            {
                int index = ListBox.IndexFromPoint(e.Location);
                if (index >= 0 && e.X < ListBox.ItemHeight + 2)
                    ToggleItem(index);
            };
            ListBox.KeyPress += (s, e) =>
            {
                if (e.KeyChar == ' ' && ListBox.SelectedIndex >= 0)
                    ToggleItem(ListBox.SelectedIndex);
            };
        }

        public event ItemCheckingEventHandler ItemChecking;

        public event ItemCheckEventHandler ItemCheck;

        public new CheckedListBoxItemCollection Items { get { return checkItems; } }

        public void SetItemChecked(int index, bool value)
        {
            SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked);
        }

        public bool GetItemChecked(int index)
        {
            return GetItemCheckState(index) == CheckState.Checked;
        }

        public CheckState GetItemCheckState(int index)
        {
            return checkItems[index].CheckState;
        }

        public void SetItemCheckState(int index, CheckState state)
        {
            CheckedListBoxItem item = checkItems[index];
            if (item.CheckState == state)
                return;
            var e = new ItemCheckingEventArgs(index, state, item.CheckState);
            ItemChecking?.Invoke(this, e);
            if (e.Cancel)
                return;
            CheckState old = item.CheckState;
            item.CheckState = e.NewValue;
            ListBox.Invalidate(ListBox.GetItemRectangle(index));
            ItemCheck?.Invoke(this, new ItemCheckEventArgs(index, item.CheckState, old));
        }

        private void ToggleItem(int index)
        {
            if (checkItems[index].Enabled)
                SetItemChecked(index, !GetItemChecked(index));
        }

        public override object GetItemValue(int index)
        {
            return checkItems[index].Value;
        }

        protected override void DrawItemContent(Graphics g, Rectangle bounds, int index, object item, AppearanceObject itemAppearance)
        {
            var entry = (CheckedListBoxItem)item;
            int size = Math.Min(13, bounds.Height - 2);
            var box = new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, size, size);
            // Only Checked gives a ticked box here, so an item in CheckState.Indeterminate is
            // drawn with an empty box in this stub. DevExpress instead draws a distinct
            // indeterminate glyph for that state.
            ControlPaint.DrawCheckBox(g, box, entry.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
            var text = new Rectangle(box.Right + 4, bounds.Y, Math.Max(0, bounds.Right - box.Right - 4), bounds.Height);
            base.DrawItemContent(g, text, index, item, itemAppearance);
        }
    }

    /// <summary>The items of a checked list box; plain values added are wrapped in CheckedListBoxItem.</summary>
    public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
    {
        private readonly ListBox.ObjectCollection items;

        internal CheckedListBoxItemCollection(ListBox.ObjectCollection items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)items[index]; } }

        public int Add(object value)
        {
            return items.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        }

        public void AddRange(object[] values)
        {
            foreach (object value in values)
                Add(value);
        }

        public IEnumerator<CheckedListBoxItem> GetEnumerator()
        {
            foreach (object item in items)
                yield return (CheckedListBoxItem)item;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
