/*
 * Inspects each application message before it is dispatched and raises EscapeKeyHit when the
 * message code is one of two values and WParam holds key code 27. It runs only after being
 * registered with Application.AddMessageFilter, and returning false never consumes the message, so
 * normal handling continues.
 */
using System;
using System.Windows.Forms;

namespace MineSched.UI.Development
{
    internal class EscKeyHandler : IMessageFilter
    {
        private EventHandler escapeKeyHit;
        
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 256 || m.Msg == 260)
            {
               
                var keyCode = m.WParam.ToInt32();
                if (keyCode == 27)
                {
                    OnEscapeKeyHit();
                }
            }

            return false;
        }
        
        public event EventHandler EscapeKeyHit
        {
            add { escapeKeyHit += value; }
            remove { escapeKeyHit -= value; }
        }

        private void OnEscapeKeyHit()
        {
            // Skips raising when no handler is attached.
            if (escapeKeyHit != null)
            {
                escapeKeyHit(this, EventArgs.Empty);
            }
        }
    }
}
