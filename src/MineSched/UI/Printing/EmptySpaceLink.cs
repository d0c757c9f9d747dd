using System.Drawing;

using DevExpress.XtraPrinting;

namespace MineSched.UI.Printing
{
    /// <summary>
    /// Leaves a blank space of the given size in the printed document.
    /// </summary>
    public class EmptySpaceLink : LinkBase
    {
        public int Width { get; set; }

        public int Height { get; set; }

        protected override void CreateDetail(BrickGraphics gr)
        {
            gr.DrawBrick(new SizeF(Width, Height), (g, bounds) => { });
        }
    }
}
