// Stand-in for the DevExpress WinForms suite (DevExpress.Utils): appearance objects (colours, font, image,
// text options, each with a Use flag) that controls read when they paint.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        private bool useBackColor, useForeColor, useBorderColor, useFont, useImage, useTextOptions;

        internal event EventHandler Changed;

        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; OnChanged(); } }

        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; OnChanged(); } }

        public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; OnChanged(); } }

        public bool UseFont { get { return useFont; } set { useFont = value; OnChanged(); } }

        public bool UseImage { get { return useImage; } set { useImage = value; OnChanged(); } }

        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; OnChanged(); } }

        public virtual void Assign(AppearanceOptions options)
        {
            useBackColor = options.useBackColor;
            useForeColor = options.useForeColor;
            useBorderColor = options.useBorderColor;
            useFont = options.useFont;
            useImage = options.useImage;
            useTextOptions = options.useTextOptions;
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TextOptions
    {
        public TextOptions()
        {
            HAlignment = HorzAlignment.Default;
            VAlignment = VertAlignment.Default;
            WordWrap = WordWrap.Default;
            Trimming = Trimming.Default;
            HotkeyPrefix = HKeyPrefix.Default;
        }

        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }

        public Trimming Trimming { get; set; }

        public HKeyPrefix HotkeyPrefix { get; set; }

        public void Assign(TextOptions options)
        {
            HAlignment = options.HAlignment;
            VAlignment = options.VAlignment;
            WordWrap = options.WordWrap;
            Trimming = options.Trimming;
            HotkeyPrefix = options.HotkeyPrefix;
        }

        /// <summary>A string format for these options; Default values fall back to the given ones.</summary>
        public StringFormat GetStringFormat(HorzAlignment defaultH = HorzAlignment.Near, VertAlignment defaultV = VertAlignment.Center)
        {
            var format = new StringFormat();
            HorzAlignment h = HAlignment == HorzAlignment.Default ? defaultH : HAlignment;
            VertAlignment v = VAlignment == VertAlignment.Default ? defaultV : VAlignment;
            format.Alignment = h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = v == VertAlignment.Center ? StringAlignment.Center : v == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Near;
            if (WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            format.HotkeyPrefix = HotkeyPrefix == HKeyPrefix.Show ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            return format;
        }
    }

    /// <summary>Colours, font, image and text options; setting one also sets its Use flag.</summary>
    public class AppearanceObject : ICloneable
    {
        /// <summary>
        /// DevExpress takes the default font from the static AppearanceObject.DefaultFont, which
        /// can be changed at run time. This stub always falls back to the system default font.
        /// </summary>
        private static readonly Font DefaultFontValue = SystemFonts.DefaultFont;
        private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private Font font;
        private Image image;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        public AppearanceObject()
        {
            GradientMode = LinearGradientMode.Horizontal;
            ImageAlign = ContentAlignment.MiddleCenter;
            options.Changed += (s, e) => OnChanged();
        }

        public AppearanceObject(AppearanceObject source) : this()
        {
            if (source != null)
                Assign(source);
        }

        public event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; options.UseBackColor = value != Color.Empty; } }

        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; options.UseForeColor = value != Color.Empty; } }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; options.UseBorderColor = value != Color.Empty; } }

        public Font Font
        {
            get { return font ?? DefaultFontValue; }
            set { font = value; options.UseFont = value != null; }
        }

        public Image Image { get { return image; } set { image = value; options.UseImage = value != null; } }

        public ContentAlignment ImageAlign { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        public AppearanceOptions Options { get { return options; } }

        public TextOptions TextOptions { get { return textOptions; } }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null || source == this)
                return;
            backColor = source.backColor;
            backColor2 = source.backColor2;
            foreColor = source.foreColor;
            borderColor = source.borderColor;
            font = source.font;
            image = source.image;
            ImageAlign = source.ImageAlign;
            GradientMode = source.GradientMode;
            textOptions.Assign(source.textOptions);
            options.Assign(source.options);
        }

        /// <summary>Takes from the given appearance each value this one does not use itself.</summary>
        public virtual void Combine(AppearanceObject source)
        {
            if (source == null)
                return;
            if (!options.UseBackColor && source.options.UseBackColor) { BackColor = source.backColor; backColor2 = source.backColor2; }
            if (!options.UseForeColor && source.options.UseForeColor) ForeColor = source.foreColor;
            if (!options.UseBorderColor && source.options.UseBorderColor) BorderColor = source.borderColor;
            if (!options.UseFont && source.options.UseFont) Font = source.font;
            if (!options.UseImage && source.options.UseImage) Image = source.image;
            if (!options.UseTextOptions && source.options.UseTextOptions)
            {
                textOptions.Assign(source.textOptions);
                options.UseTextOptions = true;
            }
        }

        public virtual void Reset()
        {
            backColor = backColor2 = foreColor = borderColor = Color.Empty;
            font = null;
            image = null;
            textOptions.Assign(new TextOptions());
            options.Assign(new AppearanceOptions());
        }

        public virtual object Clone()
        {
            var clone = (AppearanceObject)Activator.CreateInstance(GetType());
            clone.Assign(this);
            return clone;
        }

        public Color GetBackColor() { return options.UseBackColor ? backColor : SystemColors.Window; }

        public Color GetForeColor() { return options.UseForeColor ? foreColor : SystemColors.WindowText; }

        public StringFormat GetStringFormat() { return textOptions.GetStringFormat(); }

        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            using (StringFormat format = GetStringFormat())
                return g.MeasureString(text ?? string.Empty, Font, width, format);
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            if (backColor2 != Color.Empty && options.UseBackColor)
                using (var brush = new LinearGradientBrush(bounds, backColor, backColor2, GradientMode))
                    cache.Graphics.FillRectangle(brush, bounds);
            else
                cache.Graphics.FillRectangle(cache.GetSolidBrush(GetBackColor()), bounds);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (StringFormat format = GetStringFormat())
                cache.Graphics.DrawString(text ?? string.Empty, Font, cache.GetSolidBrush(GetForeColor()), bounds, format);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
        public AppearanceObjectEx() { }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
    }

    public class AppearanceDefault
    {
        public AppearanceDefault(Color foreColor, Color backColor)
        {
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }
    }
}
