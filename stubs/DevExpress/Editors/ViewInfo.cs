// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.ViewInfo, .Drawing, .Registrator): what an
// editor paints (view infos), how (painters), and the registry that maps editor names to editor, repository
// item, view info and painter types.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        private string displayText;

        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
            PaintAppearance = new AppearanceObject();
            FillBackground = true;
        }

        public RepositoryItem Item { get; private set; }

        public BaseEdit OwnerEdit { get { return Item.OwnerEdit; } }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }

        public Rectangle ContentRect { get; set; }

        public AppearanceObject PaintAppearance { get; set; }

        public bool FillBackground { get; set; }

        public Point MousePosition { get; set; }

        public string DisplayText { get { return displayText ?? Item.GetDisplayText(EditValue); } }

        public void SetDisplayText(string text)
        {
            displayText = text;
        }

        /// <summary>Works out the content rectangle and the appearance for the current bounds.</summary>
        public virtual void CalcViewInfo(Graphics g)
        {
            displayText = null;
            ContentRect = Rectangle.Inflate(Bounds, -2, -2);
            PaintAppearance.Reset();
            PaintAppearance.Assign(Item.Appearance);
            if (!PaintAppearance.Options.UseBackColor)
                PaintAppearance.BackColor = Item.ReadOnly ? SystemColors.Control : SystemColors.Window;
            if (!PaintAppearance.Options.UseForeColor)
                PaintAppearance.ForeColor = Item.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            if (OwnerEdit != null && !PaintAppearance.Options.UseFont)
                PaintAppearance.Font = OwnerEdit.Font;
        }

        public virtual EditHitInfo CalcHitInfo(Point p)
        {
            return new EditHitInfo(Bounds.Contains(p) ? EditHitTest.None : EditHitTest.Outside, null);
        }
    }

    public enum EditHitTest { None, Outside, Button, Glyph, Text }

    public class EditHitInfo
    {
        public EditHitInfo(EditHitTest hitTest, EditorButton button)
        {
            HitTest = hitTest;
            HitObject = button;
        }

        public EditHitTest HitTest { get; private set; }

        public object HitObject { get; private set; }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }

        /// <summary>The visible buttons and where they are drawn.</summary>
        public Collection<KeyValuePair> ButtonRects { get; } = new Collection<KeyValuePair>();

        public class KeyValuePair
        {
            public EditorButton Button;
            public Rectangle Bounds;
        }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            ButtonRects.Clear();
            var props = Item as RepositoryItemButtonEdit;
            Rectangle content = ContentRect;
            if (props != null)
            {
                // left buttons from the left edge, right buttons end at the right edge, each in collection order
                int left = content.Left, rightWidth = 0;
                foreach (EditorButton button in props.Buttons)
                    if (button.Visible && !button.IsLeft)
                        rightWidth += button.Width > 0 ? button.Width : ButtonWidth(g, button, content);
                int right = content.Right - rightWidth, x = right;
                foreach (EditorButton button in props.Buttons)
                {
                    if (!button.Visible)
                        continue;
                    int width = button.Width > 0 ? button.Width : ButtonWidth(g, button, content);
                    Rectangle r;
                    if (button.IsLeft) { r = new Rectangle(left, content.Top, width, content.Height); left += width; }
                    else { r = new Rectangle(x, content.Top, width, content.Height); x += width; }
                    ButtonRects.Add(new KeyValuePair { Button = button, Bounds = r });
                }
                content = new Rectangle(left, content.Top, Math.Max(0, right - left), content.Height);
            }
            ContentRect = content;
        }

        /// <summary>A button's own width: square, or as wide as its image or glyph caption; no wider than the editor.</summary>
        private static int ButtonWidth(Graphics g, EditorButton button, Rectangle content)
        {
            int width = Math.Max(16, content.Height);
            if (button.Image != null)
                width = Math.Max(width, button.Image.Width + 6);
            if (button.Kind == ButtonPredefines.Glyph && !string.IsNullOrEmpty(button.Caption) && g != null)
                width = Math.Max(width, (int)g.MeasureString(button.Caption, SystemFonts.DefaultFont).Width + 8);
            return Math.Min(width, Math.Max(16, content.Width));
        }

        public EditorButton ButtonAt(Point p)
        {
            foreach (KeyValuePair pair in ButtonRects)
                if (pair.Bounds.Contains(p))
                    return pair.Button;
            return null;
        }

        public override EditHitInfo CalcHitInfo(Point p)
        {
            EditorButton button = ButtonAt(p);
            if (button != null)
                return new EditHitInfo(EditHitTest.Button, button);
            return base.CalcHitInfo(p);
        }
    }

    public class BaseSpinEditViewInfo : ButtonEditViewInfo
    {
        public BaseSpinEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class PopupBaseEditViewInfo : ButtonEditViewInfo
    {
        public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class PopupContainerEditViewInfo : PopupBaseEditViewInfo
    {
        public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class CheckObjectInfoArgs : ObjectInfoArgs
    {
        public Rectangle GlyphRect { get; set; }

        public Rectangle CaptionRect { get; set; }

        public System.Windows.Forms.CheckState CheckState { get; set; }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item)
        {
            CheckInfo = new CheckObjectInfoArgs();
            FillBackground = item.Appearance.Options.UseBackColor;
        }

        public CheckObjectInfoArgs CheckInfo { get; private set; }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            var props = Item as RepositoryItemCheckEdit;
            int size = 13;
            Rectangle b = Bounds;
            HorzAlignment align = props != null ? props.GlyphAlignment : HorzAlignment.Near;
            int x = align == HorzAlignment.Center ? b.X + (b.Width - size) / 2 : align == HorzAlignment.Far ? b.Right - size - 2 : b.X + 2;
            CheckInfo.GlyphRect = new Rectangle(x, b.Y + (b.Height - size) / 2, size, size);
            CheckInfo.CaptionRect = align == HorzAlignment.Far ? new Rectangle(b.X, b.Y, Math.Max(0, x - b.X - 2), b.Height) : new Rectangle(x + size + 4, b.Y, Math.Max(0, b.Right - x - size - 4), b.Height);
            CheckInfo.CheckState = props != null ? props.GetCheckState(EditValue) : System.Windows.Forms.CheckState.Unchecked;
            ContentRect = CheckInfo.CaptionRect;
        }
    }

    public class RadioGroupViewInfo : BaseEditViewInfo
    {
        public RadioGroupViewInfo(RepositoryItem item) : base(item) { }

        /// <summary>The rectangles of the items, in item order.</summary>
        public Rectangle[] ItemRects { get; private set; } = new Rectangle[0];

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            // The items draw their own captions; the edit value's text is not drawn over them.
            SetDisplayText(string.Empty);
            var props = Item as RepositoryItemRadioGroup;
            int count = props != null ? props.Items.Count : 0;
            ItemRects = new Rectangle[count];
            if (count == 0)
                return;
            int columns = props.Columns > 0 ? Math.Min(props.Columns, count) : count;
            int rows = (count + columns - 1) / columns;
            Rectangle r = ContentRect;
            int w = r.Width / columns, h = r.Height / rows;
            for (int i = 0; i < count; i++)
                ItemRects[i] = new Rectangle(r.X + (i % columns) * w, r.Y + (i / columns) * h, w, h);
        }

        public int GetItemIndexByPoint(Point p)
        {
            for (int i = 0; i < ItemRects.Length; i++)
                if (ItemRects[i].Contains(p))
                    return i;
            return -1;
        }
    }

    public class LookUpRowInfo
    {
        public LookUpRowInfo(int rowIndex, Rectangle bounds)
        {
            RowIndex = rowIndex;
            Bounds = bounds;
        }

        public int RowIndex { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    /// <summary>The rows of a lookup's drop-down as laid out on screen.</summary>
    public class PopupLookUpEditFormViewInfo
    {
        private readonly Func<Point, int> rowAt;
        private readonly Func<int, Rectangle> rowBounds;

        public PopupLookUpEditFormViewInfo(Func<Point, int> rowAt, Func<int, Rectangle> rowBounds)
        {
            this.rowAt = rowAt;
            this.rowBounds = rowBounds;
        }

        public LookUpRowInfo FindRow(Point p)
        {
            int row = rowAt(p);
            return row < 0 ? null : new LookUpRowInfo(row, rowBounds(row));
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }

        public BaseEditViewInfo ViewInfo { get; private set; }
    }

    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, Rectangle bounds)
        {
            Button = button;
            Bounds = bounds;
        }

        public EditorButton Button { get; private set; }
    }

    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            BaseEditViewInfo vi = info.ViewInfo;
            if (vi.FillBackground)
                vi.PaintAppearance.FillRectangle(info.Cache, info.Bounds);
            DrawContent(info);
        }

        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            DrawText(info);
        }

        protected virtual void DrawText(ControlGraphicsInfoArgs info)
        {
            BaseEditViewInfo vi = info.ViewInfo;
            Rectangle r = Rectangle.Inflate(vi.ContentRect, -1, 0);
            // a box lower than the font's height and 2 pixels (a grid cell's) drops the text's underscores: grown about its middle
            r.Inflate(0, Math.Max(0, (vi.PaintAppearance.Font.Height + 3 - r.Height) / 2));
            using (StringFormat format = vi.PaintAppearance.TextOptions.GetStringFormat())
                info.Graphics.DrawString(vi.DisplayText ?? string.Empty, vi.PaintAppearance.Font, info.Cache.GetSolidBrush(vi.PaintAppearance.GetForeColor()), r, format);
        }
    }

    public class TextEditPainter : BaseEditPainter
    {
    }

    public class ButtonEditPainter : TextEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
            var vi = info.ViewInfo as ButtonEditViewInfo;
            if (vi == null)
                return;
            foreach (ButtonEditViewInfo.KeyValuePair pair in vi.ButtonRects)
                DrawButton(info, pair.Button, pair.Bounds);
        }

        /// <summary>
        /// In this stub buttons are drawn as plain system buttons carrying their image or display
        /// text. The suite paints them with its look-and-feel skin and predefined glyphs.
        /// </summary>
        protected virtual void DrawButton(ControlGraphicsInfoArgs info, EditorButton button, Rectangle r)
        {
            ControlPaint.DrawButton(info.Graphics, r, button.Enabled ? ButtonState.Normal : ButtonState.Inactive);
            if (XtraBars.BarItem.ShowsGlyph(button.Image))
                info.Graphics.DrawImage(button.Image, r.X + (r.Width - button.Image.Width) / 2, r.Y + (r.Height - button.Image.Height) / 2, button.Image.Width, button.Image.Height);
            else
                TextRenderer.DrawText(info.Graphics, IsSpinButton(info, button) ? "\u25B4\u25BE" : button.DisplayText, SystemFonts.DefaultFont, r,
                    button.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private static bool IsSpinButton(ControlGraphicsInfoArgs info, EditorButton button)
        {
            var spin = info.ViewInfo.Item as RepositoryItemSpinEdit;
            return spin != null && spin.SpinButtonIndex == button.Index;
        }
    }

    public class CheckEditPainter : BaseEditPainter
    {
        /// <summary>
        /// In this stub the check glyph is the system check box or radio button. The suite draws it
        /// with its look-and-feel skin.
        /// </summary>
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            var vi = info.ViewInfo as CheckEditViewInfo;
            if (vi == null)
                return;
            var props = vi.Item as RepositoryItemCheckEdit;
            ButtonState state = vi.CheckInfo.CheckState == System.Windows.Forms.CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            if (!vi.Item.Enabled)
                state |= ButtonState.Inactive;
            if (props != null && props.CheckStyle == CheckStyles.Radio)
                ControlPaint.DrawRadioButton(info.Graphics, vi.CheckInfo.GlyphRect, state);
            else if (vi.CheckInfo.CheckState == System.Windows.Forms.CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(info.Graphics, vi.CheckInfo.GlyphRect, ButtonState.Checked);
            else
                ControlPaint.DrawCheckBox(info.Graphics, vi.CheckInfo.GlyphRect, state);
            if (props != null && !string.IsNullOrEmpty(props.Caption))
                TextRenderer.DrawText(info.Graphics, props.Caption, vi.PaintAppearance.Font, vi.CheckInfo.CaptionRect, vi.PaintAppearance.GetForeColor(),
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>What an editor name stands for: the editor, its repository item, view info and painter.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
        }

        public string Name { get; private set; }

        public Type EditorType { get; private set; }

        public Type PropertiesType { get; private set; }

        public Type ViewInfoType { get; private set; }

        public BaseEditPainter Painter { get; private set; }

        public bool DesignTimeVisible { get; private set; }

        public Image Image { get; private set; }

        public virtual BaseEdit CreateEditor()
        {
            return (BaseEdit)Activator.CreateInstance(EditorType);
        }

        public virtual RepositoryItem CreateRepositoryItem()
        {
            return (RepositoryItem)Activator.CreateInstance(PropertiesType);
        }

        public virtual BaseEditViewInfo CreateViewInfo(RepositoryItem item)
        {
            return ViewInfoType != null ? (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item) : new BaseEditViewInfo(item);
        }
    }

    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        /// <summary>The entry of a name (the last one registered under it), or null.</summary>
        public EditorClassInfo this[string name]
        {
            get
            {
                for (int i = Count - 1; i >= 0; i--)
                    if (this[i].Name == name)
                        return this[i];
                return null;
            }
        }
    }

    public class EditorRegistrationInfo
    {
        private static EditorRegistrationInfo defaultInfo;

        public EditorRegistrationInfo()
        {
            Editors = new EditorClassInfoCollection();
        }

        /// <summary>The registry every editor looks itself up in; it starts with the suite's editors.</summary>
        public static EditorRegistrationInfo Default
        {
            get
            {
                if (defaultInfo == null)
                {
                    defaultInfo = new EditorRegistrationInfo();
                    defaultInfo.RegisterStandardEditors();
                }
                return defaultInfo;
            }
        }

        public EditorClassInfoCollection Editors { get; private set; }

        private void Add(string name, Type editor, Type properties, Type viewInfo, BaseEditPainter painter)
        {
            Editors.Add(new EditorClassInfo(name, editor, properties, viewInfo, painter, true));
        }

        private void RegisterStandardEditors()
        {
            Add("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(BaseEditViewInfo), new TextEditPainter());
            Add("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Add("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("MRUEdit", typeof(MRUEdit), typeof(RepositoryItemMRUEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            // In this stub, FontEdit creates a ComboBoxEdit, while the suite has a FontEdit class
            // of its own.
            Add("FontEdit", typeof(ComboBoxEdit), typeof(RepositoryItemFontEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("GridLookUpEdit", typeof(GridLookUpEdit), typeof(RepositoryItemGridLookUpEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Add("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseSpinEditViewInfo), new ButtonEditPainter());
            Add("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(BaseEditViewInfo), new TextEditPainter());
            Add("MemoExEdit", typeof(MemoExEdit), typeof(RepositoryItemMemoExEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), new CheckEditPainter());
            Add("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(RadioGroupViewInfo), new BaseEditPainter());
            Add("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit), typeof(BaseEditViewInfo), new BaseEditPainter());
            Add("ImageEdit", typeof(ImageEdit), typeof(RepositoryItemImageEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit), typeof(PopupBaseEditViewInfo), new ButtonEditPainter());
            Add("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter());
            Add("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar), typeof(BaseEditViewInfo), new BaseEditPainter());
            Add("RangeTrackBarControl", typeof(RangeTrackBarControl), typeof(RepositoryItemRangeTrackBar), typeof(BaseEditViewInfo), new BaseEditPainter());
            Add("ZoomTrackBarControl", typeof(ZoomTrackBarControl), typeof(RepositoryItemZoomTrackBar), typeof(BaseEditViewInfo), new BaseEditPainter());
            Add("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), typeof(BaseEditViewInfo), new BaseEditPainter());
            Add("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), typeof(BaseEditViewInfo), new BaseEditPainter());
        }
    }

    /// <summary>Names the static method that registers a custom editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }
}
