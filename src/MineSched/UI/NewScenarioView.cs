/*
 * Asks for a scenario name, a folder and a configuration, and builds the full path of the scenario
 * to create. An INewScenarioViewModel supplies the starting folder and judges the path. OK first
 * requires a non-blank name, then asks the view model to validate Filename. Only success sets
 * DialogResult; each failure reason gets its own message and leaves the form open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI
{
    /// <summary>
    /// Scenario > New: asks for the new scenario's name, its folder (the default new-scenario
    /// folder of the settings to start with) and its configuration. OK is accepted only for a path
    /// the view model finds valid, so Filename names a file that does not exist yet.
    /// </summary>
    public class NewScenarioView : XtraForm
    {
        /// <summary>
        /// Supplies the starting folder and validates the full path; it is not replaced after
        /// construction.
        /// </summary>
        private readonly INewScenarioViewModel viewModel;
        private readonly TextEdit textName;
        private readonly ButtonEdit buttonEditFolder;
        private readonly RadioGroup radioConfiguration;

        /// <summary>
        /// The parameterless form builds a NewScenarioViewModel over a new FileTools. The second
        /// constructor accepts any other INewScenarioViewModel.
        /// </summary>
        public NewScenarioView()
            : this(new NewScenarioViewModel(new FileTools()))
        {
        }

        public NewScenarioView(INewScenarioViewModel viewModel)
        {
            this.viewModel = viewModel;

            Text = "New Scenario";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(460, 230);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "Name", Location = new Point(12, 18) });
            textName = new TextEdit();
            textName.SetBounds(100, 14, 348, 22);

            Controls.Add(new LabelControl { Text = "Folder", Location = new Point(12, 52) });
            buttonEditFolder = new ButtonEdit();
            buttonEditFolder.SetBounds(100, 48, 348, 22);
            // The folder starts from the view model and can then be edited freely or chosen
            // through the button.
            buttonEditFolder.Text = viewModel.GetCurrentDefaultWorkingFolder();
            buttonEditFolder.ButtonClick += buttonEditFolder_ButtonClick;

            radioConfiguration = new RadioGroup();
            radioConfiguration.SetBounds(100, 82, 348, 96);
            foreach (ScenarioConfigurations configuration in new[] { ScenarioConfigurations.Surface, ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground })
            {
                radioConfiguration.Properties.Items.Add(new RadioGroupItem(configuration, EnumLocalizer.GetEnumDisplayValue(configuration, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default)));
            }
            // Starts on Surface, so the cast in Configuration has a value to unbox.
            radioConfiguration.EditValue = ScenarioConfigurations.Surface;

            var butOK = new SimpleButton { Text = "OK" };
            butOK.SetBounds(268, 192, 85, 26);
            butOK.Click += butOK_Click;
            var butCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            butCancel.SetBounds(363, 192, 85, 26);

            Controls.Add(textName);
            Controls.Add(buttonEditFolder);
            Controls.Add(radioConfiguration);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            AcceptButton = butOK;
            CancelButton = butCancel;
        }

        public string ScenarioName
        {
            // Trimmed, so a name of only spaces reads as empty and is refused in butOK_Click.
            get { return textName.Text.Trim(); }
            set { textName.Text = value; }
        }

        public ScenarioConfigurations Configuration
        {
            get { return (ScenarioConfigurations)radioConfiguration.EditValue; }
            set { radioConfiguration.EditValue = value; }
        }

        /// <summary>
        /// The full path of the scenario to create: the folder, the name and the scenario extension.
        /// </summary>
        public string Filename
        {
            get
            {
                try
                {
                    // The trimmed folder joined with the file name that
                    // FileTools.GetMineSchedFilename makes from the name. A folder with characters
                    // Path.Combine rejects throws ArgumentException, which is turned into null
                    // here.
                    return Path.Combine(buttonEditFolder.Text.Trim(), FileTools.GetMineSchedFilename(ScenarioName));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
        }

        private void buttonEditFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Localizer.Format(() => Resources.SelectNewScenarioFolder);
                // The browser opens at the folder currently typed.
                dialog.SelectedPath = buttonEditFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    buttonEditFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // The name is checked first, so validation never sees a path built from an empty name.
            if (string.IsNullOrEmpty(ScenarioName))
            {
                XtraMessageBox.Show(this, Localizer.Format(() => Resources.NeedsScenarioName), Text);
                return;
            }

            ValidationFailureReason reason;
            // reason is read only when validation fails. On success the form closes with OK.
            if (viewModel.ValidateNewScenarioFullPath(Filename, out reason))
            {
                DialogResult = DialogResult.OK;
                return;
            }

            // The reason picks the message. Any reason not named here, including whatever the view
            // model reports for a null Filename, gets the generic invalid-path dialog.
            switch (reason)
            {
                case ValidationFailureReason.DirectoryNotExist:
                    VistaDialog.ShowFromXML(() => DialogResources.OpenFolder_FolderNotExist);
                    break;
                case ValidationFailureReason.FileAlreadyExist:
                    // Filename is computed again to put the full conflicting path into the
                    // warning.
                    XtraMessageBox.Show(this, Localizer.Format(() => Resources.ScenarioAlreadyExistsWarning, Filename), Text);
                    break;
                default:
                    VistaDialog.ShowFromXML(() => DialogResources.OpenFolder_InvalidPath);
                    break;
            }
        }
    }
}
