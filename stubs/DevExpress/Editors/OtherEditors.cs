// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors, .Popup): picture, track bar (single and
// range), progress bar, colour, image and memo drop-down editors, with their repository items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows an image: EditValue is an Image or the bytes of one.</summary>
    public class PictureEdit : BaseEdit
    {
        public PictureEdit()
        {
            Size = new Size(100, 96);
        }

        public override string EditorTypeName { get { return "PictureEdit"; } }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return RepositoryItemPictureEdit.ToImage(EditValue); }
            set { EditValue = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            using (var brush = new SolidBrush(Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : BackColor))
                e.Graphics.FillRectangle(brush, r);
            Image image = Image;
            if (image != null)
                e.Graphics.DrawImage(image, Properties.GetImageBounds(Rectangle.Inflate(r, -BorderWidth, -BorderWidth), image.Size));
            DrawBorder(e.Graphics, r);
        }
    }

    public delegate void TrackBarValueToolTipEventHandler(object sender, TrackBarValueToolTipEventArgs e);

    public class TrackBarValueToolTipEventArgs : EventArgs
    {
        public TrackBarValueToolTipEventArgs(ToolTipControllerShowEventArgs showArgs)
        {
            ShowArgs = showArgs;
        }

        public ToolTipControllerShowEventArgs ShowArgs { get; private set; }
    }

    /// <summary>A track bar: EditValue is the int Value between Minimum and Maximum.</summary>
    public class TrackBarControl : BaseEdit
    {
        protected int dragThumb = -1;

        public TrackBarControl()
        {
            Size = new Size(104, 45);
            base.EditValue = 0;
        }

        public override string EditorTypeName { get { return "TrackBarControl"; } }

        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

        public event EventHandler ValueChanged { add { Properties.ValueChanged += value; } remove { Properties.ValueChanged -= value; } }

        public int Value
        {
            get { return EditValue is int ? (int)EditValue : Convert.ToInt32(EditValue ?? 0); }
            set { EditValue = Properties.Clamp(value); }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseValueChanged(EventArgs.Empty);
        }

        /// <summary>The track the thumbs run along.</summary>
        protected Rectangle TrackRect
        {
            // The track is always horizontal, as Orientation is never read in this stub, unlike
            // DevExpress, which lays the track bar out vertically for Orientation.Vertical.
            get { return new Rectangle(8, 8, Math.Max(1, Width - 16), 4); }
        }

        protected int ValueToX(int value)
        {
            RepositoryItemTrackBar p = Properties;
            int range = Math.Max(1, p.Maximum - p.Minimum);
            return TrackRect.X + (int)((long)(value - p.Minimum) * TrackRect.Width / range);
        }

        protected int XToValue(int x)
        {
            RepositoryItemTrackBar p = Properties;
            int range = Math.Max(1, p.Maximum - p.Minimum);
            int value = p.Minimum + (int)Math.Round((double)(x - TrackRect.X) * range / TrackRect.Width);
            int step = Math.Max(1, p.SmallChange);
            value = p.Minimum + (int)Math.Round((double)(value - p.Minimum) / step) * step;
            return p.Clamp(value);
        }

        /// <summary>The positions of the thumbs (one here, two in a range track bar).</summary>
        protected virtual int[] ThumbValues { get { return new[] { Value }; } }

        protected virtual void MoveThumb(int thumb, int value)
        {
            Value = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Rectangle track = TrackRect;
            ControlPaint.DrawBorder3D(e.Graphics, track, Border3DStyle.Sunken);
            RepositoryItemTrackBar p = Properties;
            int frequency = Math.Max(1, p.TickFrequency);
            // In this stub, tick marks go below the track for every TickStyle except None, whereas
            // DevExpress draws them above for TopLeft and on both sides for Both.
            if (p.TickStyle != TickStyle.None)
                for (int v = p.Minimum; v <= p.Maximum; v += frequency)
                    e.Graphics.DrawLine(SystemPens.ControlDark, ValueToX(v), track.Bottom + 10, ValueToX(v), track.Bottom + 14);
            foreach (int value in ThumbValues)
            {
                var thumb = new Rectangle(ValueToX(value) - 5, track.Y - 6, 11, 18);
                ControlPaint.DrawButton(e.Graphics, thumb, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            }
            if (Focused)
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || Properties.ReadOnly)
                return;
            if (CanFocus)
                Focus();
            int[] values = ThumbValues;
            int best = 0;
            for (int i = 1; i < values.Length; i++)
                if (Math.Abs(ValueToX(values[i]) - e.X) < Math.Abs(ValueToX(values[best]) - e.X))
                    best = i;
            dragThumb = best;
            MoveThumb(best, XToValue(e.X));
            ShowValueToolTip();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragThumb >= 0)
            {
                MoveThumb(dragThumb, XToValue(e.X));
                ShowValueToolTip();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragThumb = -1;
            ToolTipController.DefaultController.HideHint();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly)
                return;
            RepositoryItemTrackBar p = Properties;
            int[] values = ThumbValues;
            int last = values.Length - 1;
            switch (e.KeyCode)
            {
                case Keys.Right: case Keys.Up: MoveThumb(last, p.Clamp(values[last] + p.SmallChange)); break;
                case Keys.Left: case Keys.Down: MoveThumb(0, p.Clamp(values[0] - p.SmallChange)); break;
                case Keys.PageUp: MoveThumb(last, p.Clamp(values[last] + p.LargeChange)); break;
                case Keys.PageDown: MoveThumb(0, p.Clamp(values[0] - p.LargeChange)); break;
                default: return;
            }
            e.Handled = true;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!Properties.ReadOnly && ThumbValues.Length == 1)
                Value = Properties.Clamp(Value + (e.Delta > 0 ? Properties.SmallChange : -Properties.SmallChange));
        }

        private void ShowValueToolTip()
        {
            if (!Properties.ShowValueToolTip)
                return;
            var args = new ToolTipControllerShowEventArgs { ToolTip = Properties.GetDisplayText(EditValue), SelectedControl = this };
            Properties.RaiseBeforeShowValueToolTip(new TrackBarValueToolTipEventArgs(args));
            ToolTipController.DefaultController.ShowHint(args, PointToScreen(new Point(ValueToX(ThumbValues[Math.Max(0, dragThumb)]), 0)));
        }
    }

    /// <summary>A track bar with two thumbs: EditValue is a TrackBarRange.</summary>
    public class RangeTrackBarControl : TrackBarControl
    {
        public RangeTrackBarControl()
        {
            base.EditValue = new TrackBarRange(0, 0);
        }

        public override string EditorTypeName { get { return "RangeTrackBarControl"; } }

        public new RepositoryItemRangeTrackBar Properties { get { return (RepositoryItemRangeTrackBar)base.Properties; } }

        public new TrackBarRange Value
        {
            get { return EditValue as TrackBarRange ?? new TrackBarRange(Properties.Minimum, Properties.Minimum); }
            set { EditValue = value == null ? null : new TrackBarRange(Properties.Clamp(Math.Min(value.Minimum, value.Maximum)), Properties.Clamp(Math.Max(value.Minimum, value.Maximum))); }
        }

        protected override int[] ThumbValues { get { return new[] { Value.Minimum, Value.Maximum }; } }

        protected override void MoveThumb(int thumb, int value)
        {
            TrackBarRange range = Value;
            Value = thumb == 0 ? new TrackBarRange(Math.Min(value, range.Maximum), range.Maximum) : new TrackBarRange(range.Minimum, Math.Max(value, range.Minimum));
        }
    }

    /// <summary>
    /// Works as a plain track bar in this stub: it draws and handles none of the zoom-out and
    /// zoom-in buttons that DevExpress's zoom track bar has at its ends.
    /// </summary>
    public class ZoomTrackBarControl : TrackBarControl
    {
        public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }

        public new RepositoryItemZoomTrackBar Properties { get { return (RepositoryItemZoomTrackBar)base.Properties; } }
    }

    /// <summary>Shows how far a job has got: EditValue (Position) between Minimum and Maximum.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl()
        {
            Size = new Size(100, 18);
            base.EditValue = 0;
        }

        public override string EditorTypeName { get { return "ProgressBarControl"; } }

        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        public int Position
        {
            get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }

        protected virtual float Fraction
        {
            get
            {
                RepositoryItemProgressBar p = Properties;
                return p.Maximum > p.Minimum ? (float)(Position - p.Minimum) / (p.Maximum - p.Minimum) : 0f;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.FillRectangle(SystemBrushes.Window, r);
            Rectangle inner = Rectangle.Inflate(r, -2, -2);
            DrawBar(e.Graphics, inner);
            if (Properties.ShowTitle)
                TextRenderer.DrawText(e.Graphics, Properties.PercentView ? (int)(Fraction * 100) + "%" : Position.ToString(), Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.SunkenOuter);
        }

        protected virtual void DrawBar(Graphics g, Rectangle inner)
        {
            g.FillRectangle(SystemBrushes.Highlight, new Rectangle(inner.X, inner.Y, (int)(inner.Width * Math.Max(0f, Math.Min(1f, Fraction))), inner.Height));
        }
    }

    /// <summary>A progress bar whose block runs back and forth until stopped.</summary>
    public class MarqueeProgressBarControl : ProgressBarControl
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private int offset;

        public MarqueeProgressBarControl()
        {
            timer.Tick += (s, e) => { offset = (offset + 4) % Math.Max(1, Width * 2); Invalidate(); };
            timer.Start();
        }

        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }

        public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            timer.Enabled = !Properties.Stopped;
        }

        protected override void DrawBar(Graphics g, Rectangle inner)
        {
            if (Properties.Stopped)
                return;
            int block = Math.Max(10, inner.Width / 4);
            int x = offset < Width ? offset : 2 * Width - offset;
            g.FillRectangle(SystemBrushes.Highlight, new Rectangle(inner.X + Math.Min(x, Math.Max(0, inner.Width - block)), inner.Y, block, inner.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A colour editor: EditValue is a Color picked from a drop-down of colour cells.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit()
        {
            base.EditValue = Color.Black;
        }

        public override string EditorTypeName { get { return "ColorEdit"; } }

        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupColorEditForm(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (EditValue is Color)
            {
                Rectangle content = GetViewInfo().ContentRect;
                var swatch = Rectangle.Inflate(content, -2, -2);
                using (var brush = new SolidBrush((Color)EditValue))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
            }
        }

        private class PopupColorEditForm : PopupBaseForm
        {
            private readonly ColorCellsControl cells;
            private Color? picked;

            public PopupColorEditForm(ColorEdit owner) : base(owner)
            {
                cells = new ColorCellsControl(this) { Dock = DockStyle.Fill, Properties = owner.Properties };
                cells.EnterColor += (s, e) =>
                {
                    picked = e.Color;
                    ClosePopup(PopupCloseMode.Normal);
                };
                Controls.Add(cells);
            }

            public override object ResultValue { get { return picked.HasValue ? (object)picked.Value : OwnerEdit.EditValue; } }

            protected override Size CalcFormSizeCore()
            {
                return ColorCellsControlViewInfo.BestSize + new Size(2, 2);
            }
        }
    }

    /// <summary>An image drop-down editor: EditValue is an Image, shown in the drop-down.</summary>
    public class ImageEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            var form = new PopupBaseForm(this);
            var picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            form.Controls.Add(picture);
            form.VisibleChanged += (s, e) => picture.Image = RepositoryItemPictureEdit.ToImage(EditValue);
            return form;
        }
    }

    /// <summary>A text editor whose full text is edited in a memo drop-down.</summary>
    public class MemoExEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }

        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new MemoExPopupForm(this);
        }

        protected override void UpdatePopupForm()
        {
            ((MemoExPopupForm)PopupForm).Memo.Text = EditValue == null ? string.Empty : EditValue.ToString();
        }

        private class MemoExPopupForm : PopupBaseForm
        {
            public MemoExPopupForm(MemoExEdit owner) : base(owner)
            {
                // The memo always gets both scroll bars in this stub, since
                // RepositoryItemMemoExEdit.ScrollBars is only stored, unlike DevExpress, whose
                // memo drop-down follows that setting.
                Memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, ReadOnly = owner.Properties.ReadOnly };
                Controls.Add(Memo);
            }

            public TextBox Memo { get; private set; }

            public override object ResultValue { get { return Memo.Text; } }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && !e.Control)
                    return;
                base.OnKeyDown(e);
            }

            protected override Size CalcFormSizeCore()
            {
                var owner = (MemoExEdit)OwnerEdit;
                return owner.Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(owner.Width, 250), 150) : owner.Properties.PopupFormSize;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public delegate void EnterColorEventHandler(object sender, EnterColorEventArgs e);

    public class EnterColorEventArgs : EventArgs
    {
        public EnterColorEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    /// <summary>The colour cells a colour drop-down shows (8 columns).</summary>
    public class ColorCellsControlViewInfo
    {
        private const int CellSize = 18;
        private const int Columns = 8;
        private static Color[] cellColors = CreateDefaultColors();

        public static Size BestSize
        {
            get { return new Size(Columns * CellSize + 4, ((CellColors.Length + Columns - 1) / Columns) * CellSize + 4); }
        }

        internal static Color[] CellColors { get { return cellColors ?? new Color[0]; } }

        internal static Rectangle CellBounds(int index)
        {
            return new Rectangle(2 + (index % Columns) * CellSize, 2 + (index / Columns) * CellSize, CellSize - 2, CellSize - 2);
        }

        private static Color[] CreateDefaultColors()
        {
            var colors = new Color[56];
            KnownColor[] known = { KnownColor.White, KnownColor.Black, KnownColor.Red, KnownColor.Green, KnownColor.Blue, KnownColor.Yellow, KnownColor.Orange, KnownColor.Purple,
                KnownColor.Gray, KnownColor.Silver, KnownColor.Maroon, KnownColor.Olive, KnownColor.Navy, KnownColor.Teal, KnownColor.Lime, KnownColor.Aqua };
            for (int i = 0; i < colors.Length; i++)
                colors[i] = i < known.Length ? Color.FromKnownColor(known[i]) : Color.FromArgb(255, (i * 37) % 256, (i * 91) % 256, (i * 53) % 256);
            return colors;
        }
    }

    /// <summary>A grid of colour cells; a click on a cell raises EnterColor.</summary>
    public class ColorCellsControl : BaseControl
    {
        public ColorCellsControl(PopupBaseForm ownerForm)
        {
            OwnerForm = ownerForm;
            Size = ColorCellsControlViewInfo.BestSize;
        }

        public event EnterColorEventHandler EnterColor;

        public PopupBaseForm OwnerForm { get; private set; }

        public RepositoryItemColorEdit Properties { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(SystemColors.Window);
            Color[] colors = ColorCellsControlViewInfo.CellColors;
            for (int i = 0; i < colors.Length; i++)
            {
                Rectangle r = ColorCellsControlViewInfo.CellBounds(i);
                if (colors[i].IsEmpty)
                    continue;
                using (var brush = new SolidBrush(colors[i]))
                    e.Graphics.FillRectangle(brush, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            }
            DrawBorder(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Color[] colors = ColorCellsControlViewInfo.CellColors;
            for (int i = 0; i < colors.Length; i++)
                if (ColorCellsControlViewInfo.CellBounds(i).Contains(e.Location) && !colors[i].IsEmpty)
                {
                    EnterColor?.Invoke(this, new EnterColorEventArgs(colors[i]));
                    return;
                }
        }
    }

    /// <summary>A list of named colours.</summary>
    public class ColorListBox : ListBoxControl
    {
        public ColorListBox()
        {
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color color = Color.FromKnownColor(known);
                if (!color.IsSystemColor)
                    Items.Add(color);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit()
        {
            SizeMode = PictureSizeMode.Clip;
            ShowMenu = true;
            PictureAlignment = ContentAlignment.MiddleCenter;
        }

        public override string EditorTypeName { get { return "PictureEdit"; } }

        public PictureSizeMode SizeMode { get; set; }

        public int CustomHeight { get; set; }

        /// <summary>
        /// ShowMenu is only stored: in this stub a right-click opens no menu, while the DevExpress
        /// picture editor shows its context menu (cut, copy, paste, load, save) when ShowMenu is
        /// true.
        /// </summary>
        public bool ShowMenu { get; set; }

        public ContentAlignment PictureAlignment { get; set; }

        /// <summary>An edit value as an image: an Image, or image file bytes.</summary>
        public static Image ToImage(object value)
        {
            var image = value as Image;
            if (image != null)
                return image;
            var bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                try
                {
                    using (var stream = new MemoryStream(bytes))
                        return new Bitmap(Image.FromStream(stream));
                }
                catch (ArgumentException)
                {
                }
            }
            return null;
        }

        /// <summary>Where an image of the given size is drawn in the bounds for SizeMode.</summary>
        public Rectangle GetImageBounds(Rectangle bounds, Size image)
        {
            // In Clip mode (the default case) the image is always centred and PictureAlignment is
            // never read in this stub, unlike DevExpress, which places a clipped image by
            // PictureAlignment.
            switch (SizeMode)
            {
                case PictureSizeMode.Stretch:
                    return bounds;
                case PictureSizeMode.StretchHorizontal:
                    return new Rectangle(bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, bounds.Width, image.Height);
                case PictureSizeMode.StretchVertical:
                    return new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y, image.Width, bounds.Height);
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze:
                    double scale = Math.Min((double)bounds.Width / Math.Max(1, image.Width), (double)bounds.Height / Math.Max(1, image.Height));
                    if (SizeMode == PictureSizeMode.Squeeze)
                        scale = Math.Min(1.0, scale);
                    var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                    return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
                default:
                    return new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
            }
        }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            return string.Empty;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPictureEdit;
            if (source == null)
                return;
            SizeMode = source.SizeMode;
            CustomHeight = source.CustomHeight;
            ShowMenu = source.ShowMenu;
            PictureAlignment = source.PictureAlignment;
        }
    }

    public enum ScrollThumbStyle { Default, ArrowDownRight }

    /// <summary>A range of a range track bar.</summary>
    public class TrackBarRange
    {
        public TrackBarRange() { }

        public TrackBarRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as TrackBarRange;
            return other != null && other.Minimum == Minimum && other.Maximum == Maximum;
        }

        public override int GetHashCode()
        {
            return Minimum * 397 ^ Maximum;
        }

        public override string ToString()
        {
            return Minimum + " - " + Maximum;
        }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private static readonly object ValueChangedKey = new object();
        private static readonly object BeforeShowValueToolTipKey = new object();

        public RepositoryItemTrackBar()
        {
            Maximum = 10;
            SmallChange = 1;
            LargeChange = 5;
            TickFrequency = 1;
            TickStyle = TickStyle.BottomRight;
        }

        public override string EditorTypeName { get { return "TrackBarControl"; } }

        public event EventHandler ValueChanged { add { Events.AddHandler(ValueChangedKey, value); } remove { Events.RemoveHandler(ValueChangedKey, value); } }

        public event TrackBarValueToolTipEventHandler BeforeShowValueToolTip { add { Events.AddHandler(BeforeShowValueToolTipKey, value); } remove { Events.RemoveHandler(BeforeShowValueToolTipKey, value); } }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int SmallChange { get; set; }

        public int LargeChange { get; set; }

        public int TickFrequency { get; set; }

        public TickStyle TickStyle { get; set; }

        public Orientation Orientation { get; set; }

        public bool ShowValueToolTip { get; set; }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }

        public int Clamp(int value)
        {
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTrackBar;
            if (source == null)
                return;
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            SmallChange = source.SmallChange;
            LargeChange = source.LargeChange;
            TickFrequency = source.TickFrequency;
            TickStyle = source.TickStyle;
            Orientation = source.Orientation;
            ShowValueToolTip = source.ShowValueToolTip;
            ScrollThumbStyle = source.ScrollThumbStyle;
        }

        protected internal void RaiseValueChanged(EventArgs e) { ((EventHandler)Events[ValueChangedKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseBeforeShowValueToolTip(TrackBarValueToolTipEventArgs e) { ((TrackBarValueToolTipEventHandler)Events[BeforeShowValueToolTipKey])?.Invoke(GetEventSender(), e); }
    }

    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName { get { return "RangeTrackBarControl"; } }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public RepositoryItemProgressBar()
        {
            Maximum = 100;
            Step = 10;
        }

        public override string EditorTypeName { get { return "ProgressBarControl"; } }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Step { get; set; }

        public bool PercentView { get; set; }

        public bool ShowTitle { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemProgressBar;
            if (source == null)
                return;
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            Step = source.Step;
            PercentView = source.PercentView;
            ShowTitle = source.ShowTitle;
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar
    {
        private bool stopped;

        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }

        public bool Stopped
        {
            get { return stopped; }
            set { stopped = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public RepositoryItemColorEdit()
        {
            ShowColorDialog = true;
            ShowSystemColors = true;
            ShowWebColors = true;
            TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public override string EditorTypeName { get { return "ColorEdit"; } }

        /// <summary>
        /// ShowColorDialog, ShowSystemColors and ShowWebColors are only stored and copied: this
        /// stub's drop-down always shows the single grid of colour cells, while DevExpress's colour
        /// drop-down uses them to switch its Web and System tabs and its colour dialog.
        /// </summary>
        public bool ShowColorDialog { get; set; }

        public bool ShowSystemColors { get; set; }

        public bool ShowWebColors { get; set; }

        /// <summary>
        /// StoreColorAsInteger is only stored: the stub's drop-down result is always a Color,
        /// whereas DevExpress keeps EditValue as an integer colour value when it is true.
        /// </summary>
        public bool StoreColorAsInteger { get; set; }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            if (editValue is Color)
            {
                Color color = (Color)editValue;
                return color.IsNamedColor ? color.Name : string.Format("{0}, {1}, {2}", color.R, color.G, color.B);
            }
            return base.GetValueText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemColorEdit;
            if (source == null)
                return;
            ShowColorDialog = source.ShowColorDialog;
            ShowSystemColors = source.ShowSystemColors;
            ShowWebColors = source.ShowWebColors;
            StoreColorAsInteger = source.StoreColorAsInteger;
        }
    }

    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            return string.Empty;
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public RepositoryItemMemoExEdit()
        {
            ShowIcon = true;
        }

        public override string EditorTypeName { get { return "MemoExEdit"; } }

        /// <summary>
        /// ShowIcon is only stored: in this stub the editor draws no memo icon, while DevExpress
        /// shows one in the edit box when ShowIcon is true.
        /// </summary>
        public bool ShowIcon { get; set; }

        public ScrollBars ScrollBars { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMemoExEdit;
            if (source == null)
                return;
            ShowIcon = source.ShowIcon;
            ScrollBars = source.ScrollBars;
        }
    }
}
