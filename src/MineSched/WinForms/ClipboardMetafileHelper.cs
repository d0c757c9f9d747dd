using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace MineSched.WinForms
{
    /// <summary>
    /// Puts an enhanced metafile on the Windows clipboard (CF_ENHMETAFILE), which the managed
    /// Clipboard class cannot do.
    /// </summary>
    public static class ClipboardMetafileHelper
    {
        const uint CF_ENHMETAFILE = 14;

        [DllImport("user32.dll")]
        static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

        [DllImport("user32.dll")]
        static extern bool CloseClipboard();

        [DllImport("gdi32.dll")]
        static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr lpszFile);

        [DllImport("gdi32.dll")]
        static extern bool DeleteEnhMetaFile(IntPtr hemf);

        /// <summary>
        /// Copies the metafile to the clipboard, owned by the window. The metafile is disposed.
        /// Returns false if the clipboard could not be opened or did not take the data.
        /// </summary>
        public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile metafile)
        {
            bool result = false;
            IntPtr hEmf = metafile.GetHenhmetafile();
            if (hEmf != IntPtr.Zero)
            {
                // The clipboard takes a copy; the original handle is deleted below.
                IntPtr hEmfCopy = CopyEnhMetaFile(hEmf, IntPtr.Zero);
                if (hEmfCopy != IntPtr.Zero && OpenClipboard(hWnd))
                {
                    if (EmptyClipboard())
                    {
                        result = SetClipboardData(CF_ENHMETAFILE, hEmfCopy) == hEmfCopy;
                    }
                    CloseClipboard();
                }
                DeleteEnhMetaFile(hEmf);
            }
            metafile.Dispose();
            return result;
        }
    }
}
