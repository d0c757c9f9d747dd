/*
 * Collects what a scenario import needs: an optional production file, an optional development file
 * with its centrelines file, a target path for the new scenario, and a configuration. Each
 * ButtonEdit opens an open-file or save-file dialog through its button, and the public properties
 * read the controls' text directly. OK has no DialogResult of its own. Its click handler closes
 * the form only when at least one checked source exists on disk and a target path was given;
 * otherwise it shows a message and leaves the form open.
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
    /// Scenario > Import 6.1 scenario (development mode): the 6.1 production scenario and/or the
    /// 6.1 development scenario with its centrelines file to import, the configuration and the
    /// path of the new scenario they become. OK is refused until there is something to import and
    /// a path to save to.
    /// </summary>
    public class ImportScenarioForm : XtraForm
    {
        private readonly CheckEdit checkProduction;
        private readonly ButtonEdit editProduction;
        private readonly CheckEdit checkDevelopment;
        private readonly ButtonEdit editDevelopment;
        private readonly ButtonEdit editCentrelines;
        private readonly ButtonEdit editNewScenario;
        private readonly RadioGroup radioConfiguration;

        public ImportScenarioForm()
        {
            Text = "Import Scenario";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(520, 300);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            checkProduction = AddCheck("Production scenario", 12);
            // The lambda refers to editProduction while that field is still being assigned. This
            // is fine because the lambda runs only when the button is clicked, after the
            // constructor has finished. The same holds for the edits below.
            editProduction = AddFileEdit(36, () => OpenFile(editProduction, Localizer.Format(() => Resources.ImportScenarioForm_OpenProductionScenario), "*.*|*.*"));
            checkDevelopment = AddCheck("Development scenario", 68);
            editDevelopment = AddFileEdit(92, () => OpenFile(editDevelopment, Localizer.Format(() => Resources.ImportScenarioForm_OpenDevelopmentScenario), "*.*|*.*"));
            // The label is indented further than the check boxes, so the centrelines file reads as
            // part of the development scenario; it is checked only together with that scenario.
            Controls.Add(new LabelControl { Text = "Centrelines", Location = new Point(32, 126) });
            editCentrelines = AddFileEdit(122, () => OpenFile(editCentrelines, Localizer.Format(() => Resources.ImportScenarioForm_OpenCentrelinesFile), "*.*|*.*"));
            Controls.Add(new LabelControl { Text = "New scenario", Location = new Point(12, 160) });
            // The target uses a save dialog rather than an open dialog, because the new scenario
            // does not have to exist yet.
            editNewScenario = AddFileEdit(156, SaveFile);

            radioConfiguration = new RadioGroup();
            radioConfiguration.SetBounds(130, 188, 378, 60);
            foreach (ScenarioConfigurations configuration in new[] { ScenarioConfigurations.Surface, ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground })
            {
                // Each item's value is the enum itself, which lets Configuration cast EditValue
                // straight back. The text is the localized display name.
                radioConfiguration.Properties.Items.Add(new RadioGroupItem(configuration, EnumLocalizer.GetEnumDisplayValue(configuration, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default)));
            }
            // Starts on SurfaceAndUnderground, so Configuration has a value to unbox even if the
            // user never touches the group.
            radioConfiguration.EditValue = ScenarioConfigurations.SurfaceAndUnderground;
            Controls.Add(radioConfiguration);

            // No DialogResult is set here, so a click does not close the form by itself;
            // butOK_Click decides. Cancel does carry DialogResult.Cancel and closes directly.
            var butOK = new SimpleButton { Text = "OK" };
            butOK.SetBounds(328, 262, 85, 26);
            butOK.Click += butOK_Click;
            var butCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            butCancel.SetBounds(423, 262, 85, 26);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            AcceptButton = butOK;
            CancelButton = butCancel;
        }

        public bool IsImportingProduction
        {
            get { return checkProduction.Checked; }
        }

        public bool IsImportingDevelopment
        {
            get { return checkDevelopment.Checked; }
        }

        /// <summary>
        /// Raw editor text, possibly empty. It means something only when the matching check box is
        /// set.
        /// </summary>
        public string ProductionScenarioFilename
        {
            get { return editProduction.Text; }
        }

        public string DevelopmentScenarioFilename
        {
            get { return editDevelopment.Text; }
        }

        public string CentrelineFilename
        {
            get { return editCentrelines.Text; }
        }

        public string NewScenarioPath
        {
            get { return editNewScenario.Text; }
        }

        public ScenarioConfigurations Configuration
        {
            get { return (ScenarioConfigurations)radioConfiguration.EditValue; }
        }

        private CheckEdit AddCheck(string text, int top)
        {
            var check = new CheckEdit { Text = text };
            check.SetBounds(12, top, 300, 20);
            Controls.Add(check);
            return check;
        }

        private ButtonEdit AddFileEdit(int top, Action browse)
        {
            var edit = new ButtonEdit();
            edit.SetBounds(130, top, 378, 22);
            // Every button of the edit, and there is only the default one here, runs the browse
            // action. The typed text is not checked here.
            edit.ButtonClick += delegate { browse(); };
            Controls.Add(edit);
            return edit;
        }

        private void OpenFile(ButtonEdit edit, string title, string filter)
        {
            // The dialog starts at the file already in the editor. On cancel the editor text is
            // left unchanged.
            using (var dialog = new OpenFileDialog { Title = title, Filter = filter, FileName = edit.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    edit.Text = dialog.FileName;
                }
            }
        }

        private void SaveFile()
        {
            // The filter shows only files with the scenario extension. The chosen name is passed
            // through FileTools.EnsureHasExtension with that extension before it is written back.
            using (var dialog = new SaveFileDialog { Filter = string.Format("MineSched (*{0})|*{0}", FileTools.MineSchedExtension), FileName = editNewScenario.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    editNewScenario.Text = FileTools.EnsureHasExtension(dialog.FileName, FileTools.MineSchedExtension);
                }
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // A source counts only if it is checked and its file exists. Development also needs
            // its centrelines file. Example: development checked with the scenario present but the
            // centrelines path empty gives false.
            bool production = IsImportingProduction && File.Exists(ProductionScenarioFilename);
            bool development = IsImportingDevelopment && File.Exists(DevelopmentScenarioFilename) && File.Exists(CentrelineFilename);

            // The new path is only tested for being empty, not for being a valid or free location.
            // With both sources false or no path, the message is shown and the form stays open.
            if ((!production && !development) || string.IsNullOrEmpty(NewScenarioPath))
            {
                VistaDialog.ShowFromXML(() => DialogResources.ImportScenarioForm_CannotImport);
                return;
            }

            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
