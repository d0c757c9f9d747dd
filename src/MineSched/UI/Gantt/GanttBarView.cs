/*
 * Draws the bar side of a Gantt chart next to a GanttTreeList: a header of stacked time-scale
 * bands, dotted separators, one bar per visible tree row, and brown arrows from each item to its
 * successors. Horizontal position comes from ViewInfoData as pixels per day counted from
 * FirstVisibleDay, and vertical position comes from each item's visible row index minus
 * FirstVisibleRow, times the tree's row height. Each paint rebuilds the item-to-row map, computes
 * every item's DrawBounds, then draws rows and arrows; the stored map and bounds are then read by
 * mouse hover and by the tooltip lookup. Mouse moves only record the pointer and repaint, so hover
 * state is worked out during painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;

namespace MineSched.UI.Gantt {
    using Graphics = System.Drawing.Graphics;
    public class GanttBarView : XtraUserControl, ISupportInitialize, IToolTipControlClient {
        #region varialbles

        /// <summary>
        /// The tree that supplies visible nodes, row height, border size and the header painter;
        /// painting is skipped entirely while it is null.
        /// </summary>
        private GanttTreeList tree;
        /// <summary>
        /// A mutable struct held in a field, so assignments such as viewInfo.ViewRange change this
        /// instance in place, while the ViewInfo property hands out copies.
        /// </summary>
        private ViewInfoData viewInfo;
        /// <summary>
        /// Visible index of the tree row shown at the top of the bar area; row y positions are
        /// offset by it.
        /// </summary>
        private int firstVisibleRow = -1;
        /// <summary>
        /// Last pointer position inside the control, or null after the mouse leaves; used for row
        /// and bar hover highlighting.
        /// </summary>
        private Point? lastMouseLocation;
        private BindingList<TimeScale> timeScales;
        /// <summary>
        /// Rebuilt on every paint of the Gantt area and kept so GetObjectInfo can hit-test the same
        /// items that were last drawn.
        /// </summary>
        private Dictionary<GanttItem, int> rowIndexForItem;
        private IContainer components;


        #endregion

        #region constructor

        public GanttBarView() {
            InitializeComponent();

            // The default range runs from today's midnight to the same date one year later.
            viewInfo.ViewRange = new DateRange(DateTime.Today, DateTime.Today.AddYears(1));
            PixelsPerDay = 24;
            timeScales = new BindingList<TimeScale>();
            // Any add, remove or change in the scale list is forwarded as TimeScalesChanged.
            this.timeScales.ListChanged += new ListChangedEventHandler(timeScales_ListChanged);

            Appearance.BackColor = Color.White;
            Appearance.BackColor2 = Color.White;
            Appearance.Options.UseBackColor = true;

            // better drawing
            DoubleBuffered = true;

            // tooltip
            ToolTipController toolTipController = ToolTipController.DefaultController;
            // Registers this control as its own tooltip client on the shared default controller,
            // so GetObjectInfo is queried for the hovered point.
            toolTipController.AddClientControl(this, this);
        }

        #endregion

        #region events

        /// <summary>
        /// Raised by the ViewRange setter only when the start or end actually changes.
        /// </summary>
        public event EventHandler ViewRangeChanged ;

        /// <summary>
        /// Raised for every ListChanged notification of TimeScales.
        /// </summary>
        public event EventHandler TimeScalesChanged ;
        #endregion

        #region public properties

        public GanttTreeList GanttTree {
            get { return tree; }
            set {
                if (value != tree)
                {
                    tree = value;
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<TimeScale> TimeScales {
            get { return timeScales; }
        }


        /// <summary>
        /// Rounded up, so a range of 1.2 days counts as 2.
        /// </summary>
        public int TotalDays {
            get {
                return (int)Math.Ceiling((ViewRange.End - ViewRange.Start).TotalDays);
            }
        }

        /// <summary>
        /// Whole days that fit the control width, rounded down: width 500 at 24 pixels per day
        /// gives 20.83, reported as 20.
        /// </summary>
        public int VisibleDays {
            get {
                return (int)Math.Floor(Width / PixelsPerDay);
            }
        }

        /// <summary>
        /// Диапазон отображаемых дат
        /// </summary>
        public DateRange ViewRange {
            get {
                return viewInfo.ViewRange;
            }
            set {
                // Comparing start and end separately means assigning an equal range raises no
                // event and causes no repaint.
                if (viewInfo.ViewRange.Start != value.Start || viewInfo.ViewRange.End != value.End) {
                    viewInfo.ViewRange = value;
                    OnViewRangeChanged();
                    Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<MineSched.WinForms.TimeSlider.TimePeriodDefinition> Periods {
            get;
            set;
        }

        /// <summary>
        /// Размер для неделиумного отображения
        /// </summary>
        [DefaultValue(24)]
        public double PixelsPerDay {
            get { return viewInfo.PixelsPerDay; }
            set {
                // Clamped to a small positive value so positions never collapse to zero scale and
                // VisibleDays never divides by zero or a negative number.
                viewInfo.PixelsPerDay = Math.Max(value, 0.0001);
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime FirstVisibleDay {
            get { return viewInfo.FirstVisibleDay; }
            set {
                // Keeps only the date part, so 14:30 on a day becomes midnight of that day and
                // bars line up with day boundaries.
                DateTime showValue = new DateTime(value.Year, value.Month, value.Day);
                if (viewInfo.FirstVisibleDay != showValue) {
                    viewInfo.FirstVisibleDay = showValue;
                    Invalidate();
                }
            }
        }
        #endregion

        #region internal properties

        internal int FirstVisibleRow {
            get { return firstVisibleRow; }
            set {
                if (firstVisibleRow != value) {
                    firstVisibleRow = value;
                    Invalidate();
                    // Refresh repaints at once rather than waiting for the message queue, so the
                    // bars keep pace with the tree while it scrolls.
                    this.Refresh();
                }
            }
        }

        internal int HeaderHeight {
            get {
                // One 18-pixel band per scale plus 4 pixels, but never below 22: zero or one scale
                // gives 22, two give 40, three give 58.
                return Math.Max(22, 4 + 18 * TimeScales.Count);
            }
        }
        #endregion

        #region private

        private ViewInfoData ViewInfo {
            get { return viewInfo; }
        }


        /// <summary>
        /// The area below the header down to the inner bottom edge; the extra pixel leaves a gap
        /// line between header and bars.
        /// </summary>
        private Rectangle GanttBounds {
            get {
                Rectangle innerRect = InnerRectangle;
                Rectangle headerBounds = HeaderBounds;
                return new Rectangle(
                    innerRect.Left,
                    headerBounds.Bottom + 1,
                    innerRect.Width,
                    innerRect.Bottom - headerBounds.Bottom - 1);
            }
        }

        private Rectangle InnerRectangle {
            get {
                Rectangle rect = ClientRectangle;
                // Insets the client rectangle by half the tree's border on each side, so a 4 by 4
                // border moves the origin by 2 and shrinks width and height by 4.
                if (GanttTree != null && GanttTree.ViewInfo != null) {
                    var size = GanttTree.ViewInfo.BorderSize;
                    Size borderSize = new Size(size.Width / 2, GanttTree.ViewInfo.BorderSize.Height / 2);
                    rect.X += borderSize.Width;
                    rect.Y += borderSize.Height;
                    rect.Width -= borderSize.Width * 2;
                    rect.Height -= borderSize.Height * 2;
                }
                return rect;
            }
        }

        private Rectangle HeaderBounds {
            get {
                Rectangle innerRect = InnerRectangle;
                return new Rectangle(
                    innerRect.Left,
                    innerRect.Top,
                    innerRect.Width,
                    HeaderHeight);
            }
        }
        #endregion

        #region ISupportInitialize Members


        public void BeginInit() { }

        public void EndInit() { }


        #endregion

        #region protected

        /// <summary>
        /// Headers use the tree's look-and-feel painter and the rows use its row height, so nothing
        /// is drawn until a tree is attached.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            if (GanttTree == null)
                return;
            using (GraphicsCache cache = new GraphicsCache(e)) {
                DoDraw(cache.Graphics, cache);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Repaints only when the pointer really moved; Update forces the paint immediately so
            // hover feedback follows the mouse.
            if (lastMouseLocation == null || lastMouseLocation != e.Location) {
                lastMouseLocation = e.Location;
                Invalidate();
                Update();
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            // Clearing the location removes both row and bar highlight on the next paint.
            lastMouseLocation = null;
            Invalidate();
        }
        #endregion

        #region static methods helper

        /// <summary>
        /// Reads DrawBounds as left by the current paint, and draws nothing for a pair unless both
        /// ends are in the visible row map. Items on the same row get a straight line at mid-height
        /// from the item's right edge to the successor's left edge. Otherwise an elbow goes right,
        /// then down or up to the successor, with an arrowhead on the successor edge. When the
        /// item's bottom exactly equals the successor's top on different rows, no branch matches
        /// and nothing is drawn.
        /// </summary>
        static void DrawSuccessors(Graphics g, GanttItem item, IDictionary<GanttItem, int> rowIndexForItem) {
            foreach (GanttItem successorItem in item.Successors) {
                if (rowIndexForItem.ContainsKey(item) && rowIndexForItem.ContainsKey(successorItem)) {
                    if (rowIndexForItem[item] == rowIndexForItem[successorItem]) {
                        PointF startPoint = new PointF(item.DrawBounds.Right, 0.5f * (item.DrawBounds.Top + item.DrawBounds.Bottom));
                        PointF endPoint = new PointF(successorItem.DrawBounds.Left, startPoint.Y);
                        g.DrawLine(Pens.Brown, startPoint, new PointF(endPoint.X, startPoint.Y));
                    } else if (item.DrawBounds.Bottom < successorItem.DrawBounds.Top) {
                        PointF startPoint1 = new PointF(item.DrawBounds.Right, 0.5f * (item.DrawBounds.Top + item.DrawBounds.Bottom));
                        // The vertical leg starts 10 pixels right of the item, then is kept within
                        // the successor: item right 100 with successor 150 to 200 gives 110, which
                        // is moved to 160; with successor 20 to 60, 110 is past its right edge and
                        // moves to the centre, 40.
                        PointF endPoint1 = new PointF(item.DrawBounds.Right + 10, successorItem.DrawBounds.Top);
                        if (endPoint1.X < successorItem.DrawBounds.Left) {
                            endPoint1.X = successorItem.DrawBounds.Left + 10;
                        }

                        if (endPoint1.X > successorItem.DrawBounds.Right) {
                            endPoint1.X = (successorItem.DrawBounds.Left + successorItem.DrawBounds.Right) / 2;
                        }

                        g.DrawLine(Pens.Brown, startPoint1, new PointF(endPoint1.X, startPoint1.Y));
                        g.DrawLine(Pens.Brown, new PointF(endPoint1.X, startPoint1.Y), endPoint1);
                        // A small triangle just above the successor's top edge, pointing down at
                        // it.
                        g.FillPolygon(Brushes.Brown, new PointF[] { new PointF(endPoint1.X, endPoint1.Y - 1), new PointF(endPoint1.X - 3, endPoint1.Y - 4), new PointF(endPoint1.X + 4, endPoint1.Y - 4) });
                    } else if (item.DrawBounds.Bottom > successorItem.DrawBounds.Top) {
                        PointF startPoint1 = new PointF(item.DrawBounds.Right, 0.5f * (item.DrawBounds.Top + item.DrawBounds.Bottom));
                        PointF endPoint1 = new PointF(item.DrawBounds.Right + 10, successorItem.DrawBounds.Bottom);
                        if (endPoint1.X < successorItem.DrawBounds.Left) {
                            endPoint1.X = successorItem.DrawBounds.Left + 10;
                        }

                        if (endPoint1.X > successorItem.DrawBounds.Right) {
                            endPoint1.X = (successorItem.DrawBounds.Left + successorItem.DrawBounds.Right) / 2;
                        }

                        g.DrawLine(Pens.Brown, startPoint1, new PointF(endPoint1.X, startPoint1.Y));
                        g.DrawLine(Pens.Brown, new PointF(endPoint1.X, startPoint1.Y), endPoint1);
                        // Mirror of the downward case: the triangle sits just below the
                        // successor's bottom edge and points up.
                        g.FillPolygon(Brushes.Brown, new PointF[] { new PointF(endPoint1.X, endPoint1.Y + 1), new PointF(endPoint1.X - 4, endPoint1.Y + 5), new PointF(endPoint1.X + 5, endPoint1.Y + 5) });
                    }
                }
            }
        }

        static float GetDatePosition(DateTime d, RectangleF bounds, ViewInfoData info) {
            // Pixels from the left edge equal days since FirstVisibleDay times PixelsPerDay: at 24
            // pixels per day with FirstVisibleDay on the 1st, noon on the 3rd is 2.5 days, or 60
            // pixels; dates before FirstVisibleDay give positions left of the bounds.
            return (float)(bounds.Left + info.PixelsPerDay * (d - info.FirstVisibleDay).TotalDays);
        }

        static void DrawTimeline(Graphics g, GraphicsCache cache, Rectangle bounds, ViewInfoData viewInfo, Font font, StringFormat format, HeaderObjectPainter painter, HeaderObjectInfoArgs args, IEnumerable<TimelineSegment> segments) {
            // Shrinking the clip by one pixel on each side keeps header cells from painting over
            // the band's outer edges.
            System.Drawing.Rectangle clipRect = Rectangle.Inflate(bounds, -1, 0);

            foreach (TimelineSegment segment in segments) {
                TimelineSegment timeSegment = segment;

                float left = GetDatePosition(timeSegment.Range.Start, bounds, viewInfo);
                float right = GetDatePosition(timeSegment.Range.End, bounds, viewInfo);

                // Cells start one pixel right of the segment start and are one pixel wider than
                // the span, so neighbouring cells share a border line.
                Rectangle rect = new Rectangle((int)left + 1, bounds.Top, (int)(right - left) + 1, bounds.Height);
                if (!rect.IntersectsWith(clipRect))
                    continue;
                rect = Rectangle.Intersect(rect, clipRect);
                args.Bounds = rect;
                painter.DrawObject(args);

                // Captions are drawn only in cells more than 10 pixels wide, and are trimmed with
                // an ellipsis by the caller's format.
                if (rect.Width > 10) {
                    g.MeasureString(timeSegment.Caption, font);
                    g.DrawString(timeSegment.Caption, font, Brushes.Black, rect, format);
                }
            }
        }

        static void DrawTimelineLines(Graphics g, GraphicsCache cache, Rectangle bounds, ViewInfoData info, Pen pen, ITimelineHelper helper) {
            foreach (TimelineSegment currentSegment in helper.Segments) {
                TimelineSegment segment = currentSegment;
                float left = GetDatePosition(segment.Range.Start, bounds, info);
                float right = GetDatePosition(segment.Range.End, bounds, info);
                var rect = new Rectangle((int)left, bounds.Top, (int)(right - left) + 1, bounds.Height);
                if (!rect.IntersectsWith(bounds))
                    continue;
                rect = Rectangle.Intersect(rect, bounds);
                // Only the segment's start is marked, as a line spanning the full height of the
                // bounds; segments that do not overlap the bounds are skipped.
                g.DrawLine(pen, left, bounds.Top, left, bounds.Bottom);
            }
        }


        static void DrawTimelineLabels(Graphics g, GraphicsCache cache, Rectangle bounds, IList<TimeScale> scales, ViewInfoData info, Font font, HeaderObjectPainter painter, HeaderObjectInfoArgs args, IEnumerable<MineSched.WinForms.TimeSlider.TimePeriodDefinition> periods) {
            if (scales.Count == 0)
                return;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap)) {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.Alignment = StringAlignment.Near;

                // Decimal division with truncation at each boundary spreads leftover pixels across
                // bands: a height of 40 with 2 scales gives bands starting at 0 and 20, each 21
                // high, so adjacent bands overlap by one pixel.
                decimal itemHeight = (decimal)bounds.Height / scales.Count;

                int currentTop = 0;

                for (int i = 0; i < scales.Count; i++) {
                    int nextIntPart = (int)((i + 1) * itemHeight);
                    Rectangle currentBounds = new Rectangle(bounds.X, currentTop, bounds.Width, nextIntPart - currentTop + 1);

                    // A new helper is built for each scale on each paint, so segments always match
                    // the current view range and periods.
                    ITimelineHelper helper = GetHelper(scales[i].Scale, info.ViewRange, periods);

                    DrawTimeline(g, cache, currentBounds, info, font, format, painter, args, helper.Segments);
                    currentTop = nextIntPart;
                }
            }
        }

        static ITimelineHelper GetHelper(TimeScaleType scale, DateRange range, IEnumerable<MineSched.WinForms.TimeSlider.TimePeriodDefinition> periods) {
            // Any value not listed here, including ones outside the enum, gets a WeekHelper.
            switch (scale) {
                case TimeScaleType.Days:
                    return new DayHelper(range);
                case TimeScaleType.Years:
                    return new YearHelper(range);
                case TimeScaleType.Months:
                    return new MonthHelper(range);
                case TimeScaleType.Period:
                    return new PeriodHelper(range, periods);
                default:
                    return new WeekHelper(range);
            }
        }

        /// <summary>
        /// Sets DrawBounds to the full-height span first, so items that end up not drawn still keep
        /// a position. Leaves get a rounded bar and non-inline parents get a bracket; inline
        /// parents draw no bar of their own, since their children are mapped to the same row and
        /// drawn there.
        /// </summary>
        static void DrawRow(Graphics g, GraphicsCache cache, RectangleF rowBounds, GanttItem item, ViewInfoData viewRange, Color color, bool itemHover) {
            DateRange range = item.Range.Value;
            float left = GetDatePosition(range.Start, rowBounds, viewRange);
            float right = GetDatePosition(range.End, rowBounds, viewRange);
            RectangleF rect = new RectangleF(left, rowBounds.Y, right - left, rowBounds.Height);
            System.Drawing.Rectangle intRect = new System.Drawing.Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            item.DrawBounds = rect;
            // The integer width is compared with 0.1, so this skips zero or negative spans as well
            // as bars entirely outside the row.
            if (intRect.Width < 0.1 || !rect.IntersectsWith(rowBounds))
                return;

            SmoothingMode mode = g.SmoothingMode;
            if (!item.Children.Any())
                DrawRoundedBar(g, cache, item, color, intRect, itemHover);
            else if (!item.IsInlineChildren)
                DrawGroupedBar(g, item, intRect, itemHover);
            // Restored because both bar painters switch the shared Graphics to high-quality
            // smoothing.
            g.SmoothingMode = mode;
        }

        static Rectangle CalcRoundedBarBounds(Rectangle rect) {
            int height = 11;
            // Centres an 11-pixel bar in the row: a row at y 100 with height 20 becomes y 105 with
            // height 11.
            rect.Y += rect.Height / 2 - height / 2;
            rect.Height = height;
            return rect;
        }

        static void DrawRoundedBar(Graphics g, GraphicsCache cache, GanttItem item, Color color, Rectangle rect, bool itemHover) {
            g.SmoothingMode = SmoothingMode.HighQuality;
            rect = CalcRoundedBarBounds(rect);
            // The pen comes from the cache and must not be disposed here; a hovered bar gets a
            // 2-pixel outline.
            Pen pen = cache.GetPen(color, itemHover ? 2 : 1);
            Color c = pen.Color;
            // The fill is the outline colour running top to bottom from alpha 50 to alpha 150.
            using (Brush brush = MineSched.WinForms.GraphicsHelper.CreateLinearGradientBrush(rect, Color.FromArgb(50, c.R, c.G, c.B), Color.FromArgb(150, c.R, c.G, c.B), 90)) {
                item.DrawBounds = rect;
                // Bars narrower than 6 pixels are too short for the 3-pixel rounded corners, so
                // they get a plain rectangle.
                if (rect.Width < 6) {
                    g.FillRectangle(brush, rect);
                    g.DrawRectangle(pen, rect);
                }
                else
                {
                    using (GraphicsPath path = MineSched.WinForms.GraphicsHelper.GetRoundedRect(rect, 3))
                    {
                        g.FillPath(brush, path);
                        g.DrawPath(pen, path);
                    }
                }
            }
        }

        /// <summary>
        /// Pre-computes hover and hit-test bounds before drawing; the last assignment decides the
        /// result, grouped bounds for items with children and rounded-bar bounds otherwise.
        /// </summary>
        static void CalcItemBounds(RectangleF rowBounds, GanttItem item, ViewInfoData viewInfo) {
            DateRange range = item.Range.Value;
            float left = GetDatePosition(range.Start, rowBounds, viewInfo);
            float right = GetDatePosition(range.End, rowBounds, viewInfo);
            RectangleF rect = new RectangleF(left, rowBounds.Y, right - left, rowBounds.Height);
            System.Drawing.Rectangle intRect = new System.Drawing.Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            if (intRect.Width <= 2 || !rect.IntersectsWith(rowBounds))
                item.DrawBounds = rect;
            if (item.Children.Any())
                item.DrawBounds = (RectangleF)CalcGroupedBarBounds(intRect);
            else
                item.DrawBounds = (RectangleF)CalcRoundedBarBounds(intRect);
        }

        /// <summary>
        /// Approximates the bracket drawn by DrawGroupedBar: 4 pixels down, 5 pixels wider on each
        /// side, 12 high, matching the path from rect.Y to rect.Y + 11.
        /// </summary>
        static Rectangle CalcGroupedBarBounds(Rectangle rect) {
            rect.Y += 4;
            rect.Height -= 8;
            rect.X -= 5;
            rect.Width += 10;
            rect.Height = 12;
            return rect;
        }

        /// <summary>
        /// The outline is a flat top bar with a downward point under each end, and the points
        /// extend 5 pixels past the item's start and end dates.
        /// </summary>
        static void DrawGroupedBar(Graphics g, GanttItem item, Rectangle rect, bool itemHover) {
            g.SmoothingMode = SmoothingMode.HighQuality;
            rect.Y += 4;
            rect.Height -= 8;
            using (GraphicsPath path = new GraphicsPath()) {
                path.AddLines(new PointF[] {
                    new PointF(rect.X-5, rect.Y),
                    new PointF(rect.X+rect.Width+5, rect.Y),
                    new PointF(rect.X+rect.Width+5, rect.Y+6),
                    new PointF(rect.X+rect.Width, rect.Y+11),
                    new PointF(rect.X+rect.Width-5, rect.Y+6),
                    new PointF(rect.X+5, rect.Y+6),
                    new PointF(rect.X, rect.Y+11),
                    new PointF(rect.X-5, rect.Y+6),
                    new PointF(rect.X -5, rect.Y)});
                Color c = Color.Black;
                // Black gradient from alpha 200 down to 128; the brush is created outside a using
                // block, so the finally below disposes it.
                Brush brush = MineSched.WinForms.GraphicsHelper.CreateLinearGradientBrush(new RectangleF(rect.X, rect.Y, rect.Width, 13), Color.FromArgb(200, c.R, c.G, c.B), Color.FromArgb(128, c.R, c.G, c.B), 90);
                try {
                    g.FillPath(brush, path);
                    if (itemHover) {
                        using (Pen blackThickPen = new Pen(Color.Black, 2))
                            g.DrawPath(blackThickPen, path);
                    } else
                        g.DrawPath(Pens.Black, path);
                    // Replaces the pre-computed bounds with the exact bounds of the drawn path.
                    item.DrawBounds = path.GetBounds();
                } finally {
                    if (brush != null)
                        ((IDisposable)brush).Dispose();
                }
            }
        }
        #endregion

        #region private

        private void DrawRow(Graphics g, GraphicsCache cache, Rectangle rowBounds, GanttItem ganttItem, ViewInfoData viewInfo, bool hover, bool itemHover) {
            if (hover) {
                // Translucent blue over the whole row under the pointer; the brush is cached and
                // not disposed here.
                Brush hoverBrush = cache.GetSolidBrush(Color.FromArgb(30, 40, 150, 255));
                g.FillRectangle(hoverBrush, rowBounds);
            }

            //Draw activity
            Color brushColor = Color.Blue;
            if (ganttItem.Parent != null && ganttItem.Parent.IsInlineChildren) {
                Color[] colors = { Color.Blue, Color.Orange, Color.Red, Color.Yellow, Color.Green };
                // Inline children cycle through five colours by their index among the parent's
                // children, so index 6 gives 6 % 5 = 1, orange.
                brushColor = colors[ganttItem.Parent.Children.IndexOf(ganttItem) % colors.Length];
            }
            DrawRow(g, cache, rowBounds, ganttItem, viewInfo, brushColor, itemHover);
        }

        private void DoDraw(Graphics g, GraphicsCache cache) {
            // Headers are drawn first and outside the Gantt clip; the bar area is then clipped so
            // bars cannot overlap the header.
            DrawTimelineHeaders(g, cache);
            DrawGanttArea(g, cache);
        }

        private void OnTimeScalesChanged() {
            if (TimeScalesChanged != null)
            {
                TimeScalesChanged(this, EventArgs.Empty);
            }
        }

        private void DrawGanttArea(Graphics g, GraphicsCache cache) {
            // The current clip is cloned and narrowed to GanttBounds, and the original region is
            // put back in finally even if drawing throws.
            Region oldClip = g.Clip.Clone();
            Region originalClip = g.Clip;
            oldClip.Intersect(GanttBounds);
            g.Clip = oldClip;
            try {
                rowIndexForItem = GetItemRowsIndexes();

                // Bounds must exist before rows are drawn, because hover for each bar is tested
                // against DrawBounds inside DrawAllRows.
                CalculateAllItemBounds(g, rowIndexForItem);

                DrawTimelineSeparators(g, cache);

                DrawAllRows(g, cache, rowIndexForItem);

                // Arrows come last, so they are drawn over the bars and use the DrawBounds the bar
                // painters just set.
                DrawAllPredecessors(g, rowIndexForItem);
            } finally {
                g.Clip = originalClip;
            }
        }

        private void DrawAllPredecessors(Graphics g, Dictionary<GanttItem, int> rowIndexForItem) {
            foreach (KeyValuePair<GanttItem, int> kv in rowIndexForItem) {
                DrawSuccessors(g, kv.Key, rowIndexForItem);
            }
        }

        private void DrawAllRows(Graphics g, GraphicsCache cache, Dictionary<GanttItem, int> rowIndexForItem) {
            Rectangle innerRect = GanttBounds;
            // Row y is the inner top plus the offset from the first visible row times the row
            // height, minus one: top 41, first row 3, node 5 and height 20 give 80.
            int rowH = GanttTree.ViewInfo.TotalRowHeight;
            bool rowHoverDrawn = false;
            foreach (KeyValuePair<GanttItem, int> kv in rowIndexForItem) {
                var nodeIndex = kv.Value;
                var item = kv.Key;
                if (item == null) continue;
                var rowBounds = new
                    System.Drawing.Rectangle(innerRect.Left,
                    innerRect.Top + (nodeIndex - FirstVisibleRow) * rowH - 1,
                    innerRect.Width,
                    rowH - 1);
                // Inline children share their parent's row index, so the same row appears several
                // times; the flag applies the translucent fill once and keeps it from getting
                // darker.
                bool isDrawItemRowHover = (!rowHoverDrawn && lastMouseLocation.HasValue) && rowBounds.Contains(lastMouseLocation.Value);
                bool isItemHover = lastMouseLocation.HasValue && item.DrawBounds.Contains(lastMouseLocation.Value);
                DrawRow(g, cache, rowBounds, item, ViewInfo, isDrawItemRowHover, isItemHover);
                if (isDrawItemRowHover)
                    rowHoverDrawn = true;
            }
        }

        /// <summary>
        /// Uses the same row layout formula as DrawAllRows so the pre-computed bounds agree with
        /// the drawn ones.
        /// </summary>
        private void CalculateAllItemBounds(Graphics g, Dictionary<GanttItem, int> rowIndexForItem) {
            Rectangle innerRect = GanttBounds;
            int rowH = GanttTree.ViewInfo.TotalRowHeight;

            foreach (KeyValuePair<GanttItem, int> kv in rowIndexForItem) {
                var nodeIndex = kv.Value;
                var item = kv.Key;
                if (item == null) continue;
                var rowBounds = new
                    System.Drawing.Rectangle(innerRect.Left,
                    innerRect.Top + (nodeIndex - FirstVisibleRow) * rowH - 1,
                    innerRect.Width,
                    rowH - 1);
                this.CalcItemBounds(rowBounds, item);
            }
        }

        private void DrawTimelineSeparators(Graphics g, GraphicsCache cache) {
            using (Pen helperLinePen = new Pen(System.Drawing.Color.DarkGray)) {
                helperLinePen.DashStyle = DashStyle.Dot;
                // Only scales flagged with DrawSeparator add dotted lines, and each flagged scale
                // adds its own set.
                foreach (var scale in TimeScales) {
                    if (scale.DrawSeparator) {
                        var helper = GetHelper(scale.Scale, ViewInfo.ViewRange, Periods);
                        DrawTimelineLines(g, cache, GanttBounds, ViewInfo, helperLinePen, helper);
                    }
                }
            }
        }
        /// <summary>
        /// метод получения видимых нодов и ихних индексов
        /// по текущему визуальному расположению
        /// </summary>
        private Dictionary<GanttItem, int> GetItemRowsIndexes() {
            // Only an array of GanttItem as the tree's data source is recognised; any other source
            // yields an empty map, and no bars are drawn.
            GanttItem[] childs = GanttTree.DataSource as GanttItem[];
            Dictionary<GanttItem, int> itemRowsDict = new Dictionary<GanttItem, int>();
            if (childs != null)
            {
                for (int tlIndex = 0; tlIndex < GanttTree.VisibleNodesCount; tlIndex++)
                {                	

	                var node = GanttTree.GetNodeByVisibleIndex(tlIndex);
	                var item = (GanttItem) GanttTree.GetDataRecordByNode(node);
	                if (item != null)
	                {
	                    int nodeIndex = GanttTree.GetVisibleIndexByNode(node);
	                    // Indexer assignment tolerates duplicates; a repeated item keeps the row
	                    // index seen last.
	                    itemRowsDict[item] = nodeIndex;
	                    if (item.IsInlineChildren && item.Children.Count > 0) {
	                        foreach (var gItem in item.Children) {
	                            // Children of an inline parent are placed on the parent's row, so
	                            // they draw side by side in one line.
	                            itemRowsDict[gItem] = nodeIndex;
	                        }
	                    }
	                }
				}
           }
            return itemRowsDict;
        }

        private void DrawTimelineHeaders(Graphics g, GraphicsCache cache) {
            // Header cells are painted with the tree's own header painter so both controls share
            // one look.
            HeaderObjectPainter headerPainter = GanttTree.LookAndFeel.Painter.Header;
            HeaderObjectInfoArgs headerInfo = new HeaderObjectInfoArgs();
            headerInfo.Graphics = cache.Graphics;
            headerInfo.Cache = cache;
            DrawTimelineLabels(g, cache, HeaderBounds, TimeScales, ViewInfo, Appearance.Font, headerPainter, headerInfo, Periods);

        }

        private void CalcItemBounds(Rectangle rowBounds, GanttItem ganttItem) {
            CalcItemBounds(rowBounds, ganttItem, ViewInfo);
            // Inline children are not tree rows, so their bounds are computed here against the
            // parent's row.
            if (ganttItem.IsInlineChildren) {
                for (int j = 0; j < ganttItem.Children.Count; j++) {
                    CalcItemBounds(rowBounds, ganttItem.Children[j], ViewInfo);
                }
            }
        }

        void timeScales_ListChanged(object sender, ListChangedEventArgs e) {
            OnTimeScalesChanged();
        }

        private void OnViewRangeChanged() {
            if (ViewRangeChanged != null)
            {
                ViewRangeChanged(this, EventArgs.Empty);
            }
        }

        private void OnFirstVisibleDayChanged() {
            if (ViewRangeChanged != null)
            {
                ViewRangeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hit-tests the items from the last paint; when several bars contain the point, the last
        /// one in map order supplies the tooltip, and null means no tooltip.
        /// </summary>
        public ToolTipControlInfo GetObjectInfo(Point point) {
            ToolTipControlInfo info = null;
            if (rowIndexForItem != null)
            {
                foreach (GanttItem item in rowIndexForItem.Keys)
                {
                    if (item.DrawBounds.Contains(point))
                    {
                        info = new ToolTipControlInfo();
                        info.ToolTipType = ToolTipType.SuperTip;
                        info.Object = item;
                        info.SuperTip = new SuperToolTip();
                        GetTooltip(item, info.SuperTip);
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// The title is the item's full name, followed by localised start and end lines, each added
        /// only when that date is set.
        /// </summary>
        static void GetTooltip(GanttItem item, SuperToolTip superTip) {
            superTip.Items.AddTitle(item.FullName);
            if (item.Start != null)
                superTip.Items.Add(Util.Localization.Localizer.Format(() =>
                                                                      Core.Properties.Resources.
                                                                          GanttBarView_Tooltip_StartDate,
                                                                      item.Start.Value));
            if (item.End != null)
                superTip.Items.Add(Util.Localization.Localizer.Format(() =>
                                                                      Core.Properties.Resources.
                                                                          GanttBarView_Tooltip_EndDate,
                                                                      item.End.Value));
        }

        /// <summary>
        /// Always true, so the tooltip controller always consults GetObjectInfo.
        /// </summary>
        public bool ShowToolTips {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when called from Dispose rather than a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }         
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the resource settings for the control and uses font-based auto scaling.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttBarView));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GanttBarView";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the horizontal mapping: the date range for headers, the scale in pixels per day
        /// and the day at the left edge.
        /// </summary>
        private struct ViewInfoData {
            public DateRange ViewRange;
            public double PixelsPerDay;
            public DateTime FirstVisibleDay;
        }
    }
}
