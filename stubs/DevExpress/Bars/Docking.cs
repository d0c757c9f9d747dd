// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking): the dock manager and its dock panels.
// A dock panel is a WinForms panel with a caption, docked at a side of the manager's form inside the bar dock
// controls, or in a panel that holds panels one above another; the manager keeps its panels and saves and restores
// their ids, sides, sizes, texts and holding panels as XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars.Docking.Helpers;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// Apart from AllowFloating, which the layout save and restore carry, the stub's panels never
    /// read these settings. DevExpress uses them to allow floating and fill docking and to show the
    /// caption buttons.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowFloating { get; set; } = true;

        public bool AllowDockFill { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool ShowAutoHideButton { get; set; } = true;
    }

    public class DockingOptions
    {
        public bool ShowCaptionOnMouseHover { get; set; }

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool FloatOnDblClick { get; set; } = true;
    }

    public class DockManagerSerializationOptions
    {
        public bool RestoreDockPanelsText { get; set; } = true;
    }

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class PopupMenuShowingEventArgs : CancelEventArgs
    {
        public PopupMenuShowingEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>A panel docked at a side of a form, with a caption bar and a container for its content.</summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle dockingStyle;
        private bool shown = true;
        private TableLayoutPanel group;

        public DockPanel()
        {
            ID = Guid.NewGuid();
            Options = new DockPanelOptions();
            ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(ControlContainer);
            Padding = new System.Windows.Forms.Padding(0, CaptionHeight, 0, 0);
            SetStyle(ControlStyles.ResizeRedraw, true);
            Splitter = new Splitter();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            if (Dock != System.Windows.Forms.DockStyle.Fill)
                Splitter.Dock = Dock;
            Splitter.Visible = Visible && Dock != System.Windows.Forms.DockStyle.Fill;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            Splitter.Visible = Visible && Dock != System.Windows.Forms.DockStyle.Fill;
        }

        public DockManager DockManager { get; internal set; }

        /// <summary>The bar beside the panel that resizes it.</summary>
        internal Splitter Splitter { get; private set; }

        public Guid ID { get; set; }

        public DockPanelOptions Options { get; private set; }

        public ControlContainer ControlContainer { get; private set; }

        public Size OriginalSize { get; set; }

        /// <summary>The panel that holds this one.</summary>
        internal DockPanel ParentPanel { get; private set; }

        /// <summary>Whether the panel holds other panels, one above another, each an equal share of its height.</summary>
        internal bool HoldsPanels
        {
            get { return group != null; }
            set
            {
                if (value && group == null)
                {
                    group = new TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 1 };
                    ControlContainer.Controls.Add(group);
                }
            }
        }

        internal int Count { get { return group == null ? 0 : group.Controls.Count; } }

        internal void AddPanel(DockPanel panel)
        {
            panel.DockedAs = DockingStyle.Fill;
            group.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            group.RowCount = group.RowStyles.Count;
            group.Controls.Add(panel, 0, group.RowCount - 1);
            panel.ParentPanel = this;
        }

        internal void RemovePanel(DockPanel panel)
        {
            group.Controls.Remove(panel);
            panel.ParentPanel = null;
        }

        /// <summary>Hidden only when the panel itself was hidden, not while a control holding it is.</summary>
        public DockVisibility Visibility
        {
            // In this stub, Visibility never reports AutoHide, and setting AutoHide just shows the
            // panel in place. In DevExpress, an auto-hidden panel collapses to a tab at the form's
            // edge, and Visibility returns AutoHide.
            get { return shown ? DockVisibility.Visible : DockVisibility.Hidden; }
            set { Visible = value != DockVisibility.Hidden; }
        }

        protected override void SetVisibleCore(bool value)
        {
            shown = value;
            base.SetVisibleCore(value);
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

        /// <summary>The side the panel is docked at; Float and Fill fill the rest of the form.</summary>
        public DockingStyle DockedAs
        {
            get { return dockingStyle; }
            set
            {
                dockingStyle = value;
                switch (value)
                {
                    case DockingStyle.Top: Dock = System.Windows.Forms.DockStyle.Top; break;
                    case DockingStyle.Bottom: Dock = System.Windows.Forms.DockStyle.Bottom; break;
                    case DockingStyle.Left: Dock = System.Windows.Forms.DockStyle.Left; break;
                    case DockingStyle.Right: Dock = System.Windows.Forms.DockStyle.Right; break;
                    // Float fills the form in this stub, like Fill does, whereas in DevExpress a
                    // floating panel is moved out into its own floating window.
                    default: Dock = System.Windows.Forms.DockStyle.Fill; break;
                }
            }
        }

        /// <summary>The caption shows unless it is to show only on mouse hover and the manager's hover helper never allows it.</summary>
        private bool ShowsCaption
        {
            get { return DockManager == null || !DockManager.DockingOptions.ShowCaptionOnMouseHover || CanShowCaption(); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int top = ShowsCaption ? CaptionHeight : 0;
            if (Padding.Top != top)
                Padding = new System.Windows.Forms.Padding(0, top, 0, 0);
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            if (!ShowsCaption)
                return;
            // The caption here is a plain filled bar with the panel's text and no buttons. In
            // DevExpress, the caption carries close, maximize and auto-hide buttons as the options
            // allow.
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, Rectangle.Inflate(caption, -4, 0), SystemColors.ActiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        private bool CanShowCaption()
        {
            CaptionMouseHoverHelper helper = DockManager?.LayoutManager?.CaptionHelper;
            return helper == null || helper.CanShowCaption(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Y >= Padding.Top || DockManager == null)
                return;
            if (e.Button == MouseButtons.Right)
                DockManager.RaisePopupMenuShowing(this);
            else if (e.Button == MouseButtons.Left)
                DockManager.RaiseStartDocking(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DockManager?.RemovePanel(this);
                Splitter.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The part of a dock panel that holds its content.</summary>
    public class ControlContainer : Panel
    {
    }

    public class DockPanelCollection : ReadOnlyCollection<DockPanel>
    {
        internal DockPanelCollection(IList<DockPanel> list) : base(list) { }

        public DockPanel this[Guid id] { get { return this.FirstOrDefault(p => p.ID == id); } }
    }

    public class DockManager : Component, ISupportInitialize
    {
        private readonly List<DockPanel> panels = new List<DockPanel>();
        private ContainerControl form;
        private DockLayoutManager layoutManager;

        public DockManager()
        {
            TopZIndexControls = new StringCollectionEx();
            DockingOptions = new DockingOptions();
            SerializationOptions = new DockManagerSerializationOptions();
            Panels = new DockPanelCollection(panels);
        }

        public DockManager(ContainerControl form) : this()
        {
            Form = form;
        }

        public DockManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public event DockPanelCancelEventHandler StartDocking;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public ContainerControl Form
        {
            get { return form; }
            set { form = value; }
        }

        public object MenuManager { get; set; }

        /// <summary>Type names of controls that stay outside (docked before) the dock panels.</summary>
        public StringCollectionEx TopZIndexControls { get; private set; }

        public DockingOptions DockingOptions { get; private set; }

        public DockManagerSerializationOptions SerializationOptions { get; private set; }

        public DockPanelCollection Panels { get; private set; }

        internal DockLayoutManager LayoutManager { get { return layoutManager ?? (layoutManager = CreateLayoutManager()); } }

        protected virtual DockLayoutManager CreateLayoutManager()
        {
            return new DockLayoutManager(this);
        }

        public void BeginUpdate()
        {
            form?.SuspendLayout();
        }

        public void EndUpdate()
        {
            form?.ResumeLayout(true);
        }

        /// <summary>Makes a panel docked at the given side of the form, inside the bar dock controls.</summary>
        public DockPanel AddPanel(DockingStyle style)
        {
            var panel = new DockPanel { DockManager = this, Text = "dockPanel" + (panels.Count + 1), Name = "dockPanel" + (panels.Count + 1) };
            panel.Size = new Size(200, 200);
            panel.OriginalSize = panel.Size;
            panel.DockedAs = style;
            panels.Add(panel);
            if (form != null)
            {
                form.Controls.Add(panel);
                form.Controls.Add(panel.Splitter);
                PlaceInside(panel);
            }
            return panel;
        }

        /// <summary>Puts a panel in front of the controls named in TopZIndexControls, so they dock first.</summary>
        private void PlaceInside(DockPanel panel)
        {
            int index = -1;
            foreach (Control control in form.Controls)
            {
                if (control != panel && TopZIndexControls.Contains(control.GetType().FullName)
                    || control is BarDockControl)
                {
                    int i = form.Controls.GetChildIndex(control);
                    index = index < 0 ? i : Math.Min(index, i);
                }
            }
            if (index < 0)
                index = form.Controls.Count - 1;
            form.Controls.SetChildIndex(panel, index);
            form.Controls.SetChildIndex(panel.Splitter, index);
        }

        public void RemovePanel(DockPanel panel)
        {
            if (!panels.Remove(panel))
                return;
            DockPanel parent = panel.ParentPanel;
            if (parent != null)
            {
                parent.RemovePanel(panel);
                if (parent.Count == 0)
                    parent.Dispose();
            }
            panel.Parent?.Controls.Remove(panel);
            panel.Splitter.Parent?.Controls.Remove(panel.Splitter);
            panel.DockManager = null;
        }

        internal void RaiseStartDocking(DockPanel panel)
        {
            // In this stub, no drag follows, whatever the handlers set Cancel to. In DevExpress, a
            // left press on the caption begins a docking drag that Cancel stops.
            StartDocking?.Invoke(this, new DockPanelCancelEventArgs(panel));
        }

        internal void RaisePopupMenuShowing(DockPanel panel)
        {
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(panel));
        }

        #region layout

        public void SaveLayoutToStream(Stream stream)
        {
            XDocument doc = SaveLayout();
            var writer = new StreamWriter(stream, new UTF8Encoding(true));
            doc.Save(writer);
            writer.Flush();
        }

        public void RestoreLayoutFromXml(string fileName)
        {
            RestoreLayout(XDocument.Load(fileName).Root);
        }

        private static XElement Property(string name, object value)
        {
            return new XElement("property", new XAttribute("name", name), value);
        }

        private XDocument SaveLayout()
        {
            var list = Property("Panels", null);
            list.SetAttributeValue("iskey", "true");
            list.SetAttributeValue("value", panels.Count);
            int n = 0;
            foreach (DockPanel panel in panels)
            {
                var item = Property("Item" + (++n), null);
                item.SetAttributeValue("isnull", "true");
                item.SetAttributeValue("iskey", "true");
                item.Add(Property("ID", panel.ID.ToString()),
                    Property("Name", panel.Name),
                    Property("Text", panel.Text),
                    Property("Dock", panel.DockedAs.ToString()),
                    Property("Visibility", panel.Visibility.ToString()),
                    Property("Index", form != null && panel.Parent == form ? form.Controls.GetChildIndex(panel) : 0),
                    Property("XtraBounds", string.Format("{0}, {1}, {2}, {3}", panel.Left, panel.Top, panel.Width, panel.Height)),
                    Property("OriginalSize", string.Format("{0}, {1}", panel.Width, panel.Height)),
                    Property("AllowFloating", panel.Options.AllowFloating));
                if (panel.ParentPanel != null)
                    item.Add(Property("ParentID", panel.ParentPanel.ID.ToString()));
                list.Add(item);
            }
            return new XDocument(new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("application", "DockManager"), list));
        }

        /// <summary>Gives each panel named by ID in the layout its side, size, visibility, (if asked) text and the panel
        /// holding it; a holding panel the layout names is made.</summary>
        private void RestoreLayout(XElement root)
        {
            XElement list = root.Elements("property").FirstOrDefault(p => (string)p.Attribute("name") == "Panels");
            if (list == null)
                return;
            BeginUpdate();
            try
            {
                var parentIds = list.Elements("property").Select(item => Value(item, "ParentID")).ToList();
                foreach (XElement item in list.Elements("property"))
                {
                    Guid id;
                    if (parentIds.Contains(Value(item, "ID")) && Guid.TryParse(Value(item, "ID"), out id) && !panels.Any(p => p.ID == id))
                    {
                        DockPanel parent = AddPanel(DockingStyle.Right);
                        parent.ID = id;
                        parent.HoldsPanels = true;
                    }
                }
                foreach (XElement item in list.Elements("property"))
                {
                    Func<string, string> value = name => Value(item, name);
                    Guid id;
                    if (!Guid.TryParse(value("ID") ?? string.Empty, out id))
                        continue;
                    DockPanel panel = panels.FirstOrDefault(p => p.ID == id);
                    if (panel == null)
                        continue;
                    DockingStyle style;
                    if (Enum.TryParse(value("Dock") ?? string.Empty, out style))
                        panel.DockedAs = style;
                    DockVisibility visibility;
                    if (Enum.TryParse(value("Visibility") ?? string.Empty, out visibility))
                        panel.Visibility = visibility;
                    int[] size = ParseInts(value("OriginalSize"));
                    int[] bounds = ParseInts(value("XtraBounds"));
                    if (size.Length == 2)
                        panel.Size = new Size(size[0], size[1]);
                    else if (bounds.Length == 4)
                        panel.Size = new Size(bounds[2], bounds[3]);
                    if (SerializationOptions.RestoreDockPanelsText && value("Text") != null)
                        panel.Text = value("Text");
                    bool allowFloating;
                    if (bool.TryParse(value("AllowFloating") ?? string.Empty, out allowFloating))
                        panel.Options.AllowFloating = allowFloating;
                    int index;
                    if (form != null && panel.Parent == form && int.TryParse(value("Index"), out index))
                        form.Controls.SetChildIndex(panel, Math.Min(index, form.Controls.Count - 1));
                    Guid parentId;
                    DockPanel holder = Guid.TryParse(value("ParentID") ?? string.Empty, out parentId) ? panels.FirstOrDefault(p => p.ID == parentId && p.HoldsPanels) : null;
                    if (holder != null && panel.ParentPanel != holder)
                        holder.AddPanel(panel);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static string Value(XElement item, string name)
        {
            return item.Elements("property").Where(p => (string)p.Attribute("name") == name).Select(p => p.Value).FirstOrDefault();
        }

        private static int[] ParseInts(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new int[0];
            var numbers = new List<int>();
            foreach (string part in text.Split(new[] { ',', ' ', '@', '=' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int number;
                if (int.TryParse(part, out number))
                    numbers.Add(number);
            }
            return numbers.ToArray();
        }

        #endregion

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class StringCollectionEx : Collection<string>
    {
        public void AddRange(string[] values)
        {
            foreach (string value in values)
                Add(value);
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    /// <summary>Arranges the panels of a dock manager; makes the helper that decides when captions show.</summary>
    public class DockLayoutManager
    {
        private CaptionMouseHoverHelper captionHelper;

        public DockLayoutManager(DockManager manager)
        {
            DockManager = manager;
        }

        public DockManager DockManager { get; private set; }

        internal CaptionMouseHoverHelper CaptionHelper { get { return captionHelper ?? (captionHelper = CreateCaptionMouseHoverHelper()); } }

        protected virtual CaptionMouseHoverHelper CreateCaptionMouseHoverHelper()
        {
            return new CaptionMouseHoverHelper(this);
        }
    }

    public class CaptionMouseHoverHelper
    {
        public CaptionMouseHoverHelper(DockLayoutManager manager)
        {
            LayoutManager = manager;
        }

        public DockLayoutManager LayoutManager { get; private set; }

        public virtual bool CanShowCaption(DockPanel panel)
        {
            return true;
        }
    }
}
