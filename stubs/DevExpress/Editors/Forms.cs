// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): forms, user controls, panels, group
// boxes, split containers, scrollable controls and the message box, on their WinForms namesakes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>Applies an appearance's colours and font to the control that owns it.</summary>
    internal static class AppearanceBinder
    {
        public static AppearanceObject Bind(Control control)
        {
            var appearance = new AppearanceObject();
            appearance.Changed += (s, e) =>
            {
                if (appearance.Options.UseBackColor) control.BackColor = appearance.BackColor;
                if (appearance.Options.UseForeColor) control.ForeColor = appearance.ForeColor;
                if (appearance.Options.UseFont) control.Font = appearance.Font;
            };
            return appearance;
        }
    }

    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance;

        public XtraForm()
        {
            appearance = AppearanceBinder.Bind(this);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public FormBorderEffect FormBorderEffect { get; set; }

        private Control focusedBefore;

        /// <summary>A form disabled while a dialog shows gives the focus back to the control that had it when it is
        /// enabled again, as Windows does by activating the dialog's owner (Mono leaves that to a window manager).</summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled)
            {
                focusedBefore = ContainsFocus ? this : null;
                while (focusedBefore != null && !focusedBefore.Focused)
                    focusedBefore = focusedBefore.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus);
            }
            base.OnEnabledChanged(e);
            if (Enabled && focusedBefore != null && focusedBefore.CanFocus)
                focusedBefore.Focus();
        }

        /// <summary>Closing validates the focused editor only, as .NET's Form does (Validate(true)); Mono's validates every
        /// child, shown or not, so a hidden step's editor wrote on File > Exit (the Activities step's name box gave the mining
        /// activity its shown default name, and Exit asked to save a scenario nobody had changed).</summary>
        public override bool ValidateChildren()
        {
            return ValidateFocusedEdit(this);
        }

        internal static bool ValidateFocusedEdit(ContainerControl container)
        {
            Control active = container.ActiveControl;
            while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
                active = ((ContainerControl)active).ActiveControl;
            while (active != null && !(active is BaseEdit))
                active = active.Parent;
            return active == null || ((BaseEdit)active).DoValidate();
        }
    }

    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel;

        public XtraUserControl()
        {
            appearance = AppearanceBinder.Bind(this);
            lookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        bool ISupportLookAndFeel.IgnoreChildren { get { return false; } }

        /// <summary>Shift+Tab onto this control goes on to its last control, as in .NET; Mono's SelectNextControl selects
        /// with forward always true (its ProcessDialogKey reads the Shift key for the direction), so it came to the first.</summary>
        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward && (ModifierKeys & Keys.Shift) == 0);
        }

        /// <summary>Validates the focused editor, as .NET's ContainerControl.Validate does (Mono's does nothing), so that
        /// a bound editor passes a picked value on to its source (a binding writes at validation by default).</summary>
        public new bool Validate()
        {
            return XtraForm.ValidateFocusedEdit(this);
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }
    }

    /// <summary>A panel with the suite's border styles and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize, ISupportLookAndFeel
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel;
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            appearance = AppearanceBinder.Bind(this);
            lookAndFeel = new UserLookAndFeel(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        bool ISupportLookAndFeel.IgnoreChildren { get { return false; } }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        public Image ContentImage { get; set; }

        protected int BorderWidth
        {
            get { return borderStyle == BorderStyles.NoBorder ? 0 : borderStyle == BorderStyles.Default || borderStyle == BorderStyles.Style3D ? 2 : 1; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int b = BorderWidth;
                return new Rectangle(r.X + b, r.Y + b + CaptionHeight, Math.Max(0, r.Width - 2 * b), Math.Max(0, r.Height - 2 * b - CaptionHeight));
            }
        }

        /// <summary>Height taken at the top by a caption (group controls).</summary>
        protected virtual int CaptionHeight { get { return 0; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ContentImage != null)
                e.Graphics.DrawImage(ContentImage, DisplayRectangle.Location);
            Rectangle bounds = ClientRectangle;
            switch (borderStyle)
            {
                case BorderStyles.NoBorder:
                    break;
                case BorderStyles.Default:
                case BorderStyles.Style3D:
                    ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.Etched);
                    break;
                default:
                    ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    break;
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A panel with a caption bar at the top.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                PerformLayout();
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        protected override int CaptionHeight
        {
            get { return showCaption ? Font.Height + 6 : 0; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption)
                return;
            var caption = new Rectangle(BorderWidth, BorderWidth, Width - 2 * BorderWidth, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, Rectangle.Inflate(caption, -4, 0), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        private readonly AppearanceObject appearance;

        public XtraScrollableControl()
        {
            appearance = AppearanceBinder.Bind(this);
            AutoScroll = true;
            // Mono's scroll extent takes no width from a docked child: narrower than a scroll bar beside a
            // docked child taller than it, it shows a horizontal bar of maximum -1, which it then fails to
            // reset to 0. An extent of at least 1 x 1 keeps each bar's maximum at 0 or more.
            AutoScrollMinSize = new Size(1, 1);
        }

        public AppearanceObject Appearance { get { return appearance; } }
    }

    /// <summary>One side of a split container.</summary>
    public class SplitGroupPanel : GroupControl
    {
        private int minSize = 10;

        public SplitGroupPanel()
        {
            ShowCaption = false;
            BorderStyle = BorderStyles.NoBorder;
        }

        public int MinSize
        {
            get { return minSize; }
            set
            {
                minSize = value;
                (Parent as SplitContainerControl)?.PerformLayout();
            }
        }
    }

    /// <summary>Two panels side by side (Horizontal) or one above the other, with a splitter between them
    /// that the user drags. SplitterPosition is the size of the fixed panel (Panel1 unless Panel2 is fixed). With no
    /// fixed panel a position given after initialisation (a drag, a loaded layout) is kept as Panel1's share of the
    /// container as it resizes; the designer's, given before the container has its size, stays as given.</summary>
    public class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        private const int SplitterWidth = 5;
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel();
        private bool horizontal = true;
        private int splitterPosition = 100;
        private double share = -1;
        private bool initialising;
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private int dragOffset = -1;

        public SplitContainerControl()
        {
            panel1.Name = "Panel1";
            panel2.Name = "Panel2";
            Controls.Add(panel1);
            Controls.Add(panel2);
            Size = new Size(400, 200);
        }

        public event EventHandler SplitterPositionChanged;

        /// <summary>Shift+Tab onto the container goes on to its last control (see XtraUserControl.Select).</summary>
        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward && (ModifierKeys & Keys.Shift) == 0);
        }

        public SplitGroupPanel Panel1 { get { return panel1; } }

        public SplitGroupPanel Panel2 { get { return panel2; } }

        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get { return fixedPanel == SplitFixedPanel.None && share >= 0 ? (int)Math.Round(share * Extent) : splitterPosition; }
            set
            {
                int old = SplitterPosition;
                splitterPosition = value;
                share = initialising || Extent <= 0 ? -1 : (double)value / Extent;
                if (old == value)
                    return;
                PerformLayout();
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set { fixedPanel = value; PerformLayout(); }
        }

        public bool IsSplitterFixed { get; set; }

        private int Extent { get { return horizontal ? ClientSize.Width : ClientSize.Height; } }

        /// <summary>Size of Panel1 along the split direction, kept inside both panels' minimum sizes.</summary>
        private int Panel1Extent
        {
            get
            {
                int size = fixedPanel == SplitFixedPanel.Panel2 ? Extent - SplitterWidth - splitterPosition : SplitterPosition;
                return Math.Max(panel1.MinSize, Math.Min(size, Extent - SplitterWidth - panel2.MinSize));
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle r = ClientRectangle;
            int first = Math.Max(0, Panel1Extent);
            if (horizontal)
            {
                panel1.Bounds = new Rectangle(r.X, r.Y, first, r.Height);
                panel2.Bounds = new Rectangle(r.X + first + SplitterWidth, r.Y, Math.Max(0, r.Width - first - SplitterWidth), r.Height);
            }
            else
            {
                panel1.Bounds = new Rectangle(r.X, r.Y, r.Width, first);
                panel2.Bounds = new Rectangle(r.X, r.Y + first + SplitterWidth, r.Width, Math.Max(0, r.Height - first - SplitterWidth));
            }
        }

        private bool OnSplitter(Point p)
        {
            if (IsSplitterFixed)
                return false;
            int at = horizontal ? p.X : p.Y;
            return at >= Panel1Extent && at < Panel1Extent + SplitterWidth;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && OnSplitter(e.Location))
                dragOffset = (horizontal ? e.X : e.Y) - Panel1Extent;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset >= 0)
            {
                int first = (horizontal ? e.X : e.Y) - dragOffset;
                SplitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? Extent - SplitterWidth - first : first;
            }
            Cursor = dragOffset >= 0 || OnSplitter(e.Location) ? (horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }

        void ISupportInitialize.BeginInit() { initialising = true; }

        void ISupportInitialize.EndInit() { initialising = false; PerformLayout(); }
    }
}
