/*
 * Builds a small fixed dialog in code with a masked text box and OK and Cancel buttons. The caller
 * shows it, checks the dialog result, and then reads Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MineSched.UI
{
    /// <summary>
    /// Asks for the password of a protected scenario; Password holds what was typed.
    /// </summary>
    public class AskForPasswordForm : XtraForm
    {
        private readonly TextEdit textPassword;

        public AskForPasswordForm()
        {
            Text = "Password";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 100);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            textPassword = new TextEdit();
            // Typed characters are shown as '*'.
            textPassword.Properties.PasswordChar = '*';
            textPassword.SetBounds(12, 20, 296, 22);

            var butOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            butOK.SetBounds(128, 62, 85, 26);
            var butCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            butCancel.SetBounds(223, 62, 85, 26);

            Controls.Add(textPassword);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            AcceptButton = butOK;
            CancelButton = butCancel;
        }

        /// <summary>
        /// Returns whatever is in the box, even after Cancel, so callers must check the dialog
        /// result before using it.
        /// </summary>
        public string Password
        {
            get { return textPassword.Text; }
        }
    }
}
