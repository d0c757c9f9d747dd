/*
 * Builds the licence dialog in code: a read-only, resizable text area holding the agreement text,
 * with two buttons below it whose dialog results the caller reads. The text shown is chosen from
 * the release type of the calling assembly's product details.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Reflection;

namespace MineSched.UI
{
    /// <summary>
    /// Shows the licence agreement at start-up. Accepting closes the form with OK; declining or
    /// closing it gives Cancel, and the program then ends. Alpha, beta and interim builds show the
    /// beta agreement.
    /// </summary>
    public class AgreementForm : XtraForm
    {
        private readonly MemoEdit memoAgreement;
        private readonly SimpleButton butAccept;
        private readonly SimpleButton butDecline;

        public AgreementForm()
        {
            ProductInfo productInfo = ProductInfo.FromCallingAssembly();

            Text = productInfo.ShortProductName;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 440);
            MinimizeBox = false;
            MaximizeBox = false;
            // Unlike the other dialogs here, this one shows in the taskbar.
            ShowInTaskbar = true;

            memoAgreement = new MemoEdit();
            memoAgreement.Properties.ReadOnly = true;
            memoAgreement.SetBounds(12, 12, 576, 376);
            // Anchored on all four sides so the text area grows with the form, while the buttons,
            // anchored bottom-right, stay in the corner.
            memoAgreement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Only the General release type gets the first resource; every other release type
            // falls through to the alpha/beta text.
            memoAgreement.Text = productInfo.ReleaseType == ProductInfo.ReleaseTypes.General
                                     ? Properties.Resources.OST_Agreement
                                     : Properties.Resources.AlphaBetaLicenseAgreement;

            butAccept = new SimpleButton { Text = "I Accept", DialogResult = DialogResult.OK };
            butAccept.SetBounds(408, 400, 85, 26);
            butAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            butDecline = new SimpleButton { Text = "Decline", DialogResult = DialogResult.Cancel };
            butDecline.SetBounds(503, 400, 85, 26);
            butDecline.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(memoAgreement);
            Controls.Add(butAccept);
            Controls.Add(butDecline);
            // Enter accepts the agreement and Esc declines it, giving the same results as the two
            // buttons.
            AcceptButton = butAccept;
            CancelButton = butDecline;
        }
    }
}
