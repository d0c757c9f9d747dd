/*
 * Builds a fixed-size dialog in code that reads the product details from the calling assembly and
 * shows the product name in large bold type above a version line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Reflection;

namespace MineSched.UI
{
    /// <summary>
    /// Help > About: the product name, version and release of the running program.
    /// </summary>
    public class AboutForm : XtraForm
    {
        public AboutForm()
        {
            // Read once here, so the title, the heading and the version line all come from the
            // same product details.
            ProductInfo productInfo = ProductInfo.FromCallingAssembly();

            Text = productInfo.ShortProductName;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(360, 150);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var labelProduct = new LabelControl { Text = productInfo.ShortProductName };
            labelProduct.Font = new Font(labelProduct.Font.FontFamily, 14, FontStyle.Bold);
            labelProduct.Location = new Point(16, 16);

            // The version follows "{0}.{1}.{2} ({3})"; for example major 2, minor 1, revision 5
            // and release type name "Beta" give "2.1.5 (Beta)".
            var labelVersion = new LabelControl
                               {
                                   Text = string.Format("{0}.{1}.{2} ({3})", productInfo.MajorVersion, productInfo.MinorVersion, productInfo.RevisionVersion, productInfo.ReleaseTypeName),
                                   Location = new Point(16, 56),
                               };

            var butOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            butOK.SetBounds(259, 112, 85, 26);

            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(butOK);
            // The single button is both accept and cancel button, so Enter and Esc both close the
            // dialog with OK.
            AcceptButton = butOK;
            CancelButton = butOK;
        }
    }
}
