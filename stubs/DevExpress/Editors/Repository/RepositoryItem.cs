// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): the settings and events of
// an editor. A repository item is also the factory of in-place editors (grid cells): CreateEditor() makes the
// registered editor for EditorTypeName with a copy of these settings, including the event handlers, and
// GetDisplayText() formats a value the way the editor shows it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private static readonly object EditValueChangedKey = new object();
        private static readonly object EditValueChangingKey = new object();
        private static readonly object ParseEditValueKey = new object();
        private static readonly object CustomDisplayTextKey = new object();
        private static readonly object ValidatingKey = new object();
        private static readonly object DoubleClickKey = new object();
        private static readonly object EnterKey = new object();
        private static readonly object KeyDownKey = new object();
        private static readonly object KeyUpKey = new object();
        private static readonly object MouseDownKey = new object();
        private static readonly object MouseWheelKey = new object();

        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly FormatInfo editFormat = new FormatInfo();
        private readonly UserLookAndFeel lookAndFeel;
        private BaseEdit ownerEdit;
        private bool readOnly;
        private bool enabled = true;
        private string nullText = string.Empty;
        private BorderStyles borderStyle = BorderStyles.Default;
        private int updateCount;
        private int initCount;

        public RepositoryItem()
        {
            lookAndFeel = new UserLookAndFeel(this);
            AutoHeight = true;
            AllowFocused = true;
            AllowNullInput = DefaultBoolean.Default;
            Name = string.Empty;
            appearance.Changed += (s, e) => OnPropertiesChanged();
            displayFormat.Changed += (s, e) => OnPropertiesChanged();
        }

        #region events (the editor's events of the same names are these)

        public event EventHandler EditValueChanged { add { Events.AddHandler(EditValueChangedKey, value); } remove { Events.RemoveHandler(EditValueChangedKey, value); } }

        public event ChangingEventHandler EditValueChanging { add { Events.AddHandler(EditValueChangingKey, value); } remove { Events.RemoveHandler(EditValueChangingKey, value); } }

        public event ConvertEditValueEventHandler ParseEditValue { add { Events.AddHandler(ParseEditValueKey, value); } remove { Events.RemoveHandler(ParseEditValueKey, value); } }

        public event CustomDisplayTextEventHandler CustomDisplayText { add { Events.AddHandler(CustomDisplayTextKey, value); } remove { Events.RemoveHandler(CustomDisplayTextKey, value); } }

        public event CancelEventHandler Validating { add { Events.AddHandler(ValidatingKey, value); } remove { Events.RemoveHandler(ValidatingKey, value); } }

        public event EventHandler DoubleClick { add { Events.AddHandler(DoubleClickKey, value); } remove { Events.RemoveHandler(DoubleClickKey, value); } }

        public event EventHandler Enter { add { Events.AddHandler(EnterKey, value); } remove { Events.RemoveHandler(EnterKey, value); } }

        public event KeyEventHandler KeyDown { add { Events.AddHandler(KeyDownKey, value); } remove { Events.RemoveHandler(KeyDownKey, value); } }

        public event KeyEventHandler KeyUp { add { Events.AddHandler(KeyUpKey, value); } remove { Events.RemoveHandler(KeyUpKey, value); } }

        public event MouseEventHandler MouseDown { add { Events.AddHandler(MouseDownKey, value); } remove { Events.RemoveHandler(MouseDownKey, value); } }

        public event MouseEventHandler MouseWheel { add { Events.AddHandler(MouseWheelKey, value); } remove { Events.RemoveHandler(MouseWheelKey, value); } }

        #endregion

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The registered name of the editor these settings belong to.</summary>
        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>The editor that owns these settings; null for a standalone (grid column) item.</summary>
        public BaseEdit OwnerEdit { get { return ownerEdit; } }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public FormatInfo DisplayFormat { get { return displayFormat; } }

        public FormatInfo EditFormat { get { return editFormat; } }

        public bool AutoHeight { get; set; }

        public bool AllowFocused { get; set; }

        public virtual bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnPropertiesChanged(); }
        }

        public virtual DefaultBoolean AllowNullInput { get; set; }

        public virtual string NullText
        {
            get { return nullText; }
            set { nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        /// <summary>The delay, in ms, of buffered EditValueChanged events; one setting for every item.</summary>
        public static int EditValueChangedFiringDelay { get; set; }

        public bool AllowMouseWheel { get; set; }

        public ContextMenuStrip ContextMenuStrip { get; set; }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                OnPropertiesChanged();
        }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnPropertiesChanged();
        }

        void ISupportInitialize.BeginInit() { BeginInit(); }

        void ISupportInitialize.EndInit() { EndInit(); }

        /// <summary>Copies the settings and the event handlers of another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null || item == this)
                return;
            BeginUpdate();
            try
            {
                Name = item.Name;
                Tag = item.Tag;
                appearance.Assign(item.appearance);
                displayFormat.Assign(item.displayFormat);
                editFormat.Assign(item.editFormat);
                lookAndFeel.Assign(item.lookAndFeel);
                AutoHeight = item.AutoHeight;
                AllowFocused = item.AllowFocused;
                readOnly = item.readOnly;
                enabled = item.enabled;
                AllowNullInput = item.AllowNullInput;
                nullText = item.nullText;
                borderStyle = item.borderStyle;
                EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                AllowMouseWheel = item.AllowMouseWheel;
                ContextMenuStrip = item.ContextMenuStrip;
                Events.AddHandlers(item.Events);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Makes the editor registered for EditorTypeName, holding a copy of these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit editor = info != null ? info.CreateEditor() : new TextEdit();
            editor.Properties.Assign(this);
            return editor;
        }

        public virtual BaseEditViewInfo CreateViewInfo()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info != null ? info.CreateViewInfo(this) : new BaseEditViewInfo(this);
        }

        public virtual BaseEditPainter CreatePainter()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info != null && info.Painter != null ? info.Painter : new BaseEditPainter();
        }

        /// <summary>The text shown for a value (DisplayFormat, NullText, CustomDisplayText).</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(DisplayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = IsNullValue(editValue) ? NullText : GetValueText(format ?? DisplayFormat, editValue);
            return RaiseCustomDisplayText(editValue, text);
        }

        /// <summary>The text of a non-null value before CustomDisplayText.</summary>
        protected virtual string GetValueText(FormatInfo format, object editValue)
        {
            return format.GetDisplayText(editValue);
        }

        protected internal virtual bool IsNullValue(object editValue)
        {
            return editValue == null || editValue is DBNull;
        }

        protected string RaiseCustomDisplayText(object editValue, string text)
        {
            var handler = (CustomDisplayTextEventHandler)Events[CustomDisplayTextKey];
            if (handler == null)
                return text;
            var e = new CustomDisplayTextEventArgs(editValue, text);
            handler(GetEventSender(), e);
            return e.DisplayText;
        }

        /// <summary>Turns what was typed into an edit value (ParseEditValue may replace it).</summary>
        protected internal virtual ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            var e = new ConvertEditValueEventArgs(val);
            RaiseParseEditValue(e);
            return e;
        }

        protected internal virtual void RaiseParseEditValue(ConvertEditValueEventArgs e)
        {
            ((ConvertEditValueEventHandler)Events[ParseEditValueKey])?.Invoke(GetEventSender(), e);
        }

        /// <summary>The sender of the events: the owning editor, else this item.</summary>
        protected internal object GetEventSender()
        {
            return (object)ownerEdit ?? this;
        }

        internal void SetOwnerEdit(BaseEdit edit)
        {
            ownerEdit = edit;
        }

        protected internal virtual void RaiseEditValueChanged(EventArgs e)
        {
            ((EventHandler)Events[EditValueChangedKey])?.Invoke(GetEventSender(), e);
        }

        protected internal virtual void RaiseEditValueChanging(ChangingEventArgs e)
        {
            ((ChangingEventHandler)Events[EditValueChangingKey])?.Invoke(GetEventSender(), e);
        }

        protected internal virtual void RaiseValidating(CancelEventArgs e)
        {
            ((CancelEventHandler)Events[ValidatingKey])?.Invoke(GetEventSender(), e);
        }

        protected internal void RaiseDoubleClick(EventArgs e) { ((EventHandler)Events[DoubleClickKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseEnter(EventArgs e) { ((EventHandler)Events[EnterKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseKeyDown(KeyEventArgs e) { ((KeyEventHandler)Events[KeyDownKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseKeyUp(KeyEventArgs e) { ((KeyEventHandler)Events[KeyUpKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseMouseDown(MouseEventArgs e) { ((MouseEventHandler)Events[MouseDownKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseMouseWheel(MouseEventArgs e) { ((MouseEventHandler)Events[MouseWheelKey])?.Invoke(GetEventSender(), e); }

        /// <summary>Tells the owner editor that a setting changed.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            if (updateCount > 0 || initCount > 0)
                return;
            ownerEdit?.OnPropertiesChangedCore();
        }

        /// <summary>Gets the same kind of value back as a string typed for the given value's type.</summary>
        internal static object ConvertToType(object value, Type type)
        {
            if (value == null || type == null || type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (target.IsEnum)
                    return Enum.Parse(target, value.ToString());
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                    return Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(value.GetType()))
                    return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
            }
            return value;
        }
    }

    /// <summary>A store of repository items shared by several controls.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository()
        {
            Items = new RepositoryItemCollection();
        }

        public PersistentRepository(IContainer container) : this()
        {
            container.Add(this);
        }

        public RepositoryItemCollection Items { get; private set; }
    }

    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
                Add(item);
        }
    }
}
