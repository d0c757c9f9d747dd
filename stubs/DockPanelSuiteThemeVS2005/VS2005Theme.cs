// Stand-in for the VS2005 theme of DockPanel Suite, which can't be had here: a theme whose
// extender hands DockPanel 3.1.1 plain working parts (pane strip and caption, auto-hide strip and
// window, dock windows, splitters, drag outline and indicators). DockPanel 3.1.1 itself supplies
// the dock pane and float window factories.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            Skin = new DockPanelSkin();
            VS2005Factories factories = new VS2005Factories();
            Extender.DockPaneStripFactory = factories;
            Extender.DockPaneCaptionFactory = factories;
            Extender.AutoHideStripFactory = factories;
            Extender.AutoHideWindowFactory = factories;
            Extender.DockWindowFactory = factories;
            Extender.DockPaneSplitterControlFactory = factories;
            Extender.WindowSplitterControlFactory = factories;
            Extender.DockOutlineFactory = factories;
            Extender.DockIndicatorFactory = factories;
            Extender.PaneIndicatorFactory = factories;
            Extender.PanelIndicatorFactory = factories;
        }
    }

    internal class VS2005Factories : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
        DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
        DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
        DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory,
        DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
    {
        public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new VS2005DockPaneStrip(pane); }
        public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new VS2005DockPaneCaption(pane); }
        public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new VS2005AutoHideStrip(panel); }
        public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new VS2005AutoHideWindow(panel); }
        public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new VS2005DockWindow(dockPanel, dockState); }
        public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
        public SplitterBase CreateSplitterControl(ISplitterHost host) { return new VS2005WindowSplitter(); }
        public DockOutlineBase CreateDockOutline() { return new VS2005DockOutline(); }
        public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
        public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new VS2005PaneIndicator(); }
        public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new VS2005PanelIndicator(style); }
    }

    internal class VS2005DockWindow : DockWindow
    {
        public VS2005DockWindow(DockPanel dockPanel, DockState dockState)
            : base(dockPanel, dockState)
        {
        }
    }

    /// <summary>The slid-out window of an auto-hidden pane: the splitter on its inner edge, the pane beside it.</summary>
    internal class VS2005AutoHideWindow : DockPanel.AutoHideWindowControl
    {
        public VS2005AutoHideWindow(DockPanel dockPanel)
            : base(dockPanel)
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            switch (DockState)
            {
                case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
            }
            if (ActivePane != null)
                ActivePane.Bounds = DisplayingRectangle;
            base.OnLayout(levent);
        }
    }

    internal class VS2005WindowSplitter : SplitterBase
    {
        protected override int SplitterSize
        {
            get { return 4; }
        }
    }

    /// <summary>Tool window caption: title with close and auto-hide buttons.</summary>
    internal class VS2005DockPaneCaption : DockPaneCaptionBase
    {
        private readonly Label m_closeButton;
        private readonly Label m_autoHideButton;

        public VS2005DockPaneCaption(DockPane pane)
            : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // Unlike the real VS2005 caption, which draws image buttons with tooltips and also has
            // an options button, this stub has only two plain text labels for close and auto-hide,
            // with no tooltips.
            m_closeButton = NewButton("x", delegate { DockPane.CloseActiveContent(); });
            m_autoHideButton = NewButton("_", delegate { DockPane.SetDockState(DockHelper.ToggleAutoHideState(DockPane.DockState)); });
            Controls.AddRange(new Control[] { m_closeButton, m_autoHideButton });
        }

        private static Label NewButton(string text, EventHandler click)
        {
            Label button = new Label { Text = text, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control };
            button.Click += click;
            return button;
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 6;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int size = ClientSize.Height - 2;
            m_closeButton.Bounds = new Rectangle(ClientSize.Width - size - 1, 1, size, size);
            m_autoHideButton.Bounds = new Rectangle(m_closeButton.Left - size - 1, 1, size, size);
            base.OnLayout(levent);
        }

        protected override void OnRefreshChanges()
        {
            IDockContent content = DockPane.ActiveContent;
            m_closeButton.Visible = content != null && content.DockHandler.CloseButtonVisible;
            m_closeButton.Enabled = content != null && content.DockHandler.CloseButton;
            m_autoHideButton.Visible = !DockPane.IsFloat;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
            Rectangle rectText = new Rectangle(3, 0, m_autoHideButton.Left - 4, ClientSize.Height);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, rectText,
                DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>The tabs of auto-hidden contents along the edges of the dock panel.</summary>
    internal class VS2005AutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] States =
            { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

        public VS2005AutoHideStrip(DockPanel panel)
            : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.ControlLight;
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        private static bool IsVertical(DockState state)
        {
            return state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
        }

        private Rectangle GetStripRectangle(DockState state)
        {
            int h = MeasureHeight();
            int left = PanesLeft.Count > 0 ? h : 0, right = PanesRight.Count > 0 ? h : 0;
            int top = PanesTop.Count > 0 ? h : 0, bottom = PanesBottom.Count > 0 ? h : 0;
            switch (state)
            {
                case DockState.DockTopAutoHide: return new Rectangle(left, 0, Width - left - right, h);
                case DockState.DockBottomAutoHide: return new Rectangle(left, Height - h, Width - left - right, h);
                case DockState.DockLeftAutoHide: return new Rectangle(0, top, h, Height - top - bottom);
                default: return new Rectangle(Width - h, top, h, Height - top - bottom);
            }
        }

        /// <summary>Each tab with its bounds, one pane after another along each edge.</summary>
        private IEnumerable<KeyValuePair<Tab, Rectangle>> LayoutTabs()
        {
            foreach (DockState state in States)
            {
                Rectangle strip = GetStripRectangle(state);
                int pos = 4;
                foreach (Pane pane in GetPanes(state))
                {
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, Font).Width + 12;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, IsVertical(state)
                            ? new Rectangle(strip.X, strip.Y + pos, strip.Width, length)
                            : new Rectangle(strip.X + pos, strip.Y, length, strip.Height));
                        pos += length + 2;
                    }
                    pos += 8;
                }
            }
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
            {
                if (item.Key.Content == tab.Content)
                    return item.Value;
            }
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
            {
                if (item.Value.Contains(point))
                    return item.Key.Content;
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
            {
                Rectangle rect = item.Value;
                bool active = DockPanel.ActiveAutoHideContent == item.Key.Content;
                e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, rect);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                GraphicsState state = e.Graphics.Save();
                if (rect.Width < rect.Height)
                {
                    // Side tabs read top to bottom: draw the text turned a quarter.
                    e.Graphics.TranslateTransform(rect.Right, rect.Y);
                    e.Graphics.RotateTransform(90);
                    rect = new Rectangle(0, 0, rect.Height, rect.Width);
                }
                TextRenderer.DrawText(e.Graphics, item.Key.Content.DockHandler.TabText, Font, rect, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                e.Graphics.Restore(state);
            }
        }
    }

    /// <summary>While a content is dragged, a translucent box where it would land.</summary>
    internal class VS2005DockOutline : DockOutlineBase
    {
        private class OutlineForm : Form
        {
            public OutlineForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                BackColor = SystemColors.ActiveCaption;
                Opacity = 0.5;
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }

        private readonly OutlineForm m_form = new OutlineForm();

        protected override void OnShow()
        {
            m_form.Bounds = GetOutlineBounds();
            if (!m_form.Visible)
                m_form.Show();
        }

        protected override void OnClose()
        {
            m_form.Hide();
        }

        private Rectangle GetOutlineBounds()
        {
            if (DockTo == null)
                return FloatWindowBounds;
            Rectangle area = DockTo.RectangleToScreen(DockTo.ClientRectangle);
            // When a content would join an existing pane as a tab, this stub outlines the whole
            // pane area, while the real VS2005 outline draws a tab-shaped outline.
            if (DockTo is DockPane && ContentIndex != -1)
                return area;
            switch (Dock)
            {
                case DockStyle.Left: return new Rectangle(area.X, area.Y, area.Width / 2, area.Height);
                case DockStyle.Right: return new Rectangle(area.X + area.Width / 2, area.Y, area.Width - area.Width / 2, area.Height);
                case DockStyle.Top: return new Rectangle(area.X, area.Y, area.Width, area.Height / 2);
                case DockStyle.Bottom: return new Rectangle(area.X, area.Y + area.Height / 2, area.Width, area.Height - area.Height / 2);
                default: return area;
            }
        }
    }

    /// <summary>The cross of five drop targets shown over a pane while dragging.</summary>
    internal class VS2005PaneIndicator : Control, DockPanel.IPaneIndicator
    {
        private const int Cell = 24;
        private static readonly DockStyle[] Targets = { DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };
        private DockStyle m_status = DockStyle.None;

        public VS2005PaneIndicator()
        {
            Size = new Size(3 * Cell, 3 * Cell);
        }

        private static Rectangle CellOf(DockStyle target)
        {
            switch (target)
            {
                case DockStyle.Top: return new Rectangle(Cell, 0, Cell, Cell);
                case DockStyle.Left: return new Rectangle(0, Cell, Cell, Cell);
                case DockStyle.Right: return new Rectangle(2 * Cell, Cell, Cell, Cell);
                case DockStyle.Bottom: return new Rectangle(Cell, 2 * Cell, Cell, Cell);
                default: return new Rectangle(Cell, Cell, Cell, Cell);
            }
        }

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                foreach (DockStyle target in Targets)
                    path.AddRectangle(CellOf(target));
                return path;
            }
        }

        public DockStyle Status
        {
            get { return m_status; }
            set { m_status = value; Invalidate(); }
        }

        /// <summary>
        /// This stub hit-tests against five plain squares of the cross, while the real pane
        /// indicator checks the point against a hot-spot bitmap of its drawn image.
        /// </summary>
        public DockStyle HitTest(Point pt)
        {
            Point client = PointToClient(pt);
            foreach (DockStyle target in Targets)
            {
                if (CellOf(target).Contains(client))
                    return target;
            }
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (DockStyle target in Targets)
                VS2005PanelIndicator.DrawTarget(e.Graphics, CellOf(target), target, target == m_status);
        }
    }

    /// <summary>A drop target at one edge (or the middle) of the dock panel.</summary>
    internal class VS2005PanelIndicator : Control, DockPanel.IPanelIndicator
    {
        private readonly DockStyle m_dock;
        private DockStyle m_status = DockStyle.None;

        public VS2005PanelIndicator(DockStyle dock)
        {
            m_dock = dock;
            Size = new Size(24, 24);
        }

        public DockStyle Status
        {
            get { return m_status; }
            set { m_status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt)
        {
            return Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_dock : DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawTarget(e.Graphics, ClientRectangle, m_dock, m_status == m_dock);
        }

        /// <summary>A square with its side (or all of it, for Fill) marked.</summary>
        internal static void DrawTarget(Graphics g, Rectangle cell, DockStyle target, bool hot)
        {
            g.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.Window, cell);
            g.DrawRectangle(SystemPens.ControlDarkDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            Rectangle mark = Rectangle.Inflate(cell, -5, -5);
            switch (target)
            {
                case DockStyle.Top: mark.Height /= 3; break;
                case DockStyle.Bottom: mark.Y += mark.Height * 2 / 3; mark.Height /= 3; break;
                case DockStyle.Left: mark.Width /= 3; break;
                case DockStyle.Right: mark.X += mark.Width * 2 / 3; mark.Width /= 3; break;
            }
            g.FillRectangle(SystemBrushes.ActiveCaption, mark);
        }
    }
}
