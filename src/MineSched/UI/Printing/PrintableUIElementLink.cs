/*
 * Builds a composite print link for one element from two parts: a caption link carrying the
 * element's title, followed by a component link for its printable control. The element is
 * optionally resized, and its size is captured once, during construction. GetRequiredSize derives
 * the vertical space the printer reserves for the link from that captured size.
 */
using System;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

namespace MineSched.UI.Printing
{
    public class PrintableUIElementLink : CompositeLink
    {
        /// <summary>
        /// This is captured after any resize in InitLink, so later changes to the element's size
        /// are not reflected.
        /// </summary>
        private Size printableElementSize;
        private CaptionLink captionLink;
        private PrintableComponentLink mainLink;
       
        internal PrintableUIElementLink(IPrintableUIElement element, PrintingSystem ps, PrintingSettings printingSettings, Size bounds)
            : base(ps)
        {
            // New-page breaking is off by default; the printer switches it on after construction
            // when the element must begin a new page.
            this.StartNewPage = false;
            InitLink(printingSettings, bounds, element);
        }

        public bool StartNewPage { get; set; }

        public Size GetRequiredSize()
        {
            Size elementSize = printableElementSize;
            // The size includes the caption height and a 4-pixel margin. An element of 600x400
            // with a 25-pixel caption needs 604x429.
            return new Size(elementSize.Width + 4, captionLink.Height + elementSize.Height + 4);
        }

        protected override void CreateDetail(BrickGraphics gr)
        {
            if (StartNewPage)
            {
                // The break is inserted before the base class writes the caption and the
                // component.
                gr.PrintingSystem.InsertPageBreak(81f);
            }
            base.CreateDetail(gr);
        }

        private void InitLink(PrintingSettings printingSettings, Size bounds, IPrintableUIElement element)
        {
            // A null element throws before any child link is added.
            if (element == null)
            {
                throw new ArgumentNullException();
            }

            captionLink = new CaptionLink(element.PrintableControlTitle, printingSettings.CaptionAppearance);
            Links.Add(captionLink);

            mainLink = new PrintableComponentLink();
            mainLink.Component = element.PrintableControl;
            // The resize runs after the caption link exists, so the caption's height can be
            // subtracted from the bounds.
            if (element.AllowResize)
            {
                element.ResizeToFit(bounds, captionLink.Height);
            }
            printableElementSize = element.Size;
            Links.Add(mainLink);
        }
    }
}
