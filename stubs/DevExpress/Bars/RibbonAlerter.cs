// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars.Ribbon and .Alerter): a ribbon shown as a row
// of page headers over the selected page's groups, and alert windows that pop up over a form with a caption,
// a text and a clickable hot-tracked text.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup
    {
        public RibbonPageGroup() : this(string.Empty) { }

        public RibbonPageGroup(string text)
        {
            Text = text;
            Visible = true;
        }

        public string Text { get; set; }

        public bool Visible { get; set; }
    }

    public class RibbonPage
    {
        public RibbonPage() : this(string.Empty) { }

        public RibbonPage(string text)
        {
            Text = text;
            Visible = true;
            Groups = new Collection<RibbonPageGroup>();
        }

        public string Text { get; set; }

        public bool Visible { get; set; }

        public Collection<RibbonPageGroup> Groups { get; private set; }
    }

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page)
        {
            Page = page;
        }

        public RibbonPage Page { get; private set; }
    }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    /// <summary>Page headers across the top; clicking one selects it (unless SelectedPageChanging cancels).</summary>
    public class RibbonControl : Control
    {
        private RibbonPage selectedPage;
        private RibbonViewInfo viewInfo;

        public RibbonControl()
        {
            Pages = new Collection<RibbonPage>();
            Dock = DockStyle.Top;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event RibbonPageChangingEventHandler SelectedPageChanging;

        public event EventHandler SelectedPageChanged;

        public Collection<RibbonPage> Pages { get; private set; }

        public RibbonViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = CreateViewInfo()); } }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value)
                    return;
                var e = new RibbonPageChangingEventArgs(value);
                RaiseSelectedPageChanging(e);
                if (e.Cancel)
                    return;
                selectedPage = value;
                OnSelectedPageChanged();
            }
        }

        protected virtual RibbonViewInfo CreateViewInfo()
        {
            return new RibbonViewInfo(this);
        }

        protected virtual void RaiseSelectedPageChanging(RibbonPageChangingEventArgs e)
        {
            SelectedPageChanging?.Invoke(this, e);
        }

        protected virtual void OnSelectedPageChanged()
        {
            Invalidate();
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Sets the height the view info asks for.</summary>
        protected void CheckHeight()
        {
            // Nothing in this stub calls CheckHeight, so the ribbon keeps the Control's default
            // height unless a subclass calls it, whereas the real RibbonControl sizes itself to
            // its pages.
            Height = ViewInfo.CalcMinHeight();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RibbonPage page = ViewInfo.PageAt(e.Location);
            ViewInfo.HotObject = page != null ? new RibbonHitInfo(page) : null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            RibbonPage page = ViewInfo.PageAt(e.Location);
            if (page != null)
                SelectedPage = page;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ViewInfo.Paint(e.Graphics);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonHitInfo
    {
        public RibbonHitInfo() { }

        public RibbonHitInfo(RibbonPage page)
        {
            Page = page;
        }

        public RibbonPage Page { get; private set; }
    }

    public class RibbonPanelViewInfo
    {
        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>Where the ribbon's page headers and group panel are, and which header is hot.</summary>
    public class RibbonViewInfo
    {
        private RibbonHitInfo hotObject;

        public RibbonViewInfo(RibbonControl ribbon)
        {
            Ribbon = ribbon;
            Panel = new RibbonPanelViewInfo();
        }

        public RibbonControl Ribbon { get; private set; }

        public RibbonPanelViewInfo Panel { get; private set; }

        protected int HeaderHeight { get { return Ribbon.Font.Height + 10; } }

        public virtual RibbonHitInfo HotObject
        {
            get { return hotObject; }
            set
            {
                if (hotObject == value || (hotObject != null && value != null && hotObject.Page == value.Page))
                    return;
                OnHotObjectChanging(hotObject, value);
                hotObject = value;
                Ribbon.Invalidate();
            }
        }

        protected virtual void OnHotObjectChanging(RibbonHitInfo prev, RibbonHitInfo current) { }

        /// <summary>Headers and the group panel below them.</summary>
        protected internal virtual int CalcMinHeight()
        {
            Panel.Bounds = new Rectangle(0, HeaderHeight, Ribbon.Width, Ribbon.Font.Height * 3 + 20);
            return HeaderHeight + Panel.Bounds.Height;
        }

        internal Rectangle[] HeaderBounds()
        {
            var pages = Ribbon.Pages.ToArray();
            var bounds = new Rectangle[pages.Length];
            int x = 4;
            for (int i = 0; i < pages.Length; i++)
            {
                int width = pages[i].Visible ? TextRenderer.MeasureText(pages[i].Text, Ribbon.Font).Width + 16 : 0;
                bounds[i] = new Rectangle(x, 0, width, HeaderHeight);
                x += width;
            }
            return bounds;
        }

        internal RibbonPage PageAt(Point point)
        {
            Rectangle[] bounds = HeaderBounds();
            for (int i = 0; i < bounds.Length; i++)
                if (bounds[i].Contains(point))
                    return Ribbon.Pages[i];
            return null;
        }

        internal void Paint(Graphics g)
        {
            Rectangle[] bounds = HeaderBounds();
            for (int i = 0; i < bounds.Length; i++)
            {
                RibbonPage page = Ribbon.Pages[i];
                if (!page.Visible)
                    continue;
                if (page == Ribbon.SelectedPage)
                    g.FillRectangle(SystemBrushes.ControlLightLight, bounds[i]);
                else if (hotObject != null && hotObject.Page == page)
                    g.FillRectangle(SystemBrushes.ControlLight, bounds[i]);
                TextRenderer.DrawText(g, page.Text, Ribbon.Font, bounds[i], Ribbon.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (Ribbon.SelectedPage == null || !Ribbon.SelectedPage.Visible)
                return;
            int x = 4;
            // Each visible group is drawn as an empty box with its caption at the bottom, since
            // groups here hold no items, unlike the real ribbon, whose groups show their item
            // links.
            foreach (RibbonPageGroup group in Ribbon.SelectedPage.Groups.Where(gr => gr.Visible))
            {
                int width = TextRenderer.MeasureText(group.Text, Ribbon.Font).Width + 16;
                var box = new Rectangle(x, HeaderHeight + 2, width, Math.Max(0, Ribbon.Height - HeaderHeight - 4));
                g.DrawRectangle(SystemPens.ControlDark, box);
                TextRenderer.DrawText(g, group.Text, Ribbon.Font, new Rectangle(box.X, box.Bottom - Ribbon.Font.Height - 4, box.Width, Ribbon.Font.Height + 2),
                    Ribbon.ForeColor, TextFormatFlags.HorizontalCenter);
                x += width + 4;
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    /// <summary>Namespace the code imports; nothing from it is used.</summary>
    public static class RibbonDrawingPlaceholder { }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormDisplaySpeed { Slow, Moderate, Fast }

    /// <summary>The small window an alert control shows.</summary>
    public class AlertForm : Form
    {
        private readonly AlertControl owner;
        private readonly string caption, text, hotTrackedText;

        internal AlertForm(AlertControl owner, string caption, string text, string hotTrackedText)
        {
            this.owner = owner;
            this.caption = caption ?? string.Empty;
            this.text = text ?? string.Empty;
            this.hotTrackedText = hotTrackedText ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = this.caption;
            BackColor = SystemColors.Info;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        internal Rectangle HotTrackedBounds { get; private set; }

        internal void Measure(int width)
        {
            int textHeight = TextRenderer.MeasureText(text, owner.AppearanceText.Font, new Size(width - 16, 0), TextFormatFlags.WordBreak).Height;
            int linkHeight = TextRenderer.MeasureText(hotTrackedText, owner.AppearanceHotTrackedText.Font, new Size(width - 16, 0), TextFormatFlags.WordBreak).Height;
            int captionHeight = owner.AppearanceCaption.Font.Height;
            HotTrackedBounds = new Rectangle(8, 8 + captionHeight + 6 + textHeight + 6, width - 16, linkHeight);
            ClientSize = new Size(width, owner.AutoHeight ? HotTrackedBounds.Bottom + 8 : 100);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 8;
            TextRenderer.DrawText(e.Graphics, caption, owner.AppearanceCaption.Font, new Point(8, y), ForeColor);
            y += owner.AppearanceCaption.Font.Height + 6;
            TextRenderer.DrawText(e.Graphics, text, owner.AppearanceText.Font, new Rectangle(8, y, ClientSize.Width - 16, HotTrackedBounds.Top - y),
                ForeColor, TextFormatFlags.WordBreak);
            TextRenderer.DrawText(e.Graphics, hotTrackedText, owner.AppearanceHotTrackedText.Font, HotTrackedBounds, Color.Blue, TextFormatFlags.WordBreak);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = HotTrackedBounds.Contains(e.Location) ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            owner.RaiseAlertClick(this);
        }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertForm form)
        {
            AlertForm = form;
        }

        public AlertForm AlertForm { get; private set; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertFormLoadEventArgs : EventArgs
    {
        public AlertFormLoadEventArgs(AlertForm form)
        {
            AlertForm = form;
        }

        public AlertForm AlertForm { get; private set; }
    }

    public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);

    public class AlertFormWidthEventArgs : EventArgs
    {
        public AlertFormWidthEventArgs(int width)
        {
            Width = width;
        }

        public int Width { get; set; }
    }

    public delegate void GetDesiredFormWidthEventHandler(object sender, AlertFormWidthEventArgs e);

    /// <summary>Shows alert windows near the bottom right of the owner form until clicked or closed.</summary>
    public class AlertControl : Component
    {
        public AlertControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceText = new AppearanceObject();
            AppearanceHotTrackedText = new AppearanceObject();
        }

        public AlertControl(IContainer container) : this()
        {
            container.Add(this);
        }

        public event AlertClickEventHandler AlertClick;

        public event AlertFormLoadEventHandler FormLoad;

        public event GetDesiredFormWidthEventHandler GetDesiredAlertFormWidth;

        public AppearanceObject AppearanceCaption { get; private set; }

        public AppearanceObject AppearanceText { get; private set; }

        public AppearanceObject AppearanceHotTrackedText { get; private set; }

        /// <summary>
        /// AllowHtmlText, ShowPinButton and FormDisplaySpeed are only stored. The real AlertControl
        /// uses them to format HTML tags in the text, to show a pin button and to set the animation
        /// speed.
        /// </summary>
        public bool AllowHtmlText { get; set; }

        public bool AutoHeight { get; set; }

        public bool ShowPinButton { get; set; } = true;

        public AlertFormDisplaySpeed FormDisplaySpeed { get; set; }

        public void Show(Form owner, string caption, string text)
        {
            Show(owner, caption, text, string.Empty);
        }

        public void Show(Form owner, string caption, string text, string hotTrackedText)
        {
            var form = new AlertForm(this, caption, text, hotTrackedText);
            var width = new AlertFormWidthEventArgs(250);
            GetDesiredAlertFormWidth?.Invoke(this, width);
            form.Measure(width.Width);
            Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            // Each alert goes to the same corner spot, so several alerts overlap instead of
            // stacking. It also appears at once and stays until closed, with none of the real
            // AlertControl's slide-in animation or timed auto-hide.
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8);
            form.Load += (s, e) => FormLoad?.Invoke(this, new AlertFormLoadEventArgs(form));
            form.FormClosed += (s, e) => form.Dispose();
            if (owner != null)
                form.Show(owner);
            else
                form.Show();
        }

        internal void RaiseAlertClick(AlertForm form)
        {
            AlertClick?.Invoke(this, new AlertClickEventArgs(form));
        }
    }
}
