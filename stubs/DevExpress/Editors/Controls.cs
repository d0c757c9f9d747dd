// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls, .Mask): editor buttons, list
// items, lookup columns, the editors' enums, event arguments and delegates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft, TopRight, BottomCenter, BottomLeft, BottomRight }

    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The mask of a text editor: Numeric masks take numbers, RegEx masks whole-text patterns.</summary>
    public class MaskProperties
    {
        public MaskProperties()
        {
            EditMask = string.Empty;
            MaskType = MaskType.None;
            BeepOnError = false;
            ShowPlaceHolders = true;
            PlaceHolder = '_';
            AutoComplete = AutoCompleteType.Default;
        }

        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        public bool BeepOnError { get; set; }

        public bool ShowPlaceHolders { get; set; }

        public char PlaceHolder { get; set; }

        public bool SaveLiteral { get; set; }

        public bool IgnoreMaskBlank { get; set; }

        public AutoCompleteType AutoComplete { get; set; }

        public bool UseMaskAsDisplayFormat { get; set; }

        public void Assign(MaskProperties source)
        {
            MaskType = source.MaskType;
            EditMask = source.EditMask;
            BeepOnError = source.BeepOnError;
            ShowPlaceHolders = source.ShowPlaceHolders;
            PlaceHolder = source.PlaceHolder;
            SaveLiteral = source.SaveLiteral;
            IgnoreMaskBlank = source.IgnoreMaskBlank;
            AutoComplete = source.AutoComplete;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
        }

        /// <summary>True when the text, once complete, is allowed by the mask (partial input is checked
        /// loosely while typing).</summary>
        public bool IsValid(string text, bool complete)
        {
            if (string.IsNullOrEmpty(text))
                return true;
            switch (MaskType)
            {
                // The EditMask is ignored for Numeric masks. Any text that decimal.TryParse
                // accepts with NumberStyles.Any passes, so "1.5" passes under a mask of "d". In
                // the suite, a numeric mask limits input to its format, and "d" allows integers
                // only.
                case MaskType.Numeric:
                    decimal number;
                    if (decimal.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out number))
                        return true;
                    return !complete && (text == "-" || text == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator || text == "-" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                case MaskType.RegEx:
                    if (string.IsNullOrEmpty(EditMask))
                        return true;
                    // Incomplete text always passes a RegEx mask here, so only whole text is
                    // matched. The suite instead refuses keystrokes that cannot lead to a match
                    // while the user types.
                    if (!complete)
                        return true;
                    try
                    {
                        return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                    }
                    catch (ArgumentException)
                    {
                        return true;
                    }
                // Simple, Regular, DateTime and the other mask types accept any text in this stub.
                // In the suite these masks restrict what can be typed.
                default:
                    return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Down, Combo, Left, Right, Up, Plus, Minus, Delete, OK, Close, Redo, Undo, SpinUp, SpinDown, SpinLeft, SpinRight, DropDown, Search, Clear, Separator }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style15, X1 }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public enum EditValueChangedFiringMode { Default, Buffered }

    public enum ResizeMode { Default, FrameResize, LiveResize }

    public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    public enum ShowDropDown { SingleClick, DoubleClick, Never }

    /// <summary>A button of a button edit.</summary>
    public class EditorButton
    {
        private bool enabled = true, visible = true;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
            Width = -1;
            ImageLocation = ImageLocation.MiddleCenter;
            Appearance = new SerializableAppearanceObject();
            Shortcut = KeyShortcut.Empty;
            ToolTip = string.Empty;
        }

        public EditorButton(ButtonPredefines kind, string caption) : this(kind)
        {
            Caption = caption ?? string.Empty;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption ?? string.Empty;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut ?? KeyShortcut.Empty;
            if (appearance != null)
                Appearance.Assign(appearance);
            ToolTip = toolTip ?? string.Empty;
            Tag = tag;
            SuperTip = superTip;
            EnableImageTransparency = enableImageTransparency;
        }

        internal event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        public bool IsLeft { get; set; }

        public bool IsDefaultButton { get; set; }

        public ImageLocation ImageLocation { get; set; }

        public Image Image { get; set; }

        public KeyShortcut Shortcut { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public bool EnableImageTransparency { get; set; }

        /// <summary>The position of the button in its collection.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        internal EditorButtonCollection Collection { get; set; }

        public void Assign(EditorButton source)
        {
            Kind = source.Kind;
            Caption = source.Caption;
            Width = source.Width;
            enabled = source.enabled;
            visible = source.visible;
            IsLeft = source.IsLeft;
            IsDefaultButton = source.IsDefaultButton;
            ImageLocation = source.ImageLocation;
            Image = source.Image;
            Shortcut = source.Shortcut;
            Appearance.Assign(source.Appearance);
            ToolTip = source.ToolTip;
            Tag = source.Tag;
            SuperTip = source.SuperTip;
            EnableImageTransparency = source.EnableImageTransparency;
        }

        /// <summary>The text drawn on the button: a glyph button's caption, else a sign for its kind (the suite shows a caption on glyph buttons only).</summary>
        internal string DisplayText
        {
            get
            {
                if (Kind == ButtonPredefines.Glyph)
                    return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.Down:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.SpinDown: return "\u25BE";
                    case ButtonPredefines.Up:
                    case ButtonPredefines.SpinUp: return "\u25B4";
                    case ButtonPredefines.Left:
                    case ButtonPredefines.SpinLeft: return "\u25C2";
                    case ButtonPredefines.Right:
                    case ButtonPredefines.SpinRight: return "\u25B8";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Search: return "\u2315";
                    case ButtonPredefines.Redo: return "\u21B7";
                    case ButtonPredefines.Undo: return "\u21B6";
                    default: return string.Empty;
                }
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event CollectionChangeEventHandler CollectionChanged;

        /// <summary>The default button an item starts with, until the first AddRange replaces it.</summary>
        internal EditorButton AutoDefault { get; set; }

        public void AddRange(EditorButton[] buttons)
        {
            if (AutoDefault != null && Count == 1 && this[0] == AutoDefault)
                Clear();
            AutoDefault = null;
            foreach (EditorButton button in buttons)
                Add(button);
        }

        public new int Add(EditorButton button)
        {
            base.Add(button);
            return Count - 1;
        }

        public void Assign(EditorButtonCollection source)
        {
            Clear();
            AutoDefault = null;
            foreach (EditorButton button in source)
            {
                var copy = new EditorButton();
                copy.Assign(button);
                Add(copy);
            }
        }

        internal event EventHandler ButtonChanged;

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Collection = this;
            item.Changed += OnButtonChanged;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
        }

        protected override void RemoveItem(int index)
        {
            EditorButton item = this[index];
            base.RemoveItem(index);
            item.Collection = null;
            item.Changed -= OnButtonChanged;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
        }

        protected override void SetItem(int index, EditorButton item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (EditorButton item in this)
            {
                item.Collection = null;
                item.Changed -= OnButtonChanged;
            }
            base.ClearItems();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            ButtonChanged?.Invoke(sender, e);
        }
    }

    /// <summary>A column of a lookup's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this(string.Empty) { }

        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }

        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 20) { }

        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption, width, FormatType.None, string.Empty, true, HorzAlignment.Default) { }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public bool Visible { get; set; }

        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
                Add(column);
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, string.Empty) { }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
            Enabled = true;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                Add(item);
        }

        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(this[i].Value, value))
                    return i;
            return -1;
        }

        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); OnChanged(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }

        protected override void SetItem(int index, RadioGroupItem item) { base.SetItem(index, item); OnChanged(); }

        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>An item of a combo box whose value is not its text.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem() { }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    /// <summary>The items of a combo box: any objects, shown by GetItemDescription.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public ComboBoxItemCollection(RepositoryItemComboBox properties)
        {
            Properties = properties;
        }

        public event CollectionChangeEventHandler CollectionChanged;

        protected RepositoryItemComboBox Properties { get; private set; }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(object[] items)
        {
            foreach (object item in items)
                List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
                List.Add(item);
        }

        public void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        public void Remove(object item)
        {
            List.Remove(item);
        }

        public void Assign(ComboBoxItemCollection source)
        {
            InnerList.Clear();
            foreach (object item in source)
                InnerList.Add(item);
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        /// <summary>The text shown for an item.</summary>
        public virtual string GetItemDescription(object item)
        {
            return item == null ? string.Empty : item.ToString();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        }

        protected override void OnClearComplete()
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this(string.Empty, null, -1) { }

        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in this)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() : this(null) { }

        public CheckedListBoxItem(object value) : this(value, false) { }

        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, string description, System.Windows.Forms.CheckState checkState)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = true;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public System.Windows.Forms.CheckState CheckState { get; set; }

        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

    /// <summary>Before an editor's context menu opens; handlers may change its items.</summary>
    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; private set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true, PopupCloseMode.Normal) { }

        public CloseUpEventArgs(object value, bool acceptValue) : this(value, acceptValue, PopupCloseMode.Normal) { }

        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode)
        {
            Value = value;
            AcceptValue = acceptValue;
            CloseMode = closeMode;
        }

        public object Value { get; set; }

        public bool AcceptValue { get; set; }

        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
            ErrorText = string.Empty;
        }

        public object Value { get; set; }

        public bool Valid { get; set; }

        public string ErrorText { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception)
        {
            ErrorText = errorText;
            Exception = exception;
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public string ErrorText { get; set; }

        public Exception Exception { get; private set; }

        public ExceptionMode ExceptionMode { get; set; }
    }

    public class InvalidValueExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) : base(errorText, exception)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, System.Windows.Forms.CheckState newValue, System.Windows.Forms.CheckState oldValue)
        {
            Index = index;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public int Index { get; private set; }

        public System.Windows.Forms.CheckState NewValue { get; set; }

        public System.Windows.Forms.CheckState OldValue { get; private set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue)
        {
            DisplayValue = displayValue;
        }

        public object DisplayValue { get; set; }

        public bool Handled { get; set; }
    }
}
