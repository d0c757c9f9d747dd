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
