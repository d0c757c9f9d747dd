// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors, .Popup): editors with a drop-down window.
// The drop-down is a borderless form below the editor; closing it hands its result to CloseUp, then EditValue.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The drop-down window of a popup editor.</summary>
    public class PopupBaseForm : Form, IMessageFilter
    {
        private bool closing;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Padding = new Padding(1);
            BackColor = SystemColors.Window;
        }

        public PopupBaseEdit OwnerEdit { get; private set; }

        /// <summary>The value the editor gets when the popup closes normally.</summary>
        public virtual object ResultValue { get { return OwnerEdit != null ? OwnerEdit.EditValue : null; } }

        public Size CalcFormSize()
        {
            return CalcFormSizeCore();
        }

        protected virtual Size CalcFormSizeCore()
        {
            int width = OwnerEdit != null ? OwnerEdit.Width : 150;
            return new Size(Math.Max(width, MinimumSize.Width), Math.Max(150, MinimumSize.Height));
        }

        public virtual void ShowPopupForm()
        {
            // Mono's ShowDialog disables every open form, hidden ones too (.NET's only the visible ones), and makes the
            // dialog's window anew, above theirs: a drop-down first shown before its dialog opened showed grey under it.
            Enabled = true;
            Show(OwnerEdit != null ? OwnerEdit.FindForm() : null);
            BringToFront();
            // Its first control takes the keys (KeyDown below closes it on Escape and Enter).
            SelectNextControl(null, true, true, true, false);
            Application.AddMessageFilter(this);
        }

        public virtual void HidePopupForm()
        {
            closing = true;
            try
            {
                Hide();
                Application.RemoveMessageFilter(this);
            }
            finally
            {
                closing = false;
            }
        }

        /// <summary>Asks the owner to close the popup.</summary>
        public void ClosePopup(PopupCloseMode closeMode)
        {
            if (OwnerEdit != null)
                OwnerEdit.ClosePopup(closeMode);
            else
                HidePopupForm();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                ClosePopup(PopupCloseMode.Cancel);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter || (e.KeyCode == Keys.F4 && e.Modifiers == Keys.None))
            {
                ClosePopup(PopupCloseMode.Normal);
                e.Handled = true;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            CloseOnOuterClick();
        }

        /// <summary>A mouse press outside the drop-down and its editor closes it (without a window manager, as under
        /// Xvfb, the drop-down is never activated, so never deactivated); the press goes on to its window.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207) // WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN
                CloseOnOuterClick();
            return false;
        }

        private void CloseOnOuterClick()
        {
            if (!closing && Visible && OwnerEdit != null && OwnerEdit.IsPopupOpen && !OwnerEdit.AllowMouseClick(null, MousePosition))
                OwnerEdit.ClosePopup(PopupCloseMode.Normal);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit, IPopupControl
    {
        private PopupBaseForm popupForm;

        public PopupBaseEdit()
        {
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }

        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }

        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }

        public bool IsPopupOpen { get { return popupForm != null && popupForm.Visible; } }

        public PopupBaseForm PopupForm { get { return popupForm; } }

        Control IPopupControl.PopupWindow { get { return popupForm; } }

        public void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled)
                return;
            var e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(e);
            if (e.Cancel)
                return;
            DoShowPopup();
        }

        public void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal);
        }

        public void CancelPopup()
        {
            ClosePopup(PopupCloseMode.Cancel);
        }

        public void ClosePopup(PopupCloseMode closeMode)
        {
            if (IsPopupOpen)
                DoClosePopup(closeMode);
        }

        protected virtual PopupBaseForm CreatePopupForm()
        {
            return new PopupBaseForm(this);
        }

        /// <summary>Makes the popup form (once), sizes and places it below the editor and shows it.</summary>
        protected virtual void DoShowPopup()
        {
            if (popupForm == null || popupForm.IsDisposed)
                popupForm = CreatePopupForm();
            if (popupForm == null)
                return;
            UpdatePopupForm();
            popupForm.Bounds = CalcPopupFormBounds(CalcPopupFormSize());
            // Popup before the form shows: a dialog a handler shows (a task's progress) leaves no control focused.
            Properties.RaisePopup(EventArgs.Empty);
            popupForm.ShowPopupForm();
        }

        /// <summary>Fills the popup form with the current value before it shows.</summary>
        protected virtual void UpdatePopupForm()
        {
        }

        protected virtual Size CalcPopupFormSize()
        {
            Size size = popupForm.CalcFormSize();
            if (!Properties.PopupFormSize.IsEmpty)
                size = Properties.PopupFormSize;
            if (!Properties.PopupFormMinSize.IsEmpty)
                size = new Size(Math.Max(size.Width, Properties.PopupFormMinSize.Width), Math.Max(size.Height, Properties.PopupFormMinSize.Height));
            return size;
        }

        protected virtual Rectangle CalcPopupFormBounds(Size size)
        {
            Rectangle editor = Parent != null ? Parent.RectangleToScreen(Bounds) : new Rectangle(Point.Empty, Size);
            Rectangle screen = Screen.FromRectangle(editor).WorkingArea;
            var r = new Rectangle(editor.Left, editor.Bottom, size.Width, size.Height);
            // Too tall for the room below, it opens on the side with more room, no taller than that room (its list scrolls).
            int above = editor.Top - screen.Top, below = screen.Bottom - editor.Bottom;
            if (r.Bottom > screen.Bottom)
            {
                r.Height = Math.Min(r.Height, Math.Max(above, below));
                if (above > below)
                    r.Y = editor.Top - r.Height;
            }
            if (r.Right > screen.Right)
                r.X = Math.Max(screen.Left, screen.Right - r.Width);
            return r;
        }

        /// <summary>Closes the popup: CloseUp may change or refuse the value; then Closed.</summary>
        protected virtual void DoClosePopup(PopupCloseMode closeMode)
        {
            if (popupForm == null)
                return;
            var e = new CloseUpEventArgs(popupForm.ResultValue, closeMode == PopupCloseMode.Normal || closeMode == PopupCloseMode.ButtonClick || closeMode == PopupCloseMode.CloseUpKey, closeMode);
            OnPopupClosing(e);
            popupForm.HidePopupForm();
            if (e.AcceptValue)
            {
                EditValue = e.Value;
                UpdateDisplay();
            }
            OnPopupClosed(closeMode);
            if (CanFocus)
                Focus();
        }

        protected virtual void OnPopupClosing(CloseUpEventArgs e)
        {
            Properties.RaiseCloseUp(e);
        }

        protected virtual void OnPopupClosed(PopupCloseMode closeMode)
        {
            Properties.RaiseClosed(new ClosedEventArgs(closeMode));
        }

        /// <summary>True when a click at this screen point must not close the popup.</summary>
        public virtual bool AllowMouseClick(Control control, Point p)
        {
            if (popupForm != null && popupForm.Visible && popupForm.Bounds.Contains(p))
                return true;
            return Parent != null && Parent.RectangleToScreen(Bounds).Contains(p);
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs e)
        {
            if (e.Button.Index == Properties.ActionButtonIndex)
            {
                Properties.RaiseButtonPressed(new ButtonPressedEventArgs(e.Button));
                if (IsPopupOpen)
                    ClosePopup(PopupCloseMode.ButtonClick);
                else
                    ShowPopup();
                return;
            }
            base.OnPressButton(e);
        }

        protected override void OnClickText()
        {
            // Any ShowDropDown value other than Never opens the drop-down on a single click on the
            // text in this stub, unlike DevExpress, where DoubleClick waits for a double click.
            if (Properties.ShowDropDown != ShowDropDown.Never && !IsPopupOpen)
                ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F4 && e.Modifiers == Keys.None) || (e.KeyCode == Keys.Down && e.Alt))
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Escape && IsPopupOpen)
            {
                CancelPopup();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override BaseAccessible CreateAccessibleInstance()
        {
            return base.CreateAccessibleInstance();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popupForm != null)
            {
                popupForm.Dispose();
                popupForm = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A popup editor that finds list entries as the user types.</summary>
    public class PopupBaseAutoSearchEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
    }

    /// <summary>A panel shown as the drop-down of a PopupContainerEdit.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl()
        {
            Visible = false;
            BorderStyle = BorderStyles.NoBorder;
        }

        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupContainerForm(this);
        }

        protected override void UpdatePopupForm()
        {
            var form = (PopupContainerForm)PopupForm;
            PopupContainerControl control = Properties.PopupControl;
            if (control != null && control.Parent != form)
            {
                form.Controls.Add(control);
                control.Dock = DockStyle.Fill;
            }
            if (control != null)
            {
                control.OwnerEdit = this;
                control.Visible = true;
            }
        }

        protected override Size CalcPopupFormSize()
        {
            return base.CalcPopupFormSize();
        }

        protected override void Dispose(bool disposing)
        {
            // The popup control is the repository item's, shared by a grid column's in-place editors: it leaves
            // the drop-down before that is disposed with the editor.
            PopupContainerControl control = Properties.PopupControl;
            if (disposing && control != null && PopupForm != null && control.Parent == PopupForm)
                PopupForm.Controls.Remove(control);
            base.Dispose(disposing);
        }

        private class PopupContainerForm : PopupBaseForm
        {
            public PopupContainerForm(PopupContainerEdit owner) : base(owner) { }

            protected override Size CalcFormSizeCore()
            {
                var owner = (PopupContainerEdit)OwnerEdit;
                PopupContainerControl control = owner.Properties.PopupControl;
                Size size = control != null ? control.Size : base.CalcFormSizeCore();
                return new Size(Math.Max(size.Width, owner.Width) + 2, size.Height + 2);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private static readonly object QueryPopUpKey = new object();
        private static readonly object PopupKey = new object();
        private static readonly object CloseUpEventKey = new object();
        private static readonly object ClosedKey = new object();

        public RepositoryItemPopupBase()
        {
            ActionButtonIndex = 0;
            PopupFormSize = Size.Empty;
            PopupFormMinSize = Size.Empty;
            ShowDropDown = ShowDropDown.SingleClick;
            ShowPopupShadow = true;
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }

        public event CancelEventHandler QueryPopUp { add { Events.AddHandler(QueryPopUpKey, value); } remove { Events.RemoveHandler(QueryPopUpKey, value); } }

        public event EventHandler Popup { add { Events.AddHandler(PopupKey, value); } remove { Events.RemoveHandler(PopupKey, value); } }

        public event CloseUpEventHandler CloseUp { add { Events.AddHandler(CloseUpEventKey, value); } remove { Events.RemoveHandler(CloseUpEventKey, value); } }

        public event ClosedEventHandler Closed { add { Events.AddHandler(ClosedKey, value); } remove { Events.RemoveHandler(ClosedKey, value); } }

        /// <summary>The index of the button that opens the popup.</summary>
        public int ActionButtonIndex { get; set; }

        public Size PopupFormSize { get; set; }

        public Size PopupFormMinSize { get; set; }

        /// <summary>
        /// PopupSizeable, ShowPopupShadow, PopupResizeMode and PopupBorderStyle are only stored and
        /// copied by Assign in this stub: the drop-down never gets a size grip or a shadow and
        /// always draws the same one-pixel border. In DevExpress these properties change how the
        /// popup looks and whether it can be resized.
        /// </summary>
        public bool PopupSizeable { get; set; }

        public bool ShowPopupShadow { get; set; }

        public ShowDropDown ShowDropDown { get; set; }

        public ResizeMode PopupResizeMode { get; set; }

        public PopupBorderStyles PopupBorderStyle { get; set; }

        /// <summary>
        /// ImmediatePopup is only stored in this stub, so typing never opens the drop-down, unlike
        /// DevExpress, where typing in the editor opens it when this is true.
        /// </summary>
        public bool ImmediatePopup { get; set; }

        /// <summary>
        /// CloseUpKey is only stored in this stub: the drop-down closes on the fixed keys Escape,
        /// Enter and F4 alone. In DevExpress the key combination set here also closes the popup.
        /// </summary>
        public KeyShortcut CloseUpKey { get; set; }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemPopupBase;
                if (source == null)
                    return;
                ActionButtonIndex = source.ActionButtonIndex;
                PopupFormSize = source.PopupFormSize;
                PopupFormMinSize = source.PopupFormMinSize;
                PopupSizeable = source.PopupSizeable;
                ShowPopupShadow = source.ShowPopupShadow;
                ShowDropDown = source.ShowDropDown;
                PopupResizeMode = source.PopupResizeMode;
                PopupBorderStyle = source.PopupBorderStyle;
                ImmediatePopup = source.ImmediatePopup;
                CloseUpKey = source.CloseUpKey;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseQueryPopUp(CancelEventArgs e) { ((CancelEventHandler)Events[QueryPopUpKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaisePopup(EventArgs e) { ((EventHandler)Events[PopupKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseCloseUp(CloseUpEventArgs e) { ((CloseUpEventHandler)Events[CloseUpEventKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseClosed(ClosedEventArgs e) { ((ClosedEventHandler)Events[ClosedKey])?.Invoke(GetEventSender(), e); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public RepositoryItemPopupContainerEdit()
        {
            CloseOnOuterMouseClick = true;
        }

        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        public PopupContainerControl PopupControl { get; set; }

        /// <summary>
        /// ShowPopupCloseButton is only stored in this stub: no close button is ever shown, unlike
        /// DevExpress, which adds one to the popup when this is true.
        /// </summary>
        public bool ShowPopupCloseButton { get; set; }

        /// <summary>
        /// CloseOnOuterMouseClick is never read in this stub: a mouse press outside the editor and
        /// drop-down always closes it, whatever this is set to. In DevExpress, setting it to false
        /// keeps a PopupContainerEdit's popup open on such clicks.
        /// </summary>
        public bool CloseOnOuterMouseClick { get; set; }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemPopupContainerEdit;
                if (source == null)
                    return;
                PopupControl = source.PopupControl;
                ShowPopupCloseButton = source.ShowPopupCloseButton;
                CloseOnOuterMouseClick = source.CloseOnOuterMouseClick;
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
