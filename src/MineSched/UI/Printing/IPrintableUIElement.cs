/*
 * Declares a disposable printable element that exposes its IPrintable and a title. It has a
 * settable size, a resize switch and a new-page flag, and can resize itself to fit bounds after
 * reserving a title height.
 */
using System;
using DevExpress.XtraPrinting;
using System.Drawing;

namespace MineSched.UI.Printing
{
    public interface IPrintableUIElement : IDisposable
    {
        IPrintable PrintableControl { get; }

        string PrintableControlTitle { get; }

        Size Size { get; set; }

        bool AllowResize { get; set; }

        bool StartNewPage { get; set; }

        void ResizeToFit(Size bounds, int titleHeight);
    }
}
