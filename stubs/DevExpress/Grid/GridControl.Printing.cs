// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid): a grid prints as it shows.
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : IPrintable
    {
        public void Print(Graphics graphics, Rectangle bounds)
        {
            PrintableImage.Draw(this, graphics, bounds);
        }
    }
}
