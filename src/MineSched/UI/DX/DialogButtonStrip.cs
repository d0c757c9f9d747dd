using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.UI.Core.Properties;

namespace MineSched.UI.DX
{
    /// <summary>
    /// The row of result buttons at the foot of a dialog. Each StripButton in Buttons gets a
    /// SimpleButton; right-aligned buttons are laid out from the right edge, left-aligned ones from
    /// the left, wrapping onto further rows when the width runs out.
    /// </summary>
    public class DialogButtonStrip : PanelControl, ISupportInitialize
    {
        public static readonly Font DefaultButtonFont = new Font("Segoe UI", 9F);

        private readonly StripButtonCollection _Buttons;
        private bool _UseDefaultButtons = true;
        private int _ButtonPadding = 6;
        private int _RowCount = 1;
        private bool _Initialising;

        public event EventHandler ButtonClicked;
        public event EventHandler ButtonOKClicked;
        public event EventHandler ButtonCancelClicked;

        public DialogButtonStrip()
        {
            _Buttons = new StripButtonCollection(this);
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            SetFormAcceptButton = true;
            SetFormCancelButton = true;
            Size = new Size(300, 36);
        }

        [Category("Behavior"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StripButtonCollection Buttons
        {
            get { return _Buttons; }
        }

        /// <summary>
        /// While set, an empty Buttons collection is filled with OK and Cancel.
        /// </summary>
        [DefaultValue(true)]
        public bool UseDefaultButtons
        {
            get { return _UseDefaultButtons; }
            set
            {
                _UseDefaultButtons = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Gap in pixels between the buttons and around the strip's edges.
        /// </summary>
        [DefaultValue(6)]
        public int ButtonPadding
        {
            get { return _ButtonPadding; }
            set
            {
                _ButtonPadding = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// When set, the form's AcceptButton becomes the OK (or Yes) button.
        /// </summary>
        [DefaultValue(true)]
        public bool SetFormAcceptButton { get; set; }

        /// <summary>
        /// When set, the form's CancelButton becomes the Cancel (or No) button.
        /// </summary>
        [DefaultValue(true)]
        public bool SetFormCancelButton { get; set; }

        /// <summary>
        /// Number of rows the visible buttons needed at the last layout.
        /// </summary>
        [Browsable(false)]
        public int RowCount
        {
            get
            {
                PerformLayout();
                return _RowCount;
            }
        }

        /// <summary>
        /// The character marked by a single '&amp;' in the caption, or '\0' when it has none.
        /// </summary>
        internal static char FindShortcut(string caption)
        {
            if (caption == null)
                return '\0';
            for (int i = 0; i < caption.Length - 1; i++)
            {
                if (caption[i] == '&')
                {
                    if (caption[i + 1] != '&')
                        return caption[i + 1];
                    i++;
                }
            }
            return '\0';
        }

        void ISupportInitialize.BeginInit()
        {
            _Initialising = true;
        }

        void ISupportInitialize.EndInit()
        {
            _Initialising = false;
            UpdateButtons();
        }

        /// <summary>
        /// Matches the SimpleButtons to the collection: creates the missing ones, drops those of
        /// removed StripButtons, gives each a shortcut letter not used by another, lays them out
        /// and sets the form's accept and cancel buttons.
        /// </summary>
        public void UpdateButtons()
        {
            if (_Initialising || IsDisposed)
                return;

            if (_UseDefaultButtons && _Buttons.Count == 0)
            {
                // Adding raises UpdateButtons again, which does the rest.
                _Buttons.Add(new StripButton(Resources.Dialog_Button_OK, DialogResult.OK));
                _Buttons.Add(new StripButton(Resources.Dialog_Button_Cancel, DialogResult.Cancel));
                return;
            }

            foreach (SimpleButton old in Controls.OfType<SimpleButton>().ToList())
            {
                if (!_Buttons.Any(b => b.Button == old))
                {
                    // A dropped button must not stay the form's accept button: Enter would activate a control the
                    // form no longer holds.
                    Form form = FindForm();
                    if (form != null && form.AcceptButton == old)
                        form.AcceptButton = null;
                    Controls.Remove(old);
                    old.Dispose();
                }
            }

            var used = _Buttons.Select(b => char.ToUpperInvariant(FindShortcut(b.Caption))).Where(c => c != '\0').ToList();
            foreach (StripButton stripButton in _Buttons)
            {
                if (stripButton.Button == null || stripButton.Button.IsDisposed)
                {
                    var button = new SimpleButton();
                    StripButton owner = stripButton;
                    button.Click += (s, e) => OnButtonClicked(owner);
                    Controls.Add(button);
                    stripButton.Button = button;
                }
                if (FindShortcut(stripButton.Caption) == '\0' && stripButton.Caption != null)
                {
                    char shortcut = stripButton.Caption.FirstOrDefault(c => char.IsLetterOrDigit(c) && !used.Contains(char.ToUpperInvariant(c)));
                    if (shortcut != '\0')
                        used.Add(char.ToUpperInvariant(shortcut));
                    stripButton.ShortcutChar = shortcut;
                }
                stripButton.UpdateButton();
            }

            UpdateFormButtons();
            PerformLayout();
            Invalidate();
        }

        private void UpdateFormButtons()
        {
            Form form = FindForm();
            if (form == null)
                return;
            StripButton accept = _Buttons.Find(DialogResult.OK, DialogResult.Yes);
            StripButton cancel = _Buttons.Find(DialogResult.Cancel, DialogResult.No);
            if (SetFormAcceptButton && accept != null)
                form.AcceptButton = accept.Button;
            if (SetFormCancelButton && cancel != null)
                form.CancelButton = cancel.Button;
        }

        protected virtual void OnButtonClicked(StripButton button)
        {
            // The sender is the StripButton, so handlers can read its Result and Tag.
            if (ButtonClicked != null)
                ButtonClicked(button, EventArgs.Empty);
            if (button.Result == DialogResult.OK && ButtonOKClicked != null)
                ButtonOKClicked(button, EventArgs.Empty);
            if (button.Result == DialogResult.Cancel && ButtonCancelClicked != null)
                ButtonCancelClicked(button, EventArgs.Empty);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateFormButtons();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            _RowCount = ArrangeButtons(ClientSize.Width, true);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int width = proposedSize.Width > 0 && proposedSize.Width < int.MaxValue ? proposedSize.Width : Width;
            int rows = ArrangeButtons(width, false);
            int rowHeight = _Buttons.Where(b => b.Visible && b.Button != null).Select(b => b.Button.Height).DefaultIfEmpty(23).Max();
            return new Size(width, rows * (rowHeight + _ButtonPadding) + _ButtonPadding);
        }

        /// <summary>
        /// Places the visible buttons in rows of the given width (when place is set) and returns
        /// the number of rows needed.
        /// </summary>
        private int ArrangeButtons(int width, bool place)
        {
            var visible = _Buttons.Where(b => b.Visible && b.Button != null).ToList();
            if (visible.Count == 0)
                return 1;

            int rowHeight = visible.Max(b => b.Button.Height);
            int rows = 1;
            int left = _ButtonPadding;
            int right = width - _ButtonPadding;
            int top = _ButtonPadding;
            // Right-aligned buttons keep their order reading left to right, so they are placed
            // from the last one backwards.
            var ordered = visible.Where(b => b.Alignment == StripButtonAlignment.Left)
                .Concat(visible.Where(b => b.Alignment == StripButtonAlignment.Right).Reverse());
            foreach (StripButton stripButton in ordered)
            {
                int w = stripButton.Button.Width;
                if (right - left < w && left > _ButtonPadding || right - left < w && right < width - _ButtonPadding)
                {
                    rows++;
                    top += rowHeight + _ButtonPadding;
                    left = _ButtonPadding;
                    right = width - _ButtonPadding;
                }
                if (stripButton.Alignment == StripButtonAlignment.Left)
                {
                    if (place)
                        stripButton.Button.Location = new Point(left, top);
                    left += w + _ButtonPadding;
                }
                else
                {
                    if (place)
                        stripButton.Button.Location = new Point(right - w, top);
                    right -= w + _ButtonPadding;
                }
            }
            return rows;
        }
    }
}
