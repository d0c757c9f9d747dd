// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the check box editor (EditValue is
// ValueChecked, ValueUnchecked or ValueGrayed; a click or the space bar toggles it) and the radio group
// (EditValue is the value of the picked item).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            base.EditValue = Properties.ValueUnchecked;
            Size = new Size(75, 19);
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged { add { Properties.CheckedChanged += value; } remove { Properties.CheckedChanged -= value; } }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }

        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>The caption (the check edit's text is its caption).</summary>
        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(EventArgs.Empty);
        }

        public void Toggle()
        {
            if (Properties.ReadOnly)
                return;
            CheckState state = CheckState;
            if (state == CheckState.Checked)
                CheckState = Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            else if (state == CheckState.Indeterminate)
                CheckState = CheckState.Unchecked;
            else
                CheckState = CheckState.Checked;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (CanFocus)
                    Focus();
                Toggle();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && e.KeyChar == ' ')
            {
                Toggle();
                e.Handled = true;
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The focus rectangle is always drawn around the caption here, because FullFocusRect
            // is never read. In the suite, setting FullFocusRect draws it around the whole editor
            // instead.
            if (Focused)
            {
                var vi = (CheckEditViewInfo)GetViewInfo();
                ControlPaint.DrawFocusRectangle(e.Graphics, vi.CheckInfo.CaptionRect);
            }
        }

        public override Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(Properties.Caption ?? string.Empty, Font);
            return new Size(text.Width + 24, Math.Max(19, text.Height + 4));
        }
    }

    public class RadioGroup : BaseEdit
    {
        private int selectedIndex = -1;

        public RadioGroup()
        {
            Size = new Size(100, 96);
            Properties.Items.CollectionChanged += (s, e) => UpdateDisplay();
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>Where the items are (read by reflection in the code).</summary>
        protected RadioGroupViewInfo ViewInfo { get { return (RadioGroupViewInfo)GetViewInfo(); } }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != selectedIndex)
            {
                selectedIndex = index;
                Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || Properties.ReadOnly)
                return;
            if (CanFocus)
                Focus();
            int index = ((RadioGroupViewInfo)GetViewInfo()).GetItemIndexByPoint(e.Location);
            if (index >= 0 && Properties.Items[index].Enabled)
                SelectedIndex = index;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly || Properties.Items.Count == 0)
                return;
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
                SelectedIndex = Math.Min(Properties.Items.Count - 1, SelectedIndex + 1);
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
                SelectedIndex = Math.Max(0, SelectedIndex - 1);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var vi = (RadioGroupViewInfo)GetViewInfo();
            int selected = SelectedIndex;
            for (int i = 0; i < vi.ItemRects.Length; i++)
            {
                Rectangle r = vi.ItemRects[i];
                RadioGroupItem item = Properties.Items[i];
                var glyph = new Rectangle(r.X + 2, r.Y + (r.Height - 13) / 2, 13, 13);
                ButtonState state = i == selected ? ButtonState.Checked : ButtonState.Normal;
                if (!item.Enabled || !Enabled)
                    state |= ButtonState.Inactive;
                ControlPaint.DrawRadioButton(e.Graphics, glyph, state);
                var text = new Rectangle(glyph.Right + 4, r.Y, Math.Max(0, r.Right - glyph.Right - 4), r.Height);
                TextRenderer.DrawText(e.Graphics, item.Description, vi.PaintAppearance.Font, text,
                    item.Enabled && Enabled ? vi.PaintAppearance.GetForeColor() : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                // The selected item of a focused group always gets a focus rectangle here, because
                // EnableFocusRect is never read. In the suite that rectangle is shown only when
                // EnableFocusRect is true, and it is false by default.
                if (Focused && i == selected)
                    ControlPaint.DrawFocusRectangle(e.Graphics, text);
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private static readonly object CheckedChangedKey = new object();
        private string caption = "Check";

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
            ValueGrayed = null;
            CheckStyle = CheckStyles.Standard;
            GlyphAlignment = HorzAlignment.Near;
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public event EventHandler CheckedChanged { add { Events.AddHandler(CheckedChangedKey, value); } remove { Events.RemoveHandler(CheckedChangedKey, value); } }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public object ValueChecked { get; set; }

        public object ValueUnchecked { get; set; }

        public object ValueGrayed { get; set; }

        public bool AllowGrayed { get; set; }

        public CheckStyles CheckStyle { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public bool AutoWidth { get; set; }

        public bool FullFocusRect { get; set; }

        /// <summary>The state a value stands for: ValueChecked, ValueGrayed, else unchecked.</summary>
        public CheckState GetCheckState(object editValue)
        {
            if (ValuesEqual(editValue, ValueChecked))
                return CheckState.Checked;
            if (ValuesEqual(editValue, ValueUnchecked))
                return CheckState.Unchecked;
            if (AllowGrayed || ValueGrayed != null)
                if (ValuesEqual(editValue, ValueGrayed))
                    return CheckState.Indeterminate;
            return CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Indeterminate ? ValueGrayed : ValueUnchecked;
        }

        private static bool ValuesEqual(object value, object stateValue)
        {
            if (Equals(value, stateValue))
                return true;
            if (value == null || value is DBNull || stateValue == null)
                return (value == null || value is DBNull) && stateValue == null;
            return Equals(ConvertToType(value, stateValue.GetType()), stateValue);
        }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            return GetCheckState(editValue).ToString();
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemCheckEdit;
                if (source == null)
                    return;
                caption = source.caption;
                ValueChecked = source.ValueChecked;
                ValueUnchecked = source.ValueUnchecked;
                ValueGrayed = source.ValueGrayed;
                AllowGrayed = source.AllowGrayed;
                CheckStyle = source.CheckStyle;
                GlyphAlignment = source.GlyphAlignment;
                AutoWidth = source.AutoWidth;
                FullFocusRect = source.FullFocusRect;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseCheckedChanged(EventArgs e) { ((EventHandler)Events[CheckedChangedKey])?.Invoke(GetEventSender(), e); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RepositoryItemRadioGroup()
        {
            items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(SelectedIndexChangedKey, value); } remove { Events.RemoveHandler(SelectedIndexChangedKey, value); } }

        public RadioGroupItemCollection Items { get { return items; } }

        public int Columns { get; set; }

        public bool EnableFocusRect { get; set; }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            int index = items.GetItemIndexByValue(editValue);
            return index >= 0 ? items[index].Description : base.GetValueText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemRadioGroup;
                if (source == null)
                    return;
                items.Clear();
                foreach (RadioGroupItem i in source.items)
                    items.Add(new RadioGroupItem(i.Value, i.Description) { Enabled = i.Enabled, Tag = i.Tag });
                Columns = source.Columns;
                EnableFocusRect = source.EnableFocusRect;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseSelectedIndexChanged(EventArgs e) { ((EventHandler)Events[SelectedIndexChangedKey])?.Invoke(GetEventSender(), e); }
    }
}
