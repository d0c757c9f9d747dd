/*
 * Watches keyboard messages application-wide before normal dispatch, and refreshes the viewport's
 * cursor on every key press or release while the viewport is visible. KeyUsedForOrbit is a flag
 * that other code sets when an orbit gesture used the key. On a release of LMenu or Menu, the
 * filter swallows the message if that flag is set or a tool is active, then clears the flag. The
 * constructor registers the filter and Dispose unregisters it, so each instance must be disposed
 * to stop filtering.
 */
using System;
using System.Windows.Forms;
using MineSched.WinForms;

namespace MineSched.Graphics3DEyeshot
{
    internal class OrbitHotKeyHandler : IMessageFilter, IDisposable
    {

        private MineSchedViewport view;

        public OrbitHotKeyHandler(MineSchedViewport view)
        {
            this.view = view;
            MessageFiltering.AddEarlyMessageFilter(this);
        }

        public bool KeyUsedForOrbit { get; set; }

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x0100;
            const int WM_SYSKEYDOWN = 0x0104;
            const int WM_KEYUP = 0x0101;
            const int WM_SYSKEYUP = 0x0105;

            bool cancel = false;
            switch (m.Msg)
                {
                    case WM_KEYUP:
                    case WM_SYSKEYUP:
                        // For key messages, WParam carries the virtual-key code.
                        int key = m.WParam.ToInt32();
                        // LMenu and Menu are the virtual-key codes the filter treats as the orbit key;
                        // the release is cancelled only when an orbit used it or a tool is active.
                        if ((KeyUsedForOrbit || view.ActiveTool != null) && (key == (int)Keys.LMenu || key == (int)Keys.Menu))
                            {
                                // Resetting on the matching release means the next release passes
                                // through unless an orbit sets the flag again or a tool is active.
                                KeyUsedForOrbit = false;
                                cancel = true;
                            }
                        if (view.Visible)
                            view.UpdateCursor();
                        break;
                    case WM_KEYDOWN:
                    case WM_SYSKEYDOWN:
                        if (view.Visible)
                            view.UpdateCursor();
                        break;
                }
            // Returning true stops further dispatch of the message, which is how the key release
            // is swallowed.
            return cancel;
        }

        /// <summary>
        /// Only Alt on its own matches; Alt combined with other keys or modifiers compares unequal
        /// and returns false.
        /// </summary>
        internal bool IsOrbitHotKey(Keys keys)
        {
            return keys == Keys.Alt;
        }

        public void Dispose()
        {
            MessageFiltering.RemoveEarlyMessageFilter(this);
        }
    }
}
