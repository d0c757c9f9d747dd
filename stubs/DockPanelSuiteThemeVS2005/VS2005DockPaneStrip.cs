// Stand-in for the VS2005 theme of DockPanel Suite, which can't be had here: a plain tab strip
// drawn with GDI+ (document tabs on top, tool window tabs below), with the protected members
// that derived strips override.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Draws a pane's tabs as plain GDI+ rectangles in system colours. Each paint, hit test or
    /// bounds query lays the tabs out again from left to right, and when they overflow every width
    /// shrinks in proportion. GetOutline returns a screen-space path of one tab plus the pane's
    /// displaying area; for documents that path is cloned from the shared GraphicsPath.
    /// </summary>
    public class VS2005DockPaneStrip : DockPaneStripBase
    {
        protected class TabVS2005 : Tab
        {
            public TabVS2005(IDockContent content)
                : base(content)
            {
            }
        }

        private const int TabGap = 2;
        private const int TextPadding = 8;

        private readonly GraphicsPath m_graphicsPath = new GraphicsPath();

        public VS2005DockPaneStrip(DockPane pane)
            : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_graphicsPath.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Shared path handed out by GetTabOutline_Document; reset before each use.</summary>
        protected GraphicsPath GraphicsPath
        {
            get { return m_graphicsPath; }
        }

        private bool IsDocument
        {
            get { return Appearance == DockPane.AppearanceStyle.Document; }
        }

        protected override Tab CreateTab(IDockContent content)
        {
            return new TabVS2005(content);
        }

        protected override int MeasureHeight()
        {
            // A single tool window shows its caption only.
            if (!IsDocument && Tabs.Count <= 1)
                return 0;
            return Font.Height + 8;
        }

        /// <summary>Lays the tabs out left to right; when they don't fit, all shrink alike.</summary>
        private void LayoutTabs()
        {
            int[] widths = new int[Tabs.Count];
            int total = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                IDockContent content = Tabs[i].Content;
                widths[i] = TextRenderer.MeasureText(content.DockHandler.TabText ?? string.Empty, Font).Width + 2 * TextPadding;
                if (content.DockHandler.Icon != null)
                    widths[i] += Height;
                total += widths[i] + TabGap;
            }
            int available = Math.Max(0, ClientSize.Width - TabGap);
            int x = TabGap;
            for (int i = 0; i < Tabs.Count; i++)
            {
                int width = total > available ? widths[i] * available / total : widths[i];
                Tabs[i].Rectangle = IsDocument
                    ? new Rectangle(x, 2, width, ClientSize.Height - 2)
                    : new Rectangle(x, 0, width, ClientSize.Height - 2);
                x += width + TabGap;
            }
        }

        protected Rectangle GetTabRectangle(int index)
        {
            LayoutTabs();
            if (index < 0 || index >= Tabs.Count)
                return Rectangle.Empty;
            return Tabs[index].Rectangle ?? Rectangle.Empty;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return GetTabRectangle(Tabs.IndexOf(tab));
        }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                if (GetTabRectangle(i).Contains(point))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// This stub only repaints. The real VS2005 strip scrolls an overflowing document tab into
        /// view, because document tabs there keep their width instead of shrinking.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content)
        {
            // Every tab is always shown (they shrink to fit).
            Invalidate();
        }

        /// <summary>
        /// This stub gives a plain rectangle and ignores full, while the real strip builds a sloped
        /// tab shape.
        /// </summary>
        protected virtual GraphicsPath GetTabOutline_Document(Tab tab, bool rtlTransform, bool toScreen, bool full)
        {
            GraphicsPath.Reset();
            Rectangle rect = GetTabRectangle(Tabs.IndexOf(tab));
            if (rtlTransform)
                rect = DrawHelper.RtlTransform(this, rect);
            if (toScreen)
                rect = RectangleToScreen(rect);
            GraphicsPath.AddRectangle(rect);
            return GraphicsPath;
        }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path;
            if (IsDocument)
            {
                path = (GraphicsPath)GetTabOutline_Document(Tabs[index], true, true, true).Clone();
            }
            else
            {
                path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(DrawHelper.RtlTransform(this, GetTabRectangle(index))));
            }
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
            return path;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(SystemBrushes.Control, ClientRectangle);
            LayoutTabs();
            for (int i = 0; i < Tabs.Count; i++)
            {
                TabVS2005 tab = (TabVS2005)Tabs[i];
                Rectangle rect = DrawHelper.RtlTransform(this, tab.Rectangle ?? Rectangle.Empty);
                if (rect.Width <= 0)
                    continue;
                if (IsDocument)
                    DrawTab_Document(g, tab, rect);
                else
                    DrawTab_ToolWindow(g, tab, rect);
            }
            if (IsDocument)
                g.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
        }

        protected virtual void DrawTab_Document(Graphics g, TabVS2005 tab, Rectangle rect)
        {
            bool active = DockPane.ActiveContent == tab.Content;
            g.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, rect);
            g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height);
            DrawTabContent(g, tab, rect, active ? new Font(Font, FontStyle.Bold) : Font);
        }

        protected virtual void DrawTab_ToolWindow(Graphics g, TabVS2005 tab, Rectangle rect)
        {
            bool active = DockPane.ActiveContent == tab.Content;
            g.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, rect);
            g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y - 1, rect.Width - 1, rect.Height);
            DrawTabContent(g, tab, rect, Font);
        }

        private void DrawTabContent(Graphics g, TabVS2005 tab, Rectangle rect, Font font)
        {
            Rectangle rectText = rect;
            if (tab.Content.DockHandler.Icon != null)
            {
                int size = rect.Height - 6;
                g.DrawIcon(tab.Content.DockHandler.Icon, new Rectangle(rect.X + 3, rect.Y + 3, size, size));
                rectText.X += size + 3;
                rectText.Width -= size + 3;
            }
            TextRenderer.DrawText(g, tab.Content.DockHandler.TabText, font, rectText, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                TextFormatFlags.SingleLine);
            if (font != Font)
                font.Dispose();
        }
    }
}
