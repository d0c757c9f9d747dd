// Stand-in for the DevExpress WinForms suite (DevExpress.Utils): super tool tips (title, text and separator
// items) and the tool-tip controller that shows them for controls under the mouse, in a small hint window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public abstract class BaseToolTipItem
    {
        protected BaseToolTipItem()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }

        public Image Image { get; set; }

        public int LeftIndent { get; set; }

        protected virtual BaseToolTipItem Clone()
        {
            var item = (BaseToolTipItem)Activator.CreateInstance(GetType(), true);
            item.AssignCore(this);
            return item;
        }

        protected virtual void AssignCore(BaseToolTipItem item)
        {
            Appearance.Assign(item.Appearance);
            Image = item.Image;
            LeftIndent = item.LeftIndent;
        }

        internal virtual string PlainText { get { return string.Empty; } }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem()
        {
            Text = string.Empty;
        }

        public string Text { get; set; }

        protected override void AssignCore(BaseToolTipItem item)
        {
            base.AssignCore(item);
            var textItem = item as ToolTipItem;
            if (textItem != null)
                Text = textItem.Text;
        }

        internal override string PlainText { get { return Text ?? string.Empty; } }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
        public ToolTipTitleItem() { }
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
        public ToolTipSeparatorItem() { }
    }

    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string text)
        {
            var item = new ToolTipTitleItem { Text = text };
            Add(item);
            return item;
        }
    }

    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
            DistanceBetweenItems = 8;
            MaxWidth = 300;
        }

        public ToolTipItemCollection Items { get; private set; }

        public int DistanceBetweenItems { get; set; }

        public int MaxWidth { get; set; }

        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>Fills the tip with a title, contents and footer (the parts with text).</summary>
        public void Setup(SuperToolTipSetupArgs info)
        {
            Items.Clear();
            if (info == null)
                return;
            if (!string.IsNullOrEmpty(info.Title.Text))
                Items.Add(new ToolTipTitleItem { Text = info.Title.Text, Image = info.Title.Image });
            if (!string.IsNullOrEmpty(info.Contents.Text) || info.Contents.Image != null)
                Items.Add(new ToolTipItem { Text = info.Contents.Text, Image = info.Contents.Image, LeftIndent = 6 });
            if (!string.IsNullOrEmpty(info.Footer.Text))
            {
                if (info.ShowFooterSeparator)
                    Items.Add(new ToolTipSeparatorItem());
                Items.Add(new ToolTipTitleItem { Text = info.Footer.Text, Image = info.Footer.Image });
            }
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.Select(i => i.PlainText).Where(t => t.Length > 0));
        }
    }

    public class ToolTipSetupItem
    {
        public ToolTipSetupItem() { Text = string.Empty; }

        public string Text { get; set; }

        public Image Image { get; set; }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs()
        {
            Title = new ToolTipSetupItem();
            Contents = new ToolTipSetupItem();
            Footer = new ToolTipSetupItem();
        }

        /// <summary>Reads title, contents and footer back from a tip made by Setup.</summary>
        public SuperToolTipSetupArgs(SuperToolTip superTip) : this()
        {
            if (superTip == null)
                return;
            List<ToolTipItem> texts = superTip.Items.OfType<ToolTipItem>().ToList();
            ToolTipItem contents = texts.FirstOrDefault(i => !(i is ToolTipTitleItem));
            int contentsIndex = contents == null ? texts.Count : texts.IndexOf(contents);
            ToolTipItem title = texts.Take(contentsIndex).FirstOrDefault();
            ToolTipItem footer = texts.Skip(contentsIndex + 1).FirstOrDefault() ?? (contents == null ? texts.Skip(1).FirstOrDefault() : null);
            if (title != null) { Title.Text = title.Text; Title.Image = title.Image; }
            if (contents != null) { Contents.Text = contents.Text; Contents.Image = contents.Image; }
            if (footer != null) { Footer.Text = footer.Text; Footer.Image = footer.Image; }
            ShowFooterSeparator = superTip.Items.OfType<ToolTipSeparatorItem>().Any();
        }

        public ToolTipSetupItem Title { get; private set; }

        public ToolTipSetupItem Contents { get; private set; }

        public ToolTipSetupItem Footer { get; private set; }

        public bool ShowFooterSeparator { get; set; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
            ToolTipType = ToolTipType.Default;
        }

        public ToolTipControlInfo(object obj, string text) : this()
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text)
        {
            Title = title;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public string Title { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }

        public ToolTipIconType IconType { get; set; }

        public bool ImmediateToolTip { get; set; }
    }

    public interface IToolTipControlClient
    {
        ToolTipControlInfo GetObjectInfo(Point point);

        bool ShowToolTips { get; }
    }

    public class ToolTipControllerEventArgsBase : EventArgs
    {
        public object SelectedObject { get; set; }

        public Control SelectedControl { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public class ToolTipControllerShowEventArgs : ToolTipControllerEventArgsBase
    {
        public ToolTipControllerShowEventArgs()
        {
            Show = true;
            ToolTip = string.Empty;
        }

        public SuperToolTip SuperTip { get; set; }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public bool Show { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public ToolTipIconType IconType { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }

        public bool Rounded { get; set; }

        public bool ShowBeak { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : ToolTipControllerEventArgsBase
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object obj, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = obj;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public ToolTipControlInfo Info { get; set; }

        public Point ControlMousePosition { get; private set; }
    }

    /// <summary>Shows hints: on request, and for its client controls when the mouse rests on them.</summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly Dictionary<Control, IToolTipControlClient> clients = new Dictionary<Control, IToolTipControlClient>();
        private readonly Timer hoverTimer = new Timer();
        private HintWindow window;
        private Control hoverControl;
        private Point hoverPoint;

        public ToolTipController()
        {
            ToolTipType = ToolTipType.Default;
            InitialDelay = 500;
            AutoPopDelay = 5000;
            ShowShadow = true;
            Active = true;
            hoverTimer.Tick += OnHoverTimer;
        }

        public ToolTipController(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>The controller shared by all controls that have no controller of their own.</summary>
        public static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool Active { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public bool ShowShadow { get; set; }

        public bool ShowBeak { get; set; }

        public bool Rounded { get; set; }

        public int InitialDelay { get; set; }

        public int AutoPopDelay { get; set; }

        public DefaultBoolean CloseOnClick { get; set; }

        public IToolTipControlClient ActiveControlClient
        {
            get
            {
                IToolTipControlClient client;
                return hoverControl != null && clients.TryGetValue(hoverControl, out client) ? client : null;
            }
        }

        /// <summary>The tip shown now, or null (read by reflection in the code).</summary>
        protected SuperToolTip CurrentSuperTip
        {
            get { return window != null && window.Visible ? window.SuperTip : null; }
        }

        protected SuperToolTip SuperTooltip
        {
            get { return window != null ? window.SuperTip : null; }
        }

        public void AddClientControl(Control control)
        {
            AddClientControl(control, control as IToolTipControlClient);
        }

        public void AddClientControl(Control control, IToolTipControlClient client)
        {
            if (control == null || clients.ContainsKey(control))
                return;
            clients[control] = client;
            control.MouseMove += OnClientMouseMove;
            control.MouseLeave += OnClientMouseLeave;
            control.MouseDown += OnClientMouseDown;
        }

        public void RemoveClientControl(Control control)
        {
            if (control == null || !clients.Remove(control))
                return;
            control.MouseMove -= OnClientMouseMove;
            control.MouseLeave -= OnClientMouseLeave;
            control.MouseDown -= OnClientMouseDown;
        }

        public void ShowHint(string toolTip)
        {
            ShowHint(toolTip, Control.MousePosition);
        }

        public void ShowHint(string toolTip, Point cursorPosition)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip, ToolTipType = ToolTipType.Standard }, cursorPosition);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Control control)
        {
            Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
            ShowHint(args, new Point(bounds.Left, bounds.Bottom));
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point location)
        {
            if (args == null || !Active)
                return;
            BeforeShow?.Invoke(this, args);
            bool empty = (args.SuperTip == null || args.SuperTip.IsEmpty) && string.IsNullOrEmpty(args.ToolTip) && string.IsNullOrEmpty(args.Title);
            if (!args.Show || empty)
            {
                HideHint();
                return;
            }
            SuperToolTip tip = args.SuperTip;
            if (tip == null || tip.IsEmpty)
            {
                tip = new SuperToolTip();
                if (!string.IsNullOrEmpty(args.Title))
                    tip.Items.AddTitle(args.Title);
                if (!string.IsNullOrEmpty(args.ToolTip))
                    tip.Items.Add(args.ToolTip);
            }
            if (window == null || window.IsDisposed)
                window = new HintWindow();
            // The tip always appears 18 pixels below the given point and is drawn the same way for
            // every kind of tip. The ToolTipType, IconType, ToolTipLocation, Rounded and ShowBeak
            // values in args, and the controller's ShowShadow, are never read. DevExpress places
            // the tip by ToolTipLocation and draws the icon, beak, rounded corners and shadow.
            window.ShowTip(tip, new Point(location.X, location.Y + 18), AutoPopDelay);
        }

        public void HideHint()
        {
            hoverTimer.Stop();
            if (window != null && !window.IsDisposed)
                window.Hide();
        }

        /// <summary>Shows the hint for a point of a control (asked for when the mouse rests there).</summary>
        internal void ShowFor(Control control, Point point)
        {
            IToolTipControlClient client;
            clients.TryGetValue(control, out client);
            ToolTipControlInfo info = null;
            if (client != null && client.ShowToolTips)
                info = client.GetObjectInfo(point);
            if (info == null)
            {
                SuperToolTip tip = (control as DevExpress.XtraEditors.BaseControl)?.SuperTip;
                string text = (control as DevExpress.XtraEditors.BaseControl)?.ToolTip;
                if ((tip != null && !tip.IsEmpty) || !string.IsNullOrEmpty(text))
                    info = new ToolTipControlInfo(control, text) { SuperTip = tip };
            }
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, info?.Object, info, point);
            GetActiveObjectInfo?.Invoke(this, e);
            if (e.Info == null)
            {
                HideHint();
                return;
            }
            ToolTipControllerShowEventArgs args = CreateShowArgs(e.Info);
            args.SelectedControl = control;
            ShowHint(args, control.PointToScreen(point));
        }

        private ToolTipControllerShowEventArgs CreateShowArgs(ToolTipControlInfo info)
        {
            return new ToolTipControllerShowEventArgs
            {
                SelectedObject = info.Object,
                SuperTip = info.SuperTip,
                ToolTip = info.Text ?? string.Empty,
                Title = info.Title,
                ToolTipType = info.ToolTipType == ToolTipType.Default ? ToolTipType : info.ToolTipType,
                IconType = info.IconType,
                ToolTipLocation = info.ToolTipLocation,
                Rounded = Rounded,
                ShowBeak = ShowBeak
            };
        }

        internal void StartHover(Control control, Point point)
        {
            if (control == hoverControl && point == hoverPoint)
                return;
            hoverControl = control;
            hoverPoint = point;
            hoverTimer.Stop();
            // The wait is always InitialDelay, because ImmediateToolTip on a client's
            // ToolTipControlInfo is never read. DevExpress shows such a tip without the initial
            // delay.
            hoverTimer.Interval = Math.Max(1, InitialDelay);
            hoverTimer.Start();
        }

        private void OnHoverTimer(object sender, EventArgs e)
        {
            hoverTimer.Stop();
            // No hint for a control of a form a modal dialog disables: the dialog hides the mouse leaving from it
            if (hoverControl != null && !hoverControl.IsDisposed && hoverControl.Visible && hoverControl.FindForm()?.Enabled != false)
                ShowFor(hoverControl, hoverPoint);
        }

        private void OnClientMouseMove(object sender, MouseEventArgs e)
        {
            StartHover((Control)sender, e.Location);
        }

        private void OnClientMouseLeave(object sender, EventArgs e)
        {
            hoverControl = null;
            HideHint();
        }

        private void OnClientMouseDown(object sender, MouseEventArgs e)
        {
            if (CloseOnClick != DefaultBoolean.False)
                HideHint();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in clients.Keys.ToList())
                    RemoveClientControl(control);
                hoverTimer.Dispose();
                if (window != null)
                    window.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>The borderless window a hint is painted in.</summary>
        private class HintWindow : Form
        {
            private readonly Timer hideTimer = new Timer();

            public HintWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackColor = SystemColors.Info;
                ForeColor = SystemColors.InfoText;
                // Mono's Form focuses a form shown with no control to select, whatever ShowWithoutActivation says;
                // a disabled window can't take the keyboard from the control the user types into
                Enabled = false;
                hideTimer.Tick += (s, e) => { hideTimer.Stop(); Hide(); };
            }

            public SuperToolTip SuperTip { get; private set; }

            protected override bool ShowWithoutActivation { get { return true; } }

            public void ShowTip(SuperToolTip tip, Point location, int autoPopDelay)
            {
                SuperTip = tip;
                using (Graphics g = CreateGraphics())
                    Size = Measure(g);
                Location = location;
                if (!Visible)
                    Show();
                Invalidate();
                hideTimer.Stop();
                if (autoPopDelay > 0)
                {
                    hideTimer.Interval = autoPopDelay;
                    hideTimer.Start();
                }
            }

            private Size Measure(Graphics g)
            {
                int width = 0, height = 4;
                foreach (BaseToolTipItem item in SuperTip.Items)
                {
                    Size size = MeasureItem(g, item);
                    width = Math.Max(width, size.Width);
                    // Items are kept a fixed 2 pixels apart, and the painting in OnPaint uses the
                    // same gap. SuperToolTip.DistanceBetweenItems is never read, whereas
                    // DevExpress spaces items by it.
                    height += size.Height + 2;
                }
                return new Size(width + 12, height + 4);
            }

            private Size MeasureItem(Graphics g, BaseToolTipItem item)
            {
                if (item is ToolTipSeparatorItem)
                    return new Size(0, 5);
                Font font = ItemFont(item);
                SizeF text = g.MeasureString(item.PlainText, font, SuperTip.MaxWidth);
                int imageWidth = item.Image != null ? item.Image.Width + 4 : 0;
                return new Size((int)Math.Ceiling(text.Width) + imageWidth + item.LeftIndent,
                    Math.Max((int)Math.Ceiling(text.Height), item.Image != null ? item.Image.Height : 0));
            }

            private Font ItemFont(BaseToolTipItem item)
            {
                return item.Appearance.Options.UseFont ? item.Appearance.Font : item is ToolTipTitleItem ? new Font(Font, FontStyle.Bold) : Font;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                if (SuperTip == null)
                    return;
                int y = 4;
                foreach (BaseToolTipItem item in SuperTip.Items)
                {
                    Size size = MeasureItem(e.Graphics, item);
                    if (item is ToolTipSeparatorItem)
                        e.Graphics.DrawLine(SystemPens.ControlDark, 6, y + 2, Width - 6, y + 2);
                    else
                    {
                        int x = 6 + item.LeftIndent;
                        if (item.Image != null)
                        {
                            e.Graphics.DrawImage(item.Image, x, y, item.Image.Width, item.Image.Height);
                            x += item.Image.Width + 4;
                        }
                        using (var brush = new SolidBrush(item.Appearance.Options.UseForeColor ? item.Appearance.ForeColor : ForeColor))
                            e.Graphics.DrawString(item.PlainText, ItemFont(item), brush, new RectangleF(x, y, Width - x - 4, size.Height));
                    }
                    y += size.Height + 2;
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    hideTimer.Dispose();
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>A component that hands out the shared default controller.</summary>
    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }

        public DefaultToolTipController(IContainer container) : this()
        {
            container.Add(this);
        }

        public ToolTipController DefaultController { get { return ToolTipController.DefaultController; } }

        /// <summary>The hint window draws plain text only, so there is no markup to allow.</summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
        }
    }
}
