// Stand-in for the DevExpress WinForms suite (DevExpress.XtraPrinting): what a control that can be printed offers
// a printing link.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public interface IPrintable
    {
        /// <summary>Draws the control's content, at its print size, onto a page.</summary>
        void Print(Graphics graphics, Rectangle bounds);
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>Prints a control as it shows on screen, drawn at its size into the page bounds.</summary>
    public static class PrintableImage
    {
        public static void Draw(System.Windows.Forms.Control control, Graphics graphics, Rectangle bounds)
        {
            using (var bitmap = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height)))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                graphics.DrawImage(bitmap, bounds);
            }
        }
    }
}
