// Stand-in for the DevExpress WinForms suite (DevExpress.Utils.Drawing, .Helpers, .Win): a cache of pens and
// brushes around a Graphics, and the small painters (header, skin element) the code draws with.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Pens and brushes made once per colour for one Graphics.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<KeyValuePair<Color, int>, Pen> pens = new Dictionary<KeyValuePair<Color, int>, Pen>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(PaintEventArgs e) : this(e.Graphics)
        {
            PaintArgs = e;
        }

        public GraphicsCache(DXPaintEventArgs e) : this(e.Graphics)
        {
            PaintArgs = e;
        }

        public Graphics Graphics { get; private set; }

        public PaintEventArgs PaintArgs { get; private set; }

        public SolidBrush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush))
                brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public Pen GetPen(Color color)
        {
            return GetPen(color, 1);
        }

        public Pen GetPen(Color color, int width)
        {
            Pen pen;
            var key = new KeyValuePair<Color, int>(color, width);
            if (!pens.TryGetValue(key, out pen))
                pens[key] = pen = new Pen(color, width);
            return pen;
        }

        public Font GetFont(Font font, FontStyle style)
        {
            return font.Style == style ? font : new Font(font, style);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values)
                brush.Dispose();
            foreach (Pen pen in pens.Values)
                pen.Dispose();
            brushes.Clear();
            pens.Clear();
        }
    }

    public class DXPaintEventArgs : PaintEventArgs
    {
        public DXPaintEventArgs(PaintEventArgs e) : base(e.Graphics, e.ClipRectangle) { }

        public DXPaintEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect) { }
    }

    /// <summary>What a painter draws: bounds, state and where to draw.</summary>
    public class ObjectInfoArgs
    {
        private GraphicsCache cache;
        private Graphics graphics;

        public ObjectInfoArgs() { }

        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state)
        {
            Cache = cache;
            Bounds = bounds;
            State = state;
        }

        public Rectangle Bounds { get; set; }

        public ObjectState State { get; set; }

        public GraphicsCache Cache
        {
            get { return cache ?? (graphics != null ? cache = new GraphicsCache(graphics) : null); }
            set { cache = value; }
        }

        public Graphics Graphics
        {
            get { return graphics ?? cache?.Graphics; }
            set { graphics = value; }
        }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { Appearance = new AppearanceObject(); }

        public AppearanceObject Appearance { get; set; }
    }

    public class SortedShapeObjectInfoArgs : ObjectInfoArgs
    {
    }

    public class HeaderObjectInfoArgs : StyleObjectInfoArgs
    {
        public HeaderObjectInfoArgs()
        {
            InnerElements = new List<DrawElementInfo>();
            Caption = string.Empty;
        }

        public string Caption { get; set; }

        public Rectangle CaptionRect { get; set; }

        public List<DrawElementInfo> InnerElements { get; private set; }
    }

    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs elementInfo)
        {
            ElementPainter = painter;
            ElementInfo = elementInfo;
            Visible = true;
        }

        public ObjectPainter ElementPainter { get; set; }

        public ObjectInfoArgs ElementInfo { get; set; }

        public bool Visible { get; set; }
    }

    public class ObjectPainter
    {
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            GraphicsCache old = e.Cache;
            e.Cache = cache;
            try
            {
                painter.DrawObject(e);
            }
            finally
            {
                e.Cache = old;
            }
        }

        public virtual void DrawObject(ObjectInfoArgs e)
        {
        }
    }

    /// <summary>Paints a column-header-like cell: a raised face with a caption.</summary>
    public class HeaderObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0 || e.Graphics == null)
                return;
            ControlPaint.DrawButton(e.Graphics, r, (e.State & ObjectState.Pressed) != 0 ? ButtonState.Pushed : ButtonState.Normal);
            var header = e as HeaderObjectInfoArgs;
            if (header != null && !string.IsNullOrEmpty(header.Caption))
            {
                Rectangle textRect = header.CaptionRect.IsEmpty ? Rectangle.Inflate(r, -2, 0) : header.CaptionRect;
                header.Appearance.DrawString(header.Cache, header.Caption, textRect);
            }
        }
    }

    /// <summary>Painters of the current look and feel.</summary>
    public class BaseLookAndFeelPainters
    {
        public BaseLookAndFeelPainters()
        {
            Header = new HeaderObjectPainter();
        }

        public HeaderObjectPainter Header { get; private set; }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    /// <summary>Desktop composition queries; there is no Vista composition under Mono.</summary>
    public static class NativeVista
    {
        public static bool IsVista
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
        }

        /// <summary>
        /// Always false here, whatever the system is doing; the DevExpress method asks the Desktop
        /// Window Manager whether composition is turned on.
        /// </summary>
        public static bool IsCompositionEnabled()
        {
            return false;
        }
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>A control that shows a popup window (editors with drop-downs).</summary>
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}

namespace DevExpress.Utils.About
{
    /// <summary>Product information of the suite.</summary>
    public class ProductInfo
    {
        public ProductInfo(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; private set; }

        public string Version { get; private set; }
    }
}

namespace DevExpress.Accessibility
{
    /// <summary>Accessibility object of a suite control.</summary>
    public class BaseAccessible
    {
        public BaseAccessible() { }

        public BaseAccessible(System.Windows.Forms.Control control)
        {
            Control = control;
        }

        public System.Windows.Forms.Control Control { get; private set; }
    }
}
