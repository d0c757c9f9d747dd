// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the spin editor (a decimal value stepped
// by Increment between MinValue and MaxValue), the date editor (a calendar drop-down) and the time editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            base.EditValue = 0m;
        }

        public override string EditorTypeName { get { return "SpinEdit"; } }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public event EventHandler ValueChanged { add { Properties.EditValueChanged += value; } remove { Properties.EditValueChanged -= value; } }

        public decimal Value
        {
            get { return Properties.ToDecimal(EditValue); }
            set { EditValue = Properties.CheckRange(value); }
        }

        protected override object TextToEditValue(string text)
        {
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                return Properties.IsFloatValue ? number : decimal.Truncate(number);
            return text.Length == 0 && Properties.AllowNullInput == DefaultBoolean.True ? null : EditValue;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel && EditValue != null && !(EditValue is DBNull))
                EditValue = Properties.CheckRange(Value);
        }

        /// <summary>Steps the value up or down by Increment (Spin may handle it instead).</summary>
        public void DoSpin(bool up)
        {
            var e = new SpinEventArgs(up);
            Properties.RaiseSpin(e);
            if (e.Handled || Properties.ReadOnly)
                return;
            Value = Value + (up ? Properties.Increment : -Properties.Increment);
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs e)
        {
            if (e.Button.Index == Properties.SpinButtonIndex)
            {
                var vi = GetViewInfo() as ViewInfo.ButtonEditViewInfo;
                bool up = true;
                if (vi != null)
                    foreach (ViewInfo.ButtonEditViewInfo.KeyValuePair pair in vi.ButtonRects)
                        if (pair.Button == e.Button)
                            up = vi.MousePosition.Y < pair.Bounds.Top + pair.Bounds.Height / 2;
                DoSpin(up);
                return;
            }
            base.OnPressButton(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                base.OnKeyDown(e);
                if (!e.Handled)
                {
                    DoSpin(e.KeyCode == Keys.Up);
                    e.Handled = true;
                }
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ContainsFocus && Properties.AllowMouseWheel)
                DoSpin(e.Delta > 0);
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : Properties.ConvertToDateTimeCore(EditValue); }
            set { EditValue = value; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupDateEditForm(this);
        }

        protected override void UpdatePopupForm()
        {
            ((PopupDateEditForm)PopupForm).SetDate(EditValue is DateTime ? (DateTime)EditValue : DateTime.Today);
        }

        /// <summary>Typed text becomes a date (the repository item converts it).</summary>
        protected override void ParseEditorValue()
        {
            if (!(EditValue is string))
                return;
            ConvertEditValueEventArgs e = Properties.DoParseEditValue(EditValue);
            object value = ExtractParsedValue(e);
            if (!Equals(value, EditValue))
                EditValue = value;
        }

        protected override object ExtractParsedValue(ConvertEditValueEventArgs e)
        {
            if (e.Value is string)
            {
                var text = (string)e.Value;
                if (text.Trim().Length == 0)
                    return null;
                return Properties.ConvertToDateTimeCore(text);
            }
            return e.Value;
        }

        private class PopupDateEditForm : PopupBaseForm
        {
            private readonly MonthCalendar calendar;
            private DateTime? picked;

            public PopupDateEditForm(DateEdit owner) : base(owner)
            {
                calendar = new MonthCalendar { MaxSelectionCount = 1, Location = new Point(1, 1) };
                calendar.DateSelected += (s, e) =>
                {
                    picked = e.Start.Date;
                    ClosePopup(PopupCloseMode.Normal);
                };
                Controls.Add(calendar);
            }

            public void SetDate(DateTime date)
            {
                picked = null;
                var owner = (DateEdit)OwnerEdit;
                if (owner.Properties.MinValue != DateTime.MinValue) calendar.MinDate = owner.Properties.MinValue;
                if (owner.Properties.MaxValue != DateTime.MinValue && owner.Properties.MaxValue > owner.Properties.MinValue) calendar.MaxDate = owner.Properties.MaxValue;
                if (date >= calendar.MinDate && date <= calendar.MaxDate)
                    calendar.SetDate(date);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Enter takes the day the arrow keys moved to, as a click on it does
                if (e.KeyCode == Keys.Enter)
                    picked = calendar.SelectionStart.Date;
                base.OnKeyDown(e);
            }

            public override object ResultValue
            {
                get
                {
                    if (picked == null)
                        return OwnerEdit.EditValue;
                    // keep the time of day the value had
                    DateTime old = OwnerEdit.EditValue is DateTime ? (DateTime)OwnerEdit.EditValue : DateTime.MinValue;
                    return picked.Value.Date + old.TimeOfDay;
                }
            }

            protected override Size CalcFormSizeCore()
            {
                return new Size(calendar.Width + 2, calendar.Height + 2);
            }
        }
    }

    public class TimeEdit : ButtonEdit
    {
        public TimeEdit()
        {
            base.EditValue = DateTime.Today;
        }

        public override string EditorTypeName { get { return "TimeEdit"; } }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object TextToEditValue(string text)
        {
            DateTime time;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
                return Time.Date + time.TimeOfDay;
            return EditValue;
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.SpinUp || e.Button.Kind == ButtonPredefines.SpinDown || e.Button.Index == 0)
            {
                // Every press steps the time by exactly one minute here, whatever the caret
                // position; the DevExpress TimeEdit instead steps the part of the time (hours,
                // minutes or seconds) that the caret is in.
                Time = Time.AddMinutes(e.Button.Kind == ButtonPredefines.SpinDown ? -1 : 1);
                return;
            }
            base.OnPressButton(e);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private static readonly object SpinKey = new object();

        public RepositoryItemSpinEdit()
        {
            Increment = 1m;
            IsFloatValue = true;
            SpinButtonIndex = 0;
            AllowMouseWheel = true;
            Mask.MaskType = MaskType.Numeric;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        public override string EditorTypeName { get { return "SpinEdit"; } }

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }

        public event SpinEventHandler Spin { add { Events.AddHandler(SpinKey, value); } remove { Events.RemoveHandler(SpinKey, value); } }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public decimal Increment { get; set; }

        public bool IsFloatValue { get; set; }

        public int SpinButtonIndex { get; set; }

        /// <summary>
        /// SpinStyle is only stored and copied in this stub and changes nothing on screen, whereas
        /// in DevExpress it sets whether the spin buttons are laid out vertically or horizontally.
        /// </summary>
        public SpinStyles SpinStyle { get; set; }

        public decimal ToDecimal(object value)
        {
            if (value == null || value is DBNull)
                return 0m;
            try
            {
                return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return 0m;
            }
        }

        /// <summary>The value kept inside MinValue..MaxValue (no limit when both are 0).</summary>
        public decimal CheckRange(decimal value)
        {
            if (!IsFloatValue)
                value = decimal.Round(value);
            if (MinValue == 0m && MaxValue == 0m)
                return value;
            return Math.Max(MinValue, Math.Min(MaxValue, value));
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemSpinEdit;
                if (source == null)
                    return;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                Increment = source.Increment;
                IsFloatValue = source.IsFloatValue;
                SpinButtonIndex = source.SpinButtonIndex;
                SpinStyle = source.SpinStyle;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseSpin(SpinEventArgs e) { ((SpinEventHandler)Events[SpinKey])?.Invoke(GetEventSender(), e); }
    }

    public enum SpinStyles { Vertical, Horizontal }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private readonly RepositoryItemTimeEdit calendarTimeProperties = new RepositoryItemTimeEdit();
        private readonly RepositoryItemTimeEdit vistaTimeProperties = new RepositoryItemTimeEdit();

        public RepositoryItemDateEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
            Mask.MaskType = MaskType.DateTime;
            Mask.EditMask = "d";
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MinValue;
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public DateTime MinValue { get; set; }

        public DateTime MaxValue { get; set; }

        /// <summary>
        /// NullDate is only stored and copied here: IsNullValue is not overridden, so a value equal
        /// to NullDate is not treated as null and does not show NullText, unlike the DevExpress
        /// DateEdit.
        /// </summary>
        public object NullDate { get; set; }

        public DefaultBoolean VistaDisplayMode { get; set; }

        public DefaultBoolean VistaEditTime { get; set; }

        /// <summary>
        /// ShowClear and ShowToday, like VistaDisplayMode, VistaEditTime and the two time-property
        /// items, are only stored and copied in this stub, whose drop-down is a plain WinForms
        /// MonthCalendar; in DevExpress the DateEdit draws its own calendar, and ShowToday and
        /// ShowClear control whether its Today and Clear buttons are shown.
        /// </summary>
        public bool ShowClear { get; set; }

        public bool ShowToday { get; set; }

        public RepositoryItemTimeEdit CalendarTimeProperties { get { return calendarTimeProperties; } }

        public RepositoryItemTimeEdit VistaTimeProperties { get { return vistaTimeProperties; } }

        /// <summary>The edit mask (the same as Mask.EditMask).</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }

        internal DateTime ConvertToDateTimeCore(object val)
        {
            return ConvertToDateTime(val);
        }

        /// <summary>A value as a date: dates as they are, text parsed with the edit mask or the culture.</summary>
        protected virtual DateTime ConvertToDateTime(object val)
        {
            if (val is DateTime)
                return (DateTime)val;
            var text = val as string;
            if (text != null)
            {
                DateTime date;
                string mask = Mask.EditMask;
                if (!string.IsNullOrEmpty(mask) && DateTime.TryParseExact(text, mask, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                    return date;
                if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                    return date;
            }
            if (val is IConvertible && !(val is string))
            {
                try
                {
                    return Convert.ToDateTime(val, CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
                {
                }
            }
            return DateTime.MinValue;
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemDateEdit;
                if (source == null)
                    return;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                NullDate = source.NullDate;
                VistaDisplayMode = source.VistaDisplayMode;
                VistaEditTime = source.VistaEditTime;
                ShowClear = source.ShowClear;
                ShowToday = source.ShowToday;
                calendarTimeProperties.Assign(source.calendarTimeProperties);
                vistaTimeProperties.Assign(source.vistaTimeProperties);
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "T";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "T";
            Mask.MaskType = MaskType.DateTime;
            Mask.EditMask = "T";
        }

        public override string EditorTypeName { get { return "TimeEdit"; } }

        public KeyShortcut CloseUpKey { get; set; }

        public PopupBorderStyles PopupBorderStyle { get; set; }

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
    }
}
