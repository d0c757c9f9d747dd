using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace MineSched.UI.Printing
{
    /// <summary>
    /// Prints one line of text, a document title or an element's caption, in the given appearance.
    /// </summary>
    public class CaptionLink : LinkBase
    {
        /// <summary>
        /// Height in pixels of a caption in the default caption font.
        /// </summary>
        public const int DefaultHeight = 30;

        private string text;

        public CaptionLink(string text, AppearanceObjectEx appearance)
        {
            this.text = text ?? string.Empty;
            Appearance = new AppearanceObjectEx();
            if (appearance != null)
            {
                Appearance.Assign(appearance);
            }
        }

        public AppearanceObjectEx Appearance { get; private set; }

        /// <summary>
        /// The height of one line of the caption font plus a margin, so a larger font takes more space.
        /// </summary>
        public int Height
        {
            get { return Appearance.Font == null ? DefaultHeight : Appearance.Font.Height + 10; }
        }

        protected override void CreateDetail(BrickGraphics gr)
        {
            gr.DrawBrick(new SizeF(gr.ClientPageSize.Width, Height), (g, bounds) =>
            {
                using (var back = new SolidBrush(Appearance.BackColor.IsEmpty ? Color.White : Appearance.BackColor))
                using (var fore = new SolidBrush(Appearance.ForeColor.IsEmpty ? Color.Black : Appearance.ForeColor))
                {
                    g.FillRectangle(back, bounds);
                    g.DrawString(text, Appearance.Font ?? SystemFonts.DefaultFont, fore, bounds,
                                 new StringFormat { LineAlignment = StringAlignment.Center });
                }
            });
        }
    }
}
