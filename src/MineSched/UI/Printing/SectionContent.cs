/*
 * Tracks the vertical space used within one page section and reports the client area still free:
 * the width less 4 pixels, and the height less the space used and 4 pixels.
 */
using System.Drawing;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

namespace MineSched.UI.Printing
{
    internal class SectionContent
    {
        private int spaceUsed;

        public SectionContent()
        {
            this.SpaceUsed = 0;
        }

        public int SpaceUsed
        {
            get { return spaceUsed; }
            set { spaceUsed = value; }
        }

        public Size GetAvailablePageSize(PrintingSystem ps)
        {
            int width, height;
            var size = ps.Graph.ClientPageSize;
            width = (int)size.Width; 
            height = (int)ps.Graph.ClientPageSize.Height;
            // For example, a 700x1000 client page with 120 pixels used gives 696x876.
            return new Size(width - 4, height - (this.SpaceUsed + 4));
        }
    }
}
