// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the text editor (a text box inside the
// editor's border), the button editor (buttons beside the text) and the memo editor, with their repository items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>The text box an editor types into; its key and mouse events are the editor's.</summary>
    public class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox(TextEdit owner)
        {
            OwnerEdit = owner;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            // the editor's TabStop and TabIndex place it in the tab order, not its box's
            TabStop = false;
        }

        public TextEdit OwnerEdit { get; private set; }

        /// <summary>Tab and Shift+Tab go on from the editor in the tab order, as a container does, from the innermost
        /// out, the top one wrapping (from the box, Shift+Tab would step back to the editor, which hands the focus to
        /// the box again).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Control from = OwnerEdit;
            for (Control p = from.Parent; (keyData & ~Keys.Shift) == Keys.Tab && p != null; p = p.Parent)
                if (p is ContainerControl || p.Parent == null)
                {
                    if (p.SelectNextControl(from, (keyData & Keys.Shift) == 0, true, true, p.Parent == null))
                        return true;
                    from = p;
                }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled)
                OwnerEdit.ChildKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            OwnerEdit.ChildKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            OwnerEdit.ChildKeyPress(e);
            if (!e.Handled)
                OwnerEdit.CheckMaskedKey(e);
            base.OnKeyPress(e);
        }
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox maskBox;
        private bool updatingText;
        private bool entering;
        private object committedValue;

        public TextEdit()
        {
            maskBox = new TextBoxMaskBox(this);
            maskBox.TextChanged += OnMaskBoxTextChanged;
            maskBox.MouseDown += (s, e) => OnMouseDown(ToEditor(e));
            maskBox.MouseUp += (s, e) => OnMouseUp(ToEditor(e));
            maskBox.Click += (s, e) => OnClick(e);
            maskBox.DoubleClick += (s, e) => OnDoubleClick(e);
            maskBox.MouseWheel += (s, e) => OnMouseWheel(ToEditor(e));
            Controls.Add(maskBox);
            UpdateDisplay();
        }

        public override string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>Mouse arguments of the text box in this editor's coordinates.</summary>
        private MouseEventArgs ToEditor(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + maskBox.Left, e.Y + maskBox.Top, e.Delta);
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public TextBoxMaskBox MaskBox { get { return maskBox; } }

        public override string Text
        {
            get { return MaskBoxVisible && ContainsFocus ? maskBox.Text : base.Text; }
            set { EditValue = value; }
        }

        public int SelectionStart { get { return maskBox.SelectionStart; } set { maskBox.SelectionStart = value; } }

        public int SelectionLength { get { return maskBox.SelectionLength; } set { maskBox.SelectionLength = value; } }

        public string SelectedText { get { return maskBox.SelectedText; } set { maskBox.SelectedText = value; } }

        public void Select(int start, int length)
        {
            maskBox.Select(start, length);
        }

        public override void SelectAll()
        {
            maskBox.SelectAll();
        }

        public void ScrollToCaret()
        {
            maskBox.ScrollToCaret();
        }

        /// <summary>The text box shows only with the Standard text style; otherwise the text is painted.</summary>
        protected virtual bool MaskBoxVisible { get { return true; } }

        protected override bool ValidateOnEnterKey { get { return Properties.ValidateOnEnterKey; } }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (maskBox == null)
                return;
            RepositoryItemTextEdit props = Properties;
            updatingText = true;
            try
            {
                maskBox.ReadOnly = props.ReadOnly;
                // In this stub a MaxLength of 0 caps the box at 32767 characters, while in the
                // suite 0 means the length is not limited.
                maskBox.MaxLength = props.MaxLength > 0 ? props.MaxLength : 32767;
                maskBox.CharacterCasing = props.CharacterCasing;
                if (props.PasswordChar != '\0')
                    maskBox.PasswordChar = props.PasswordChar;
                maskBox.UseSystemPasswordChar = props.UseSystemPasswordChar;
                maskBox.Multiline = IsMultiline;
                maskBox.Font = props.Appearance.Options.UseFont ? props.Appearance.Font : Font;
                maskBox.BackColor = props.Appearance.Options.UseBackColor ? props.Appearance.BackColor : props.ReadOnly ? SystemColors.Control : SystemColors.Window;
                HorzAlignment h = props.Appearance.TextOptions.HAlignment;
                maskBox.TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                string text = ContainsFocus || entering ? GetEditText() : base.Text;
                // an empty editor out of focus shows its prompt, greyed
                bool prompt = !ContainsFocus && !entering && !string.IsNullOrEmpty(props.NullValuePrompt)
                    && (EditValue == null || (props.NullValuePromptShowForEmptyValue && text.Length == 0));
                if (prompt)
                    text = props.NullValuePrompt;
                maskBox.ForeColor = prompt ? SystemColors.GrayText : props.Appearance.Options.UseForeColor ? props.Appearance.ForeColor : SystemColors.WindowText;
                if (maskBox.Text != text)
                    maskBox.Text = text;
            }
            finally
            {
                updatingText = false;
            }
            LayoutMaskBox();
        }

        /// <summary>The text goes back to the value with the caret where it stood before the refused key.</summary>
        protected override void OnEditValueRejected()
        {
            int fromEnd = maskBox.Text.Length - maskBox.SelectionStart;
            base.OnEditValueRejected();
            maskBox.SelectionStart = Math.Max(0, maskBox.Text.Length - fromEnd);
        }

        protected virtual bool IsMultiline { get { return false; } }

        /// <summary>The text shown while editing: EditFormat, without NullText.</summary>
        protected virtual string GetEditText()
        {
            object value = EditValue;
            if (value == null || value is DBNull)
                return string.Empty;
            if (!Properties.EditFormat.IsEmpty)
                return Properties.EditFormat.GetDisplayText(value);
            if (value is string)
                return (string)value;
            return Properties.GetDisplayText(value);
        }

        protected void LayoutMaskBox()
        {
            if (maskBox == null || IsDisposed)
                return;
            BaseEditViewInfo vi = GetViewInfo();
            Rectangle r = Rectangle.Inflate(vi.ContentRect, -1, 0);
            int b = BorderWidth;
            if (r.Left < b) r = Rectangle.FromLTRB(b, r.Top, r.Right, r.Bottom);
            if (!IsMultiline)
            {
                int h = maskBox.PreferredHeight;
                r = new Rectangle(r.X, r.Y + Math.Max(0, (r.Height - h) / 2), r.Width, Math.Min(h, r.Height));
            }
            maskBox.Bounds = r;
            maskBox.Visible = MaskBoxVisible;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutMaskBox();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutMaskBox();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateDisplay();
        }

        protected override void OnEnter(EventArgs e)
        {
            committedValue = EditValue;
            base.OnEnter(e);
            // Mono raises Enter before the focus comes in (a click in the text box or a Tab): the text is shown
            // as the focused editor shows it, not the null text or prompt, which would take the caret and the keys.
            entering = true;
            UpdateDisplay();
            entering = false;
            if (MaskBoxVisible)
            {
                maskBox.Focus();
                maskBox.SelectAll();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            BeginInvokeIfCreated(UpdateDisplay);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            committedValue = EditValue;
        }

        /// <summary>Escape drops the edit not yet validated: the value goes back to the one the editor had when it was
        /// entered or last validated, as the real editor resets an uncommitted change.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Escape && !IsDisposed && !Equals(EditValue, committedValue))
            {
                EditValue = committedValue;
                e.Handled = true;
            }
        }

        private void BeginInvokeIfCreated(Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (MaskBoxVisible && maskBox.CanFocus)
                maskBox.Focus();
        }

        private void OnMaskBoxTextChanged(object sender, EventArgs e)
        {
            if (updatingText)
                return;
            updatingText = true;
            try
            {
                EditValue = TextToEditValue(maskBox.Text);
            }
            finally
            {
                updatingText = false;
            }
        }

        /// <summary>Typed text as an edit value: numbers for a numeric mask or edit format or a value that is a number,
        /// else the type the value had.</summary>
        protected virtual object TextToEditValue(string text)
        {
            object old = EditValue;
            if (text.Length == 0 && old != null && !(old is string))
                return null;
            if (Properties.Mask.MaskType == MaskType.Numeric || Properties.EditFormat.FormatType == FormatType.Numeric || FormatInfo.IsNumber(old))
            {
                decimal number;
                if (!decimal.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out number))
                    return text.Length == 0 ? null : old;
                return old != null && !(old is string) ? RepositoryItem.ConvertToType(number, old.GetType()) : number;
            }
            if (old != null && !(old is string))
            {
                object converted = RepositoryItem.ConvertToType(text, old.GetType());
                if (converted != null && converted.GetType() == old.GetType())
                    return converted;
            }
            return text;
        }

        /// <summary>Refuses a key that would make the text break the mask.</summary>
        internal void CheckMaskedKey(KeyPressEventArgs e)
        {
            MaskProperties mask = Properties.Mask;
            if (mask.MaskType == MaskType.None || char.IsControl(e.KeyChar))
                return;
            string text = maskBox.Text;
            int start = maskBox.SelectionStart;
            string next = text.Substring(0, start) + e.KeyChar + text.Substring(Math.Min(text.Length, start + maskBox.SelectionLength));
            if (!mask.IsValid(next, false))
            {
                e.Handled = true;
                if (mask.BeepOnError)
                    System.Media.SystemSounds.Beep.Play();
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (MaskBoxVisible && !Properties.Mask.IsValid(maskBox.Text, true))
            {
                e.Cancel = true;
                return;
            }
            base.OnValidating(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (MaskBoxVisible)
            {
                // the text box shows the text; only background, buttons and border are painted
                BaseEditViewInfo vi = GetViewInfo();
                vi.SetDisplayText(string.Empty);
            }
            base.OnPaint(e);
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }

        protected override bool MaskBoxVisible { get { return Properties.TextEditStyle == TextEditStyles.Standard; } }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (MaskBox != null)
                MaskBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
        }

        /// <summary>A button was pressed: raises ButtonPressed and ButtonClick.</summary>
        protected virtual void OnPressButton(EditorButtonObjectInfoArgs e)
        {
            // In this stub a press raises ButtonPressed and ButtonClick together, both on mouse
            // down or on the button's shortcut. In the suite, ButtonPressed comes when the button
            // is pressed and ButtonClick only when the click completes.
            Properties.RaiseButtonPressed(new ButtonPressedEventArgs(e.Button));
            Properties.RaiseButtonClick(new ButtonPressedEventArgs(e.Button));
        }

        /// <summary>A click at a point of the editor: presses the button there, if any; false where there is none.</summary>
        internal bool PressButtonAt(Point p)
        {
            var vi = GetViewInfo() as ButtonEditViewInfo;
            EditorButton button = vi?.ButtonAt(p);
            if (button == null)
                return false;
            if (button.Enabled)
            {
                Focus();
                OnPressButton(new EditorButtonObjectInfoArgs(button, Rectangle.Empty));
            }
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && PressButtonAt(e.Location))
                return;
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && !MaskBoxVisible)
                OnClickText();
        }

        /// <summary>A click on the text when there is no text box (popup editors open here).</summary>
        protected virtual void OnClickText()
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Shortcut != null && button.Shortcut.IsExist && button.Shortcut.Key == e.KeyData && button.Enabled && button.Visible)
                {
                    OnPressButton(new EditorButtonObjectInfoArgs(button, Rectangle.Empty));
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Size = new Size(100, 96);
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override bool IsMultiline { get { return true; } }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (MaskBox == null)
                return;
            MaskBox.ScrollBars = Properties.ScrollBars;
            MaskBox.WordWrap = Properties.WordWrap;
            MaskBox.AcceptsReturn = Properties.AcceptsReturn;
            MaskBox.AcceptsTab = Properties.AcceptsTab;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();

        public RepositoryItemTextEdit()
        {
            ValidateOnEnterKey = false;
            NullValuePrompt = string.Empty;
            CharacterCasing = CharacterCasing.Normal;
        }

        public override string EditorTypeName { get { return "TextEdit"; } }

        public MaskProperties Mask { get { return mask; } }

        public int MaxLength { get; set; }

        public bool ValidateOnEnterKey { get; set; }

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public CharacterCasing CharacterCasing { get; set; }

        public char PasswordChar { get; set; }

        public bool UseSystemPasswordChar { get; set; }

        public bool HideSelection { get; set; }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemTextEdit;
                if (source == null)
                    return;
                mask.Assign(source.mask);
                MaxLength = source.MaxLength;
                ValidateOnEnterKey = source.ValidateOnEnterKey;
                NullValuePrompt = source.NullValuePrompt;
                NullValuePromptShowForEmptyValue = source.NullValuePromptShowForEmptyValue;
                CharacterCasing = source.CharacterCasing;
                PasswordChar = source.PasswordChar;
                UseSystemPasswordChar = source.UseSystemPasswordChar;
                HideSelection = source.HideSelection;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            if (PasswordChar != '\0' || UseSystemPasswordChar)
                return new string(PasswordChar != '\0' ? PasswordChar : '*', format.GetDisplayText(editValue).Length);
            return base.GetValueText(format, editValue);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private static readonly object ButtonClickKey = new object();
        private static readonly object ButtonPressedKey = new object();
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        private TextEditStyles textEditStyle = TextEditStyles.Standard;

        public RepositoryItemButtonEdit()
        {
            buttons.CollectionChanged += OnButtons_CollectionChanged;
            buttons.ButtonChanged += (s, e) => OnPropertiesChanged();
            CreateDefaultButton();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public event ButtonPressedEventHandler ButtonClick { add { Events.AddHandler(ButtonClickKey, value); } remove { Events.RemoveHandler(ButtonClickKey, value); } }

        public event ButtonPressedEventHandler ButtonPressed { add { Events.AddHandler(ButtonPressedKey, value); } remove { Events.RemoveHandler(ButtonPressedKey, value); } }

        public EditorButtonCollection Buttons { get { return buttons; } }

        public virtual TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>The button every new item starts with; designer code replaces it with its own list.</summary>
        protected virtual void CreateDefaultButton()
        {
            var button = new EditorButton(DefaultButtonKind);
            buttons.Add(button);
            buttons.AutoDefault = button;
        }

        protected virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }

        protected virtual void OnButtons_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            OnPropertiesChanged();
        }

        protected internal virtual void RaiseButtonClick(ButtonPressedEventArgs e)
        {
            ((ButtonPressedEventHandler)Events[ButtonClickKey])?.Invoke(GetEventSender(), e);
        }

        protected internal virtual void RaiseButtonPressed(ButtonPressedEventArgs e)
        {
            ((ButtonPressedEventHandler)Events[ButtonPressedKey])?.Invoke(GetEventSender(), e);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemButtonEdit;
                if (source == null)
                    return;
                buttons.Assign(source.buttons);
                textEditStyle = source.textEditStyle;
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit()
        {
            ScrollBars = ScrollBars.Vertical;
            WordWrap = true;
            AcceptsReturn = true;
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        public ScrollBars ScrollBars { get; set; }

        public bool WordWrap { get; set; }

        public bool AcceptsReturn { get; set; }

        public bool AcceptsTab { get; set; }

        public int LinesCount { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMemoEdit;
            if (source == null)
                return;
            ScrollBars = source.ScrollBars;
            WordWrap = source.WordWrap;
            AcceptsReturn = source.AcceptsReturn;
            AcceptsTab = source.AcceptsTab;
            LinesCount = source.LinesCount;
        }
    }
}
