// Stand-in for the DevExpress WinForms suite (DevExpress.XtraVerticalGrid): a vertical grid prints as it shows.
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraVerticalGrid
{
    public partial class VGridControl : IPrintable
    {
        public void Print(Graphics graphics, Rectangle bounds)
        {
            PrintableImage.Draw(this, graphics, bounds);
        }
    }
}
