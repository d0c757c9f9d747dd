/*
 * A modal WinForms dialog for choosing demo, local (a dongle plus a token or licence file) or
 * network licensing. It shows the chosen licence's expiry, seat count and enabled modules, then
 * applies the choice through a SharedLicencingProvider. The constructor loads the saved licensing
 * settings and restores the last mode. Load lists the dongles, and Shown runs server discovery
 * when Network is selected. Mode switches, class selection and validation each end in
 * PopulateDetails, which reads computed properties tied to the current mode and re-checks the
 * read-only module list. OnApply switches the licence and saves settings only when the provider
 * reports no error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zalsalor.Libraries.SharedLicencing;
using MineSched.UI.Core.Properties;
using MineSched.UI.DX;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Licensing;
using MineSched.WinForms.RunTimeCustomisation;
using Resources = MineSched.UI.Properties.Resources;

namespace MineSched.UI.Licencing
{
    /// <summary>
    /// Used modally. DialogResult becomes OK only in OnApply after the provider accepts the choice.
    /// The designer maps the Cancel button to DialogResult.Cancel, and that path leaves the saved
    /// settings untouched.
    /// </summary>
    public sealed class SelectLicenceForm : XtraForm
    {
        /// <summary>
        /// OnApply combines this name with Application.UserAppDataPath when no file path was
        /// entered. That folder is also where the browse dialog starts.
        /// </summary>
        private const string DefaultLicenceFileName = "Licenses.dat";

        /// <summary>
        /// The shared empty list that Options returns when neither descriptor applies. Nothing in
        /// this class adds items to it.
        /// </summary>
        private readonly IList<string> optionsNone = new List<string>();
        /// <summary>
        /// The licensing section, loaded once in the constructor. LoadDefaults, PopulateServers and
        /// PopulateClasses read saved choices from it. OnApply writes the new choice into it, and
        /// SaveSettings persists it only after a successful apply.
        /// </summary>
        private readonly Settings licencingSettings;
        /// <summary>
        /// Built once from the module list's own font, so only the style differs. The DrawItem
        /// handler assigns it to modules listed in RequiredModules.
        /// </summary>
        private readonly Font boldFont;

        /// <summary>
        /// Null until SetLocalLicence restores a saved licence or the Validate button reads one.
        /// OnApply refuses Local mode while it is null or carries an ErrorMessage.
        /// </summary>
        private LocalLicenceDescriptor _localLicenceDescriptor;
        /// <summary>
        /// Assigned only by the public constructor. It stays null on the private path, and OnApply
        /// returns without doing anything in that case.
        /// </summary>
        private readonly SharedLicencingProvider _provider;
        /// <summary>
        /// While true, the ItemChecking handler cancels every check change, so the module list is
        /// read-only to the user. ClearOptions and PopulateOptions lower it only around their own
        /// SetItemChecked calls.
        /// </summary>
        private bool _checkedListBoxControlModulesDisableItemChecking = true;
        /// <summary>
        /// Set through RequiredModules. The setter reads Length and the DrawItem handler calls
        /// Contains on it, so callers assign a non-null array before the list is drawn.
        /// </summary>
        private string[] _requiredModules;
        /// <summary>
        /// The row height restored by the RequiredModules setter when a non-empty array is
        /// assigned.
        /// </summary>
        private readonly float _notificationHeight;
        /// <summary>
        /// Set to true by PopulateServers only after a domain-wide search, meaning an empty path,
        /// reaches a server that answers the probe. A search for a named server sets it back to
        /// false. The server combo's QueryPopUp searches only while it is false, and the Refresh
        /// button clears it.
        /// </summary>
        private bool _foundDomainLicenceManagers;

        #region Constructors

        /// <summary>
        /// Builds the controls and the state that does not need the provider. _provider is still
        /// null here, so no step in this constructor may call the provider. The public constructor
        /// chains here before it assigns the provider and restores the saved choices.
        /// </summary>
        private SelectLicenceForm()
        {
            this.InitializeComponent();

            this.boldFont = new Font(this.checkedListBoxControlModules.Font, FontStyle.Bold);
            // The module list is filled once, with every known module. PopulateOptions and
            // ClearOptions later change only check states, not the items.
            this.checkedListBoxControlModules.Items.AddRange(LicensingManager.Instance.GetAllModules().ToArray());

            // This settings object is kept for the lifetime of the form. SaveSettings loads a
            // fresh copy and replaces only its licensing section with this one.
            this.licencingSettings = MineSchedSettings.Load().Licencing;
            // A saved timeout of zero or below falls back to 20. The result is written back so the
            // saved settings always carry a positive value.
            this.Timeout = this.licencingSettings.TimeoutPeriod <= 0 ? 20 : this.licencingSettings.TimeoutPeriod;
            this.licencingSettings.TimeoutPeriod = this.Timeout;

            // Radio items 0, 1 and 2 are bound to None, Local and Network in that order.
            // SelectedRadioButtonType casts the index straight to the enum, so this order must
            // match the enum values.
            this.radioGroupLicenceType.Properties.Items[0].SetValue<RadioButtonType>(
                RadioButtonType.None,
                Resources.Culture,
                Resources.ResourceManager,
                this.runtimeResourceComponent1.ResourceManager);
            this.radioGroupLicenceType.Properties.Items[1].SetValue<RadioButtonType>(
                RadioButtonType.Local,
                Resources.Culture,
                Resources.ResourceManager,
                this.runtimeResourceComponent1.ResourceManager);
            this.radioGroupLicenceType.Properties.Items[2].SetValue<RadioButtonType>(
                RadioButtonType.Network,
                Resources.Culture,
                Resources.ResourceManager,
                this.runtimeResourceComponent1.ResourceManager);

            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;
            // Capture the designer height of the notification row before RequiredModules can
            // collapse it to 0, so it can be restored later.
            this._notificationHeight = this.tableLayoutPanel.RowStyles[0].Height;
        }

        /// <summary>
        /// Chains to the private constructor first, so the controls, the settings and the radio
        /// values exist before LoadDefaults reads them.
        /// </summary>
        public SelectLicenceForm(SharedLicencingProvider provider)
            : this()
        {
            this._provider = provider;
            // Must follow the provider assignment: LoadDefaults can reach SetLocalLicence, which
            // asks _provider to read the saved licence file.
            this.LoadDefaults();
        }

        #endregion

        /// <summary>
        /// Load runs after the constructor, so the dongle list built here lets the saved host id be
        /// selected. LoadDefaults ran earlier and could not match it.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            PopulateDongleDropdown();
        }

        /// <summary>
        /// Two roles: the getter feeds bold drawing in the module list, and the setter shows or
        /// hides the notification row. For example, an array with one name shows the row at its
        /// designer height, and an empty array collapses it to 0.
        /// </summary>
        public string[] RequiredModules
        {
            get
            {
                return this._requiredModules;
            }
            set
            {
                this._requiredModules = value;

                // Any non-empty array shows the notification row; an empty one hides it by setting
                // the row height to 0.
                bool isNotificationVisible = this._requiredModules.Length > 0;
                this.tableLayoutPanel.RowStyles[0].Height = isNotificationVisible ? this._notificationHeight : 0f;
            }
        }

        /// <summary>
        /// Seeded from the saved TimeoutPeriod in the constructor. Callers can override it
        /// afterwards. OnApply passes it to UseNetworkLicence and saves it back to settings.
        /// </summary>
        public int Timeout { get; set; }

        #region Properties

        /// <summary>
        /// Maps the radio group to the three licensing modes used by the detail properties and
        /// OnApply.
        /// </summary>
        private RadioButtonType SelectedRadioButtonType
        {
            get
            {
                // Direct cast of the index. It depends on the item order set up in the
                // constructor. An index of -1 (nothing selected) would not map to a named value.
                return (RadioButtonType)this.radioGroupLicenceType.SelectedIndex;
            }
            // The explicit OnSelectedRadioButton call refreshes the dialog even when the index is
            // unchanged and SelectedIndexChanged does not fire. When the index does change, the
            // event handler also runs, so the refresh can happen twice.
            set
            {
                this.radioGroupLicenceType.SelectedIndex = (int)value;
                this.OnSelectedRadioButton();
            }
        }

        /// <summary>
        /// The combo's free text, so it can hold a typed name that discovery did not list.
        /// CheckServerConnection, GetClasses and OnApply all use this text.
        /// </summary>
        private String NetworkServer
        {
            get
            {
                return this.comboBoxEditNetworkServer.Text;
            }
            set
            {
                this.comboBoxEditNetworkServer.Text = value;
            }
        }

        /// <summary>
        /// The decimal spin value is cast to UInt16. The designer limits the editor to 1 through
        /// 65535, which fits the type.
        /// </summary>
        private UInt16 NetworkPort
        {
            get
            {
                return (UInt16)this.spinEditNetworkPort.Value;
            }
            set
            {
                this.spinEditNetworkPort.Value = value;
            }
        }

        private String NetworkServerAndPort
        {
            get
            {
                // Builds "server:port" with invariant formatting, for example "licsrv:1234", so
                // the port never picks up culture-specific digit grouping.
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", this.NetworkServer, this.NetworkPort);
            }
        }

        #region LicenceClassDescriptor
        /// <summary>
        /// Null when no class is selected or the selected item is not a
        /// LicenceClassDescriptorDisplayWrapper.
        /// </summary>
        private LicenceClassDescriptor LicenceClassDescriptor
        {
            get
            {
                var displayItem = this.comboBoxEditNetworkClass.SelectedItem as LicenceClassDescriptorDisplayWrapper;
                if (displayItem == null)
                {
                    return null;
                }

                return displayItem.Value;
            }
        }

        /// <summary>
        /// An empty result here is what OnApply treats as "no licence class selected".
        /// </summary>
        private String LicenceClass
        {
            get
            {
                if (this.LicenceClassDescriptor == null)
                {
                    return String.Empty;
                }

                return this.LicenceClassDescriptor.LicenceClass;
            }
        }

        private String Expires
        {
            get
            {
                // Values come only from the descriptor that matches the selected mode. Otherwise a
                // stale local descriptor could show while Network is selected.
                if (this.LocalLicenceDescriptor != null && this.SelectedRadioButtonType == RadioButtonType.Local)
                {
                    return this.LocalLicenceDescriptor.Expires;
                }
                else if (this.LicenceClassDescriptor != null && this.SelectedRadioButtonType == RadioButtonType.Network)
                {
                    return this.LicenceClassDescriptor.Expires;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike Expires, the local branch also requires an empty ErrorMessage. A local licence
        /// that failed validation therefore still shows its expiry but no count.
        /// </summary>
        private String LicenceCount
        {
            get
            {
                var result = string.Empty;

                if (this.LocalLicenceDescriptor != null && string.IsNullOrWhiteSpace(this.LocalLicenceDescriptor.ErrorMessage) && this.SelectedRadioButtonType == RadioButtonType.Local)
                {
                    // A seat count of 0 is shown as unlimited rather than as the number 0.
                    result = Localizer.Format(() => Resources.LicencingDetailCountLocal, (this.LocalLicenceDescriptor.SeatCount == 0) ? Resources.LicencingDetailCountLocalUnlimited : this.LocalLicenceDescriptor.SeatCount.ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                else if (this.LicenceClassDescriptor != null && this.SelectedRadioButtonType == RadioButtonType.Network)
                {
                    // The network text is built from three class values in resource order:
                    // MaxUnits, Available and NoUnits.
                    result = Localizer.Format(
                        () => Resources.LicencingDetailCountNetwork,
                        this.LicenceClassDescriptor.MaxUnits,
                        this.LicenceClassDescriptor.Available,
                        this.LicenceClassDescriptor.NoUnits);
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Computed on every read. PopulateOptions reads it once per module, so for a local licence
        /// GetModulesFromOptions runs once for each list item.
        /// </summary>
        private IEnumerable<String> Options
        {
            get
            {
                if (this.LocalLicenceDescriptor != null && string.IsNullOrWhiteSpace(this.LocalLicenceDescriptor.ErrorMessage) && this.SelectedRadioButtonType == RadioButtonType.Local)
                {
                    // Local options are raw option codes that the provider maps to module names.
                    // Network class options are compared with module names directly.
                    return _provider.GetModulesFromOptions(this.LocalLicenceDescriptor.Options);
                }
                else if (this.LicenceClassDescriptor != null && this.SelectedRadioButtonType == RadioButtonType.Network)
                {
                    return this.LicenceClassDescriptor.Options;
                }

                // An empty list, so PopulateOptions unchecks every module when no valid licence is
                // selected.
                return this.optionsNone;
            }
        }

        #region LocalLicenceFile

        /// <summary>
        /// Only the text of the path box. Changing it does not re-read the licence. Validate or
        /// OnApply has to act on it.
        /// </summary>
        private String LocalLicenceFile
        {
            get
            {
                return this.buttonEditLocalFile.Text;
            }
            // Mirrors the path into the tooltip, so a path too long for the box can still be read
            // in full.
            set
            {
                this.buttonEditLocalFile.Text = value;
                this.buttonEditLocalFile.ToolTip = value;
            }
        }

        /// <summary>
        /// A plain wrapper over the field. Setting it does not refresh the UI, so callers follow it
        /// with PopulateDetails. LoadDefaults relies on its later mode switch for that refresh.
        /// </summary>
        private LocalLicenceDescriptor LocalLicenceDescriptor
        {
            get
            {
                return this._localLicenceDescriptor;
            }

            set
            {
                this._localLicenceDescriptor = value;
            }
        }

        #endregion
        #endregion

        #region Settings

        /// <summary>
        /// Called only from OnApply, and only after the provider returned an empty message.
        /// </summary>
        private void SaveSettings()
        {
            // Reload the whole settings object and replace only the licensing section, so other
            // sections saved elsewhere since this form opened are kept.
            MineSchedSettings settings = MineSchedSettings.Load();
            settings.Licencing = this.licencingSettings;
            MineSchedSettings.Save(settings);
        }

        /// <summary>
        /// Runs once from the public constructor. Network fields come first, then the local
        /// licence, and the mode switch comes last. That order means the refresh triggered by the
        /// mode switch already sees the restored server, port and descriptor.
        /// </summary>
        private void LoadDefaults()
        {
            // Port 1234 is the default when the saved port is 0. The port spin editor also resets
            // to the same value when cleared.
            this.NetworkPort = licencingSettings.NetworkPort > 0 ? licencingSettings.NetworkPort : (ushort)1234;
            this.NetworkServer = licencingSettings.NetworkServer;
            // A local licence is restored only when both the file and the host id were saved. The
            // file is read for the host it was saved against.
            if (!string.IsNullOrWhiteSpace(licencingSettings.LocalLicenceFile) &&
                (!string.IsNullOrWhiteSpace(licencingSettings.LocalHostId)))
            {
                this.SetLocalLicence(licencingSettings.LocalLicenceFile, licencingSettings.LocalHostId);
            }

            // These strings must match the values OnApply writes to Type. Any other value falls
            // through to demo (None).
            switch (licencingSettings.Type)
            {
                case "None":
                    break;
                case "Local":
                    this.SelectedRadioButtonType = RadioButtonType.Local;
                    return;
                case "Network":
                    this.SelectedRadioButtonType = RadioButtonType.Network;
                    return;
            }

            // Also reached for "None" and unknown values. Setting the property refreshes fonts,
            // panels and details.
            this.SelectedRadioButtonType = RadioButtonType.None;
        }

        /// <summary>
        /// Fills the path box, tries to select the host, and reads the licence file for that host
        /// id. Any ErrorMessage on the returned descriptor is kept without a dialog. It surfaces
        /// later in the details or when OnApply blocks.
        /// </summary>
        private void SetLocalLicence(String localLicenceFile, String hostId)
        {
            this.LocalLicenceFile = localLicenceFile;
            // Called from the constructor, when the dongle list is still empty, so this can find
            // no match. Form_Load repopulates the list and reselects the saved host.
            this.SetSelectedHost(hostId);
            LocalLicenceDescriptor = _provider.GetLocalLicenceDescriptorFromFile(localLicenceFile, hostId);
        }

        /// <summary>
        /// A null or empty id, or an id that is not in the list, leaves the current dongle
        /// selection as it is.
        /// </summary>
        private void SetSelectedHost(String hostId)
        {
            if (!String.IsNullOrEmpty(hostId))
            {
                foreach (string host in comboBoxEditDongle.Properties.Items)
                {
                    // Host ids are matched by exact ordinal comparison, so case differences do not
                    // match.
                    if (String.CompareOrdinal(host, hostId) == 0)
                    {
                        comboBoxEditDongle.SelectedItem = host;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Reached from the radio group's change handler and from the SelectedRadioButtonType
        /// setter. It restyles the three descriptions, shows the matching panel and rebuilds the
        /// details.
        /// </summary>
        private void OnSelectedRadioButton()
        {
            var currentRadioButtonType = this.SelectedRadioButtonType;

            // Layout is suspended while three fonts and two panels change, so the dialog relayouts
            // once.
            this.SuspendLayout();

            // Each switch creates a new Font using the label's current font as the template, so
            // only Bold or Regular changes.
            this.labelControlDescriptionNone.Font = new Font(
                this.labelControlDescriptionNone.Font,
                currentRadioButtonType == RadioButtonType.None ? FontStyle.Bold : FontStyle.Regular);

            this.labelControlDescriptionLocal.Font = new Font(
                this.labelControlDescriptionLocal.Font,
                currentRadioButtonType == RadioButtonType.Local ? FontStyle.Bold : FontStyle.Regular);

            this.labelControlDescriptionNetwork.Font = new Font(
                this.labelControlDescriptionNetwork.Font,
                currentRadioButtonType == RadioButtonType.Network ? FontStyle.Bold : FontStyle.Regular);

            // Hide both panels first, so exactly one or neither ends up visible for the chosen
            // mode.
            this.panelLocal.Visible = false;
            this.panelNetwork.Visible = false;

            switch (currentRadioButtonType)
            {
                case RadioButtonType.Local:
                    this.panelLocal.Visible = true;
                    break;
                case RadioButtonType.Network:
                    // Refresh the class combo appearance before the network panel becomes visible.
                    this.UpdateNetworkClassFormatting();
                    this.panelNetwork.Visible = true;
                    break;
                case RadioButtonType.None:
                default:
                    this.panelNetwork.Visible = false;
                    break;
            }

            // Details depend on the selected mode, so they are rebuilt on every switch.
            this.PopulateDetails();

            this.ResumeLayout();
        }

        /// <summary>
        /// Wraps PopulateServers with a wait cursor. Callers pass an empty string for a domain-wide
        /// search (server popup) or the current server text (Shown, Refresh).
        /// </summary>
        private void NetworkRefresh(string networkServer, bool showErrorMessage)
        {
            Cursor lastCursor = this.Cursor;
            // Server discovery and class queries block the UI thread, so a wait cursor is shown
            // for their duration.
            this.Cursor = Cursors.WaitCursor;
            this.PopulateServers(networkServer, showErrorMessage);
            this.Cursor = lastCursor;
        }

        /// <summary>
        /// Probes the server text and port currently in the controls, not the path passed to
        /// PopulateServers. During a domain-wide search, the typed server must therefore still
        /// answer for discovery to go on.
        /// </summary>
        private bool CheckServerConnection(bool displayErrorMessage)
        {
            // A UDP probe of the server and port. Returning false stops any listing or network
            // licence use.
            if (this._provider.CheckPortUDP(this.NetworkServer, this.NetworkPort))
            {
                return true;
            }

            if (displayErrorMessage)
            {
                var msg = Localizer.Format(() => Resources.UnableToConnectToLicenseServer, this.NetworkServer);
                var title = Localizer.Format(() => Resources.UnableToConnectToLicenseServer_Caption);

                VistaDialog.ShowError(title, msg);
            }

            return false;
        }

        /// <summary>
        /// Flow: probe, clear the list, discover, list the servers, pick one, then load that
        /// server's classes. If the probe fails, nothing here changes.
        /// </summary>
        private void PopulateServers(string networkPath, bool showErrorMessage)
        {
            if (this.CheckServerConnection(showErrorMessage))
            {
                // An empty path means a domain-wide search. The flag stops later popups of the
                // server combo from searching again until Refresh clears it.
                this._foundDomainLicenceManagers = string.IsNullOrEmpty(networkPath);

                // The list is cleared only after the server answered, so a failed probe keeps the
                // previous entries.
                this.comboBoxEditNetworkServer.Properties.Items.Clear();

                // With an empty path the search string is just ":port", for example ":1234".
                this._provider.FindLicenceManagers(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", networkPath, this.NetworkPort));
                // The discovered servers fill the dropdown. The same collection is then searched
                // for the saved server.
                var servers = this._provider.GetServers();
                comboBoxEditNetworkServer.Properties.Items.AddRange(servers.ToArray());
                if (comboBoxEditNetworkServer.Properties.Items.Count > 0)
                {
                    // Prefer the saved server if discovery returned it. Otherwise select the first
                    // server found.
                    if (!string.IsNullOrEmpty(this.licencingSettings.NetworkServer) && servers.Contains(this.licencingSettings.NetworkServer))
                    {
                        this.NetworkServer = this.licencingSettings.NetworkServer;
                    }
                    else
                    {
                        this.comboBoxEditNetworkServer.SelectedIndex = 0;
                    }
                }

                // Called explicitly, so classes load whichever way the server was chosen above.
                this.PopulateClasses(showErrorMessage);
            }
        }

        /// <summary>
        /// Reloads the class combo for the current server text. With showErrorMessage false, a
        /// server with no classes just leaves the fields empty and shows no dialog.
        /// </summary>
        private void PopulateClasses(bool showErrorMessage)
        {
            // Clear the class list, details and module checks before querying, so nothing stale
            // stays when the server returns no classes.
            this.comboBoxEditNetworkClass.Properties.Items.Clear();
            this.comboBoxEditNetworkClass.SelectedItem = null;
            this.labelControlDetailsCount.Text = string.Empty;
            this.labelControlDetailsExpires.Text = string.Empty;
            this.ClearOptions();

            // Only the server text is passed here. The port is not part of this query.
            List<LicenceClassDescriptor> licenceClasses = this._provider.GetClasses(this.NetworkServer);
            if (licenceClasses.Count > 0)
            {
                foreach (LicenceClassDescriptor licenceClass in licenceClasses)
                {
                    this.comboBoxEditNetworkClass.Properties.Items.Add(
                        new LicenceClassDescriptorDisplayWrapper(licenceClass));
                }

                if (this.comboBoxEditNetworkClass.Properties.Items.Count > 0)
                {
                    var found = false;

                    // Class choice order: the saved class, matched case-insensitively (tried only
                    // when a saved server exists), then a class named "default", then the first
                    // class.
                    if (!string.IsNullOrEmpty(this.licencingSettings.NetworkServer))
                    {
                        // For example, a saved class "Planning" selects an item named "planning",
                        // since case is ignored under the current UI culture.
                        var item = Enumerable
                            .Cast<LicenceClassDescriptorDisplayWrapper>(this.comboBoxEditNetworkClass.Properties.Items)
                            .FirstOrDefault(i => String.Compare(i.Value.LicenceClass, this.licencingSettings.NetworkClass, true, CultureInfo.CurrentUICulture) == 0);

                        if (item != null)
                        {
                            this.comboBoxEditNetworkClass.SelectedItem = item;
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        // For example, with classes A and Default and no saved match, Default is
                        // chosen. With classes A and B, the fallback below selects A.
                        var item = Enumerable
                            .Cast<LicenceClassDescriptorDisplayWrapper>(this.comboBoxEditNetworkClass.Properties.Items)
                            .FirstOrDefault(i => String.Compare(i.Value.LicenceClass, "default", true, CultureInfo.CurrentUICulture) == 0);

                        if (item != null)
                        {
                            this.comboBoxEditNetworkClass.SelectedItem = item;
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        this.comboBoxEditNetworkClass.SelectedIndex = 0;
                    }
                }

                // Details are refreshed only when classes were returned. With none, the fields
                // stay cleared by the code above.
                this.UpdateNetworkClassFormatting();
                this.PopulateDetails();
            }
            else if (showErrorMessage)
            {
                var msg = Localizer.Format(() => Resources.LicencingClassesUnvavailable, this.NetworkServer, this.NetworkPort);
                var title = Localizer.Format(() => Resources.LicencingClassesUnvavailable_Caption);

                VistaDialog.ShowError(title, msg);
            }
        }

        /// <summary>
        /// Used after the class items change and before the network panel is shown. It resets the
        /// tooltip and makes the combo re-read its properties.
        /// </summary>
        private void UpdateNetworkClassFormatting()
        {
            // Reset the tooltip and force the combo to re-read its properties so its display
            // matches the new items.
            this.comboBoxEditNetworkClass.ResetSuperTip();
            this.comboBoxEditNetworkClass.InternalOnPropertiesChanged();
        }

        /// <summary>
        /// The single refresh point for the detail labels and module checks. The texts come from
        /// Expires and LicenceCount, and the checks from Options, all of which follow the current
        /// mode.
        /// </summary>
        private void PopulateDetails()
        {
            this.labelControlDetailsCountHeading.Enabled = true;
            this.labelControlDetailsExpiresHeading.Enabled = true;
            this.labelControlDetailsExpires.Text = this.Expires;
            this.labelControlDetailsCount.Text = this.LicenceCount;

            this.PopulateOptions();
        }

        /// <summary>
        /// Used by PopulateClasses before a new class query, so no module stays checked from the
        /// previously selected class.
        /// </summary>
        private void ClearOptions()
        {
            // Uncheck all modules. The read-only flag is lowered so these programmatic changes are
            // not cancelled.
            this.checkedListBoxControlModules.SuspendLayout();
            this._checkedListBoxControlModulesDisableItemChecking = false;

            for (int i = 0; i < this.checkedListBoxControlModules.Items.Count; i++)
            {
                this.checkedListBoxControlModules.SetItemChecked(
                    i,
                    false);
            }

            // Restore read-only only after the loop, so the user cannot change checks afterwards.
            this._checkedListBoxControlModulesDisableItemChecking = true;
            this.checkedListBoxControlModules.ResumeLayout();
        }

        /// <summary>
        /// For example, with Options A and C and modules A, B and C, A and C end up checked and B
        /// unchecked.
        /// </summary>
        private void PopulateOptions()
        {
            this.checkedListBoxControlModules.SuspendLayout();
            this._checkedListBoxControlModulesDisableItemChecking = false;

            // A module is checked when its value appears in Options for the current mode. Items
            // whose value is not a string are left unchecked.
            for (int i = 0; i < this.checkedListBoxControlModules.Items.Count; i++)
            {
                var value = this.checkedListBoxControlModules.Items[i].Value as String;
                this.checkedListBoxControlModules.SetItemChecked(
                    i,
                    this.Options.Contains(value));
            }

            this._checkedListBoxControlModulesDisableItemChecking = true;
            this.checkedListBoxControlModules.ResumeLayout();
        }

        /// <summary>
        /// Order: check the input for the mode, ask the provider to switch licence, record the
        /// choice in the settings object, then decide from the returned message. Any early return
        /// leaves DialogResult unchanged, so the dialog stays open.
        /// </summary>
        private void OnApply()
        {
            if (this._provider == null)
            {
                return;
            }

            string message = String.Empty;
            // Messages raised by the licensing calls below are collected and used in place of the
            // provider's own error text.
            using (var messageCapture = LicensingManager.CaptureMessages())
            {
                switch (this.SelectedRadioButtonType)
                {
                    case RadioButtonType.Local:
                        // In Local mode a descriptor must already exist, either restored from
                        // settings or produced by the Validate button.
                        if (this.LocalLicenceDescriptor == null)
                        {
                            var contentMsg = Localizer.Format(() => Resources.NoLicenceSelected);
                            var titleMsg = Localizer.Format(() => Resources.NoLicenceSelected_Caption);
                            VistaDialog.ShowError(titleMsg, contentMsg);
                            return;
                        }

                        // A descriptor carrying an error blocks apply; its message is shown as it
                        // is.
                        if (this.LocalLicenceDescriptor != null && !string.IsNullOrWhiteSpace(this.LocalLicenceDescriptor.ErrorMessage))
                        {
                            // Context-specific messages
                            var msg = this.LocalLicenceDescriptor.ErrorMessage;

                            VistaDialog.ShowError(Localizer.Format(() => Resources.Licencing_Validation_Error_Title), msg);
                            return;
                        }

                        // With no file chosen, the licence is written to Licenses.dat under the
                        // per-user application data folder.
                        if (string.IsNullOrEmpty(this.LocalLicenceFile))
                        {
                            // Written back through the property, so the box shows the default
                            // path. That same path is passed to the provider and saved in
                            // settings.
                            this.LocalLicenceFile = System.IO.Path.Combine(
                                System.Windows.Forms.Application.UserAppDataPath,
                                DefaultLicenceFileName);
                        }

                        // Passes the file path, the token box text and the selected dongle text.
                        message =
                            this._provider.UseLocalLicence(this.LocalLicenceFile, this.tokenTextEdit.Text, this.comboBoxEditDongle.SelectedItem.ToString(), true);

                        this.licencingSettings.Type = "Local";
                        this.licencingSettings.LocalLicenceFile = this.LocalLicenceFile;
                        if (this.LocalLicenceDescriptor != null)
                        {
                            // The host id stored is the one from the descriptor, not the dongle
                            // combo text, so the next LoadDefaults reads the file for the
                            // licence's own host.
                            this.licencingSettings.LocalHostId = this.LocalLicenceDescriptor.HostId;
                        }

                        break;
                    case RadioButtonType.Network:
                        // The server is probed again at apply time, since it may have gone away
                        // since the lists were filled.
                        if (!this.CheckServerConnection(true))
                        {
                            return;
                        }

                        if (string.IsNullOrEmpty(this.LicenceClass))
                        {
                            var contentMsg = Localizer.Format(() => Resources.NoLicenceClassSelected);
                            var titleMsg = Localizer.Format(() => Resources.NoLicenceClassSelected_Caption);
                            VistaDialog.ShowError(titleMsg, contentMsg);
                            return;
                        }

                        // The network licence is requested with the timeout held by this form,
                        // which defaults from settings.
                        message = this._provider.UseNetworkLicence(this.NetworkServerAndPort, this.LicenceClass, this.Timeout);

                        this.licencingSettings.Type = "Network";
                        this.licencingSettings.NetworkPort = this.NetworkPort;
                        this.licencingSettings.NetworkServer = this.NetworkServer;
                        this.licencingSettings.NetworkClass = this.LicenceClass;
                        this.licencingSettings.TimeoutPeriod = this.Timeout;

                        break;
                    case RadioButtonType.None:
                    default:
                        // Demo mode needs no input, so no checks run before this call.
                        message = this._provider.UseDemoLicence();

                        this.licencingSettings.Type = "None";

                        break;
                }

                // Duplicate captured messages are removed and the rest are joined one per line.
                var customMessage = string.Join(Environment.NewLine, messageCapture.AllMessages.Distinct());
                // An empty result from the provider means success. Only then are settings saved
                // and the dialog closed with OK. On failure the settings object is changed in
                // memory but not saved.
                if (!string.IsNullOrEmpty(message))
                {
                    // Captured messages replace the provider's text only when there are any.
                    if (!string.IsNullOrEmpty(customMessage))
                    {
                        message = customMessage;
                    }
                    VistaDialog.ShowError(Localizer.Format(() => Resources.Licencing_Validation_Error_Title), message);
                }
                else
                {
                    this.SaveSettings();
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Opens the request dialog modally and ignores its result. Nothing on this form is
        /// refreshed afterwards.
        /// </summary>
        private void OnRequestLocalLicence()
        {
            var f = new RequestLocalLicenceForm();
            f.ShowDialog(this);
        }

        /// <summary>
        /// Only puts the chosen path into the box. The descriptor and details stay as they were
        /// until Validate reads the file.
        /// </summary>
        private void OnBrowseForLocalLicence()
        {
            var dl = new System.Windows.Forms.OpenFileDialog();
            dl.InitialDirectory = System.Windows.Forms.Application.UserAppDataPath;
            // The .dat filter is listed first, so it is the one selected when the dialog opens.
            dl.Filter = @"License files (*.dat)|*.dat|All files (*.*)|*.*";

            if (dl.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.LocalLicenceFile = dl.FileName;
            }
        }

        /// <summary>
        /// FindDongles is static, so this needs no provider instance. The list is rebuilt from
        /// scratch each time the form loads.
        /// </summary>
        private void PopulateDongleDropdown()
        {
            comboBoxEditDongle.Properties.Items.Clear();
            comboBoxEditDongle.Properties.Items.AddRange(SharedLicencingProvider.FindDongles().ToArray());
            // Reselect the saved host now that dongles are listed. The first dongle is chosen only
            // when no settings object exists.
            if (licencingSettings != null)
            {
                SetSelectedHost(licencingSettings.LocalHostId);
            }
            else if (comboBoxEditDongle.Properties.Items.Count > 0)
            {
                comboBoxEditDongle.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only Network mode starts discovery when the dialog opens. Local and demo modes need no
        /// network work.
        /// </summary>
        private void SelectLicenceForm_Shown(object sender, EventArgs e)
        {
            if (this.SelectedRadioButtonType == RadioButtonType.Network)
            {
                // Let the form finish painting before the blocking network query runs.
                Application.DoEvents();
                // Errors are suppressed at startup, so an unreachable saved server does not raise
                // a dialog on open.
                this.NetworkRefresh(this.NetworkServer, false);
            }
        }

        /// <summary>
        /// Cancels user check changes while the flag is true. ClearOptions and PopulateOptions
        /// lower the flag only for the length of their loops.
        /// </summary>
        private void checkedListBoxControlModules_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            e.Cancel = this._checkedListBoxControlModulesDisableItemChecking;
        }

        private void radioGroupLicenceType_Properties_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectedRadioButton();
        }

        /// <summary>
        /// Unlike the popup search, this refresh targets the typed server and shows connection and
        /// class errors.
        /// </summary>
        private void simpleButtonNetworkRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the flag lets the next server popup run a domain-wide search again.
            this._foundDomainLicenceManagers = false;
            this.NetworkRefresh(this.NetworkServer, true);
        }

        /// <summary>
        /// A new class changes the count, the expiry and the modules, so all details are rebuilt.
        /// </summary>
        private void comboBoxEditNetworkClass_SelectedValueChanged(object sender, EventArgs e)
        {
            this.PopulateDetails();
        }

        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            this.OnApply();
        }

        private void simpleButtonLocalRequest_Click(object sender, EventArgs e)
        {
            this.OnRequestLocalLicence();
        }

        private void buttonEditLocalFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.OnBrowseForLocalLicence();
        }

        private void imageComboBoxEditLocalInstance_SelectedValueChanged(object sender, EventArgs e)
        {
            this.PopulateDetails();
        }

        /// <summary>
        /// Runs before the server dropdown opens. The search below uses an empty path.
        /// </summary>
        private void comboBoxEditNetworkServer_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this._foundDomainLicenceManagers)
            {
                // The first popup triggers a domain-wide search with errors suppressed. Later
                // popups reuse the list.
                this.NetworkRefresh(string.Empty, false);
            }
        }

        /// <summary>
        /// The classes belong to one server, so a new selection reloads them.
        /// </summary>
        private void comboBoxEditNetworkServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A server change reloads its classes without error dialogs.
            this.PopulateClasses(false);
        }

        private void spinEditNetworkPort_ValueChanged(object sender, EventArgs e)
        {
            // A cleared port field is refilled with the 1234 default instead of being left empty.
            if (string.IsNullOrEmpty(this.spinEditNetworkPort.Text))
            {
                this.spinEditNetworkPort.Text = "1234";
            }
        }

        /// <summary>
        /// Bold is applied only to string items found in RequiredModules. Other items keep the
        /// default appearance.
        /// </summary>
        private void checkedListBoxControlModules_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // Modules listed as required are drawn bold.
            if (e.Item is String && this.RequiredModules.Contains((String)e.Item))
            {
                e.Appearance.Font = this.boldFont;
            }
        }
        #endregion

        /// <summary>
        /// Reads a local licence for the selected dongle, either from the token or from the file,
        /// and reports any error. Without a dongle, nothing is read.
        /// </summary>
        private void ValdiateButton_Click(object sender, EventArgs e)
        {
            var dongle = comboBoxEditDongle.SelectedItem as string;

            if (!string.IsNullOrWhiteSpace(dongle))
            {
                #region Token Entered
                // A typed token takes precedence over the licence file when both are filled in.
                if (!string.IsNullOrWhiteSpace(tokenTextEdit.Text))
                {
                    // The new descriptor replaces the old one before the error check. A failed
                    // validation therefore also discards a previously good licence, and OnApply
                    // blocks until a valid one is read.
                    LocalLicenceDescriptor = _provider.GetLocalLicenceDescriptor(tokenTextEdit.Text, dongle);
                }
                else if (!string.IsNullOrWhiteSpace(buttonEditLocalFile.Text))
                {
                    LocalLicenceDescriptor = _provider.GetLocalLicenceDescriptorFromFile(buttonEditLocalFile.Text, dongle);
                }
                else
                {
                    var msg = Localizer.Format(() => Resources.NoToken_Provided);
                    Localizer.Format(() => Resources.NoToken_Provided_Caption);

                    VistaDialog.ShowError(Localizer.Format(() => Resources.Licencing_Validation_Error_Title), msg);
                    return;
                }

                // Validation
                if (LocalLicenceDescriptor != null && !String.IsNullOrEmpty(LocalLicenceDescriptor.ErrorMessage))
                {
                    VistaDialog.ShowError(Localizer.Format(() => Resources.Licencing_Validation_Error_Title), LocalLicenceDescriptor.ErrorMessage);
                    return;
                }

                // Reached only when there is no ErrorMessage, so the count and modules are filled
                // from the new descriptor.
                PopulateDetails();
                // Select the host id reported by the licence in the dongle list, if that id is
                // present.
                SetSelectedHost(LocalLicenceDescriptor.HostId);
                #endregion
            }
            else
            {
                var msg = Localizer.Format(() => Resources.NoDongle_Provided);
                var title = Localizer.Format(() => Resources.NoDongle_Provided_Caption);
                VistaDialog.ShowError(title, msg);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer container. Dispose releases it together with the components registered in
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Panel panelNetwork;
        private System.Windows.Forms.Panel panelLocal;
        private DevExpress.XtraEditors.RadioGroup radioGroupLicenceType;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlModules;
        private DevExpress.XtraEditors.LabelControl labelControlModules;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApply;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl labelControlNetworkClass;
        private DevExpress.XtraEditors.LabelControl labelControlNetworkServer;
        private DevExpress.XtraEditors.LabelControl labelControlTokenFile;
        private DevExpress.XtraEditors.LabelControl labelControlDongle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNetworkServer;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNetworkClass;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNetworkRefresh;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLocalFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLocalRequest;
        private System.Windows.Forms.ImageList imageListLocalLicence;
        private DevExpress.XtraEditors.SpinEdit spinEditNetworkPort;
        private DevExpress.XtraEditors.LabelControl labelControlNetworkPort;
        private DevExpress.XtraEditors.GroupControl groupControlDetails;
        private DevExpress.XtraEditors.LabelControl labelControlDetailsCountHeading;
        private DevExpress.XtraEditors.LabelControl labelControlDetailsExpiresHeading;
        private DevExpress.XtraEditors.LabelControl labelControlDetailsCount;
        private DevExpress.XtraEditors.LabelControl labelControlDetailsExpires;
        /// <summary>
        /// Its ResourceManager is passed to SetValue for each radio item in the constructor.
        /// </summary>
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
        private System.Windows.Forms.Label LicenceDetailsLabel;
        private ClickThroughLabelControl labelControlDescriptionNone;
        private ClickThroughLabelControl labelControlDescriptionLocal;
        private ClickThroughLabelControl labelControlDescriptionNetwork;
        private DevExpress.XtraEditors.TextEdit tokenTextEdit;
        private DevExpress.XtraEditors.LabelControl tokenLabelControl;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDongle;
        private DevExpress.XtraEditors.SimpleButton ValdiateButton;
        private System.Windows.Forms.Panel panelContent;
        /// <summary>
        /// Row 0 holds the notification panel and row 1 the content. The RequiredModules setter
        /// changes row 0's height.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelNotificationMessage;
        private System.Windows.Forms.Label labelNotificationMessage;

        /// <summary>
        /// Releases the designer components only when called from Dispose rather than from a
        /// finalizer, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called first in the private constructor. Besides creating and laying out the controls
        /// from resources, it wires every event handler this form reacts to, including Load and
        /// Shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLicenceForm));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panelNetwork = new System.Windows.Forms.Panel();
            this.spinEditNetworkPort = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlNetworkPort = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonNetworkRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditNetworkClass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditNetworkServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlNetworkClass = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNetworkServer = new DevExpress.XtraEditors.LabelControl();
            this.panelLocal = new System.Windows.Forms.Panel();
            this.ValdiateButton = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditDongle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tokenTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.tokenLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonLocalRequest = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditLocalFile = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlTokenFile = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDongle = new DevExpress.XtraEditors.LabelControl();
            this.imageListLocalLicence = new System.Windows.Forms.ImageList();
            this.radioGroupLicenceType = new DevExpress.XtraEditors.RadioGroup();
            this.checkedListBoxControlModules = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControlModules = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlDetails = new DevExpress.XtraEditors.GroupControl();
            this.LicenceDetailsLabel = new System.Windows.Forms.Label();
            this.labelControlDetailsCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDetailsExpires = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDetailsCountHeading = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDetailsExpiresHeading = new DevExpress.XtraEditors.LabelControl();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent();
            this.panelContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelNotificationMessage = new System.Windows.Forms.Panel();
            this.labelNotificationMessage = new System.Windows.Forms.Label();
            this.labelControlDescriptionLocal = new ClickThroughLabelControl();
            this.labelControlDescriptionNetwork = new ClickThroughLabelControl();
            this.labelControlDescriptionNone = new ClickThroughLabelControl();
            this.flowLayoutPanel.SuspendLayout();
            this.panelNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNetworkPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNetworkClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNetworkServer.Properties)).BeginInit();
            this.panelLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDongle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLocalFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLicenceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).BeginInit();
            this.groupControlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.panelContent.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panelNotificationMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.panelNetwork);
            this.flowLayoutPanel.Controls.Add(this.panelLocal);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // panelNetwork
            // 
            this.panelNetwork.Controls.Add(this.spinEditNetworkPort);
            this.panelNetwork.Controls.Add(this.labelControlNetworkPort);
            this.panelNetwork.Controls.Add(this.simpleButtonNetworkRefresh);
            this.panelNetwork.Controls.Add(this.comboBoxEditNetworkClass);
            this.panelNetwork.Controls.Add(this.comboBoxEditNetworkServer);
            this.panelNetwork.Controls.Add(this.labelControlNetworkClass);
            this.panelNetwork.Controls.Add(this.labelControlNetworkServer);
            resources.ApplyResources(this.panelNetwork, "panelNetwork");
            this.panelNetwork.Name = "panelNetwork";
            // 
            // spinEditNetworkPort
            // 
            resources.ApplyResources(this.spinEditNetworkPort, "spinEditNetworkPort");
            this.spinEditNetworkPort.Name = "spinEditNetworkPort";
            this.spinEditNetworkPort.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditNetworkPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNetworkPort.Properties.IsFloatValue = false;
            this.spinEditNetworkPort.Properties.Mask.EditMask = resources.GetString("spinEditNetworkPort.Properties.Mask.EditMask");
            this.spinEditNetworkPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.spinEditNetworkPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditNetworkPort.ValueChanged += new System.EventHandler(this.spinEditNetworkPort_ValueChanged);
            // 
            // labelControlNetworkPort
            // 
            resources.ApplyResources(this.labelControlNetworkPort, "labelControlNetworkPort");
            this.labelControlNetworkPort.Name = "labelControlNetworkPort";
            // 
            // simpleButtonNetworkRefresh
            // 
            resources.ApplyResources(this.simpleButtonNetworkRefresh, "simpleButtonNetworkRefresh");
            this.simpleButtonNetworkRefresh.Name = "simpleButtonNetworkRefresh";
            this.simpleButtonNetworkRefresh.Click += new System.EventHandler(this.simpleButtonNetworkRefresh_Click);
            // 
            // comboBoxEditNetworkClass
            // 
            resources.ApplyResources(this.comboBoxEditNetworkClass, "comboBoxEditNetworkClass");
            this.comboBoxEditNetworkClass.Name = "comboBoxEditNetworkClass";
            this.comboBoxEditNetworkClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditNetworkClass.Properties.Buttons"))))});
            this.comboBoxEditNetworkClass.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditNetworkClass.SelectedValueChanged += new System.EventHandler(this.comboBoxEditNetworkClass_SelectedValueChanged);
            // 
            // comboBoxEditNetworkServer
            // 
            resources.ApplyResources(this.comboBoxEditNetworkServer, "comboBoxEditNetworkServer");
            this.comboBoxEditNetworkServer.Name = "comboBoxEditNetworkServer";
            this.comboBoxEditNetworkServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditNetworkServer.Properties.Buttons"))))});
            this.comboBoxEditNetworkServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditNetworkServer_SelectedIndexChanged);
            this.comboBoxEditNetworkServer.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEditNetworkServer_QueryPopUp);
            // 
            // labelControlNetworkClass
            // 
            resources.ApplyResources(this.labelControlNetworkClass, "labelControlNetworkClass");
            this.labelControlNetworkClass.Name = "labelControlNetworkClass";
            // 
            // labelControlNetworkServer
            // 
            resources.ApplyResources(this.labelControlNetworkServer, "labelControlNetworkServer");
            this.labelControlNetworkServer.Name = "labelControlNetworkServer";
            // 
            // panelLocal
            // 
            this.panelLocal.Controls.Add(this.ValdiateButton);
            this.panelLocal.Controls.Add(this.comboBoxEditDongle);
            this.panelLocal.Controls.Add(this.tokenTextEdit);
            this.panelLocal.Controls.Add(this.tokenLabelControl);
            this.panelLocal.Controls.Add(this.simpleButtonLocalRequest);
            this.panelLocal.Controls.Add(this.buttonEditLocalFile);
            this.panelLocal.Controls.Add(this.labelControlTokenFile);
            this.panelLocal.Controls.Add(this.labelControlDongle);
            resources.ApplyResources(this.panelLocal, "panelLocal");
            this.panelLocal.Name = "panelLocal";
            // 
            // ValdiateButton
            // 
            resources.ApplyResources(this.ValdiateButton, "ValdiateButton");
            this.ValdiateButton.Name = "ValdiateButton";
            this.ValdiateButton.Click += new System.EventHandler(this.ValdiateButton_Click);
            // 
            // comboBoxEditDongle
            // 
            resources.ApplyResources(this.comboBoxEditDongle, "comboBoxEditDongle");
            this.comboBoxEditDongle.Name = "comboBoxEditDongle";
            this.comboBoxEditDongle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditDongle.Properties.Buttons"))))});
            // 
            // tokenTextEdit
            // 
            resources.ApplyResources(this.tokenTextEdit, "tokenTextEdit");
            this.tokenTextEdit.Name = "tokenTextEdit";
            // 
            // tokenLabelControl
            // 
            resources.ApplyResources(this.tokenLabelControl, "tokenLabelControl");
            this.tokenLabelControl.Name = "tokenLabelControl";
            // 
            // simpleButtonLocalRequest
            // 
            resources.ApplyResources(this.simpleButtonLocalRequest, "simpleButtonLocalRequest");
            this.simpleButtonLocalRequest.Name = "simpleButtonLocalRequest";
            this.simpleButtonLocalRequest.Click += new System.EventHandler(this.simpleButtonLocalRequest_Click);
            // 
            // buttonEditLocalFile
            // 
            resources.ApplyResources(this.buttonEditLocalFile, "buttonEditLocalFile");
            this.buttonEditLocalFile.Name = "buttonEditLocalFile";
            this.buttonEditLocalFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditLocalFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditLocalFile_ButtonClick);
            // 
            // labelControlTokenFile
            // 
            resources.ApplyResources(this.labelControlTokenFile, "labelControlTokenFile");
            this.labelControlTokenFile.Name = "labelControlTokenFile";
            // 
            // labelControlDongle
            // 
            resources.ApplyResources(this.labelControlDongle, "labelControlDongle");
            this.labelControlDongle.Name = "labelControlDongle";
            // 
            // imageListLocalLicence
            // 
            this.imageListLocalLicence.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLocalLicence.ImageStream")));
            this.imageListLocalLicence.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLocalLicence.Images.SetKeyName(0, "red16.png");
            this.imageListLocalLicence.Images.SetKeyName(1, "green16.png");
            // 
            // radioGroupLicenceType
            // 
            resources.ApplyResources(this.radioGroupLicenceType, "radioGroupLicenceType");
            this.radioGroupLicenceType.Name = "radioGroupLicenceType";
            this.radioGroupLicenceType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupLicenceType.Properties.Items"), resources.GetString("radioGroupLicenceType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupLicenceType.Properties.Items2"), resources.GetString("radioGroupLicenceType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupLicenceType.Properties.Items4"), resources.GetString("radioGroupLicenceType.Properties.Items5"))});
            this.radioGroupLicenceType.Properties.SelectedIndexChanged += new System.EventHandler(this.radioGroupLicenceType_Properties_SelectedIndexChanged);
            // 
            // checkedListBoxControlModules
            // 
            resources.ApplyResources(this.checkedListBoxControlModules, "checkedListBoxControlModules");
            this.checkedListBoxControlModules.Name = "checkedListBoxControlModules";
            this.checkedListBoxControlModules.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.checkedListBoxControlModules.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.checkedListBoxControlModules_ItemChecking);
            this.checkedListBoxControlModules.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.checkedListBoxControlModules_DrawItem);
            // 
            // labelControlModules
            // 
            resources.ApplyResources(this.labelControlModules, "labelControlModules");
            this.labelControlModules.Name = "labelControlModules";
            // 
            // simpleButtonApply
            // 
            resources.ApplyResources(this.simpleButtonApply, "simpleButtonApply");
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // groupControlDetails
            // 
            resources.ApplyResources(this.groupControlDetails, "groupControlDetails");
            this.groupControlDetails.Controls.Add(this.LicenceDetailsLabel);
            this.groupControlDetails.Controls.Add(this.labelControlDetailsCount);
            this.groupControlDetails.Controls.Add(this.labelControlDetailsExpires);
            this.groupControlDetails.Controls.Add(this.labelControlDetailsCountHeading);
            this.groupControlDetails.Controls.Add(this.labelControlDetailsExpiresHeading);
            this.groupControlDetails.Controls.Add(this.labelControlModules);
            this.groupControlDetails.Controls.Add(this.checkedListBoxControlModules);
            this.groupControlDetails.Name = "groupControlDetails";
            // 
            // LicenceDetailsLabel
            // 
            resources.ApplyResources(this.LicenceDetailsLabel, "LicenceDetailsLabel");
            this.LicenceDetailsLabel.BackColor = System.Drawing.Color.Transparent;
            this.LicenceDetailsLabel.Name = "LicenceDetailsLabel";
            // 
            // labelControlDetailsCount
            // 
            resources.ApplyResources(this.labelControlDetailsCount, "labelControlDetailsCount");
            this.labelControlDetailsCount.Name = "labelControlDetailsCount";
            // 
            // labelControlDetailsExpires
            // 
            resources.ApplyResources(this.labelControlDetailsExpires, "labelControlDetailsExpires");
            this.labelControlDetailsExpires.Name = "labelControlDetailsExpires";
            // 
            // labelControlDetailsCountHeading
            // 
            resources.ApplyResources(this.labelControlDetailsCountHeading, "labelControlDetailsCountHeading");
            this.labelControlDetailsCountHeading.Name = "labelControlDetailsCountHeading";
            // 
            // labelControlDetailsExpiresHeading
            // 
            resources.ApplyResources(this.labelControlDetailsExpiresHeading, "labelControlDetailsExpiresHeading");
            this.labelControlDetailsExpiresHeading.Name = "labelControlDetailsExpiresHeading";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelControlDescriptionLocal);
            this.panelContent.Controls.Add(this.groupControlDetails);
            this.panelContent.Controls.Add(this.labelControlDescriptionNetwork);
            this.panelContent.Controls.Add(this.labelControlDescriptionNone);
            this.panelContent.Controls.Add(this.radioGroupLicenceType);
            this.panelContent.Controls.Add(this.flowLayoutPanel);
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Name = "panelContent";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            // Mono's TableLayoutPanel refuses LayoutSettings from resources, so its styles are set here.
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelContent, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panelNotificationMessage, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // panelNotificationMessage
            // 
            this.panelNotificationMessage.BackColor = System.Drawing.SystemColors.Info;
            this.panelNotificationMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNotificationMessage.Controls.Add(this.labelNotificationMessage);
            resources.ApplyResources(this.panelNotificationMessage, "panelNotificationMessage");
            this.panelNotificationMessage.Name = "panelNotificationMessage";
            // 
            // labelNotificationMessage
            // 
            resources.ApplyResources(this.labelNotificationMessage, "labelNotificationMessage");
            this.labelNotificationMessage.Name = "labelNotificationMessage";
            // 
            // labelControlDescriptionLocal
            // 
            this.labelControlDescriptionLocal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlDescriptionLocal.Appearance.BackColor")));
            resources.ApplyResources(this.labelControlDescriptionLocal, "labelControlDescriptionLocal");
            this.labelControlDescriptionLocal.Name = "labelControlDescriptionLocal";
            // 
            // labelControlDescriptionNetwork
            // 
            this.labelControlDescriptionNetwork.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlDescriptionNetwork.Appearance.BackColor")));
            resources.ApplyResources(this.labelControlDescriptionNetwork, "labelControlDescriptionNetwork");
            this.labelControlDescriptionNetwork.Name = "labelControlDescriptionNetwork";
            // 
            // labelControlDescriptionNone
            // 
            this.labelControlDescriptionNone.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlDescriptionNone.Appearance.BackColor")));
            resources.ApplyResources(this.labelControlDescriptionNone, "labelControlDescriptionNone");
            this.labelControlDescriptionNone.Name = "labelControlDescriptionNone";
            // 
            // SelectLicenceForm
            // 
            this.AcceptButton = this.simpleButtonApply;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLicenceForm";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.SelectLicenceForm_Shown);
            this.flowLayoutPanel.ResumeLayout(false);
            this.panelNetwork.ResumeLayout(false);
            this.panelNetwork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNetworkPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNetworkClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNetworkServer.Properties)).EndInit();
            this.panelLocal.ResumeLayout(false);
            this.panelLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDongle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLocalFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLicenceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).EndInit();
            this.groupControlDetails.ResumeLayout(false);
            this.groupControlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelNotificationMessage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
