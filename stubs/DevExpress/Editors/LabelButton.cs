// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): the label (painted text with the suite's
// appearance, auto-size modes and an optional line) and the button (a push button that can be a form's
// accept or cancel button).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : BaseControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            BorderStyle = BorderStyles.NoBorder;
            TabStop = false;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            appearance.Changed += (s, e) => { AdjustSize(); Invalidate(); };
            Size = new Size(63, 13);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AdjustSize(); }
        }

        public LineLocation LineLocation { get; set; }

        public bool LineVisible { get; set; }

        /// <summary>
        /// In this stub the markup tags are only stripped out by PlainText and the rest is drawn as
        /// plain text, unlike DevExpress, which renders supported tags such as &lt;b&gt; and
        /// &lt;i&gt; as formatting.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        public bool AutoEllipsis { get; set; }

        /// <summary>
        /// This value is stored but never read here: OnPaint always draws Appearance.Image at the
        /// left of the text and CalcBestSize always adds its width beside the text. DevExpress
        /// instead places the image relative to the text as this property says.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                AdjustSize();
                Invalidate();
            }
        }

        private Font TextFont { get { return appearance.Options.UseFont ? appearance.Font : Font; } }

        /// <summary>The text without the simple markup tags that AllowHtmlString permits.</summary>
        private string PlainText
        {
            get
            {
                string text = Text ?? string.Empty;
                return AllowHtmlString ? System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", string.Empty) : text;
            }
        }

        private TextFormatFlags Flags
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix;
                HorzAlignment h = appearance.TextOptions.HAlignment;
                VertAlignment v = appearance.TextOptions.VAlignment;
                flags |= h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
                flags |= v == VertAlignment.Center ? TextFormatFlags.VerticalCenter : v == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
                if (appearance.TextOptions.WordWrap == WordWrap.Wrap || autoSizeMode == LabelAutoSizeMode.Vertical)
                    flags |= TextFormatFlags.WordBreak;
                if (AutoEllipsis || appearance.TextOptions.Trimming == Trimming.EllipsisCharacter)
                    flags |= TextFormatFlags.EndEllipsis;
                return flags;
            }
        }

        public override Size CalcBestSize()
        {
            Size proposed = autoSizeMode == LabelAutoSizeMode.Vertical ? new Size(Width, int.MaxValue) : new Size(int.MaxValue, int.MaxValue);
            Size text = TextRenderer.MeasureText(PlainText.Length == 0 ? " " : PlainText, TextFont, proposed, Flags);
            int imageWidth = appearance.Image != null ? appearance.Image.Width + 2 : 0;
            return new Size(text.Width + imageWidth + 2 * BorderWidth, Math.Max(text.Height, appearance.Image != null ? appearance.Image.Height : 0) + 2 * BorderWidth);
        }

        private void AdjustSize()
        {
            if (autoSizeMode == LabelAutoSizeMode.None || IsDisposed)
                return;
            Size best = CalcBestSize();
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                Height = best.Height;
            else if (autoSizeMode == LabelAutoSizeMode.Default || autoSizeMode == LabelAutoSizeMode.Horizontal)
                Size = best;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                AdjustSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (appearance.Options.UseBackColor)
                using (var cache = new Utils.Drawing.GraphicsCache(e))
                    appearance.FillRectangle(cache, r);
            r = Rectangle.Inflate(r, -BorderWidth, -BorderWidth);
            if (appearance.Image != null)
            {
                Image image = appearance.Image;
                e.Graphics.DrawImage(image, r.X, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                r = Rectangle.FromLTRB(r.X + image.Width + 2, r.Y, r.Right, r.Bottom);
            }
            Color fore = appearance.Options.UseForeColor ? appearance.ForeColor : Enabled ? ForeColor : SystemColors.GrayText;
            // The suite's label draws its text through GDI, which ignores the colour's alpha.
            TextRenderer.DrawText(e.Graphics, PlainText, TextFont, r, Color.FromArgb(255, fore), Flags);
            if (LineVisible || LineLocation != LineLocation.Default)
            {
                Size text = TextRenderer.MeasureText(PlainText, TextFont);
                int y = LineLocation == LineLocation.Top ? r.Top : LineLocation == LineLocation.Bottom ? r.Bottom - 1 : r.Top + r.Height / 2;
                int x = LineLocation == LineLocation.Center || LineLocation == LineLocation.Default ? Math.Min(r.Right, r.X + text.Width + 4) : r.X;
                if (x < r.Right)
                    e.Graphics.DrawLine(SystemPens.ControlDark, x, y, r.Right, y);
            }
            DrawBorder(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>The base of the suite's buttons.</summary>
    public class BaseButton : BaseControl, IButtonControl
    {
        private bool isDefault, pressed;

        public BaseButton()
        {
            SetStyle(ControlStyles.StandardClick | ControlStyles.Selectable, true);
            TabStop = true;
            Size = new Size(75, 23);
        }

        public DialogResult DialogResult { get; set; }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        public void NotifyDefault(bool value)
        {
            isDefault = value;
            Invalidate();
        }

        public void PerformClick()
        {
            if (CanSelect || Enabled)
                OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && DialogResult != DialogResult.None)
                form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        protected bool IsDefault { get { return isDefault; } }

        protected bool Pressed { get { return pressed; } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
                if (AllowFocus && CanFocus)
                    Focus();
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (pressed)
            {
                pressed = false;
                Invalidate();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space)
                PerformClick();
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (Enabled && Visible && IsMnemonic(charCode, Text))
            {
                PerformClick();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
    }

    public class SimpleButton : BaseButton
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private Image image;

        public SimpleButton()
        {
            ImageLocation = ImageLocation.Default;
            ImageIndex = -1;
            appearance.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        /// <summary>
        /// Only TopCenter and MiddleCenter change the layout in this stub's OnPaint, and
        /// CalcBestSize always puts the image beside the text. Every other location draws the image
        /// at the left of the text, unlike DevExpress, which draws it at the location named.
        /// </summary>
        public ImageLocation ImageLocation { get; set; }

        public int ImageIndex { get; set; }

        public ImageList ImageList { get; set; }

        /// <summary>
        /// This value is stored but never read in this stub. In DevExpress, setting it lets a
        /// layout control size the button's width to fit its content.
        /// </summary>
        public bool AutoWidthInLayoutControl { get; set; }

        private Image ActiveImage
        {
            get
            {
                if (image != null)
                    return image;
                return ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count ? ImageList.Images[ImageIndex] : null;
            }
        }

        private Font TextFont { get { return appearance.Options.UseFont ? appearance.Font : Font; } }

        public override Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : Text, TextFont);
            Image active = ActiveImage;
            int imageWidth = active != null ? active.Width + (string.IsNullOrEmpty(Text) ? 0 : 4) : 0;
            return new Size(text.Width + imageWidth + 16, Math.Max(text.Height, active != null ? active.Height : 0) + 10);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ButtonState state = !Enabled ? ButtonState.Inactive : Pressed ? ButtonState.Pushed : ButtonState.Normal;
            if (appearance.Options.UseBackColor)
            {
                using (var cache = new Utils.Drawing.GraphicsCache(e))
                    appearance.FillRectangle(cache, ClientRectangle);
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Pressed ? SystemColors.ControlDarkDark : SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            else
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, state);
            if (IsDefault && Enabled)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
            Rectangle r = Rectangle.Inflate(ClientRectangle, -4, -3);
            if (Pressed)
                r.Offset(1, 1);
            Image active = ActiveImage;
            if (active != null)
            {
                bool alone = string.IsNullOrEmpty(Text) || ImageLocation == ImageLocation.MiddleCenter;
                bool top = ImageLocation == ImageLocation.TopCenter;
                int x = alone || top ? r.X + (r.Width - active.Width) / 2 : r.X + 2;
                int y = top ? r.Y : r.Y + (r.Height - active.Height) / 2;
                if (Enabled)
                    e.Graphics.DrawImage(active, x, y, active.Width, active.Height);
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, active, x, y, SystemColors.Control);
                if (alone && ImageLocation == ImageLocation.MiddleCenter)
                    r = Rectangle.Empty;
                else if (top)
                    r = Rectangle.FromLTRB(r.X, y + active.Height + 2, r.Right, r.Bottom);
                else
                    r = Rectangle.FromLTRB(x + active.Width + 4, r.Y, r.Right, r.Bottom);
            }
            if (!r.IsEmpty && !string.IsNullOrEmpty(Text))
            {
                HorzAlignment h = appearance.TextOptions.HAlignment;
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (h == HorzAlignment.Near ? TextFormatFlags.Left : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter);
                if (appearance.TextOptions.WordWrap == WordWrap.Wrap)
                    flags |= TextFormatFlags.WordBreak;
                Color fore = !Enabled ? SystemColors.GrayText : appearance.Options.UseForeColor ? appearance.ForeColor : ForeColor;
                TextRenderer.DrawText(e.Graphics, Text, TextFont, r, fore, flags);
            }
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
        }
    }

    /// <summary>Scroll bars of the suite: their WinForms namesakes.</summary>
    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        /// <summary>A value outside Minimum..Maximum is brought within it, not refused.</summary>
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public bool ScrollBarAutoSize { get; set; }

        /// <summary>A value outside Minimum..Maximum is brought within it, not refused.</summary>
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }
}
