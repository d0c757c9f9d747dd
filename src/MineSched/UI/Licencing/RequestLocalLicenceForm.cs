/*
 * Dialog for requesting a local licence. On load it lists the dongles found by the shared
 * licensing provider and selects the first one. Its two buttons pass the chosen host ID either
 * into a licensing web address or into a mail link built from a localised resource template, and
 * each result is opened through the shell.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zalsalor.Libraries.SharedLicencing;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Licensing;

namespace MineSched.UI.Licencing
{
    public partial class RequestLocalLicenceForm : XtraForm
    {
        /// <summary>
        /// Creates a new instance of <see cref="RequestLocalLicenceForm"/>
        /// </summary>
        public RequestLocalLicenceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the currently selected HostId as a string
        /// </summary>
        private string HostId
        {
            // Reads the editor text rather than a selected item, so text typed into the box is
            // used as it stands.
            get { return comboBoxEditDongle.Text; }
        }

        /// <summary>
        /// Fills the dongle selection combo box
        /// </summary>
        private void PopulateDongles()
        {
            comboBoxEditDongle.Properties.Items.Clear();
            comboBoxEditDongle.Properties.Items.AddRange(SharedLicencingProvider.FindDongles().ToArray());
            // A selection is made only when at least one dongle was found; otherwise the box is
            // left without one.
            if (comboBoxEditDongle.Properties.Items.Count > 0) comboBoxEditDongle.SelectedIndex = 0;
        }

        private void OpenSupportWebsite(string hostId)
        {
            // The version is major.minor from the licensing manager, and the user data path is URL
            // path-encoded before it goes into the query.
            string webAddress = string.Format(CultureInfo.InvariantCulture,
                                              "{0}{1}&HardwareID={2}&Version={3}.{4}&UserDir={5}",
                                              "https://licensing.example/UserWebLicensing/default.aspx?SeatNumber=", "MineSched",
                                              hostId, LicensingManager.Instance.VersionMajor, LicensingManager.Instance.VersionMinor, HttpUtility.UrlPathEncode(Application.UserAppDataPath));
            Process.Start(webAddress);
        }

        private void EmailLicenceRequest(string hostId)
        {
            string applicationVersion = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", LicensingManager.Instance.VersionMajor, LicensingManager.Instance.VersionMinor);

            // The resource is a format template taking the product name, the version and the host
            // ID as placeholders 0 to 2, and the result is handed to the shell as a link.
            string emailStub = string.Format(CultureInfo.CurrentUICulture, Resources.LicencingLocalEmailRequest, "MineSched", applicationVersion, hostId);

            // A Win32Exception from Process.Start, as when nothing can open the mail link, is
            // shown as a localised error instead of propagating.
            try
            {
                Process.Start(emailStub);
            }
            catch (Win32Exception)
            {
                VistaDialog.ShowError(Localizer.Format(() => Resources.GenericError), Localizer.Format(() => Resources.LicencingLocalEmailNotFound));
            }
        }

        #region Manage Display

        private void RequestLocalLicenceForm_Load(object sender, EventArgs e)
        {
            PopulateDongles();
        }

        private void simpleButtonWeb_Click(object sender, EventArgs e)
        {
            OpenSupportWebsite(HostId);
        }

        private void simpleButtonEmail_Click(object sender, EventArgs e)
        {
            EmailLicenceRequest(HostId);
        }

        #endregion
    }
}
