using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MineSched.UI.Licencing
{
    /// <summary>
    /// A label that is transparent to mouse hit testing, so mouse input passes through to what lies beneath it
    /// </summary>
    class ClickThroughLabelControl : LabelControl
    {
        private const int HTTRANSPARENT = -1;
        private const int WM_NCHITTEST = 0x0084;

        protected override void WndProc(ref Message msg)
        {
            // Answering the hit test with transparent makes Windows send the mouse message to the
            // window underneath, so clicks pass through the label.
            if (msg.Msg == WM_NCHITTEST)
            {
                msg.Result = new IntPtr(HTTRANSPARENT);
            }
            else
            {
                base.WndProc(ref msg);
            }
        }
    }
}
