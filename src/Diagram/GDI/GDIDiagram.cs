/*
 * Draws a diagram of nodes, links and decorations with GDI+ in a WinForms control, and turns mouse
 * input either into camera panning and zooming or into calls on the current tool. Nodes, links and
 * decorations sit in their own lists, and _Elements holds every node and link. OnPaint advances
 * the AnimationManager and then draws, in a fixed order, through a GraphicsWrapper that applies
 * CameraPos and the zoom. OnMouseDown, OnMouseMove and OnMouseUp share the drag-state fields and
 * must run in that order. Selection changes and style changes queue colour and size animators, and
 * every animation step invalidates the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using MineSched.Maths;
using MineSched.Reflection;
using MineSched.WinForms;
using MineSched.WinForms.Animation;
using MineSched.WinForms.Shapes;
using MineSched.Util.IO;
using System.ComponentModel;
using Diagram.Tools;
using Arrows;

namespace Diagram.GDI
{
    public partial class GDIDiagram :
        UserControl,
        IDiagram,
        INotifyPropertyChanged,
        IDiagramView
    {
        #region Event handling

        /// <summary>
        /// Raised when the diagram is changing the selection. The event arguments can be checked for
        /// SelectedObjects to determine the selection that'll be added or removed (or both) as
        /// a result of the upcoming change. Cancel can be set to cancel the upcoming change. Note
        /// that as currently implemented, if the event handler does not cancel the upcoming change,
        /// this event may be followed by a SelectedObjectsChanged event or it may not; handlers of
        /// either event should be written defensively to not assume strict enforcement of the selection.
        /// </summary>
        public event EventHandler<SelectedObjectsChangingArgs> SelectedObjectsChanging;

        /// <summary>
        /// Raised when the diagram has changed the selection.
        /// </summary>
        public event EventHandler SelectedObjectsChanged;

        /// <summary>
        /// Raised when one of the bindable properties of the diagram changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Event handling

        #region Properties and constants

        /// <summary>
        /// Only the RGB channels of this colour are read. SetNodeHoverState sets the selection-ring
        /// alpha itself: 120 when the node is selected and 0 when it is not.
        /// </summary>
        public static readonly Color SELECTED_COLOR = Color.FromArgb(220, 80, 224, 255);
        public static readonly Color HOVER_COLOR = Color.FromArgb(190, 150, 200, 255);
        /// <summary>
        /// SetNodeHighlightState animates HighlightedColor to this colour when highlighting is on.
        /// When it is off, the target keeps the same RGB at alpha 0, so only the alpha changes.
        /// </summary>
        public static readonly Color HIGHLIGHT_COLOR = Color.FromArgb(135, 0, 205, 65);

        /// <summary>
        /// This is the diagram point shown at the centre of the control. ScreenToDiagram and
        /// DiagramToScreen shift by it on the diagram side of the zoom.
        /// </summary>
        private PointD CameraPos = new PointD(0, 0);
        /// <summary>
        /// The zoom is stored as a whole percent because the setter rounds every value. A wheel
        /// step out from 100 gives 90.9, stored as 91, and a step back in gives 100.1, stored as
        /// 100.
        /// </summary>
        private int _CameraZoomPercent = 100;
        /// <summary>
        /// The setter and the fit-to-bounds lambda both apply the lower limit. The upper limit is
        /// checked only before a wheel zoom-in, so 399 can step to 438.9, which is stored as 439.
        /// Drag zoom does not check it at all.
        /// </summary>
        private const double LowestAllowedZoom = 5, HighestAllowedZoom = 400;

        /// <summary>
        /// The SelectedElements setter refills this list (Clear, then AddRange), and the getter
        /// returns the list itself.
        /// </summary>
        List<IDiagramElement> _SelectedElements = new List<IDiagramElement>();
        /// <summary>
        /// Supplies the random starting positions that AddNode gives new nodes.
        /// </summary>
        Random r = new Random();
        /// <summary>
        /// Links are drawn in this order and hit-tested from this list. The hover and highlight
        /// code scans it for links that share a UserObject.
        /// </summary>
        List<Link> _Links = new List<Link>();
        /// <summary>
        /// Starts as a MoveTool. Every mouse down, move and up is forwarded to this tool unless the
        /// view is being panned or zoomed.
        /// </summary>
        ITool _CurrentTool = new MoveTool();
        /// <summary>
        /// Holds every node and every link, but no decorations. AddNode and AddLink append to it,
        /// and the Remove methods and RemoveAllLinks take entries out.
        /// </summary>
        List<IDiagramElement> _Elements = new List<IDiagramElement>();
        /// <summary>
        /// Decorations are drawn after everything else, so they sit on top. They are never
        /// hit-tested or selected.
        /// </summary>
        List<Decoration> _Decorations = new List<Decoration>();
        /// <summary>
        /// Holds child nodes as well as top-level nodes. Only nodes with a null Parent are drawn
        /// directly; children are drawn by their parent's DrawNode.
        /// </summary>
        List<DiagramNode> _Nodes = new List<DiagramNode>();

        MineSched.WinForms.Animation.AnimationManager _AnimationManager;

        /// <summary>
        /// Specifies the AnimationManager that animations for the diagram should be performed by.
        /// </summary>
        public AnimationManager AnimationManager
        {
            get
            {
                return _AnimationManager;
            }
        }

        /// <summary>
        /// True only while OnPaint runs. DoInvalidate reads it so that no repaint is requested in
        /// the middle of a paint.
        /// </summary>
        bool painting = false;
        /// <summary>
        /// DoInvalidate sets this during a paint. The finally block in OnPaint clears it and calls
        /// Invalidate once, so several requests made during one paint lead to a single repaint.
        /// </summary>
        bool InvalidateAfterPainting = false;

        bool panning = false; // true if panning the view
        bool zooming = false; // true if zooming the view
        bool viewDragged = false; //true if the view has actually been altered, i.e. panned or zoomed
        /// <summary>
        /// This value is passed into each GDIMouseDiagramEvent as IsDragging. OnMouseMove sets it
        /// once the mouse leaves the 3-pixel box around DownLocation, and ResetDragState clears it.
        /// </summary>
        bool mouseDragged = false; // true if the mouse has moved during a tool op
        /// <summary>
        /// Drag zoom is computed from this baseline rather than step by step, so the zoom depends
        /// only on how far the mouse now is, vertically, from the down point.
        /// </summary>
        float startZoomPercent; // zoom percent before a drag-zoom operation begins

        /// <summary>
        /// Specifies the screen location of the mouse at the last MouseDown event.
        /// </summary>
        Point DownLocation; 
        /// <summary>
        /// Specifies the diagram location of the mouse at the last MouseDown event.
        /// </summary>
        PointD DownDiagramLocation; 
        /// <summary>
        /// Specifies the screen location of the mouse at the last MouseMove event
        /// </summary>
        Point LastLocation;
        

        /// <summary>
        /// Created on first use by EnsureLinkFont, as a 9-point font in the family of the system
        /// icon-title font.
        /// </summary>
        Font _LinkFont = null;

        /// <summary>
        /// Backing field for StringFormatNode. It is built on first read and then reused for every
        /// node label.
        /// </summary>
        private StringFormat _StringFormatNode;
        
        /// <summary>
        /// Centres text horizontally only. Node labels therefore start at the top of the rectangle
        /// placed under the node and can wrap onto further lines.
        /// </summary>
        private StringFormat StringFormatNode
        {
            get
            {
                if (_StringFormatNode == null)
                {
                    _StringFormatNode = new StringFormat { Alignment = StringAlignment.Center};
                }
                return _StringFormatNode;
            }
        }

        private StringFormat _StringFormatLink;
        /// <summary>
        /// Centres text both ways, keeps it on one line and trims with an ellipsis, so a link label
        /// never spreads beyond the space that DrawTextOnLine gives it.
        /// </summary>
        private StringFormat StringFormatLink
        {
            get
            {
                if (_StringFormatLink == null)
                {
                    _StringFormatLink = new StringFormat 
                    { 
                        Alignment = StringAlignment.Center, 
                        LineAlignment = StringAlignment.Center,
                        Trimming = StringTrimming.EllipsisCharacter,
                        FormatFlags = StringFormatFlags.NoWrap
                    };
                }
                return _StringFormatLink;
            }
        }
        /// <summary>
        /// Set through MouseCursor and read by UpdateCursor to choose the Windows cursor.
        /// </summary>
        DiagramCursor mouseCursor = DiagramCursor.Default;
        #region Brushes
        /// <summary>
        /// These brushes are reused for every paint. DrawBackground and DrawDiagram set their
        /// colours from the current DiagramAppearance before each use.
        /// </summary>
        SolidBrush canvasBackgroundBrush = new SolidBrush(Color.Black);
        SolidBrush itemTextBrush = new SolidBrush(Color.White);
        SolidBrush linkTextBrush = new SolidBrush(Color.LightGray);
        #endregion

        /// <summary>
        /// The flags can be combined. MoveCamera tests each bit on its own to decide whether to
        /// queue a zoom animator, a move animator, or both.
        /// </summary>
        [Flags]
        private enum CameraOptions
        {
            Move = 1,
            Zoom = 2,
        }

        #endregion Properties and constants

        #region static helper functions for drawing operations

        /// <summary>
        /// Turns the four control points from GetBendyPointsForLink into a polyline along a cubic
        /// Bézier. It starts at the exact first point, samples t in steps of 0.1 while t is below
        /// 1.0, and ends at the exact last point.
        /// </summary>
        private PointF[] GetSmoothPointsForBendyLink(Link link)
        {
            PointF[] curvepoints = GetBendyPointsForLink(link);
            // When GetBendyPointsForLink has no curve (an end node is missing or the ends are
            // under 0.5 apart), the result is an empty array, and callers skip drawing and
            // hit-testing because of their length checks.
            if (curvepoints != null && curvepoints.Length == 4)
            {
                List<PointF> res = new List<PointF>();
                PointF A = curvepoints[0];
                PointF B = curvepoints[1];
                PointF C = curvepoints[2];
                PointF D = curvepoints[3];
                
                res.Add(curvepoints[0]);
                double step = 0.1;
                // This is the Bernstein form (1-t)^3·A + 3(1-t)^2·t·B + 3(1-t)·t^2·C + t^3·D. At t
                // = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125.
                for (double t = step; t < 1.0; t += step)
                {
                    res.Add(new PointF(
                        (float)((1 - t) * (1 - t) * (1 - t) * A.X + 3 * (1 - t) * (1 - t) * t * B.X + 3 * (1 - t) * t * t * C.X + t * t * t * D.X),
                        (float)((1 - t) * (1 - t) * (1 - t) * A.Y + 3 * (1 - t) * (1 - t) * t * B.Y + 3 * (1 - t) * t * t * C.Y + t * t * t * D.Y)
                        ));
                }
                res.Add(curvepoints[3]);
                return res.ToArray();
            }
            else
            {
                return new PointF[0];
            }
        }

        /// <summary>
        /// Builds the control polygon for a link that bows to one side. The chord midpoint is
        /// pushed sideways by 30% of the chord length. For From at (0,0) and To at (100,0): AD =
        /// (100,0), PERP = (0,-100), its unit vector is (0,-1), the offset is 30 and the midpoint
        /// is (50,-30).
        /// </summary>
        private PointF[] GetBendyPointsForLink(Link link)
        {
            PointF[] curvepoints = null;
            if (link.From != null && link.To != null)
            {
                Vector3 a = new Vector3(link.From.Location.X, link.From.Location.Y, 0);
                Vector3 d = new Vector3(link.To.Location.X, link.To.Location.Y, 0);

                Vector3 AD = d - a;
                double len = AD.Length;

                // Ends closer than 0.5 apart get no curve, because the perpendicular could not be
                // normalised in a useful way. curvepoints stays null and an empty array is
                // returned.
                if (len >= 0.5)
                {
                    // (x,y) becomes (y,-x), a quarter turn. Swapping From and To negates PERP
                    // while the midpoint stays the same, so links in opposite directions between
                    // the same two nodes bow to opposite sides.
                    Vector3 PERP = new Vector3(AD.Y, -AD.X, 0);
                    Vector3 normPERP = PERP.Normalised();

                    double offset = 0.3 * len;
                    Vector3 midpoint = 0.5 * (a + d) + offset * normPERP;

                    Vector3 p = a;
                    Vector3 q = midpoint;
                    Vector3 r = d;

                    Vector3 pq = p - q;
                    Vector3 rq = r - q;

                    // Slides p along the line from q towards p so that it ends From.Radius short
                    // of the node centre. The curve then starts at the node's edge, but only when
                    // p is farther than one radius from q.
                    if (pq.Length > link.From.Radius)
                    {
                        p = q + pq.Normalised() * (pq.Length - link.From.Radius);
                    }
                    if (pq.Length > link.To.Radius)
                    {
                        r = q + rq.Normalised() * (rq.Length - link.To.Radius);
                    }

                    // The two inner control points sit halfway between each end and the bowed
                    // midpoint q. In the example above, ignoring radii, they are (25,-15) and
                    // (75,-15).
                    Vector3[] control = new Vector3[] { 
                    p,
                    0.5 * (p + q),
                    0.5 * (q + r),    
                    r };
                    curvepoints = ToPoints(control);
                }
            }
            // Returns an empty array instead of null when there is no curve, so callers can read
            // Length without a null check.
            return curvepoints ?? new PointF[0];
        }


        /// <summary>
        /// Copies X and Y into PointF values, narrowing to float and dropping Z.
        /// </summary>
        private static PointF[] ToPoints(Vector3[] points)
        {
            PointF[] res = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                res[i] = new PointF((float)points[i].X, (float)points[i].Y);
            }
            return res;
        }

        
        /// <summary>
        /// Gives the segment for a straight link, trimmed to the edges of the nodes and shifted
        /// sideways by Offset. It returns false with zero vectors when either end is missing. It
        /// returns true otherwise, even when the shapes overlap; in that case the untrimmed,
        /// unshifted centres are returned.
        /// </summary>
        static bool GetPointsForLink(Link l, out Arrows.Vector from, out Arrows.Vector to)
        {
            if (l.From != null && l.To != null)
            {
                from = new Arrows.Vector((float)l.From.Location.X, (float)l.From.Location.Y);
                to = new Arrows.Vector((float)l.To.Location.X, (float)l.To.Location.Y);

                Arrows.Vector p = to - from;
                
                // Trimming happens only when the centre distance exceeds the sum of the
                // half-widths. With widths 40 and 60, a distance of 45 is below 50, so centre to
                // centre is used.
                if (p.Length > 0.5 * l.From.GDIShape.Width + 0.5 * l.To.GDIShape.Width)
                {
                    // Scales p to unit length, so each later multiple of p is a distance in
                    // diagram units.
                    p = (float)(1 / p.Length) * p;

                    // The tail moves 3 units less than the From half-width, so it starts just
                    // inside the From shape's edge. The head moves the full To half-width, so it
                    // stops at the To edge. Each end is trimmed only when its node is visible.
                    if (l.From.Visible)
                        from += (0.5f * l.From.GDIShape.Width - 3) * p;
                    if (l.To.Visible)
                        to -= (0.5f * l.To.GDIShape.Width) * p;

                    // Takes the unit vector from to towards from and rotates it a quarter turn.
                    // Adding Offset times it to both ends moves the whole segment sideways without
                    // changing its length or direction.
                    Arrows.Vector perp = (from - to) * (1 / (from - to).Length);
                    perp = new Arrows.Vector(-perp.Y, perp.X);

                    from += l.Offset * perp;
                    to += l.Offset * perp;
                }
                return true;
            }
            from = new Vector();
            to = new Vector();
            return false;
        }
        #endregion

        /// <summary>
        /// DoubleBuffered is set so that each repaint is composed off-screen. Hooking
        /// AnimationHappened to Invalidate means every animator step, such as camera moves or
        /// colour fades, schedules a redraw.
        /// </summary>
        public GDIDiagram()
        {
            InitializeComponent();

            DoubleBuffered = true;
            _AnimationManager = new AnimationManager();
            AnimationManager.AnimationHappened += (sender, e) =>
                {
                    Invalidate();
                };
            BackColor = Color.White;
        }

        #region Paint

        /// <summary>
        /// The camera maps CameraPos to the centre of the control, so a size change moves every
        /// element on screen and needs a full repaint.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            Invalidate();
        }
        /// <summary>
        /// Animations are advanced before anything is drawn, so each frame shows the current
        /// animated sizes, colours and camera. An exception while drawing ends the frame without
        /// propagating, and the finally block still clears painting and issues any deferred
        /// invalidate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Screen painting always uses the default screen appearance. CopyEMFToClipboard
                // passes the print appearance to DrawDiagram instead.
                DiagramAppearance settings = DiagramAppearance.DefaultScreenAppearance;
                painting = true;
                base.OnPaint(e);
                AnimationManager.Update(false);
                DrawBackground(e.Graphics, settings);
                DrawDiagram(e.Graphics, settings);
            }
            catch(Exception) {
            }
            finally
            {
                painting = false;
                if (InvalidateAfterPainting)
                {
                    InvalidateAfterPainting = false;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Draws in layers: highlight glows first, then links, then top-level nodes (which recurse
        /// into their children), then decorations. Later layers cover earlier ones, so glows sit
        /// behind everything and decorations sit on top.
        /// </summary>
        private void DrawDiagram(Graphics graphics, DiagramAppearance appearance)
        {
            itemTextBrush.Color = appearance.ItemTextColor;
            linkTextBrush.Color = appearance.LinkTextColor;

            // Every draw call below takes diagram coordinates. The wrapper is given the control
            // size, zoom factor and camera position needed to place them on screen.
            GraphicsWrapper g = new GraphicsWrapper(graphics, this.Size, CameraZoomFactor, CameraPos);

            // Gets all the nodes to update their bindings.
            foreach (DiagramNode n in this._Nodes)
            {
                n.GetFromBindings();
            }
            
            // Highlights are drawn for every node in _Nodes, children included, and before any
            // link or node is drawn.
            foreach (DiagramNode n in _Nodes)
            {
                DrawHighlights(g, n);
            }

            // One renderer is shared by every link in the frame. Its Height also sets how far
            // DrawLinkLabel moves the text off the line.
            Arrows.ArrowRenderer a = new Arrows.ArrowRenderer(11f);
            foreach (Link l in _Links)
            {
                if (l.Visible)
                {
                    // A link whose DrawColor is fully transparent is skipped completely, label
                    // included.
                    if (l.DrawColor.A > 0)
                    {
                        DrawLink(g, a, l, appearance);
                    }
                }
            }

            foreach (DiagramNode n in _Nodes)
            {
                // Children are skipped here because their parent's DrawNode positions and draws
                // them. Drawing them here as well would draw them twice.
                if (n.Parent == null)
                {
                    DrawNode(g, n, appearance);
                }
            }

            foreach (Decoration n in _Decorations)
            {
                DrawDecoration(g, n);
            }
        }

        /// <summary>
        /// Fills the whole client rectangle without using the camera, so the background covers the
        /// control at any pan or zoom.
        /// </summary>
        private void DrawBackground(Graphics graphics, DiagramAppearance appearance)
        {
            canvasBackgroundBrush.Color = appearance.CanvasBackground;
            graphics.FillRectangle(canvasBackgroundBrush, this.ClientRectangle);
        }

        /// <summary>
        /// Copies Bounds into GDIShape every frame, then draws nothing if the shape is 2 screen
        /// pixels or smaller on either axis.
        /// </summary>
        private void DrawDecoration(GraphicsWrapper g, Decoration n)
        {
            n.GDIShape.Left = (float)n.Bounds.TopLeft.X;
            n.GDIShape.Top = (float)n.Bounds.TopLeft.Y;
            n.GDIShape.Right = (float)n.Bounds.BottomRight.X;
            n.GDIShape.Bottom = (float)n.Bounds.BottomRight.Y;

            var r = n.GDIShape.RectangleF;

            var screenBounds = DiagramToScreen(n.Bounds);

            if (screenBounds.Width > 2 && screenBounds.Height > 2)
            {
                // With Pixels units, the pen width is divided by the zoom so the stroke keeps the
                // same screen width. Size 2 at 200% becomes 1 diagram unit, which is 2 pixels on
                // screen.
                if (n.Style.Units == WidthUnits.Pixels)
                {
                    n.GDIShape.Pen.Width = n.Style.Size / CameraZoomFactor;
                }
                else
                {
                    n.GDIShape.Pen.Width = n.Style.Size;
                }

                
                switch (n.Shape)
                {
                    case DiagramNodeShape.Ellipse:
                        g.DrawEllipse(r, n.GDIShape.Brush, n.GDIShape.Pen);
                        break;
                    case DiagramNodeShape.Rectangle:
                        g.DrawRectangle(r, n.GDIShape.Brush, n.GDIShape.Pen);
                        break;
                    case DiagramNodeShape.RoundedRectangle:
                        // The corner radius is 10, in screen pixels or diagram units as Units
                        // says, capped at half the shorter side. For a 12×30 rectangle at 100%
                        // with diagram units, min(10, 6) gives 6, which is over 2 screen pixels,
                        // so the corners are rounded.
                        float r_ellipse = 10;
                        if (n.Style.Units == WidthUnits.Pixels)
                        {
                            r_ellipse /= CameraZoomFactor;
                        }
                        
                        r_ellipse = Math.Min(r_ellipse, Math.Min(r.Width, r.Height) / 2);

                        var r_ellipse_screen = r_ellipse * CameraZoomFactor;
                        // When the corner radius would be 2 screen pixels or less, a plain
                        // rectangle is drawn instead.
                        if (r_ellipse_screen > 2)
                        {
                            g.DrawRoundedRectangle(r, r_ellipse, n.GDIShape.Brush, n.GDIShape.Pen);
                        }
                        else
                        {
                            g.DrawRectangle(r, n.GDIShape.Brush, n.GDIShape.Pen);
                        }
                        break;
                    default: break;
                }

            }
        }

        /// <summary>
        /// Returns the square that bounds a circle. GetHitInformation uses it for the port hit
        /// areas at a node's lower corners.
        /// </summary>
        private static RectangleF GetCircleRect(PointF pos, float radius)
        {
            return new RectangleF(pos.X - radius, pos.Y - radius, radius * 2, radius * 2);
        }

        private static RectangleF GetCircleRect(float x, float y, float radius)
        {
            return new RectangleF(x - radius, y - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// Draws a glow only for visible nodes whose HighlightedColor alpha is above zero. Both
        /// passes fill the same rectangle (the node inflated by 4 on each side) with corner radius
        /// Width/5. The first pass uses a diagonal fade, and the second uses a vertical multi-stop
        /// blend.
        /// </summary>
        private void DrawHighlights(GraphicsWrapper g, DiagramNode n)
        {
            if (n.Visible )
            {
                var color = n.HighlightedColor;
                if (color.A > 0)
                {
                    // GDIShape stores its top-left corner, while Location is the node centre, so
                    // the corner is rebuilt from the current, possibly animated, Width and Height.
                    // DrawNode does the same.
                    n.GDIShape.Left = (float)(n.Location.X - 0.5 * n.GDIShape.Width);
                    n.GDIShape.Top = (float)(n.Location.Y - 0.5 * n.GDIShape.Height);
                    var r = n.GDIShape.RectangleF;
                    var r2 = r;
                    r2.Inflate(4, 4);

                    // A gradient brush cannot be built on a rectangle with zero width or height,
                    // so tiny shapes skip each pass.
                    if (r2.Width >= 1 && r2.Height >= 1) {
                        using (var b2 = g.CreateLinearGradientBrush(r2, n.HighlightedColor, Color.FromArgb(0, 0, 0, 0), LinearGradientMode.ForwardDiagonal))
                        {
                            g.DrawRoundedRectangle(r2, r2.Width / 5, b2, null);
                        }
                    }

                    // The second brush spans r3, one unit larger than the filled r2, so its colour
                    // stops are spread over a slightly taller area than the one that is filled.
                    var r3 = r2;
                    r3.Inflate(1, 1);

                    if (r3.Width >= 1 && r3.Height >= 1)
                    {
                        using (var b3 = g.CreateLinearGradientBrush(r3, n.HighlightedColor, Color.Transparent, LinearGradientMode.Vertical))
                        {

                            ColorBlend blend = new ColorBlend(5);
                            // The top stops scale with the highlight alpha and are capped at 255.
                            // HIGHLIGHT_COLOR alpha 135 gives 5·135/2 = 337, capped to 255, and
                            // 3·135/2 = 202.
                            blend.Colors = new Color[] {
                            Color.FromArgb(Math.Min(255, 5 * n.HighlightedColor.A / 2), 255, 255, 255),
                            Color.FromArgb(Math.Min(255, 3 * n.HighlightedColor.A / 2), 205, 255, 150),
                            n.HighlightedColor,
                            Color.Transparent, Color.Transparent
                        };
                            // Near-white at the top, pale green by 5%, the full highlight colour
                            // at 20%, and transparent from 80% down to the bottom.
                            blend.Positions = new float[] { 0f, 0.05f, 0.2f, 0.8f, 1f };
                            b3.InterpolationColors = blend;
                            g.DrawRoundedRectangle(r2, r2.Width / 5, b3, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a visible node centred on Location, then its label below it, then its children.
        /// Invisible nodes are skipped along with all their children.
        /// </summary>
        private void DrawNode(GraphicsWrapper g, DiagramNode n, DiagramAppearance appearance)
        {
            if (n.Visible)
            {
                n.GDIShape.Left = (float)(n.Location.X - 0.5 * n.GDIShape.Width);
                n.GDIShape.Top = (float)(n.Location.Y - 0.5 * n.GDIShape.Height);
                var r = n.GDIShape.RectangleF;

                var selectedColor = n.SelectedColor;
                // The selection ring is an ellipse inset by 5 and drawn with a 5-wide pen, so it
                // lies inside the node's bounds. It appears only while the animated SelectedColor
                // has alpha above zero.
                if (selectedColor.A > 0)
                {
                    var r2 = r;
                    r2.Inflate(-5, -5);
                    using (var b = new SolidBrush(n.SelectedColor))
                    using (var p = new Pen(b, 5))
                    {
                        g.DrawEllipse(r2, null, p);
                    }
                }
                
                //draw image/diagram shape
                if (n.Image != null)
                {
                    // Opaque white counts as no tint, so the scaled image is drawn as it is. Any
                    // other colour with alpha above zero tints it, and a fully transparent colour
                    // hides it.
                    if (n.Color.A == 255 && n.Color.R == 255 && n.Color.G == 255 && n.Color.B == 255)
                    {
                        g.DrawImage(n.ScaledImage, r);
                    }
                    else
                    {
                        if (n.Color.A > 0)
                        {
                            g.DrawTintedImage(n.ScaledImage, n.Color, r);
                        }
                    }
                }
                else
                {
                    // Only Ellipse and Rectangle are drawn for nodes without an image. Other
                    // shapes leave just the label.
                    switch (n.Shape)
                    {
                        case DiagramNodeShape.Ellipse:
                            g.DrawEllipse(r, n.GDIShape.Brush, n.GDIShape.Pen);
                            break;
                        case DiagramNodeShape.Rectangle:
                            g.DrawRectangle(r, n.GDIShape.Brush, n.GDIShape.Pen);
                            break;
                        default: break;
                    }
                }

                // Moves the rectangle down so its top sits 2 units above the node's bottom edge. A
                // node with top 0 and height 40 gets a label area starting at 38.
                r.Offset(0, r.Height - 2);

                // At 45% zoom or below, when the appearance blocks small text, a 10-unit grey bar
                // replaces the label.
                if (!appearance.BlockTextWhenTooSmall || this._CameraZoomPercent > 45)
                {
                    // Widens the label area by 100 units on each side, so labels wider than the
                    // node are not clipped. The centred format keeps them centred under the node.
                    r.Inflate(100, 0);
                    g.DrawText(n.Text, Font, itemTextBrush, r, this.StringFormatNode);
                }
                else
                {
                    r.Height = 10;
                    g.DrawRectangle(r, Brushes.Gray, null);
                }

                //draw child nodes tiled side by side
                for (int i = 0; i < n.Children.Count; i++)
                {
                    // Children are placed along the parent's top edge at equal spacing. With width
                    // 60 and 3 children, their Location X values are Left, Left+20 and Left+40.
                    // This runs every frame, so it overrides any other position given to a child.
                    n.Children[i].Location = 
                        new PointD(
                            n.GDIShape.Left + i * n.GDIShape.Width / n.Children.Count, 
                            n.GDIShape.Top);
                    DrawNode(g, n.Children[i], appearance);
                }
            }
        }

        /// <summary>
        /// Creates the link font the first time a link is drawn.
        /// </summary>
        private void EnsureLinkFont() {
            if (_LinkFont == null) {
                _LinkFont = new Font(SystemFonts.IconTitleFont.FontFamily, 9.0f);
            }
        }

        /// <summary>
        /// Straight links are drawn as solid arrows. Every other style is drawn as a dotted curve.
        /// </summary>
        private void DrawLink(GraphicsWrapper g, ArrowRenderer a, Link l, DiagramAppearance appearance)
        {
            if (l.Style.DrawStyle == LinkStyle.Straight)
            {
                DrawLinkSolid(g, a, l, appearance);
            }
            else
            {
                DrawLinkDotted(g, l);
            }
        }

        /// <summary>
        /// Needs more than two curve points, which GetSmoothPointsForBendyLink gives only when both
        /// ends exist and are at least 0.5 apart.
        /// </summary>
        private void DrawLinkDotted(GraphicsWrapper g, Link link)
        {
            EnsureLinkFont();

            var curvepoints = GetSmoothPointsForBendyLink(link);
            if (curvepoints != null && curvepoints.Length > 2)
            {
                // Above 100% the pen width is divided by the zoom, so it stays fixed on screen: 4
                // at 300% becomes 1.33 units, which is 4 pixels. Below 100% it is not divided and
                // shrinks with the view.
                float linksize = link.PenWidth / Math.Max(1f, CameraZoomFactor);
                Color linkcolor = link.PenColor;
                // A link with exactly one colour is drawn in DrawColor. Otherwise the animated
                // PenColor is used.
                if (link.Colors.Length == 1)
                {
                    linkcolor = link.DrawColor;
                }
                using (Pen p2 = new Pen(linkcolor, linksize))
                {
                    p2.DashStyle = DashStyle.Dot;
                    g.DrawCurvedSimpleArrow(p2, curvepoints);
                }
            }
        }

        private void DrawLinkSolid(GraphicsWrapper g, Arrows.ArrowRenderer a, Link l, DiagramAppearance appearance)
        {
            EnsureLinkFont();

            Arrows.Vector from, to;

            GetPointsForLink(l, out from, out to);
            
            PointF pfrom = new PointF(from.X, from.Y);
            PointF pto = new PointF(to.X, to.Y);

            // Picks the fill for the arrow body. One colour gives a solid brush, several give a
            // stepped gradient running from the tail to the head, and none gives dim grey. The
            // using block below disposes whichever brush was made.
            Brush arrowBrush;
            //brush used to draw arrow in solid colour
            if (l.Colors.Length == 1)
            {
                arrowBrush = new SolidBrush(l.DrawColor);
            }
            else
                //brush used to draw animated gradient between various colours
                if (l.Colors.Length > 0)
                {
                    arrowBrush = g.GetSteppedGradientBrush(pfrom, pto, l.Colors);
                }
                else
                {
                    arrowBrush = new SolidBrush(Color.DimGray);
                }

            using (var arrowBrushDisposer = arrowBrush)
            {
                float linksize = l.PenWidth / Math.Max(1, CameraZoomFactor);
                using (Pen p2 = new Pen(l.PenColor, linksize))
                {
                    // If trimming left a zero-length segment, neither the arrow nor its label is
                    // drawn.
                    if ((from - to).Length > 0)
                    {
                        g.DrawArrow(a, p2, arrowBrush, pfrom, pto);

                        // Link labels are hidden at 50% zoom or below, a slightly higher limit
                        // than the 45% used for node labels.
                        if (!appearance.BlockTextWhenTooSmall || this._CameraZoomPercent > 50)
                        {
                            DrawLinkLabel(g, a, l, from, to, linkTextBrush);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the text along the segment, moved off the line by the arrow height and the pen
        /// width, using the single-line ellipsis format.
        /// </summary>
        private void DrawLinkLabel(GraphicsWrapper g, Arrows.ArrowRenderer a, Link l, Arrows.Vector from, Arrows.Vector to, Brush textColor)
        {
            g.DrawTextOnLine(l.Text, from, to, a.Height, l.PenWidth, this._LinkFont, this.StringFormatLink, textColor);
        }
        
        #endregion Paint

        #region Mouse event handling
        
        /// <summary>
        /// Copies the current mouseDragged value into the event. OnMouseUp calls this before
        /// ResetDragState, so the tool sees the drag state of the gesture that just ended.
        /// </summary>
        private IDiagramEvent CreateMouseArgs(MouseEventArgs e)
        {
            return new GDIMouseDiagramEvent(e, mouseDragged);
        }

        public PointD ScreenToDiagram(Point location)
        {
            return ScreenToDiagram(location.X, location.Y);
        }

        /// <summary>
        /// Maps the two corners separately and subtracts them, so each corner is truncated to whole
        /// pixels on its own.
        /// </summary>
        public RectangleF DiagramToScreen(RectD rect) {
            var topleft = DiagramToScreen(rect.TopLeft);
            var bottomright = DiagramToScreen(rect.BottomRight);
            return new RectangleF(topleft, new SizeF(bottomright.X - topleft.X, bottomright.Y - topleft.Y));
        }

        /// <summary>
        /// The inverse of ScreenToDiagram. On a 652×412 control with the camera at (0,0) and zoom
        /// 200%, diagram (10,5) becomes (20,10) + (326,206) = (346,216). Width/2 is integer
        /// division and the result is truncated to int.
        /// </summary>
        public Point DiagramToScreen(PointD location) {
            location.X -= CameraPos.X;
            location.Y -= CameraPos.Y;
            location.X *= CameraZoomFactor;
            location.Y *= CameraZoomFactor;
            location.X += Width / 2;
            location.Y += Height / 2;
            return new Point((int)location.X, (int)location.Y);
        }
        
        /// <summary>
        /// Zooms about the cursor. It records the diagram point under the mouse, changes the zoom
        /// by 10%, then moves the camera by however far that point drifted, so it stays under the
        /// cursor.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            PointD mouseStart = ScreenToDiagram(e.Location);

            if (e.Delta < 0 && CameraZoomPercent > LowestAllowedZoom)
            {
                CameraZoomPercent *= (100f / 110f);
            }

            if (e.Delta > 0 && CameraZoomPercent < HighestAllowedZoom)
            {
                CameraZoomPercent *= (110f / 100f);
            }

            PointD mouseEnd = ScreenToDiagram(e.Location);
            // Example: cursor at screen (426,206) on a 652×412 control, camera (0,0), 100%, so the
            // point is (100,0). After zooming to 110%, mouseEnd.X is 90.91, so the camera X grows
            // by 9.09, and (426-326)/1.1 + 9.09 gives 100 again.
            CameraPos.X -= (mouseEnd.X - mouseStart.X);
            CameraPos.Y -= (mouseEnd.Y - mouseStart.Y);

            // Update repaints immediately instead of waiting for the message queue, so the wheel
            // zoom shows without lag.
            Invalidate();
            Update();
        }

        /// <summary>
        /// For pan or zoom button combinations, this anchors the screen and diagram down points and
        /// the zoom baseline, and leaves the panning and zooming flags for OnMouseMove to set. For
        /// any other buttons it clears those flags. It is called with the buttons reported down at
        /// that moment, on both mouse down and mouse up.
        /// </summary>
        private void ResetDragState(MouseEventArgs e, System.Windows.Forms.MouseButtons buttons)
        {
            if (IsPanning(buttons) || IsZooming(buttons))
            {
                DownLocation = e.Location;
                this.mouseDragged = false;
                this.DownDiagramLocation = ScreenToDiagram(e.Location);
                this.viewDragged = false;
                this.startZoomPercent = CameraZoomPercent;
            }
            else
            {
                // DownLocation is re-anchored here; DownDiagramLocation keeps its previous value
                // in this branch.
                DownLocation = e.Location;
                this.mouseDragged = false;
                this.panning = false;
                this.zooming = false;
                this.viewDragged = false;
            }
        }

        /// <summary>
        /// The buttons must match exactly: middle alone, or left and right together. Middle plus
        /// any other button is not a pan.
        /// </summary>
        private static bool IsPanning(System.Windows.Forms.MouseButtons buttons)
        {
            return buttons == System.Windows.Forms.MouseButtons.Middle ||
                (buttons == (MouseButtons.Left | MouseButtons.Right));
        }

        /// <summary>
        /// Only the right button alone starts a drag zoom. Right together with left is a pan.
        /// </summary>
        private static bool IsZooming(System.Windows.Forms.MouseButtons buttons)
        {
            return buttons == System.Windows.Forms.MouseButtons.Right;
        }
        
        /// <summary>
        /// Drag state is reset before the tool sees the event, so the tool's MouseDown always gets
        /// IsDragging false.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ResetDragState(e, Control.MouseButtons);

            base.OnMouseDown(e);
            if (CurrentTool != null)
            {
                CurrentTool.MouseDown(this, CreateMouseArgs(e));
            }
        }

        /// <summary>
        /// Counts as moved when either axis changes by more than 3 pixels. From (0,0), the point
        /// (3,3) has not moved, but (4,0) has.
        /// </summary>
        private bool Moved(Point a, Point b) {
            return Math.Abs(a.X - b.X) > 3 || Math.Abs(a.Y - b.Y) > 3;
        }

        /// <summary>
        /// The cursor is recomputed on leaving because UpdateCursor shows the default cursor once
        /// the pointer is outside the client area.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateCursor();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateCursor();
        }

        /// <summary>
        /// Each move reads the live buttons to choose pan, zoom or tool. A pan takes effect on the
        /// first move with no threshold. A zoom needs the 3-pixel threshold first. While either is
        /// active, the tool is not told about the move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Moved(DownLocation, e.Location))
            {
                this.mouseDragged = true;
            }

            panning = IsPanning(Control.MouseButtons);
            zooming = IsZooming(Control.MouseButtons);
            if (panning || (zooming && Moved(e.Location, DownLocation)))
            {
                viewDragged = true;
            }
            if (panning && viewDragged)
            {
                // Moves the camera by the diagram distance between the previous and current mouse
                // positions, so the point grabbed under the cursor follows it.
                var dx = ScreenToDiagram(LastLocation.X, LastLocation.Y);
                var dy = ScreenToDiagram(e.Location);

                CameraPos.X -= (dy.X - dx.X);
                CameraPos.Y -= (dy.Y - dx.Y);
                Invalidate();
                Update();
            }
            else if (zooming && viewDragged)
            {
                // Each pixel moved up multiplies the starting zoom by 1.005. From 100%, 100 pixels
                // up gives 164.67, stored as 165, and 100 pixels down gives 60.73, stored as 61.
                float dy = DownLocation.Y - e.Y;
                CameraZoomPercent = (float)(startZoomPercent * Math.Pow(1.005, dy));

                // Like the wheel zoom, this keeps the diagram point under the original down
                // location fixed by shifting the camera by its drift.
                var newpos = ScreenToDiagram(DownLocation);

                CameraPos.X -= (newpos.X - DownDiagramLocation.X);
                CameraPos.Y -= (newpos.Y - DownDiagramLocation.Y);

                Invalidate();
                Update();
            }
            else if (CurrentTool != null)
            {
                CurrentTool.MouseMoved(this, CreateMouseArgs(e));
            }
            // Recorded after every move, tool moves included, so a pan that starts mid-gesture
            // measures from the last seen position.
            LastLocation = e.Location;
            UpdateCursor();
        }

        /// <summary>
        /// The tool gets MouseUp before the drag state is reset, so IsDragging reports whether this
        /// press-and-release was a drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (CurrentTool != null)
            {
                CurrentTool.MouseUp(this, CreateMouseArgs(e));
            }
            ResetDragState(e, Control.MouseButtons);

            base.OnMouseUp(e);
            UpdateCursor();
        }

        /// <summary>
        /// Shows a diagram-specific cursor only while the control is visible, its form is the
        /// active form and the pointer is inside the client area; otherwise it shows the default
        /// cursor. The choices are checked in this order: a tool overlay icon (for Default or
        /// Custom), Hand, Drag, a tool CustomCursor that is a Cursor, NoDrop. A tool cursor
        /// therefore wins over NoDrop.
        /// </summary>
        internal void UpdateCursor()
        {
            Cursor cursor = Cursors.Default;
            
            if (this.Visible && this.FindForm() != null && this.FindForm() == Form.ActiveForm)
            {
                if (this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
                {
                    var baseCursor = System.Windows.Forms.Cursors.Arrow;
                    Point cursorhotspot = baseCursor.HotSpot;
                    // Places the overlay icon 5 pixels right of and 8 pixels below the arrow's hot
                    // spot, and CursorCache combines the two into one cursor.
                    Point offset = new Point(cursorhotspot.X+5, baseCursor.HotSpot.Y + 8);
                    
                    if ((mouseCursor == DiagramCursor.Default || mouseCursor == DiagramCursor.Custom) &&
                        CurrentTool != null && CurrentTool.OverlayIcon != null)
                    {
                        cursor = CursorCache.Default.Get(System.Windows.Forms.Cursors.Arrow, CurrentTool.OverlayIcon, offset.X, offset.Y);
                    }
                    else if (mouseCursor == DiagramCursor.Hand)
                    {
                        cursor = System.Windows.Forms.Cursors.Hand;
                    }
                    else if (mouseCursor == DiagramCursor.Drag)
                    {
                        cursor = System.Windows.Forms.Cursors.SizeAll;
                    }
                    else if (CurrentTool != null &&
                        CurrentTool.CustomCursor != null && CurrentTool.CustomCursor is Cursor)
                    {
                        cursor = (Cursor)CurrentTool.CustomCursor;
                    }
                    else if (mouseCursor == DiagramCursor.NoDrop)
                    {
                        cursor = System.Windows.Forms.Cursors.No;
                    }
                }
            }
            this.Cursor = cursor;
        }
        #endregion Mouse event handling

        #region geometry method

        /// <summary>
        /// Returns the distance from c to the segment from a to b. If e ≤ 0, c lies before a and
        /// the distance to a is used. If f ≤ 0, c lies beyond b and the distance to b is used.
        /// Otherwise it takes the perpendicular distance through the sine of the angle at a or at
        /// b.
        /// </summary>
        public static double DistanceToLine(Vector a, Vector b, Vector c)
        {
            Vector AB = b - a;
            Vector BA = a - b;
            Vector AC = c - a;
            Vector BC = c - b;

            float e = Vector.DotProduct(AB, AC);
            float f = Vector.DotProduct(BA, BC);
            double distance;
            
            if (e <= 0)
            {
                distance = AC.Length;
            }
            else if (f <= 0)
            {
                distance = BC.Length;
            }
            else
            {
                if (e < f)
                {
                    double cosA = e / (AC.Length * AB.Length);
                    // Rounding can push the cosine slightly past 1, which would make the Sqrt
                    // argument negative, so it is clamped to [0,1].
                    cosA = Math.Max(0, Math.Min(1, cosA));
                    double sinA = Math.Sqrt(1 - cosA * cosA);

                    distance = AC.Length * sinA;
                }
                else
                {
                    // Example: a(0,0), b(10,0), c(5,3) gives e = f = 50, so this branch runs. cosB
                    // = 50/(5.83·10) = 0.857, sinB = 0.514, and the distance is 5.83·0.514 = 3.
                    double cosB = f / (BC.Length * BA.Length);

                    cosB = Math.Max(0, Math.Min(1, cosB));
                    double sinB = Math.Sqrt(1 - cosB * cosB);
                    distance = BC.Length * sinB;
                }
            }

            return distance;
        }

        #endregion geometry method

        #region misc methods

        /// <summary>
        /// Linear interpolation: amount 0 gives from and 1 gives to. MoveCamera's animators pass
        /// their time fraction as amount.
        /// </summary>
        public static PointD mix(PointD from, PointD to, double amount)
        {
            return (to - from) * amount + from;
        }

        public static double mix(double from, double to, double amount)
        {
            return (to - from) * amount + from;
        }

        /// <summary>
        /// The byte result is truncated, not rounded. mix(100, 255, 0.5) is 177.5, which becomes
        /// 177.
        /// </summary>
        public static byte mix(byte from, byte to, float amount)
        {
            return (byte)((to - from) * amount + from);
        }
        #endregion
        
        #region Add styles/effects to diagram elements

        /// <summary>
        /// Asks the element to set its hover state to the Boolean provided.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="hover"></param>
        private void SetElementHoverState(IDiagramElement elem, bool hover)
        {
            // Only DiagramNode and Link respond to hover. Any other element type is ignored.
            if (elem is DiagramNode)
            {
                SetNodeHoverState(elem as DiagramNode, hover);
            }
            else if (elem is Link)
            {
                SetLinkHoverState(elem as Link, hover);
            }
        }

        private void SetElementHighlightState(IDiagramElement elem, bool hilite)
        {
            if (elem is DiagramNode)
            {
                SetNodeHighlightState(elem as DiagramNode, hilite);
            }
            else if (elem is Link)
            {
                SetLinkHighlightState(elem as Link, hilite);
            }
        }

        /// <summary>
        /// Fades HighlightedColor to the highlight colour, or to its transparent form, over 300 ms.
        /// DrawHighlights then draws the glow for as long as the alpha stays above zero.
        /// </summary>
        private void SetNodeHighlightState(DiagramNode node, bool hilite)
        {
            var oldHighlightColor = node.HighlightedColor;
            var newHighlightColor = Color.FromArgb(0, HIGHLIGHT_COLOR.R, HIGHLIGHT_COLOR.G, HIGHLIGHT_COLOR.B);
            if (hilite)
            {
                newHighlightColor = Color.FromArgb(HIGHLIGHT_COLOR.A, HIGHLIGHT_COLOR.R, HIGHLIGHT_COLOR.G, HIGHLIGHT_COLOR.B);
            }
            AnimationManager.Replace(node, "highlight",
                new ColorPropertyAnimator(
                300, node, "HighlightedColor",
                newHighlightColor
                ));
        }

        private void SetLinkHighlightState(Link masterLink, bool hilite)
        {
            // Does nothing when the flag already matches. Otherwise it restyles every link that
            // shares the UserObject, the given link included, and turns hover off on them.
            if (masterLink != null && masterLink.Style.Highlighted != hilite)
            {
                foreach (Link l in _Links)
                {
                    if (l.UserObject == masterLink.UserObject)
                    {
                        var sel = ElementOrUserObjectsEqual(this.SelectedElements, masterLink);
                        DoChangeLinkAppearance(l, false, sel, hilite);
                    }
                }
            }
        }

        /// <summary>
        /// True if any element in the list is b itself or has the same UserObject as b. Selection
        /// styling uses it so that every element of a selected object looks selected.
        /// </summary>
        private bool ElementOrUserObjectsEqual(IEnumerable<IDiagramElement> elements, IDiagramElement b)
        {
            return elements.Any(e => ElementOrUserObjectsEqual(e, b));
        }

        private bool ElementOrUserObjectsEqual(IDiagramElement a, IDiagramElement b)
        {
            // Two non-null elements whose UserObjects are both null also count as equal.
            return a == b || (a != null && b != null && a.UserObject == b.UserObject);
        }

        /// <summary>
        /// Applies to every node sharing the UserObject. The target size is Size × 1.1 if hovered ×
        /// 1.5 if selected, so Size 40 both hovered and selected animates to 66 over 1500 ms. The
        /// selection ring fades to alpha 120 or to 0 over 300 ms.
        /// </summary>
        private void SetNodeHoverState(DiagramNode masternode, bool hover)
        {
            foreach (DiagramNode n in Nodes)
            {
                // Nodes is a fresh list of the same nodes, and the null check skips any null
                // entry.
                if (n != null && n.UserObject == masternode.UserObject)
                {
                    var sel = ElementOrUserObjectsEqual(this.SelectedElements, n);
                    float scale = 1.0f;
                    if (hover) scale *= 1.1f;
                    if (sel) scale *= 1.5f;
                    AnimationManager.Replace(n, "width",
                            new FloatPropertyAnimator(1500, n.GDIShape, "Width",
                            (float)n.Size * scale,
                            EasingAnimator.Easings.EaseOut));
                    AnimationManager.Replace(n, "height",
                            new FloatPropertyAnimator(1500, n.GDIShape, "Height",
                            (float)n.Size * scale,
                            EasingAnimator.Easings.EaseOut));
                    var normalHilightColor = n.SelectedColor;
                    var newHilightColor = Color.FromArgb(0, SELECTED_COLOR.R, SELECTED_COLOR.G, SELECTED_COLOR.B);
                    if (sel)
                    {
                        newHilightColor = Color.FromArgb(120, SELECTED_COLOR.R, SELECTED_COLOR.G, SELECTED_COLOR.B);
                    }
                    AnimationManager.Replace(n, "selectedcolor",
                            new ColorPropertyAnimator(
                            300, n, "SelectedColor",
                            newHilightColor
                            ));
                }
            }
        }

        /// <summary>
        /// Hovers every link that shares the UserObject and turns highlight off on them. A null
        /// link is ignored.
        /// </summary>
        private void SetLinkHoverState(Link masterLink, bool hover)
        {
            if (masterLink != null)
            {
                foreach (Link l in _Links)
                {
                    if (l.UserObject == masterLink.UserObject)
                    {
                        var sel = ElementOrUserObjectsEqual(this.SelectedElements, masterLink);
                        DoChangeLinkAppearance(l, hover, sel, false);
                    }
                }
            }
        }

        private void DoChangeLinkAppearance(Link link, bool hover, bool selected, bool hilite)
        {
            // Does nothing when the hover, selected and highlighted flags are already set this
            // way, so repeated calls queue no new animators.
            if (link.Style.Hovering != hover || link.Style.Selected != selected || link.Style.Highlighted != hilite)
            {
                link.Style.Hovering = hover;
                link.Style.Selected = selected;
                link.Style.Highlighted = hilite;
                // The pen width target is 4 × 1.2 if hovered × 1.6 if selected. Both together give
                // 7.68.
                float penScale = 1.0f;
                if (hover)
                {
                    penScale *= 1.2f;
                }
                if (selected)
                {
                    penScale *= 1.6f;
                }
                AnimationManager.Replace(link, "penwidth",
                            new FloatPropertyAnimator(
                            1500, link, "PenWidth",
                            4.0f * penScale, EasingAnimator.Easings.EaseOut));
                // Selected beats hover, and hover beats highlight. With none of them, the target
                // is the current colour at alpha 0.
                var oldPenColor = link.PenColor;
                var newPenColor = Color.FromArgb(0, link.PenColor);
                if (selected)
                {
                    newPenColor = Color.White;
                }
                else if (hover)
                {
                    // The hover colour lies halfway between the first link colour and white.
                    // (200,0,100) becomes (227,127,177). It reads Colors[0], so a link hovered
                    // while unselected needs at least one colour.
                    newPenColor = Color.FromArgb(255, mix(link.Colors[0].R, (byte)255, 0.5f),
                        mix(link.Colors[0].G, (byte)255, 0.5f),
                        mix(link.Colors[0].B, (byte)255, 0.5f));
                }
                else if (hilite)
                {
                    newPenColor = Color.YellowGreen;
                }
                // The colour animator is queued when the target differs from the current colour,
                // or when an animation is already running in that channel, so a fade in progress
                // is retargeted.
                if (oldPenColor != newPenColor || AnimationManager.HasAnimationInChannel(link, "PenColor"))
                {
                    AnimationManager.Replace(link, "PenColor",
                                new ColorPropertyAnimator(
                                200, link, "PenColor",
                                newPenColor
                                ));
                }
            }
        }
        #endregion

        #region Event utilities
        /// <summary>
        /// Call Invalidate() to draw the diagram object in the screen.
        /// This function ensures that repaint operations are deferred until the current paint operation finishes.
        /// </summary>
        internal void DoInvalidate() {
            // Outside a paint this invalidates at once. During a paint the request is kept and
            // OnPaint's finally block issues it.
            if (!painting) {
                Invalidate();
            } else {
                InvalidateAfterPainting = true;
            }
        }
        #endregion Event utilities
        
        #region IDiagram Members

        #region properties

        /// <summary>
        /// Returns an enumerator of the Elements in the diagram.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IDiagramElement> Elements
        {
            // Returns the live list, which AddNode, AddLink and the Remove methods change.
            get
            {
                return _Elements;
            }
        }

        /// <summary>
        /// Returns an enumerable collection of the nodes in the diagram.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IDiagramNode> Nodes
        {
            // Returns a new list on each call, so later changes to _Nodes do not affect an
            // enumeration that is already running.
            get
            {
                List<IDiagramNode> res = new List<IDiagramNode>();
                foreach (var n in _Nodes)
                {
                    res.Add(n);
                }
                return res;
            }
        }

        
        /// <summary>
        /// Specifies the DiagramElements that are selected. Once set,
        /// this enumerable will consist of passed-in objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IDiagramElement> SelectedElements
        {
            get
            {
                return _SelectedElements;
            }
            // Null entries are dropped, and a null value means an empty selection. Nothing happens
            // unless the set of elements changes. If the elements change but the underlying
            // objects stay the same (element A for object X is swapped for element B for X),
            // SelectedObjectsChanging and SelectedObjectsChanged are not raised; only
            // PropertyChanged for SelectedElements is.
            set
            {
                var oldSelected = SelectedElements.ToArray();
                var oldUserObjects = SelectedObjects.ToArray();

                var newSelected = value != null ? value.Where(v => v != null).ToArray() : new IDiagramElement[0];
                var newUserObjects = GetObjects(newSelected);

                var removedElems = oldSelected.Except(newSelected);
                var removedObjs = oldUserObjects.Except(newUserObjects);

                var addedElems = newSelected.Except(oldSelected);
                var addedObjs = newUserObjects.Except(oldUserObjects);

                var makeChangesElem = removedElems.Any() || addedElems.Any();
                var makeChangesObj = removedObjs.Any() || addedObjs.Any();

                if (makeChangesElem)
                {
                    // Cancelling SelectedObjectsChanging leaves the list and all styling
                    // untouched.
                    if (!makeChangesObj || RaiseSelectedObjectsChanging(oldUserObjects, newUserObjects))
                    {
                        // Removed elements lose their highlight while the old selection is still
                        // in the list.
                        SetState(removedElems, Styles.Highlight, false);

                        _SelectedElements.Clear();
                        _SelectedElements.AddRange(newSelected);

                        RaisePropertyChanged("SelectedElements");
                        if (makeChangesObj)
                        {
                            RaisePropertyChanged("SelectedObjects");
                            RaiseSelectedObjectsChanged();
                        }

                        // Hover is reset after the list is refilled, so the selection check inside
                        // the hover code sees the new selection. Removed nodes shrink and lose
                        // their ring, and newly selected nodes grow to 1.5× and gain it.
                        SetState(removedElems, Styles.Hover, false);
                        SetState(newSelected, Styles.Hover, false);
                    }
                }
            }
        }

        
        /// <summary>
        /// Selects no objects in the diagram.
        /// </summary>
        public void SelectNone()
        {
            // Goes through the setter, so a selection that was not empty raises the same events as
            // any other change.
            SelectedElements = new IDiagramElement[0];
        }

        /// <summary>
        /// Removes all nodes and links from the diagram.
        /// </summary>
        public void Clear()
        {
            //turn off animation in order to stop fading in/out
            AnimationManager.Enabled = false;
            // Links go first, then the selection, then each node. Nodes are removed from a copy of
            // Elements because RemoveNode edits _Elements. Entries that are not IDiagramNode cast
            // to null, and RemoveNode ignores them.
            RemoveAllLinks();
            SelectedElements = null;
            var a = new List<IDiagramElement>(Elements);
            foreach (var item in a) 
            {
                RemoveNode(item as IDiagramNode);
            }
            AnimationManager.Enabled = true;
        }

        /// <summary>
        /// Distinct, so several elements for one object produce that object once.
        /// </summary>
        private IEnumerable<object> GetObjects(IEnumerable<IDiagramElement> elems)
        {
            return elems.Select(e => e.UserObject).Distinct();
        }

        /// <summary>
        /// Returns true when no handler is attached. Otherwise it returns the opposite of the
        /// Cancel value the handlers leave in the arguments.
        /// </summary>
        private bool RaiseSelectedObjectsChanging(IEnumerable<object> oldObject, IEnumerable<object> newObject)
        {
            bool res = true;
            if (SelectedObjectsChanging != null)
            {
                var args = new SelectedObjectsChangingArgs(oldObject, newObject);
                SelectedObjectsChanging(this, args);
                res = !args.Cancel;
            }
            return res;
        }

        private void RaiseSelectedObjectsChanged()
        {
            if (SelectedObjectsChanged != null)
            {
                SelectedObjectsChanged(this, new EventArgs { });
            }
        }

        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Returns an enumeration of the underlying objects corresponding to selected elements.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<object> SelectedObjects
        {
            get {
                // Computed again on every read, with duplicates removed. It contains null when a
                // selected element has no UserObject.
                return SelectedElements.Select(e=>e.UserObject).Distinct();
            }
        }
        

        /// <summary>
        /// The currently selected ITool. The latter can be set, but not to null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITool CurrentTool
        {
            get
            {
                return _CurrentTool;
            }
            set
            {
                // Assigning the same tool again does nothing. Otherwise the old tool's Cancel is
                // called until InProgress turns false, and then the cursor goes back to Default.
                if (!object.ReferenceEquals(_CurrentTool, value))
                {
                    if (_CurrentTool != null)
                    {
                        while (_CurrentTool.InProgress)
                        {
                            _CurrentTool.Cancel(this);
                        }
                    }
                    
                    _CurrentTool = value;

                    //resets from whatever custom cursor the last tool did.
                    MouseCursor = DiagramCursor.Default;
                }
            }
        }

        /// <summary>
        /// The kind of mouse cursor shown while the mouse is over the diagram.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DiagramCursor MouseCursor
        {
            get
            {
                return mouseCursor;
            }
            set
            {
                // Redraws the cursor at once so a tool's change shows without waiting for the
                // mouse to move.
                mouseCursor = value;
                UpdateCursor();
            }
        }


        /// <summary>
        /// Describes the Camera centre point within the diagram space.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointD CameraTarget
        {
            get { return CameraPos; }
            // Setting this does not invalidate. Callers such as MoveCamera's animators rely on the
            // AnimationHappened handler or their own Invalidate.
            set { CameraPos = value; }
        }

        /// <summary>
        /// Describes the zoom of the Camera, in percent, where 100 is no zoom; 
        /// 50 is zoomed out, 200 is zoomed in, etc. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float CameraZoomPercent
        {
            get { return _CameraZoomPercent; }
            // Rounds and applies only the lower limit. 3.2 becomes 5, and 150.6 becomes 151.
            set { _CameraZoomPercent = (int)Math.Round(Math.Max(LowestAllowedZoom, value)); }
        }

        /// <summary>
        /// Returns the camera zoom percent as a factor where 1.0 corresponds to a camera zoom of 100%
        /// (ie no zoom) and 2.0 corresponds to a zoom of 200%, 0.5 => 50%, etc. 
        /// </summary>
        public float CameraZoomFactor
        {
            get
            {
                // Uses the rounded percent, so 151 gives 1.51.
                return 0.01f * CameraZoomPercent;
            }
        }

        /// <summary>
        /// Returns the rectangle that forms the outer boundary of the screen canvas.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RectD VisibleBounds
        {
            get
            {
                // Maps the client rectangle's corners into diagram space. A 652×412 control at
                // 200% with the camera at (0,0) gives (-163,-103) to (163,103).
                Rectangle cr = this.ClientRectangle;
                return new RectD(ScreenToDiagram(cr.Location), ScreenToDiagram(cr.Location + cr.Size));
            }
        }
        
        #endregion properties

#region Nodes and Links

        /// <summary>
        /// Adds a new node to the diagram at a random location.
        /// </summary>
        /// <param name="userObject">Specifies an object to attach as the UserObject attribute of the newly created node.</param>
        public IDiagramNode AddNode(object userObject)
        {
            // The new node gets a random centre in the 400×400 square from the origin. Its Diagram
            // is set after it has been added to both lists.
            DiagramNode n = new DiagramNode();
            n.UserObject = userObject;
            n.Location = new PointD(r.NextDouble() * 400, r.NextDouble() * 400);
            _Nodes.Add(n);
            _Elements.Add(n);
            n.Diagram = this;
            this.Invalidate();
            return n;
        }

        public void RemoveNode(IDiagramNode node)
        {
            // Only DiagramNode instances are removed. It deselects the node, detaches it from its
            // parent, removes every link touching it, then takes it out of both lists and disposes
            // it. GetLinksFor returns a separate list, so removing links inside the loop is
            // allowed.
            DiagramNode n = node as DiagramNode;
            if (n != null)
            {
                SetElementSelected(node, false);
                node.Parent = null;
                //remove all the links from the diagram
                foreach (var link in GetLinksFor(n))
                {
                    RemoveLink(link);
                }

                n.UserObject = null;
                _Nodes.Remove(n);
                _Elements.Remove(n);
                n.Dispose();
                this.Invalidate();
            }
        }

        public ILink AddLink(IDiagramNode from, IDiagramNode to, object userObject, LinkStyle style)
        {
            // An end that is not a DiagramNode is stored as null. Such a link is kept, but
            // GetPointsForLink returns false for it and a bendy version has no points.
            Link l = new Link();
            l.Style.DrawStyle = style;
            l.From = from as DiagramNode;
            l.To = to as DiagramNode;
            l.UserObject = userObject;
            _Links.Add(l);
            _Elements.Add(l);

            this.Invalidate();
            return l;
        }

        public void RemoveLink(ILink link)
        {
            // Deselecting first raises the selection events while the link is still in the
            // diagram.
            Link l = link as Link;
            if (l != null)
            {
                SetElementSelected(l, false);
                _Links.Remove(l);
                _Elements.Remove(l);
                l.Dispose();
                this.Invalidate();
            }
        }

        public void RemoveAllLinks()
        {
            // Drops links from the selection through the setter, so the events fire before any
            // link is disposed.
            this.SelectedElements = this.SelectedElements.Where(e => !(e is ILink));
            foreach (var l in _Links)
            {
                l.Dispose();
            }
            _Links.Clear();
            this._Elements.RemoveAll(e => e is ILink);
            this.Invalidate();
        }

        #endregion

#region Decorations

        /// <summary>
        /// Decorations are not added to _Elements, so they are drawn but never hit-tested or
        /// selected.
        /// </summary>
        public IDecoration AddDecoration()
        {

            Decoration d = new Decoration();
            d.Diagram = this;
            _Decorations.Add(d);
            return d;
        }

        public void RemoveDecoration(IDecoration decoration)
        {
            if (decoration != null)
            {
                // A non-Decoration argument raises InvalidCastException. The decoration fades to
                // alpha 0 over 200 ms and stays in the list, and keeps being drawn, until the
                // pen-colour animator completes.
                var deco = (Decoration)decoration;
                var animator = SetElementAlpha(deco, deco.GDIShape, 0, 200);
                animator.Completed += (a) =>
                {
                    // when the animation is finished, remove decoration from diagram.
                    deco.Dispose();
                    _Decorations.Remove((Decoration)decoration);
                };
            }
        }
#endregion

        #region Selection

        /// <summary>
        /// Determines if the specified element is selected. 
        /// </summary>
        /// <param name="element"></param>
        /// <returns>True if <paramref name="element"/> is selected, false otherwise.</returns>
        public bool IsElementSelected(IDiagramElement element)
        {
            // Compares the elements themselves, not their UserObjects, unlike the selection
            // styling.
            return SelectedElements.Contains(element);
        }

        /// <summary>
        /// Sets or unsets the element as selected.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="selected"></param>
        public void SetElementSelected(IDiagramElement element, bool selected)
        {
            // Builds a new array and assigns it through the setter, so the usual events,
            // cancellation and restyling apply. Asking for the state the element already has does
            // nothing.
            if (IsElementSelected(element) && !selected)
            {
                SelectedElements = 
                    SelectedElements.Except(new IDiagramElement[] { element }).ToArray();
            }
            else if (!IsElementSelected(element) && selected)
            {
                SelectedElements = 
                    SelectedElements.Concat(new IDiagramElement[] { element }).ToArray();
            }
        }
        #endregion

#region Item at location testing
        /// <summary>
        /// Gets the first diagram node found by GetHitInformation at the diagram location specified.
        /// </summary>
        /// <param name="location">The diagram location to test.</param>
        /// <returns>The node or null if no node is found at that location.</returns>
        public IDiagramNode GetNodeAt(PointD location)
        {
            // Visibility is not checked here, so a hidden node can be returned. Main-body hits and
            // port hits both count.
            return GetHitInformation(location)
                .Where(item => item.Element is IDiagramNode)
                .Select(item => item.Element as IDiagramNode)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the IDiagramElement at the specified diagram coordinates. This function
        /// will return the Link or IDiagramNode at the specified coordinates if it is visible.
        /// </summary>
        /// <param name="location">The diagram location to test.</param>
        /// <returns>The IDiagramElement at the coordinates, or null if no element is found.</returns>
        public IDiagramElement GetElementAt(PointD location)
        {
            // Returns the first visible element in GetHitInformation's order, so nodes come before
            // links.
            return GetHitInformation(location)
                .Where(item => item.Element.Visible)
                .Select(item => item.Element)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the HitItems corresponding to the diagram location specified. The items are returned
        /// in the reverse order of testing, so nodes come before links.
        /// </summary>
        /// <remarks>
        /// Links within a distance of 5 of the location are hit; nodes are hit on their bounds,
        /// and on their ports when these are visible.
        /// </remarks>
        /// <param name="location">The location within the diagram space to test.</param>
        /// <returns>IEnumerable of HitItem indicating what element or elements are hit, and for which portion of the element.</returns>
        public IEnumerable<HitItem> GetHitInformation(PointD location)
        {
            // Uses the GDIShape rectangles as placed by the last paint. A node can appear twice,
            // once for its main body and once for a port. Ports are circles of radius 15 at the
            // lower-left and lower-right corners.
            PointF pt = new PointF((float)location.X, (float)location.Y);
            List<HitItem> items = new List<HitItem>();
            
            var linksSortedByDistance = _Links.Select(l => new { Link = l, Distance = GetDistanceToLink(location, l) });

            // Links within 5 diagram units are added nearest first, and the nodes follow. After
            // the reverse below, the last-added node comes first and the nearest link comes last.
            items.AddRange(linksSortedByDistance.Where(d=>d.Distance < 5).OrderBy(d=>d.Distance).Select
                (d=>new HitItem(HitType.Link, d.Link)));

            foreach (DiagramNode n in _Nodes)
            {
                var r = n.GDIShape.RectangleF;
                if (r.Contains(pt))
                {
                    items.Add(new HitItem(HitType.DiagramNodeMain, n));
                }

                if (n.PortsVisible)
                {
                    var wp = GetCircleRect(n.GDIShape.Left, n.GDIShape.Bottom, 15);
                    if (wp.Contains(pt))
                    {
                        items.Add(new HitItem(HitType.DiagramNodeWing, n));
                    }
                    wp = GetCircleRect(n.GDIShape.Right, n.GDIShape.Bottom, 15);
                    if (wp.Contains(pt))
                    {
                        items.Add(new HitItem(HitType.DiagramNodeWing, n));
                    }
                }
            }
            items.Reverse();
            return items;
        }

        private double GetDistanceToLink(PointD diagramLocation, Link l)
        {
            // The large starting value stands for not hit, because it is always above the 5-unit
            // limit. It is kept for invisible links and for missing or coincident ends.
            double distance = 999999;
            Arrows.Vector from;
            Arrows.Vector to;
            Arrows.Vector testPoint = new Arrows.Vector((float)diagramLocation.X, (float)diagramLocation.Y);
            if (l.Visible && l.Style.DrawStyle == LinkStyle.Straight && GetPointsForLink(l, out from, out to))
            {
                distance = DistanceToLine(from, to, testPoint);
            }
            else if (l.Visible && l.Style.DrawStyle == LinkStyle.Bendy)
            {
                var points = GetSmoothPointsForBendyLink(l);
                if (points != null && points.Length >= 2)
                {
                    // A bendy link's distance is the smallest distance to any segment of its
                    // sampled polyline.
                    for (int i = 1; i < points.Length; i++)
                    {
                        from = new Arrows.Vector(points[i-1].X, points[i-1].Y);
                        to = new Arrows.Vector(points[i].X, points[i].Y);
                        var m = DistanceToLine(from, to, testPoint);
                        distance = Math.Min(distance, m);
                    }
                }
            }
            return distance;
        }
        
#endregion

#region Links on IDiagramNode
        /// <summary>
        /// Returns zero or more links directly connecting to the parameter node.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public IEnumerable<ILink> GetLinksFor(IDiagramNode node)
        {
            // Returns a new list, so callers may remove links while they iterate over it.
            List<ILink> la = new List<ILink>();
            foreach (Link l in _Links)
            {
                if (l.ConnectsTo(node as DiagramNode))
                {
                    la.Add(l);
                }
            }
            return la;
        }

        /// <summary>
        /// Gets the ILinks for which the IDiagramNode passed in is one end and whose Visible property is true.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public IEnumerable<ILink> GetVisibleLinksFor(IDiagramNode node)
        {
            List<ILink> la = new List<ILink>();
            foreach (Link l in _Links)
            {
                if (l.Visible && l.ConnectsTo(node as DiagramNode))
                {
                    la.Add(l);
                }
            }
            return la;
        }
#endregion

        #region Conversion between diagram and screen coordinates

        /// <summary>
        /// Gets the diagram coordinates corresponding to the specified screen coordinates.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public PointD ScreenToDiagram(double x, double y)
        {
            // Example: on a 652×412 control at 200% with the camera at (0,0), screen (346,216)
            // becomes (20,10)/2 = (10,5). Width/2 is integer division, as in DiagramToScreen.
            PointD res = new PointD(x, y);
            res.X -= Width / 2;
            res.Y -= Height / 2;

            res.X /= CameraZoomFactor;
            res.Y /= CameraZoomFactor;

            res.X += CameraPos.X;
            res.Y += CameraPos.Y;

            return res;
        }

        /// <summary>
        /// Gets the screen coordinates corresponding to the specified diagram coordinates. This function
        /// does not clip, so screen coordinates can exceed the dimensions of the screen for this diagram.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void DiagramToScreen(PointD location, out double x, out double y)
        {
            // The values are whole numbers because they come from the int-truncated Point
            // overload.
            var pos = DiagramToScreen(location);
            x = pos.X;
            y = pos.Y;
        }

#endregion Conversion between diagram and screen coordinates

#region Set/Add/Remove State

        /// <summary>
        /// Sets or clears the specified style effect for the elements specified.
        /// </summary>
        /// <param name="elems"></param>
        /// <param name="style"></param>
        /// <param name="state"></param>
        public void SetState(IEnumerable<IDiagramElement> elems, Styles style, bool state)
        {
            foreach (var elem in elems)
            {
                SetState(elem, style, state);
            }
        }

        /// <summary>
        /// Sets or clears the specified style effect for the element specified.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="style"></param>
        /// <param name="state"></param>
        public void SetState(IDiagramElement elem, Styles style, bool state)
        {
            // Null elements are ignored, and so are styles other than Hover, Highlight, Connectors
            // and Faded. Faded sets the alpha to 0.5 or 1.0 over 300 ms and affects nodes only.
            if (elem == null) return;
            if (style == Styles.Hover)
            {
                SetElementHoverState(elem, state);
            }
            else 
            {
                if (style == Styles.Highlight)
                {
                    SetElementHighlightState(elem, state);
                }
                else 
                {
                    if (style == Styles.Connectors)
                    {
                        SetConnectorsVisible(elem, state);
                    }
                    else if (style == Styles.Faded)
                    {
                        SetElementAlpha(elem, state ? 0.5f : 1.0f, 300);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the element into the specified style. The style can be one of a set of predefined styles or possible user-defined
        /// styles. This function is equivalent to SetState(elem, style, true).
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="style"></param>
        public void AddStyle(IDiagramElement elem, Styles style)
        {
            SetState(elem, style, true);
        }

        /// <summary>
        /// Clears the state of a style. This function is equivalent to SetState(elem, style, false).
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="style"></param>
        public void RemoveStyle(IDiagramElement elem, Styles style)
        {
            SetState(elem, style, false);
        }
#endregion Set/Add/Remove State

#region Item animations

        /// <summary>
        /// Only nodes can be faded. For any other element it returns null and starts no animation.
        /// </summary>
        private Animator SetElementAlpha(IDiagramElement elem, float alpha, int duration)
        {
            if (elem is DiagramNode)
            {
                var n = (DiagramNode)elem;
                return SetElementAlpha(n, n.GDIShape, alpha, duration);
            }
            return null;
        }


        /// <summary>
        /// Fades the fill and the pen to 255 × alpha while keeping their RGB; 0.5 gives 127. Both
        /// animators use the same duration, and the pen one is returned for callers to watch for
        /// completion.
        /// </summary>
        private Animator SetElementAlpha(object key, RectangleShape gdi, float alpha, int duration)
        {
            AnimationManager.Replace(key, "color",
                new ColorPropertyAnimator(duration, gdi, "Color",
                Color.FromArgb((int)(255 * alpha), gdi.Color.R, gdi.Color.G, gdi.Color.B)));
            return AnimationManager.Replace(key, "pencolor",
                                    new ColorPropertyAnimator(duration, gdi, "PenColor",
                                    Color.FromArgb((int)(255 * alpha), gdi.PenColor.R, gdi.PenColor.G, gdi.PenColor.B)));
        }

        private void SetConnectorsVisible(IDiagramElement elem, bool visible)
        {
            if (elem is DiagramNode)
            {
                SetConnectorsVisible(elem as DiagramNode, visible);
            }
        }

        private void SetConnectorsVisible(DiagramNode node, bool visible)
        {
            // PortsVisible changes at once, so port hit-testing follows straight away, while the
            // port colour fades in to alpha 180 over 800 ms or out over 200 ms.
            if (node.PortsVisible != visible)
            {
                node.PortsVisible = visible;

                var normalHilightColor = node.HighlightedColor;
                var newHilightColor = Color.FromArgb(0, 255, 255, 255);
                int duration = 200;
                if (visible)
                {
                    newHilightColor = Color.FromArgb(180, 255, 255, 255);
                    duration = 800;
                }
                AnimationManager.Replace(node, "portcolor",
                        new ColorPropertyAnimator(
                        duration, node, "PortsColor",
                        newHilightColor
                        ));
            }

        }
        #endregion Item animations

        #region Moving/Sizing

        /// <summary>
        /// Sets the node centre directly, with no animation and no invalidate.
        /// </summary>
        public void MoveElement(IDiagramNode n, PointD newCentre)
        {
            n.Location = newCentre;
        }
        #endregion

        #region Camera Framing

        /// <summary>
        /// Adjusts the camera zoom and location to fit the currently selected items.
        /// </summary>
        public void ZoomToFitSelected()
        {
            // Only nodes count. Selected links and decorations do not affect the framing.
            MoveCamera(SelectedElements.OfType<IDiagramNode>().ToArray(), CameraOptions.Move | CameraOptions.Zoom);
        }

        /// <summary>
        /// Adjusts the camera location to move to the centre of the currently selected items.
        /// </summary>
        public void CentreOnSelected()
        {
            MoveCamera(SelectedElements.OfType<IDiagramNode>().ToArray(), CameraOptions.Move);
        }

        /// <summary>
        /// Adjusts the camera location (only) to ensure that the currently selected node/nodes
        /// are within the visible part of the screen.
        /// </summary>
        public void MoveToSelected()
        {
            // Moves the view just far enough to bring the selection's bounds inside it on each
            // axis. If the selection is larger than the view, the left or top edge takes
            // precedence. With the view spanning x from -163 to 163 and a selection right edge of
            // 200, dx is 37.
            IDiagramNode[] nodes = SelectedElements.OfType<IDiagramNode>().ToArray();
            if (nodes.Any())
            {
                var bounds = nodes.Bounds();

                double dx = 0;
                double dy = 0;
                if (bounds.TopLeft.X < this.VisibleBounds.TopLeft.X)
                {
                    dx = bounds.TopLeft.X - this.VisibleBounds.TopLeft.X;
                }
                else if (bounds.BottomRight.X > this.VisibleBounds.BottomRight.X)
                {
                    dx = bounds.BottomRight.X - this.VisibleBounds.BottomRight.X;
                }

                if (bounds.TopLeft.Y < this.VisibleBounds.TopLeft.Y)
                {
                    dy = bounds.TopLeft.Y - this.VisibleBounds.TopLeft.Y;
                }
                else if (bounds.BottomRight.Y > this.VisibleBounds.BottomRight.Y)
                {
                    dy = bounds.BottomRight.Y - this.VisibleBounds.BottomRight.Y;
                }

                PointD delta = new PointD(dx, dy);

                // Centring on the shifted view rectangle moves the camera by exactly delta.
                var newBounds = new RectD(VisibleBounds.TopLeft + delta, VisibleBounds.BottomRight + delta);
                MoveCamera(newBounds, CameraOptions.Move);
            }
        }

        /// <summary>
        /// Adjusts the camera location and zoom to ensure that the specified rectangle is showing in the display.
        /// </summary>
        /// <param name="rectangle"></param>
        public void ZoomToFit(RectD rectangle)
        {
            MoveCamera(rectangle, CameraOptions.Move | CameraOptions.Zoom);
        }

        /// <summary>
        /// Adjusts the camera zoom to fit all the items in the diagram.
        /// </summary>
        public void ZoomToFitAll()
        {
            MoveCamera(Nodes, CameraOptions.Move | CameraOptions.Zoom);
        }

        /// <summary>
        /// Adjusts the camera location to the centre of all the nodes in the diagram.
        /// </summary>
        public void CentreOnAll()
        {
            MoveCamera(Nodes, CameraOptions.Move);
        }

        private void MoveCamera(IEnumerable<IDiagramNode> nodes, CameraOptions options)
        {
            // Refreshes bindings so that Bounds reads current node positions. With no nodes, the
            // camera animates to the origin at 100%.
            foreach (DiagramNode n in _Nodes)
            {
                n.GetFromBindings();
            }
            if (nodes.Any())
            {
                MoveCamera(nodes.Bounds(), options);
            }
            else
            {
                MoveCamera(new PointD(0, 0), () => 100, options);
            }
        }

        private void MoveCamera(RectD b, CameraOptions options)
        {
            var l = b.TopLeft;
            var u = b.BottomRight;

            var target = 0.5 * (l + u);
            // Fits the bounds exactly, with no margin. A 652x412 control and bounds 200 wide by
            // 100 tall give min(326, 412), so the zoom is 326%. The size is read as each frame is
            // drawn, so a fit asked for before the control is laid out (a step panel still being
            // built at its design size) fits the size it is shown at.
            MoveCamera(target, () =>
            {
                var xscale = 100 * (this.Width / (u.X - l.X));
                var yscale = 100 * (this.Height / (u.Y - l.Y));
                return (float)Math.Max(LowestAllowedZoom, Math.Floor(Math.Min(xscale, yscale)));
            }, options);
        }

        private void MoveCamera(PointD newPos, Func<float> newZoom, CameraOptions options)
        {
            {
                // The start zoom and start position are captured once, and each animator
                // interpolates from them. newZoom is called again on every step, so the fit target
                // follows the control's current size. The zoom takes 600 ms and the move 400 ms.
                var startZoom = CameraZoomPercent;
                var startTarget = CameraPos;

                if ((options & CameraOptions.Zoom) != 0)
                {
                    AnimationManager.Add(
                        new DelegateAnimator(600, null,
                            (time, param) =>
                            {
                                CameraZoomPercent = (float)mix(startZoom, newZoom(), time);
                            }));
                }
                if ((options & CameraOptions.Move) != 0)
                {
                    AnimationManager.Add(
                        new DelegateAnimator(400, null,
                            (time, param) =>
                            {
                                this.CameraTarget = mix(startTarget, newPos, time);
                            }));
                }
            }
            // Requests a first repaint; later frames come from the AnimationHappened handler.
            this.Invalidate();
        }
        
        #endregion Camera Framing
        
        #endregion

#region Clipboard/Public MouseEventHandling Methods
        /// <summary>
        /// For use by tools: Sends the mouse down event to the current tool.
        /// </summary>
        /// <param name="e"></param>
        public void SendMouseDown(MouseEventArgs e)
        {
            // Runs the full mouse-down path, including the drag-state reset, as if the control had
            // received the event.
            OnMouseDown(e);
        }

        /// <summary>
        /// For use by tools: Sends the mouse up event to the current tool.
        /// </summary>
        /// <param name="e"></param>
        public void SendMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        
        public void CopyEMFToClipboard()
        {
            using(TempFile f = new TempFile()) {
            // The zoom is forced to 100% by writing the field directly, bypassing the setter, and
            // the finally block restores it even if recording fails.
            int oldScale = _CameraZoomPercent;
                try {
                _CameraZoomPercent = 100;
                Graphics d = this.CreateGraphics();
                // The metafile is recorded against the screen device context, and the diagram is
                // drawn into it with the print appearance.
                System.Drawing.Imaging.Metafile metaFile = 
                    new System.Drawing.Imaging.Metafile(f.Filename, d.GetHdc());
                var gx = Graphics.FromImage(metaFile);
                DrawDiagram(gx, DiagramAppearance.DefaultPrintAppearance);
                gx.Dispose();

                // The device context is released and the metafile disposed before reloading,
                // because a metafile being recorded is complete only once it is closed.
                d.ReleaseHdc();
                d.Dispose();
                metaFile.Dispose();
                
                // Reopens the finished file for playback and puts that copy on the clipboard under
                // this control's window handle.
                System.Drawing.Imaging.Metafile reloadedMetaFile = new System.Drawing.Imaging.Metafile(f.Filename);
                
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(Handle, reloadedMetaFile);
            } finally {
                    _CameraZoomPercent = oldScale;
            }
        }
        }
#endregion

#region IDiagramView Members

        public IDiagram Diagram
        {
            // The control is itself the diagram, so the view returns itself.
            get { return this; }
        }

        #endregion

#region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here before the base class
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GDIDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GDIDiagram";
            this.Size = new System.Drawing.Size(652, 412);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
#endregion
    }
}
