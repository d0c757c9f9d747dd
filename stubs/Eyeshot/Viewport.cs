// Stand-in for the Eyeshot renderer: the viewport Control. It keeps entities, labels, layers, blocks
// and a camera, projects with the camera, picks by projected distance and paints with GDI+
// (filled triangles in depth order, lines, points and labels).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public class Viewport : UserControl, IMessageFilter
    {
        private Graphics paintGraphics;

        public Viewport()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public EntityList Entities { get; } = new EntityList();
        public LabelList Labels { get; } = new LabelList();
        public LayerList Layers { get; } = new LayerList();
        public BlockList Blocks { get; } = new BlockList();
        public Camera Camera { get; } = new Camera();
        public Background Background { get; } = new Background();
        public GridSettings Grid { get; } = new GridSettings();
        public RotateSettings Rotate { get; } = new RotateSettings();
        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();
        public CoordinateSystemIcon CoordinateSystemIcon { get; } = new CoordinateSystemIcon();
        public Shadow Shadow { get; set; } = new Shadow();
        public viewportWaitCursorType WaitCursorMode { get; set; }
        public viewportDisplayType DisplayMode { get; set; }
        public viewportActionType ActionMode { get; set; }
        public pickBoxSizeType PickBoxSize { get; set; }
        public bool AntiAliasing { get; set; }
        public bool AskForFSAA { get; set; }
        public Color AmbientLight { get; set; }
        public Color SelectionColor { get; set; } = Color.Yellow;

        /// <summary>Pick radius in pixels.</summary>
        private int PickRadius
        {
            get { return 5; }
        }

        public void Clear()
        {
            Entities.Clear();
            Labels.Clear();
            Blocks.Clear();
        }

        /// <summary>Within a Render override: draws the entity's triangles in the material's colour (or the selection colour).</summary>
        public static void SetColorRendered(Entity entity, Material material, bool selected)
        {
            var scene = Scene.Current;
            if (scene != null)
                scene.RenderColor = selected && scene.View != null ? scene.View.SelectionColor : material.Diffuse;
        }

        #region Camera

        public void SetView(viewType view)
        {
            Vector3D back, right, up;
            switch (view)
            {
                case viewType.Top: back = new Vector3D(0, 0, 1); right = new Vector3D(1, 0, 0); up = new Vector3D(0, 1, 0); break;
                case viewType.Bottom: back = new Vector3D(0, 0, -1); right = new Vector3D(1, 0, 0); up = new Vector3D(0, -1, 0); break;
                case viewType.Front: back = new Vector3D(0, -1, 0); right = new Vector3D(1, 0, 0); up = new Vector3D(0, 0, 1); break;
                case viewType.Back: back = new Vector3D(0, 1, 0); right = new Vector3D(-1, 0, 0); up = new Vector3D(0, 0, 1); break;
                case viewType.Left: back = new Vector3D(1, 0, 0); right = new Vector3D(0, 1, 0); up = new Vector3D(0, 0, 1); break;
                default: back = new Vector3D(-1, 0, 0); right = new Vector3D(0, -1, 0); up = new Vector3D(0, 0, 1); break;
            }
            Camera.Rotation = Quaternion.FromColumns(back, right, up);
            Invalidate();
        }

        public void ZoomFit()
        {
            ZoomFit(Entities, false);
        }

        public void ZoomFit(bool selectedOnly)
        {
            ZoomFit(Entities, selectedOnly);
        }

        /// <summary>Centres the camera on the entities' bounds and moves it back until they fill the view.</summary>
        public void ZoomFit(IList<Entity> entities, bool selectedOnly)
        {
            var points = Collect(entities.Where(e => !selectedOnly || e.Selected)).SelectMany(p => p.Points).ToList();
            if (points.Count == 0)
                return;
            var min = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            var max = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
            var radius = Math.Max((max - min).Length / 2, 1e-3);
            var halfHeight = Camera.FieldOfView * Math.PI / 360;
            var halfWidth = Math.Atan(Math.Tan(halfHeight) * Math.Max(Width, 1) / Math.Max(Height, 1));
            Camera.Target = 0.5 * min + 0.5 * max;
            Camera.Distance = 1.1 * radius / Math.Sin(Math.Min(halfHeight, halfWidth));
            Camera.ZoomFactor = Camera.ZoomDistance / Camera.Distance;
            AdjustNearAndFarPlanes();
            Invalidate();
        }

        /// <summary>Sets the near and far planes around the shown entities.</summary>
        public void AdjustNearAndFarPlanes()
        {
            var location = Camera.Location;
            var forward = -1 * Camera.Axis(0);
            var depths = Collect(Entities).SelectMany(p => p.Points).Select(p => Vector3D.Dot(p - location, forward)).ToList();
            if (depths.Count == 0)
                return;
            Camera.Far = Math.Max(depths.Max() * 1.1, 1);
            Camera.Near = Math.Max(Camera.Far * 1e-4, depths.Min() * 0.9);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            var factor = Math.Pow(1.1, -e.Delta / 120.0);
            Camera.Distance *= factor;
            Camera.ZoomFactor /= factor;
            AdjustNearAndFarPlanes();
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.AddMessageFilter(this);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }

        /// <summary>The wheel turned over the viewport (not under another control or enabled window) zooms it while another control
        /// keeps the focus, as Windows hands the wheel to the window under the pointer (Mono hands it to the focused control).</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (m.Msg != 0x020A || m.HWnd == Handle || !CanFocus)
                return false;
            Control at = TopLevelControl;
            if (Application.OpenForms.Cast<Form>().Any(f => f != at && f.TopLevel && f.CanFocus && f.Bounds.Contains(MousePosition)))
                return false;
            while (at != null && at != this)
                at = at.GetChildAtPoint(at.PointToClient(MousePosition), GetChildAtPointSkip.Invisible);
            if (at != this)
                return false;
            m.HWnd = Handle;
            WndProc(ref m);
            return true;
        }

        #endregion

        #region Projection

        /// <summary>The window point (origin top left) and depth from the viewer of a point; false behind the camera.</summary>
        internal bool Project(Point3D point, out PointF screen, out double depth)
        {
            var scale = Camera.Scale(Height);
            Vector3D back = Camera.Axis(0), right = Camera.Axis(1), up = Camera.Axis(2);
            if (Camera.ProjectionMode == cameraProjectionType.Perspective)
            {
                var v = point - Camera.Location;
                depth = -Vector3D.Dot(v, back);
                screen = depth <= 1e-9 ? PointF.Empty
                    : new PointF((float)(Width / 2.0 + scale * Vector3D.Dot(v, right) / depth), (float)(Height / 2.0 - scale * Vector3D.Dot(v, up) / depth));
                return depth > 1e-9;
            }
            var w = point - Camera.Target;
            depth = Camera.Distance - Vector3D.Dot(w, back);
            screen = new PointF((float)(Width / 2.0 + scale * Vector3D.Dot(w, right)), (float)(Height / 2.0 - scale * Vector3D.Dot(w, up)));
            return true;
        }

        /// <summary>Where the line of sight through a window point meets the plane; false when parallel to it.</summary>
        public bool ScreenToWorld(System.Drawing.Point screen, Plane plane, out Point3D point)
        {
            var scale = Camera.Scale(Height);
            Vector3D back = Camera.Axis(0), right = Camera.Axis(1), up = Camera.Axis(2);
            double x = screen.X - Width / 2.0, y = screen.Y - Height / 2.0;
            Point3D origin;
            Vector3D direction;
            if (Camera.ProjectionMode == cameraProjectionType.Perspective)
            {
                origin = Camera.Location;
                direction = new Vector3D(
                    -back.X + (right.X * x - up.X * y) / scale,
                    -back.Y + (right.Y * x - up.Y * y) / scale,
                    -back.Z + (right.Z * x - up.Z * y) / scale);
            }
            else
            {
                origin = Camera.Location + (x / scale) * right + (-y / scale) * up;
                direction = -1 * back;
            }
            return new Segment3D(origin, origin + direction).IntersectWith(plane, out point);
        }

        /// <summary>Window coordinates with the origin at the bottom left pixel (X, Height - 1 - Y) and depth in Z.</summary>
        public Point3D WorldToScreen(Point3D point)
        {
            PointF screen;
            double depth;
            Project(point, out screen, out depth);
            return new Point3D(screen.X - 1, Height - 1 - screen.Y, depth);
        }

        #endregion

        #region Picking

        /// <summary>The index of the shown, selectable entity nearest the cursor within the pick radius (nearer the viewer on a tie), or -1.</summary>
        public int GetEntityUnderMouseCursor(System.Drawing.Point mouse)
        {
            var best = -1;
            double bestDistance = double.MaxValue, bestDepth = double.MaxValue;
            for (int i = 0; i < Entities.Count; i++)
            {
                if (!Entities[i].Selectable || !IsShown(Entities[i]))
                    continue;
                foreach (var primitive in Collect(new[] { Entities[i] }))
                {
                    double distance, depth;
                    if (!Distance(primitive, mouse, out distance, out depth) || distance > PickRadius)
                        continue;
                    // Within a pixel counts as under the cursor, so a line lying on a face is not lost to rounding.
                    distance = Math.Max(0, distance - 1);
                    if (distance < bestDistance || (distance == bestDistance && depth < bestDepth))
                    {
                        best = i;
                        bestDistance = distance;
                        bestDepth = depth;
                    }
                }
            }
            return best;
        }

        /// <summary>The indices of the shown, selectable entities with a part inside the rectangle.</summary>
        public int[] GetAllCrossingEntities(Rectangle rectangle)
        {
            var centre = new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
            var reach = Math.Max(rectangle.Width, rectangle.Height) / 2.0;
            var result = new List<int>();
            for (int i = 0; i < Entities.Count; i++)
            {
                if (!Entities[i].Selectable || !IsShown(Entities[i]))
                    continue;
                double distance, depth;
                if (Collect(new[] { Entities[i] }).Any(p => Distance(p, centre, out distance, out depth) && distance <= reach))
                    result.Add(i);
            }
            return result.ToArray();
        }

        /// <summary>The index of the shown entity with the vertex nearest the cursor within maxDistance pixels, or -1.</summary>
        public int FindClosestVertex(System.Drawing.Point mouse, double maxDistance, out Point3D vertex)
        {
            var best = -1;
            var bestDistance = maxDistance;
            vertex = new Point3D();
            for (int i = 0; i < Entities.Count; i++)
            {
                if (!IsShown(Entities[i]))
                    continue;
                foreach (var point in Collect(new[] { Entities[i] }).SelectMany(p => p.Points))
                {
                    PointF screen;
                    double depth;
                    if (!Project(point, out screen, out depth))
                        continue;
                    var distance = Math.Sqrt((screen.X - mouse.X) * (screen.X - mouse.X) + (screen.Y - mouse.Y) * (screen.Y - mouse.Y));
                    if (distance <= bestDistance)
                    {
                        best = i;
                        bestDistance = distance;
                        vertex = point;
                    }
                }
            }
            return best;
        }

        /// <summary>The pixel distance from the mouse to the projected primitive (0 inside a triangle) and its depth there.</summary>
        private bool Distance(Primitive primitive, System.Drawing.Point mouse, out double distance, out double depth)
        {
            distance = double.MaxValue;
            depth = double.MaxValue;
            var screen = new PointF[primitive.Points.Length];
            for (int i = 0; i < screen.Length; i++)
            {
                double d;
                if (!Project(primitive.Points[i], out screen[i], out d))
                    return false;
                depth = Math.Min(depth, d);
            }
            if (screen.Length == 1)
            {
                distance = Length(screen[0].X - mouse.X, screen[0].Y - mouse.Y);
                return true;
            }
            for (int i = 0; i < screen.Length; i++)
                distance = Math.Min(distance, SegmentDistance(mouse, screen[i], screen[(i + 1) % screen.Length]));
            if (screen.Length == 3)
            {
                var s1 = Side(screen[0], screen[1], mouse);
                var s2 = Side(screen[1], screen[2], mouse);
                var s3 = Side(screen[2], screen[0], mouse);
                if ((s1 >= 0 && s2 >= 0 && s3 >= 0) || (s1 <= 0 && s2 <= 0 && s3 <= 0))
                    distance = 0;
            }
            return true;
        }

        private static double Side(PointF a, PointF b, PointF p)
        {
            return (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
        }

        private static double Length(double x, double y)
        {
            return Math.Sqrt(x * x + y * y);
        }

        private static double SegmentDistance(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            var lengthSquared = dx * dx + dy * dy;
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared));
            return Length(a.X + t * dx - p.X, a.Y + t * dy - p.Y);
        }

        #endregion

        #region Drawing

        private bool IsShown(Entity entity)
        {
            return entity.Visible && (entity.LayerIndex < 0 || entity.LayerIndex >= Layers.Count || Layers[entity.LayerIndex].Visible);
        }

        private List<Primitive> Collect(IEnumerable<Entity> entities)
        {
            var scene = new Scene(this);
            foreach (var entity in entities)
            {
                if (IsShown(entity))
                    scene.Collect(entity);
            }
            return scene.Primitives;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintScene(e.Graphics);
            base.OnPaint(e);
        }

        private void PaintScene(Graphics graphics)
        {
            paintGraphics = graphics;
            try
            {
                var bounds = new Rectangle(0, 0, Math.Max(Width, 1), Math.Max(Height, 1));
                using (var brush = new LinearGradientBrush(bounds, Background.TopColor, Background.BottomColor, LinearGradientMode.Vertical))
                    graphics.FillRectangle(brush, bounds);
                DrawShadow(1);
                DrawEntities(1);
                DrawOverlay();
                DrawElastic();
                DrawElasticOverlay();
            }
            finally
            {
                paintGraphics = null;
            }
        }

        protected virtual void DrawShadow(float drawScale)
        {
        }

        /// <summary>Paints the shown entities' triangles, lines and points, farthest first.</summary>
        protected virtual void DrawEntities(float drawScale)
        {
            var graphics = paintGraphics;
            if (graphics == null)
                return;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var back = Camera.Axis(0);
            var items = new List<Tuple<double, Primitive, PointF[]>>();
            foreach (var primitive in Collect(Entities))
            {
                var screen = new PointF[primitive.Points.Length];
                double depth = 0, d;
                var inFront = true;
                for (int i = 0; i < screen.Length; i++)
                {
                    inFront &= Project(primitive.Points[i], out screen[i], out d);
                    depth += d / screen.Length;
                }
                // Lines and points stay in front of the faces they lie on.
                if (inFront)
                    items.Add(Tuple.Create(primitive.Filled ? depth : depth * 0.999, primitive, screen));
            }
            foreach (var item in items.OrderByDescending(i => i.Item1))
            {
                var primitive = item.Item2;
                var screen = item.Item3;
                if (primitive.Filled)
                {
                    var normal = Vector3D.Cross(primitive.Points[1] - primitive.Points[0], primitive.Points[2] - primitive.Points[0]);
                    normal.Normalize();
                    var light = 0.6 + 0.4 * Math.Abs(Vector3D.Dot(normal, back));
                    var c = primitive.Color;
                    using (var brush = new SolidBrush(Color.FromArgb(c.A, (int)(c.R * light), (int)(c.G * light), (int)(c.B * light))))
                        graphics.FillPolygon(brush, screen);
                }
                else if (screen.Length == 2)
                {
                    using (var pen = new Pen(primitive.Color, Math.Max(primitive.Width, 1)))
                    {
                        if (primitive.Pattern != null)
                            pen.DashPattern = primitive.Pattern;
                        graphics.DrawLine(pen, screen[0], screen[1]);
                    }
                }
                else
                {
                    var size = primitive.Width;
                    using (var brush = new SolidBrush(primitive.Color))
                        graphics.FillEllipse(brush, screen[0].X - size / 2, screen[0].Y - size / 2, size, size);
                }
            }
        }

        /// <summary>Paints the visible labels at their projected anchors.</summary>
        protected virtual void DrawOverlay()
        {
            if (paintGraphics == null)
                return;
            foreach (var label in Labels)
            {
                PointF screen;
                double depth;
                if (label.Visible && label.AnchorPoint != null && Project(label.AnchorPoint, out screen, out depth))
                    label.Paint(paintGraphics, screen);
            }
        }

        protected virtual void DrawElastic()
        {
        }

        protected virtual void DrawElasticOverlay()
        {
        }

        /// <summary>Draws text during a paint at (x, y) counted from the bottom left of the view.</summary>
        protected void DrawText(int x, int y, string text, Font font, Color color, ContentAlignment alignment)
        {
            if (paintGraphics == null)
                return;
            var size = paintGraphics.MeasureString(text, font);
            float left = x, top = Height - y;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                left -= size.Width / 2;
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                left -= size.Width;
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                top -= size.Height / 2;
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                top -= size.Height;
            using (var brush = new SolidBrush(color))
                paintGraphics.DrawString(text, font, brush, left, top);
        }

        /// <summary>Saves the view as drawn, scaled by dpiScale.</summary>
        public void RenderToFile(float dpiScale, string fileName, ImageFormat format)
        {
            using (var bitmap = RenderToBitmap(dpiScale))
                bitmap.Save(fileName, format);
        }

        public void CopyToClipboard()
        {
            using (var bitmap = RenderToBitmap(1))
                Clipboard.SetImage(bitmap);
        }

        private Bitmap RenderToBitmap(float dpiScale)
        {
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(Width * dpiScale)), Math.Max(1, (int)Math.Ceiling(Height * dpiScale)));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.ScaleTransform(dpiScale, dpiScale);
                PaintScene(graphics);
            }
            return bitmap;
        }

        #endregion
    }

    public class ViewportStandard : Viewport
    {
    }

    public class ViewportProfessional : ViewportStandard
    {
    }
}
