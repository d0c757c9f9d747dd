// Stand-in for the DevExpress WinForms suite (DevExpress.Utils.Menu and friends): menu items and popup menus
// shown as WinForms context menus, key shortcuts and mouse event arguments.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that can show a popup menu (a bar manager); null means plain WinForms menus.</summary>
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
    }

    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
    }

    public class DXMenuItem
    {
        public DXMenuItem() : this(string.Empty) { }

        public DXMenuItem(string caption) : this(caption, null) { }

        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            Enabled = true;
            Visible = true;
            if (click != null)
                Click += click;
        }

        public event EventHandler Click;

        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public bool BeginGroup { get; set; }

        public object Tag { get; set; }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            item.Click += (s, e) => OnClick();
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }

        public DXMenuCheckItem(string caption) : base(caption) { }

        public DXMenuCheckItem(string caption, bool check) : base(caption)
        {
            Checked = check;
        }

        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            Checked = check;
            if (checkedChanged != null)
                CheckedChanged += checkedChanged;
        }

        public event EventHandler CheckedChanged;

        public bool Checked { get; set; }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            return item;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this(string.Empty) { }

        public DXSubMenuItem(string caption) : base(caption)
        {
            Items = new DXMenuItemCollection();
        }

        public event EventHandler BeforePopup;

        public DXMenuItemCollection Items { get; private set; }

        protected void RaiseBeforePopup()
        {
            BeforePopup?.Invoke(this, EventArgs.Empty);
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.DropDownOpening += (s, e) =>
            {
                RaiseBeforePopup();
                item.DropDownItems.Clear();
                FillItems(item.DropDownItems, Items);
            };
            FillItems(item.DropDownItems, Items);
            return item;
        }

        internal static void FillItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem child in items)
            {
                if (child.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(child.CreateToolStripItem());
            }
        }
    }

    /// <summary>A popup menu; shown by the menu manager given, else as a WinForms context menu.</summary>
    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        private ContextMenuStrip strip;

        public DXPopupMenu() { }

        public DXPopupMenu(EventHandler beforePopup)
        {
            if (beforePopup != null)
                BeforePopup += beforePopup;
        }

        public event EventHandler CloseUp;

        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            if (manager != null)
            {
                manager.ShowPopupMenu(this, control, pos);
                return;
            }
            RaiseBeforePopup();
            Hide();
            // As .NET, a context menu still open (Mono's keyboard capture, which .NET has not) closes as this one opens;
            // Mono would leave it open under this one.
            (typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null, null) as ToolStripDropDown)?.Close();
            strip = new ContextMenuStrip();
            FillItems(strip.Items, Items);
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            strip.Show(control, pos);
        }

        public void Hide()
        {
            if (strip != null)
            {
                strip.Close();
                strip.Dispose();
                strip = null;
            }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>A key combination shown beside a menu item or bar item.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut() : this(Keys.None) { }

        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }

        public bool IsExist { get { return Key != Keys.None; } }

        public override bool Equals(object obj)
        {
            var other = obj as KeyShortcut;
            return other != null && other.Key == Key;
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        public override string ToString()
        {
            return IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty;
        }
    }

    /// <summary>Mouse event arguments that a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }

        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, bool handled) : this(buttons, clicks, x, y, delta)
        {
            Handled = handled;
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
