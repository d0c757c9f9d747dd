// Stand-in for the DevExpress WinForms suite (DevExpress.XtraLayout): the layout control. Its root group holds
// layout items at the positions and sizes the designer gives (relative to their group's content); each item
// places its control beside (or under) its caption. When the control is larger or smaller than designed, the
// extra space goes to the columns and rows that hold resizable items; fixed-size items keep their size.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.HitInfo;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>Space around an item's content (left, right, top, bottom).</summary>
    public struct Padding
    {
        public static readonly Padding Empty = new Padding(0);

        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        public int Width { get { return Left + Right; } }

        public int Height { get { return Top + Bottom; } }

        public int All { get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; } }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", Left, Right, Top, Bottom);
        }
    }

    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public enum LayoutType { Horizontal, Vertical }

    public class LayoutGroupEventArgs : EventArgs
    {
        public LayoutGroupEventArgs(LayoutGroup group)
        {
            Group = group;
        }

        public LayoutGroup Group { get; private set; }
    }

    public delegate void LayoutGroupEventHandler(object sender, LayoutGroupEventArgs e);

    public class LayoutGroupCancelEventArgs : CancelEventArgs
    {
        public LayoutGroupCancelEventArgs(LayoutGroup group)
        {
            Group = group;
        }

        public LayoutGroup Group { get; private set; }
    }

    public delegate void LayoutGroupCancelEventHandler(object sender, LayoutGroupCancelEventArgs e);
}

namespace DevExpress.XtraLayout.HitInfo
{
    public class BaseLayoutItemHitInfo
    {
        public BaseLayoutItemHitInfo(BaseLayoutItem item, Point point)
        {
            Item = item;
            HitPoint = point;
        }

        public BaseLayoutItem Item { get; private set; }

        public Point HitPoint { get; private set; }

        public bool IsGroup { get { return Item is LayoutGroup; } }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

    public enum TextAlignMode { AlignInLayoutControl, AlignInGroups, AlignInGroupsRecursive, AutoSize, CustomSize }

    public interface ILayoutControl
    {
        LayoutScroller Scroller { get; }
    }

    /// <summary>The scroll bars of a layout control; shown when the control is smaller than its content.</summary>
    public class LayoutScroller
    {
        internal LayoutScroller()
        {
            HScroll = new System.Windows.Forms.HScrollBar { Visible = false, Dock = DockStyle.Bottom };
            VScroll = new DevExpress.XtraEditors.VScrollBar { Visible = false, Dock = DockStyle.Right };
        }

        public System.Windows.Forms.HScrollBar HScroll { get; private set; }

        public DevExpress.XtraEditors.VScrollBar VScroll { get; private set; }
    }

    public class OptionsItemText
    {
        public TextAlignMode TextAlignModeControl { get; set; }

        public TextAlignModeGroup TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; } = 5;
    }

