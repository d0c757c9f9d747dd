// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the base of all editors. An editor holds
// an EditValue, shows it as its repository item formats it, and raises its repository item's events (the
// editor's EditValueChanged, KeyDown, ... are those of Properties, with the editor as sender).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        private static readonly ErrorProvider ErrorIcons = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly RepositoryItem properties;
        private object editValue;
        private object oldEditValue;
        private string errorText = string.Empty;
        private BaseEditViewInfo viewInfo;
        private BaseEditPainter painter;
        private bool passingValueOn;
        private Binding pushedBy;
        private bool loadingValue;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.SetOwnerEdit(this);
            TabStop = true;
            Size = new Size(100, 20);
            // Mono's Binding parses an emptied editor as DBNull also for a nullable property, which .NET sets to null; for
            // another value type .NET's formatting binding (the designer's) reports the failed parse and leaves the source
            // as it is, where Mono's throws (its constructor drops formattingEnabled). Mono also shows a null source value
            // as DBNull and writes it back unchanged at validation, where .NET's writes back only a changed value: a
            // reference type (a string) refuses DBNull as well, so it too is left as it is.
            DataBindings.CollectionChanged += (s, e) =>
            {
                var binding = e.Element as Binding;
                if (e.Action == CollectionChangeAction.Add && binding != null)
                    binding.Parse += (b, c) =>
                    {
                        if (c.Value is DBNull && Nullable.GetUnderlyingType(c.DesiredType) != null)
                            c.Value = null;
                        else if (c.Value is DBNull && c.DesiredType != typeof(object) && binding.BindingManagerBase != null)
                        {
                            object item = binding.BindingManagerBase.Current;
                            c.Value = TypeDescriptor.GetProperties(item)[binding.BindingMemberInfo.BindingField].GetValue(item);
                        }
                    };
                // The editor raises EditValueChanging for a value the user enters, not for one its binding pushes in.
                if (e.Action == CollectionChangeAction.Add && binding != null && binding.PropertyName == "EditValue")
                    binding.Format += (b, c) => pushedBy = binding;
                // Nor does a path (e.g. Model.File) follow its binding source's current item, as .NET's does: its related
                // source is read again from the new item.
                var parent = binding == null ? null : binding.DataSource as BindingSource;
                if (e.Action == CollectionChangeAction.Add && parent != null && binding.BindingMemberInfo.BindingPath.Length > 0)
                    parent.CurrentItemChanged += (b, c) =>
                    {
                        var related = binding.BindingManagerBase is CurrencyManager ? ((CurrencyManager)binding.BindingManagerBase).List as BindingSource : null;
                        if (related == null)
                            return;
                        string member = related.DataMember;
                        related.DataMember = string.Empty;
                        related.DataMember = member;
                    };
                // Nor does it read its source again when the source's current item changes (a PropertyChanged of the item,
                // which a binding source passes on as an item change, or ResetCurrentItem), as .NET's currency manager has
                // all its bindings do: Mono's passes an item change on only while editing, so a value set from code (a
                // workspace chosen in a dialog) stayed unshown. A binding to the item itself reads on a PropertyChanged of
                // its property. Not while the editor passes its own new value on, as .NET's binding does not read back.
                var list = binding == null ? null : binding.DataSource as IBindingList;
                var item = binding == null ? null : binding.DataSource as INotifyPropertyChanged;
                if (e.Action == CollectionChangeAction.Add && list != null)
                    list.ListChanged += (b, c) =>
                    {
                        if (c.ListChangedType == ListChangedType.ItemChanged && binding.BindingManagerBase != null && c.NewIndex == binding.BindingManagerBase.Position)
                            ReadSource(binding);
                    };
                else if (e.Action == CollectionChangeAction.Add && item != null)
                    item.PropertyChanged += (b, c) =>
                    {
                        if (string.IsNullOrEmpty(c.PropertyName) || c.PropertyName == binding.BindingMemberInfo.BindingField)
                            ReadSource(binding);
                    };
                // Nor does Mono's currency manager raise CurrentItemChanged on that item change, as .NET's does, nor does
                // Mono's binding source pass on a value a binding writes into a current item without PropertyChanged, where
                // .NET's follows the current item's properties: the screens that update on CurrentItemChanged (the
                // Animations slider, the activity editors' split and precedence rows, the extract button of the block
                // model editor) stayed as they were. Each binding source is followed once.
                object followed;
                if (e.Action == CollectionChangeAction.Add && parent != null && !FollowedSources.TryGetValue(parent, out followed))
                {
                    FollowedSources.Add(parent, null);
                    FollowCurrentItem(parent);
                }
            };
        }

        private static readonly ConditionalWeakTable<BindingSource, object> FollowedSources = new ConditionalWeakTable<BindingSource, object>();

        private static void FollowCurrentItem(BindingSource source)
        {
            // Mono raises it on an item change only while editing an IEditableObject, and no public member raises it alone.
            BindingManagerBase manager = ((ICurrencyManagerProvider)source).CurrencyManager;
            MethodInfo raise = typeof(BindingManagerBase).GetMethod("OnCurrentItemChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            source.ListChanged += (s, e) =>
            {
                if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == source.Position)
                    raise.Invoke(manager, new object[] { EventArgs.Empty });
            };
            object hooked = null;
            EventHandler changed = (s, e) =>
            {
                if (s == source.Current)
                    source.ResetCurrentItem();
            };
            EventHandler hook = (s, e) =>
            {
                if (hooked != null)
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(hooked))
                        property.RemoveValueChanged(hooked, changed);
                var list = source.List as IRaiseItemChangedEvents;
                hooked = list != null && list.RaisesItemChangedEvents || source.Position < 0 ? null : source.Current;
                if (hooked != null)
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(hooked))
                        property.AddValueChanged(hooked, changed);
            };
            source.CurrentChanged += hook;
            hook(source, EventArgs.Empty);
        }

        private void ReadSource(Binding binding)
        {
            if (!passingValueOn && DataBindings.Cast<Binding>().Contains(binding))
                binding.ReadValue();
        }

        /// <summary>The registered name of this editor; the repository item comes from the registry entry.</summary>
        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        public RepositoryItem Properties { get { return properties; } }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info != null ? info.CreateRepositoryItem() : new RepositoryItem();
        }

        #region events of the repository item

        public event EventHandler EditValueChanged { add { properties.EditValueChanged += value; } remove { properties.EditValueChanged -= value; } }

        public event ChangingEventHandler EditValueChanging { add { properties.EditValueChanging += value; } remove { properties.EditValueChanging -= value; } }

        public event ConvertEditValueEventHandler ParseEditValue { add { properties.ParseEditValue += value; } remove { properties.ParseEditValue -= value; } }

        public event CustomDisplayTextEventHandler CustomDisplayText { add { properties.CustomDisplayText += value; } remove { properties.CustomDisplayText -= value; } }

        public event InvalidValueExceptionEventHandler InvalidValue;

        #endregion

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                Binding pushed = pushedBy;
                pushedBy = null;
                if (Equals(editValue, value) || (editValue == null && value is DBNull))
                {
                    editValue = value;
                    return;
                }
                var e = new ChangingEventArgs(editValue, value);
                if (pushed == null && !loadingValue)
                    properties.RaiseEditValueChanging(e);
                if (e.Cancel)
                {
                    OnEditValueRejected();
                    return;
                }
                oldEditValue = editValue;
                editValue = e.NewValue;
                IsModified = true;
                // Nor does a binding write back the value it pushed in, as Mono's does on EditValueChanged where .NET's
                // ignores its own push: a shown value that differs from the one stored (a Bench report's periods in
                // columns) would overwrite it.
                if (pushed == null)
                {
                    OnEditValueChanged();
                    return;
                }
                DataSourceUpdateMode mode = pushed.DataSourceUpdateMode;
                pushed.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                try
                {
                    OnEditValueChanged();
                }
                finally
                {
                    pushed.DataSourceUpdateMode = mode;
                }
            }
        }

        /// <summary>Loads a grid cell's value into this in-place editor, which raises no EditValueChanging or EditValueChanged.</summary>
        internal void LoadValue(object value)
        {
            loadingValue = true;
            try
            {
                EditValue = value;
            }
            finally
            {
                loadingValue = false;
            }
        }

        public object OldEditValue { get { return oldEditValue; } }

        /// <summary>The editor's border, unless its repository item sets one.</summary>
        public override BorderStyles BorderStyle
        {
            get { return properties.BorderStyle != BorderStyles.Default ? properties.BorderStyle : base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        public bool IsModified { get; set; }

        public override string Text
        {
            get { return properties.GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? string.Empty;
                ErrorIcons.SetError(this, errorText);
            }
        }

        public IDXMenuManager MenuManager { get; set; }

        /// <summary>Shows the value anew after EditValue or a setting changed.</summary>
        protected virtual void OnEditValueChanged()
        {
            UpdateDisplay();
            bool passing = passingValueOn;
            passingValueOn = true;
            try
            {
                if (!loadingValue)
                    properties.RaiseEditValueChanged(EventArgs.Empty);
            }
            finally
            {
                passingValueOn = passing;
            }
        }

        /// <summary>Called when EditValueChanging cancelled a change: the display goes back to the value.</summary>
        protected virtual void OnEditValueRejected()
        {
            UpdateDisplay();
        }

        /// <summary>Brings the visible state (text, check, selection) in line with EditValue.</summary>
        protected virtual void UpdateDisplay()
        {
            viewInfo = null;
            Invalidate();
        }

        internal void OnPropertiesChangedCore()
        {
            OnPropertiesChanged();
        }

        protected virtual void OnPropertiesChanged()
        {
            viewInfo = null;
            painter = null;
            UpdateDisplay();
        }

        /// <summary>Turns the editor's current text into EditValue (typed text, then ParseEditValue).</summary>
        protected virtual void ParseEditorValue()
        {
            if (!(editValue is string))
                return;
            ConvertEditValueEventArgs e = properties.DoParseEditValue(editValue);
            object value = ExtractParsedValue(e);
            if (!Equals(value, editValue))
                EditValue = value;
        }

        protected virtual object ExtractParsedValue(ConvertEditValueEventArgs e)
        {
            return e.Value;
        }

        /// <summary>Parses and validates the value; false when a Validating handler cancelled it.</summary>
        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel)
                return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        /// <summary>Parses the value and runs the Validating handlers; a refusal raises InvalidValue.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            ParseEditorValue();
            properties.RaiseValidating(e);
            base.OnValidating(e);
            if (e.Cancel)
                InvalidValue?.Invoke(this, new InvalidValueExceptionEventArgs(string.IsNullOrEmpty(ErrorText) ? "Invalid value" : ErrorText, null, EditValue));
        }

        public virtual void SelectAll()
        {
        }

        /// <summary>A graphics to measure with before the editor has a window.</summary>
        internal static readonly Graphics MeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));

        public override Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font);
            return new Size(text.Width + 8 + 2 * BorderWidth, Math.Max(20, text.Height + 6));
        }

        #region painting through the view info and painter of the repository item

        public BaseEditViewInfo GetViewInfo()
        {
            if (viewInfo == null)
            {
                viewInfo = properties.CreateViewInfo();
                viewInfo.EditValue = EditValue;
                viewInfo.Bounds = ClientRectangle;
                viewInfo.CalcViewInfo(MeasureGraphics);
            }
            if (IsHandleCreated)
                viewInfo.MousePosition = PointToClient(MousePosition);
            return viewInfo;
        }

        protected BaseEditPainter Painter
        {
            get { return painter ?? (painter = properties.CreatePainter()); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            viewInfo = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BaseEditViewInfo vi = GetViewInfo();
            using (var cache = new GraphicsCache(e))
                Painter.Draw(new ControlGraphicsInfoArgs(vi, cache, ClientRectangle));
            DrawBorder(e.Graphics, ClientRectangle);
        }

        #endregion

        #region events passed on to the repository item

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            properties.RaiseKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && ValidateOnEnterKey)
                DoValidate();
        }

        protected virtual bool ValidateOnEnterKey { get { return false; } }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            properties.RaiseKeyUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            properties.RaiseDoubleClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            properties.RaiseMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            properties.RaiseMouseWheel(e);
        }

        /// <summary>Key events of a child control (the text box) raised as this editor's.</summary>
        internal void ChildKeyDown(KeyEventArgs e) { OnKeyDown(e); }

        internal void ChildKeyUp(KeyEventArgs e) { OnKeyUp(e); }

        internal void ChildKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }

        #endregion

        void ISupportInitialize.BeginInit()
        {
            properties.BeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            properties.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && errorText.Length > 0)
                ErrorIcons.SetError(this, string.Empty);
            base.Dispose(disposing);
        }
    }
}
