using System;
using System.Linq;
using System.Windows.Forms;
using MineSched.UI.Core.DX;

namespace MineSched.UI.Utils {
    /// <summary>
    /// Helpers for the message boxes (VistaDialog) the steps show.
    /// </summary>
    public static class MessageBoxHelpers {
        /// <summary>
        /// When the next modal dialog comes up, its first visible link takes the keyboard focus
        /// instead of its default button.
        /// </summary>
        public static void FocusMessageBoxLink() {
            EventHandler onIdle = null;
            onIdle = (sender, e) => {
                Form dialog = Form.ActiveForm;
                if(dialog == null || !dialog.Modal)
                    return;
                Application.Idle -= onIdle;
                Control link = Descendants(dialog).FirstOrDefault(c => c.Visible && (c is LinkLabel || c is MineSchedLinkLabel));
                if(link != null)
                    link.Select();
            };
            Application.Idle += onIdle;
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent) {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