    public class LayoutControlOptionsItemText
    {
        public TextAlignMode TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; } = 5;
    }

    public class OptionsView
    {
        public bool EnableIndentsInGroupsWithoutBorders { get; set; }

        public bool ShareLookAndFeelWithChildren { get; set; } = true;

        public bool UseDefaultDragAndDropRendering { get; set; } = true;

        public bool DrawItemBorders { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }

        public bool ShowPropertyGrid { get; set; }
    }

    /// <summary>Anything placed by a layout control: a control with its caption, an empty space, a separator or a group.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private Point location;
        private Size size;
        private Size minSize, maxSize;
        private Padding? padding;
        private string text;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;

        public BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += (s, e) => Invalidate();
            TextToControlDistance = 5;
        }

        public LayoutGroup Parent { get; internal set; }

        public virtual LayoutControl Owner { get { return Parent?.Owner; } }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public virtual string Text { get { return text ?? Name ?? string.Empty; } set { text = value; Invalidate(); } }

        public bool TextVisible { get { return textVisible; } set { textVisible = value; RequestLayout(); } }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; }

        public Locations TextLocation { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        public bool AllowHotTrack { get; set; }

        public Padding Spacing { get; set; }

        public virtual bool IsGroup { get { return false; } }

        public Point Location { get { return location; } set { location = value; RequestLayout(); } }

        public Size Size { get { return size; } set { size = value; RequestLayout(); } }

        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }

        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }

        /// <summary>Where the item is now, in the layout control's client coordinates.</summary>
        public Rectangle Bounds { get; internal set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Size MinSize
        {
            get { return SizeConstraintsType == SizeConstraintsType.Custom || !minSize.IsEmpty ? minSize : DefaultMinSize; }
            set { minSize = value; RequestLayout(); }
        }

        public Size MaxSize { get { return maxSize; } set { maxSize = value; RequestLayout(); } }

        public Padding Padding { get { return padding ?? DefaultPadding; } set { padding = value; RequestLayout(); } }

        protected virtual Padding DefaultPadding { get { return new Padding(5); } }

        protected virtual Size DefaultMinSize { get { return new Size(Math.Min(size.Width, 20), IsFixed(false) ? size.Height : Math.Min(size.Height, 20)); } }

        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; OnVisibilityChanged(); RequestLayout(); } }

        public bool Visible { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }

        internal bool IsShown { get { return Visible && (Parent == null || Parent.IsShown && Parent.Expanded); } }

        protected virtual void OnVisibilityChanged() { }

        /// <summary>Whether the item keeps its designed width (horizontal) or height.</summary>
        internal virtual bool IsFixed(bool horizontal)
        {
            if (SizeConstraintsType != SizeConstraintsType.Custom)
                return false;
            int max = horizontal ? maxSize.Width : maxSize.Height;
            int min = horizontal ? minSize.Width : minSize.Height;
            return max > 0 && max <= min;
        }

        /// <summary>How much shorter than designed the item is along an axis (groups whose hidden items close up).</summary>
        internal virtual int Collapsed(bool horizontal)
        {
            return 0;
        }

        internal int Limit(bool horizontal, int length)
        {
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                int max = horizontal ? maxSize.Width : maxSize.Height;
                int min = horizontal ? minSize.Width : minSize.Height;
                if (max > 0)
                    length = Math.Min(length, max);
                length = Math.Max(length, min);
            }
            return length;
        }

        protected void RequestLayout()
        {
            Owner?.RequestLayout();
        }

        protected void Invalidate()
        {
            Owner?.Invalidate();
        }

        /// <summary>Places the item (and what it holds) in bounds given in the layout control's coordinates.</summary>
        internal virtual void Arrange(Rectangle bounds)
        {
            Bounds = bounds;
        }

        internal virtual void Hide() { }

        internal virtual void Paint(Graphics g) { }

        protected Rectangle CaptionBounds;

        public void BeginInit() { }

        public void EndInit() { RequestLayout(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Parent?.Items.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A control with its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private Size ownSize, placed;
        private bool placing;

        public LayoutControlItem() { }

        public Control Control
        {
            get { return control; }
            set
            {
                if (control != null)
                    control.SizeChanged -= OnControlSizeChanged;
                control = value;
                if (control != null)
                {
                    ownSize = control.Size;
                    control.SizeChanged += OnControlSizeChanged;
                }
                if (control != null && Owner != null && control.Parent != Owner)
                    Owner.Controls.Add(control);
                RequestLayout();
            }
        }

        /// <summary>The control's own size is what it was given (designer, resources, code), not what a narrow layout left it,
        /// nor the 1 pixel Mono's window layer makes of a side the layout left 0 when it creates the control's window.</summary>
        private void OnControlSizeChanged(object sender, EventArgs e)
        {
            Size held = new Size(Math.Max(1, placed.Width), Math.Max(1, placed.Height));
            bool heldByWindow = held != placed && control.Size == held && control.IsHandleCreated;
            if (!placing && !heldByWindow)
                ownSize = control.Size;
        }

        public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.MiddleCenter;

        public bool FillControlToClientArea { get; set; } = true;

        public bool TrimClientAreaToControl { get; set; } = true;

        protected override Padding DefaultPadding { get { return new Padding(2); } }

        /// <summary>An item is no smaller than its padding, side caption (the designer's TextSize) and control's
        /// minimum (its MinimumSize, else up to 20 pixels), as the suite measures it.</summary>
        protected override Size DefaultMinSize
        {
            get
            {
                Size min = base.DefaultMinSize;
                if (control == null)
                    return min;
                int caption = HasSideCaption ? TextSize.Width + TextToControlDistance : 0;
                int width = Padding.Width + caption + Math.Max(control.MinimumSize.Width, Math.Min(ownSize.Width, 20));
                return new Size(Math.Max(min.Width, width), Math.Max(min.Height, Padding.Height + control.MinimumSize.Height));
            }
        }

        internal override bool IsFixed(bool horizontal)
        {
            if (base.IsFixed(horizontal))
                return true;
            // Single-line editors, check boxes and labels keep their height, as their controls do.
            return !horizontal && SizeConstraintsType != SizeConstraintsType.Custom && control != null
                && (control is TextEdit && !(control is MemoEdit) || control is CheckEdit || control is LabelControl || control is SimpleButton);
        }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            if (control == null)
                return;
            Padding p = Padding;
            var client = new Rectangle(bounds.X + p.Left, bounds.Y + p.Top, Math.Max(0, bounds.Width - p.Width), Math.Max(0, bounds.Height - p.Height));
            CaptionBounds = Rectangle.Empty;
            if (TextVisible)
            {
                Size textSize = MeasureCaption();
                if (TextLocation != Locations.Top && TextLocation != Locations.Bottom && TextAlignMode != TextAlignModeItem.CustomSize && Owner != null)
                    textSize.Width = TextAlignMode == TextAlignModeItem.AutoSize ? textSize.Width : Owner.AlignedCaptionWidth(this);
                // A side caption wider than the designer's TextSize grows only into room the item has beyond its
                // designed size, so the control keeps the width it was designed with (half the room where no size was given).
                if (TextLocation != Locations.Top && TextLocation != Locations.Bottom && textSize.Width > TextSize.Width)
                {
                    int room = Math.Max(0, client.Width - TextSize.Width - TextToControlDistance);
                    int designedRoom = Size.Width > 0 ? Math.Max(0, Size.Width - Padding.Width - TextSize.Width - TextToControlDistance) : room / 2;
                    textSize.Width = Math.Min(textSize.Width, TextSize.Width + Math.Max(0, room - designedRoom));
                }
                int distance = TextToControlDistance;
                switch (TextLocation)
                {
                    case Locations.Top:
                        CaptionBounds = new Rectangle(client.X, client.Y, client.Width, textSize.Height);
                        client = new Rectangle(client.X, client.Y + textSize.Height + distance, client.Width, Math.Max(0, client.Height - textSize.Height - distance));
                        break;
                    case Locations.Bottom:
                        CaptionBounds = new Rectangle(client.X, client.Bottom - textSize.Height, client.Width, textSize.Height);
                        client.Height = Math.Max(0, client.Height - textSize.Height - distance);
                        break;
                    case Locations.Right:
                        CaptionBounds = new Rectangle(client.Right - textSize.Width, client.Y, textSize.Width, client.Height);
                        client.Width = Math.Max(0, client.Width - textSize.Width - distance);
                        break;
                    default:
                        CaptionBounds = new Rectangle(client.X, client.Y, textSize.Width, client.Height);
                        client = new Rectangle(client.X + textSize.Width + distance, client.Y, Math.Max(0, client.Width - textSize.Width - distance), client.Height);
                        break;
                }
            }
            Rectangle target = client;
            if (!FillControlToClientArea || IsFixed(false))
            {
                // The control keeps its own size in the directions it cannot stretch, aligned as asked.
                int height = FillControlToClientArea && !IsFixed(false) ? client.Height : Math.Min(client.Height, ownSize.Height);
                int width = FillControlToClientArea ? client.Width : Math.Min(client.Width, ownSize.Width);
                int x = client.X, y = client.Y;
                if (ControlAlignment == ContentAlignment.TopCenter || ControlAlignment == ContentAlignment.MiddleCenter || ControlAlignment == ContentAlignment.BottomCenter)
                    x += (client.Width - width) / 2;
                else if (ControlAlignment == ContentAlignment.TopRight || ControlAlignment == ContentAlignment.MiddleRight || ControlAlignment == ContentAlignment.BottomRight)
                    x += client.Width - width;
                if (ControlAlignment == ContentAlignment.MiddleLeft || ControlAlignment == ContentAlignment.MiddleCenter || ControlAlignment == ContentAlignment.MiddleRight)
                    y += (client.Height - height) / 2;
                else if (ControlAlignment == ContentAlignment.BottomLeft || ControlAlignment == ContentAlignment.BottomCenter || ControlAlignment == ContentAlignment.BottomRight)
                    y += client.Height - height;
                target = new Rectangle(x, y, width, height);
            }
            if (control.Parent != Owner && Owner != null)
                Owner.Controls.Add(control);
            placing = true;
            placed = target.Size;
            control.Bounds = target;
            placing = false;
            control.Visible = true;
        }

        internal override void Hide()
        {
            if (control != null)
                control.Visible = false;
        }

        private Font CaptionFont { get { return AppearanceItemCaption.Options.UseFont || Owner == null ? AppearanceItemCaption.Font : Owner.Font; } }

        /// <summary>The caption size: the designer's TextSize, widened to the text as this font draws it
        /// (unless the size is custom).</summary>
        internal Size MeasureCaption()
        {
            Size size = TextSize;
            if (TextAlignMode == TextAlignModeItem.CustomSize && (size.Width > 0 || size.Height > 0))
                return size;
            Size measured = TextRenderer.MeasureText(Text, CaptionFont);
            return new Size(TextAlignMode == TextAlignModeItem.AutoSize ? measured.Width : Math.Max(size.Width, measured.Width), Math.Max(size.Height, measured.Height));
        }

        internal bool HasSideCaption { get { return TextVisible && control != null && TextLocation != Locations.Top && TextLocation != Locations.Bottom; } }

        internal override void Paint(Graphics g)
        {
            if (!TextVisible || CaptionBounds.IsEmpty)
                return;
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            flags |= TextLocation == Locations.Top || TextLocation == Locations.Bottom ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter;
            HorzAlignment align = AppearanceItemCaption.Options.UseTextOptions ? AppearanceItemCaption.TextOptions.HAlignment : HorzAlignment.Default;
            flags |= align == HorzAlignment.Far ? TextFormatFlags.Right : align == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            Color color = AppearanceItemCaption.Options.UseForeColor ? AppearanceItemCaption.ForeColor : Owner.ForeColor;
            if (control != null && !control.Enabled)
                color = SystemColors.GrayText;
            TextRenderer.DrawText(g, Text, CaptionFont, CaptionBounds, color, flags);
        }
    }

    /// <summary>Space left free.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        protected override Size DefaultMinSize { get { return new Size(10, 10); } }

        /// <summary>A visible caption is written across the free space, centred (a note on an empty area).</summary>
        internal override void Paint(Graphics g)
        {
            if (TextVisible && Owner != null)
                TextRenderer.DrawText(g, Text, AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : Owner.Font, Bounds, Owner.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>A thin line between items.</summary>
    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator()
        {
            TextVisible = false;
        }

        internal override bool IsFixed(bool horizontal)
        {
            return horizontal ? Size.Width <= Size.Height : Size.Height < Size.Width;
        }

        internal override void Paint(Graphics g)
        {
            Rectangle b = Bounds;
            if (b.Width <= b.Height)
                g.DrawLine(SystemPens.ControlDark, b.X + b.Width / 2, b.Y, b.X + b.Width / 2, b.Bottom - 1);
            else
                g.DrawLine(SystemPens.ControlDark, b.X, b.Y + b.Height / 2, b.Right - 1, b.Y + b.Height / 2);
        }
    }

    /// <summary>A bar between items that can be dragged to move space from one side to the other.</summary>
    public class SplitterItem : BaseLayoutItem
    {
        public SplitterItem()
        {
            TextVisible = false;
        }

        internal bool IsVertical { get { return Size.Width <= Size.Height; } }

        internal override bool IsFixed(bool horizontal)
        {
            return horizontal == IsVertical;
        }

        internal override void Paint(Graphics g)
        {
            g.FillRectangle(SystemBrushes.ControlLight, Bounds);
        }

        /// <summary>Moves the splitter by a distance: the items before it grow and those after shrink.</summary>
        internal void Drag(int delta)
        {
            if (Parent == null || delta == 0)
                return;
            bool vertical = IsVertical;
            int edge = vertical ? Location.X : Location.Y;
            foreach (BaseLayoutItem item in Parent.Items)
            {
                if (item == this)
                    continue;
                int start = vertical ? item.Location.X : item.Location.Y;
                int end = start + (vertical ? item.Size.Width : item.Size.Height);
                if (end <= edge)
                    item.Size = vertical ? new Size(Math.Max(1, item.Size.Width + delta), item.Size.Height) : new Size(item.Size.Width, Math.Max(1, item.Size.Height + delta));
                else if (start >= edge)
                {
                    item.Location = vertical ? new Point(item.Location.X + delta, item.Location.Y) : new Point(item.Location.X, item.Location.Y + delta);
                    item.Size = vertical ? new Size(Math.Max(1, item.Size.Width - delta), item.Size.Height) : new Size(item.Size.Width, Math.Max(1, item.Size.Height - delta));
                }
            }
            Location = vertical ? new Point(Location.X + delta, Location.Y) : new Point(Location.X, Location.Y + delta);
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutGroup group;

        internal LayoutGroupItemCollection(LayoutGroup group)
        {
            this.group = group;
        }

        public BaseLayoutItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.Parent?.Items.Remove(item);
            base.InsertItem(index, item);
            item.Parent = group;
            var controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.Control != null && group.Owner != null && controlItem.Control.Parent != group.Owner)
                group.Owner.Controls.Add(controlItem.Control);
            group.Owner?.RequestLayout();
        }

        protected override void RemoveItem(int index)
        {
            BaseLayoutItem item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            item.Hide();
            group.Owner?.RequestLayout();
        }

        protected override void ClearItems()
        {
            foreach (BaseLayoutItem item in this)
            {
                item.Parent = null;
                item.Hide();
            }
            base.ClearItems();
            group.Owner?.RequestLayout();
        }
    }

    /// <summary>Items placed together, with or without a border and caption; the items' locations are in its content.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private bool expanded = true;
        private bool groupBordersVisible = true;

        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            OptionsItemText = new OptionsItemText();
            AppearanceGroup = new AppearanceObject();
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
            Enabled = true;
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public override bool IsGroup { get { return true; } }

        public OptionsItemText OptionsItemText { get; private set; }

        public AppearanceObject AppearanceGroup { get; private set; }

        public bool GroupBordersVisible { get { return groupBordersVisible; } set { groupBordersVisible = value; RequestLayout(); } }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool ExpandButtonVisible { get; set; }

        /// <summary>
        /// This stub only stores the flag and nothing reads it, so double-clicking a caption never
        /// expands or collapses the group, as it does in DevExpress when the flag is set.
        /// </summary>
        public bool ExpandOnDoubleClick { get; set; }

        /// <summary>
        /// This stub only stores the flag: a disabled group's controls stay enabled here, whereas
        /// DevExpress disables the controls inside a disabled group.
        /// </summary>
        public bool Enabled { get; set; }

        public LayoutType DefaultLayoutType { get; set; }

        internal LayoutControl OwnerControl { get; set; }

        public override LayoutControl Owner { get { return OwnerControl ?? base.Owner; } }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                LayoutControl owner = Owner;
                if (owner != null && !owner.RaiseGroupExpandChanging(this))
                    return;
                expanded = value;
                RequestLayout();
                owner?.RaiseGroupExpandChanged(this);
            }
        }

        internal override bool IsFixed(bool horizontal)
        {
            if (base.IsFixed(horizontal))
                return true;
            if (!expanded && !horizontal)
                return true;
            var shown = Items.Where(i => i.Visible).ToList();
            return shown.Count > 0 && shown.All(i => i.IsFixed(horizontal));
        }

        protected override Size DefaultMinSize
        {
            get
            {
                Size content = ContentExtent();
                Rectangle chrome = Chrome(Size, content);
                int width = 0, height = 0;
                foreach (BaseLayoutItem item in Items.Where(i => i.Visible))
                {
                    width = Math.Max(width, item.Location.X + (item.IsFixed(true) ? item.Size.Width : item.MinSize.Width));
                    height = Math.Max(height, item.Location.Y + (item.IsFixed(false) ? item.Size.Height : item.MinSize.Height));
                }
                return new Size(width + chrome.X + chrome.Width, (expanded ? height : 0) + chrome.Y + chrome.Height);
            }
        }

        private bool ShowsCaption { get { return groupBordersVisible && TextVisible; } }

        private int CaptionHeight { get { return (AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : Owner != null ? Owner.Font : Control.DefaultFont).Height + 8; } }

        /// <summary>The designed extent of the items: the right-most and lowest edges.</summary>
        private Size ContentExtent()
        {
            int width = 0, height = 0;
            foreach (BaseLayoutItem item in Items)
            {
                width = Math.Max(width, item.Location.X + item.Size.Width);
                height = Math.Max(height, item.Location.Y + item.Size.Height);
            }
            return new Size(width, height);
        }

        /// <summary>The space the group keeps around its content (left, top, right, bottom as a rectangle's
        /// X, Y, Width, Height), taken from the designed sizes where there are items.</summary>
        private Rectangle Chrome(Size designed, Size content)
        {
            bool indents = groupBordersVisible || EnableIndentsWithoutBorders == DefaultBoolean.True
                || (EnableIndentsWithoutBorders == DefaultBoolean.Default && Owner != null && Owner.OptionsView.EnableIndentsInGroupsWithoutBorders && Parent != null);
            int caption = ShowsCaption ? CaptionHeight : 0;
            if (content.Width > 0 && content.Height > 0 && designed.Width >= content.Width && designed.Height >= content.Height)
            {
                int side = (designed.Width - content.Width) / 2;
                int bottom = Math.Min(side, designed.Height - content.Height - caption);
                bottom = Math.Max(0, bottom);
                int top = designed.Height - content.Height - bottom;
                return new Rectangle(side, top, designed.Width - content.Width - side, bottom);
            }
            Padding p = indents ? Padding : new Padding(0);
            int border = groupBordersVisible ? 2 : 0;
            return new Rectangle(p.Left + border, p.Top + border + caption, p.Right + border, p.Bottom + border);
        }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            Size content = ContentExtent();
            Rectangle chrome = Chrome(Size, content);
            var client = new Rectangle(bounds.X + chrome.X, bounds.Y + chrome.Y,
                Math.Max(0, bounds.Width - chrome.X - chrome.Width), Math.Max(0, bounds.Height - chrome.Y - chrome.Height));
            var shown = Items.Where(i => i.Visible).ToList();
            foreach (BaseLayoutItem item in Items.Where(i => !i.Visible || !expanded))
                Hide(item);
            if (!expanded)
                return;
            if (shown.Count > 0 && shown.All(i => i.Size.IsEmpty))
            {
                // Nothing says where the items go (no sizes were given): they stand one under the other.
                int y = client.Y;
                foreach (BaseLayoutItem item in shown)
                {
                    var controlItem = item as LayoutControlItem;
                    int height = controlItem != null && controlItem.Control != null ? controlItem.Control.Height + item.Padding.Height : 24;
                    item.Arrange(new Rectangle(client.X, y, client.Width, height));
                    y += height;
                }
                return;
            }
            Func<int, int> mapX = Map(Items.ToList(), true, content.Width, client.Width);
            Func<int, int> mapY = Map(Items.ToList(), false, content.Height, client.Height);
            foreach (BaseLayoutItem item in shown)
            {
                int left = mapX(item.Location.X), top = mapY(item.Location.Y);
                int width = item.IsFixed(true) ? item.Size.Width - item.Collapsed(true) : item.Limit(true, mapX(item.Location.X + item.Size.Width) - left);
                int height = item.IsFixed(false) ? item.Size.Height - item.Collapsed(false) : item.Limit(false, mapY(item.Location.Y + item.Size.Height) - top);
                item.Arrange(new Rectangle(client.X + left, client.Y + top, Math.Max(0, width), Math.Max(0, height)));
            }
        }

        private static void Hide(BaseLayoutItem item)
        {
            item.Hide();
        }

        internal override void Hide()
        {
            foreach (BaseLayoutItem child in Items)
                Hide(child);
        }

        /// <summary>How much shorter than designed the content is along one axis because hidden items close up.</summary>
        internal override int Collapsed(bool horizontal)
        {
            if (!expanded)
                return 0;
            Size content = ContentExtent();
            int designed = horizontal ? content.Width : content.Height;
            int[] edges, length;
            bool[] flexible;
            Spans(Items.ToList(), horizontal, designed, out edges, out length, out flexible);
            return designed - length.Sum();
        }

        /// <summary>Cuts an axis at every item edge. A span that only hidden items (or the hidden end of a group
        /// that closed up) cover gets length 0; a span is flexible where a shown resizable item covers it.</summary>
        private static void Spans(List<BaseLayoutItem> all, bool horizontal, int designed, out int[] e, out int[] length, out bool[] flexible)
        {
            var pieces = new List<Tuple<int, int, bool, bool>>();
            foreach (BaseLayoutItem item in all)
            {
                int start = horizontal ? item.Location.X : item.Location.Y;
                int end = start + (horizontal ? item.Size.Width : item.Size.Height);
                int collapsed = item.Visible ? Math.Min(item.Collapsed(horizontal), end - start) : 0;
                pieces.Add(Tuple.Create(start, end - collapsed, item.Visible, item.Visible && !item.IsFixed(horizontal)));
                if (collapsed > 0 || !item.Visible)
                    pieces.Add(Tuple.Create(end - collapsed, end, false, false));
            }
            var edges = new SortedSet<int> { 0, designed };
            foreach (var piece in pieces)
            {
                edges.Add(piece.Item1);
                edges.Add(piece.Item2);
            }
            e = edges.ToArray();
            length = new int[e.Length - 1];
            flexible = new bool[length.Length];
            for (int i = 0; i < length.Length; i++)
            {
                int from = e[i], to = e[i + 1];
                var covering = pieces.Where(p => p.Item1 <= from && p.Item2 >= to && p.Item1 < p.Item2).ToList();
                bool shown = covering.Any(p => p.Item3);
                length[i] = !shown && covering.Count > 0 ? 0 : to - from;
                flexible[i] = covering.Any(p => p.Item4);
            }
        }

        /// <summary>Maps designed positions along one axis to actual ones: spans that hidden items held close up,
        /// and spans that hold a resizable item share what is left over (or missing) of the actual length.</summary>
        private static Func<int, int> Map(List<BaseLayoutItem> all, bool horizontal, int designed, int actual)
        {
            int[] e, length;
            bool[] flexible;
            Spans(all, horizontal, designed, out e, out length, out flexible);
            int flexibleLength = 0;
            for (int i = 0; i < length.Length; i++)
                if (flexible[i])
                    flexibleLength += length[i];
            int extra = actual - length.Sum();
            var mapped = new int[e.Length];
            for (int i = 1; i < e.Length; i++)
            {
                int span = length[i - 1];
                if (flexibleLength > 0 && flexible[i - 1])
                    span = Math.Max(0, span + (int)Math.Round((double)extra * span / flexibleLength));
                mapped[i] = mapped[i - 1] + span;
            }
            return x =>
            {
                int i = Array.BinarySearch(e, x);
                if (i >= 0)
                    return mapped[i];
                i = ~i;
                if (i >= e.Length)
                    return mapped[e.Length - 1] + x - e[e.Length - 1];
                return mapped[i - 1] + Math.Min(x - e[i - 1], mapped[i] - mapped[i - 1]);
            };
        }

        internal override void Paint(Graphics g)
        {
            if (groupBordersVisible)
            {
                Rectangle b = Bounds;
                if (b.Width > 1 && b.Height > 1)
                    g.DrawRectangle(SystemPens.ControlDark, b.X, b.Y, b.Width - 1, b.Height - 1);
                if (ShowsCaption)
                {
                    var caption = new Rectangle(b.X + 1, b.Y + 1, Math.Max(0, b.Width - 2), CaptionHeight - 2);
                    g.FillRectangle(SystemBrushes.ControlLight, caption);
                    Font font = AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : Owner.Font;
                    string text = ExpandButtonVisible ? (expanded ? "\u25BC " : "\u25BA ") + Text : Text;
                    TextRenderer.DrawText(g, text, font, Rectangle.Inflate(caption, -4, 0), Owner.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            if (!expanded)
                return;
            foreach (BaseLayoutItem item in Items.Where(i => i.Visible))
                item.Paint(g);
        }

        internal bool CaptionContains(Point point)
        {
            return ShowsCaption && new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, CaptionHeight).Contains(point);
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
    }

    /// <summary>All items of a layout control, groups and their items, in order.</summary>
    public class ReadOnlyItemCollection : ReadOnlyCollection<BaseLayoutItem>
    {
        internal ReadOnlyItemCollection(IList<BaseLayoutItem> items) : base(items) { }

        public BaseLayoutItem FindByName(string name)
        {
            return this.FirstOrDefault(i => i.Name == name);
        }
    }

    public class LayoutControl : Control, ISupportInitialize, ILayoutControl, ISupportLookAndFeel, IStyleController
    {
        private LayoutControlGroup root;
        private readonly LayoutScroller scroller = new LayoutScroller();
        /// <summary>
        /// This stub keeps the look-and-feel object but never paints with it; OnPaint draws plain
        /// system-colour borders and captions instead of the skin DevExpress uses.
        /// </summary>
        private readonly UserLookAndFeel lookAndFeel;
        private int updateCount;
        private bool initializing, parentChangedInInit;
        private SplitterItem dragSplitter;
        private readonly Dictionary<object, int> captionWidths = new Dictionary<object, int>();
        private Point dragStart;

        public LayoutControl()
        {
            lookAndFeel = new UserLookAndFeel(this);
            OptionsView = new OptionsView();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsItemText = new LayoutControlOptionsItemText();
            AllowCustomizationMenu = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Controls.Add(scroller.HScroll);
            Controls.Add(scroller.VScroll);
            scroller.HScroll.Scroll += (s, e) => PerformLayout();
            scroller.VScroll.Scroll += (s, e) => PerformLayout();
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public event LayoutGroupEventHandler GroupExpandChanged;

        public event LayoutGroupCancelEventHandler GroupExpandChanging;

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                    root.OwnerControl = null;
                root = value;
                if (root != null)
                    root.OwnerControl = this;
                RequestLayout();
            }
        }

        public ReadOnlyItemCollection Items
        {
            get
            {
                var all = new List<BaseLayoutItem>();
                if (root != null)
                    Collect(root, all);
                return new ReadOnlyItemCollection(all);
            }
        }

        private static void Collect(LayoutGroup group, List<BaseLayoutItem> all)
        {
            all.Add(group);
            foreach (BaseLayoutItem item in group.Items)
            {
                var inner = item as LayoutGroup;
                if (inner != null)
                    Collect(inner, all);
                else
                    all.Add(item);
            }
        }

        /// <summary>
        /// This stub only stores the flag: a right click opens no customization menu here, unlike
        /// DevExpress, which shows its menu for customizing the layout at runtime while the flag is
        /// true.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }

        public OptionsView OptionsView { get; private set; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlOptionsItemText OptionsItemText { get; private set; }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        bool ISupportLookAndFeel.IgnoreChildren { get { return false; } }

        LayoutScroller ILayoutControl.Scroller { get { return scroller; } }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RequestLayout();
        }

        public void BeginInit() { BeginUpdate(); initializing = true; }

        public void EndInit()
        {
            EndUpdate();
            initializing = false;
            if (parentChangedInInit)
                OnBindingContextChanged(EventArgs.Empty);
            parentChangedInInit = false;
        }

        internal void RequestLayout()
        {
            if (updateCount > 0)
                return;
            PerformLayout();
            Invalidate();
        }

        /// <summary>The caption width shared by the items aligned together: those of one group where the control
        /// aligns in groups or the group aligns its own captions (AlignLocal), else all of the control.</summary>
        internal int AlignedCaptionWidth(LayoutControlItem item)
        {
            LayoutGroup scope = AlignmentScope(item);
            int width;
            object key = (object)scope ?? this;
            if (!captionWidths.TryGetValue(key, out width))
            {
                IEnumerable<BaseLayoutItem> items = scope != null ? Descendants(scope) : Items;
                width = items.OfType<LayoutControlItem>()
                    .Where(other => other.HasSideCaption && other.Visible && other.TextAlignMode == TextAlignModeItem.UseParentOptions && AlignmentScope(other) == scope)
                    .Select(other => other.MeasureCaption().Width).DefaultIfEmpty(0).Max();
                captionWidths[key] = width;
            }
            return Math.Max(width, item.MeasureCaption().Width);
        }

        /// <summary>
        /// In this stub, a control-level AlignInGroupsRecursive, AutoSize or CustomSize mode aligns
        /// captions like AlignInLayoutControl, and group modes other than AlignLocal act like
        /// UseParentOptions. DevExpress's AutoSize instead lets each caption keep its own width.
        /// </summary>
        private LayoutGroup AlignmentScope(BaseLayoutItem item)
        {
            if (OptionsItemText.TextAlignMode == TextAlignMode.AlignInGroups)
                return item.Parent;
            LayoutGroup scope = item.Parent;
            while (scope != null && scope.OptionsItemText.TextAlignMode != TextAlignModeGroup.AlignLocal)
                scope = scope.Parent;
            return scope;
        }

        private static IEnumerable<BaseLayoutItem> Descendants(LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                yield return item;
                var inner = item as LayoutGroup;
                if (inner != null)
                    foreach (BaseLayoutItem child in Descendants(inner))
                        yield return child;
            }
        }

        public LayoutControlItem GetItemByControl(Control control)
        {
            return Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        /// <summary>The innermost item under a point of the control.</summary>
        public BaseLayoutItemHitInfo CalcHitInfo(Point point)
        {
            BaseLayoutItem hit = Items.Where(i => i.IsShown && i.Bounds.Contains(point)).LastOrDefault();
            return new BaseLayoutItemHitInfo(hit, point);
        }

        /// <summary>Places the root group in the client area (scrolled when the area is below its minimum size).</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (root == null || updateCount > 0)
                return;
            captionWidths.Clear();
            Size min = root.MinSize;
            Size area = ClientSize;
            bool hScroll = area.Width < min.Width;
            bool vScroll = area.Height - (hScroll ? scroller.HScroll.Height : 0) < min.Height;
            hScroll = area.Width - (vScroll ? scroller.VScroll.Width : 0) < min.Width;
            bool shown = hScroll != scroller.HScroll.Visible || vScroll != scroller.VScroll.Visible;
            scroller.HScroll.Visible = hScroll;
            scroller.VScroll.Visible = vScroll;
            // Mono docks no bar shown during this layout: it kept the bounds of the last layout it was shown in
            if (shown)
                LayoutEngine.Layout(this, e);
            int width = area.Width - (vScroll ? scroller.VScroll.Width : 0);
            int height = area.Height - (hScroll ? scroller.HScroll.Height : 0);
            if (hScroll)
            {
                scroller.HScroll.Maximum = min.Width;
                scroller.HScroll.LargeChange = Math.Max(1, width);
            }
            if (vScroll)
            {
                scroller.VScroll.Maximum = min.Height;
                scroller.VScroll.LargeChange = Math.Max(1, height);
            }
            int x = hScroll ? -Math.Min(scroller.HScroll.Value, min.Width - width) : 0;
            int y = vScroll ? -Math.Min(scroller.VScroll.Value, min.Height - height) : 0;
            root.Arrange(new Rectangle(x, y, Math.Max(width, hScroll ? min.Width : 0), Math.Max(height, vScroll ? min.Height : 0)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            root?.Paint(e.Graphics);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RequestLayout();
        }

        /// <summary>
        /// Placed in a parent, the editors it holds bind through the parent's binding context at once, as they do
        /// under .NET (Mono's controls pass a new parent's context on only once they have a handle); placed while
        /// the designer code initialises it, once that is done, as .NET's bindings wait for their binding sources'
        /// initialisation (Mono's bind at once, and a path such as Model.File fails on an uninitialised source).
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            parentChangedInInit = initializing;
            if (!initializing)
                OnBindingContextChanged(EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            BaseLayoutItem hit = CalcHitInfo(e.Location).Item;
            dragSplitter = hit as SplitterItem;
            dragStart = e.Location;
            var group = hit as LayoutGroup;
            if (group != null && group.ExpandButtonVisible && group.CaptionContains(e.Location))
                group.Expanded = !group.Expanded;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SplitterItem over = dragSplitter ?? CalcHitInfo(e.Location).Item as SplitterItem;
            Cursor = over == null ? Cursors.Default : over.IsVertical ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragSplitter != null)
                dragSplitter.Drag(dragSplitter.IsVertical ? e.X - dragStart.X : e.Y - dragStart.Y);
            dragSplitter = null;
        }

        internal bool RaiseGroupExpandChanging(LayoutGroup group)
        {
            var e = new LayoutGroupCancelEventArgs(group);
            GroupExpandChanging?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseGroupExpandChanged(LayoutGroup group)
        {
            GroupExpandChanged?.Invoke(this, new LayoutGroupEventArgs(group));
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>Namespace the code imports; nothing from it is used.</summary>
    public static class LayoutCustomizationPlaceholder { }
}
