/*
 * Lists scenario files from either the recent-files list in the settings or the current working
 * directory. Each file is wrapped in a ScenarioFile, sorted by that type's own ordering, and shown
 * with its summary. The list is rebuilt whenever the source radio changes. Double-clicking, Open,
 * or a file picked with Browse all end in Accept. Accept rejects missing files, otherwise stores
 * Filename and Format and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.UI.ImportExport;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI
{
    /// <summary>
    /// Scenario > Open: lists the recent scenarios, or the scenarios of the current folder, newest
    /// first with the state of each file, and lets the user browse for another. OK gives the
    /// chosen Filename and its Format.
    /// </summary>
    public class OpenScenarioForm : XtraForm
    {
        /// <summary>
        /// The order of the members is the order of the radio items, because the constructor walks
        /// Enum.GetValues.
        /// </summary>
        public enum ScenarioListSources
        {
            RecentFiles,
            CurrentDirectory,
        }

        private readonly RadioGroup radioSource;
        private readonly ListView listScenarios;
        private readonly SimpleButton butOK;

        public OpenScenarioForm()
        {
            Text = Localizer.Format(() => Resources.OpenScenarioForm_OpenScenario);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);
            MinimizeBox = false;
            ShowInTaskbar = false;

            radioSource = new RadioGroup();
            radioSource.SetBounds(12, 12, 536, 28);
            foreach (ScenarioListSources source in Enum.GetValues(typeof(ScenarioListSources)))
            {
                radioSource.Properties.Items.Add(new RadioGroupItem(source, EnumLocalizer.GetEnumDisplayValue(source, Resources.Culture, Resources.ResourceManager, RuntimeResourceManager.Default)));
            }
            radioSource.EditValue = ScenarioListSources.RecentFiles;
            // Switching source rebuilds the list, which also clears the selection.
            radioSource.EditValueChanged += delegate { FillList(); };

            listScenarios = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            listScenarios.SetBounds(12, 48, 536, 262);
            listScenarios.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listScenarios.Columns.Add("Scenario", 200);
            // The unnamed second column shows each file's summary.
            listScenarios.Columns.Add(string.Empty, 310);
            // Open is enabled exactly while a row is selected.
            listScenarios.SelectedIndexChanged += delegate { butOK.Enabled = SelectedFile != null; };
            listScenarios.DoubleClick += delegate { if (SelectedFile != null) Accept(SelectedFile.Filename); };

            var butBrowse = new SimpleButton { Text = "Browse..." };
            butBrowse.SetBounds(12, 322, 85, 26);
            butBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            butBrowse.Click += butBrowse_Click;

            // Starts disabled and has no DialogResult; Accept closes the form.
            butOK = new SimpleButton { Text = "Open", Enabled = false };
            butOK.SetBounds(368, 322, 85, 26);
            butOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOK.Click += delegate { if (SelectedFile != null) Accept(SelectedFile.Filename); };

            var butCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            butCancel.SetBounds(463, 322, 85, 26);
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(radioSource);
            Controls.Add(listScenarios);
            Controls.Add(butBrowse);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            AcceptButton = butOK;
            CancelButton = butCancel;

            // This must run after butOK is created, because FillList sets butOK.Enabled.
            FillList();
        }

        public ScenarioConfigurations Configuration { get; set; }

        public string Filename { get; private set; }

        public FileTypes Format { get; private set; }

        private ScenarioFile SelectedFile
        {
            // Each row's Tag holds the ScenarioFile it was built from; with nothing selected this
            // gives null.
            get { return listScenarios.SelectedItems.Count > 0 ? (ScenarioFile)listScenarios.SelectedItems[0].Tag : null; }
        }

        private void FillList()
        {
            IEnumerable<string> filenames;
            if ((ScenarioListSources)radioSource.EditValue == ScenarioListSources.RecentFiles)
            {
                // The settings are loaded again on every fill, so the list reflects what was last
                // saved.
                filenames = MineSchedSettings.Load().RecentScenarioFiles;
            }
            else
            {
                // Only the top level of the process's current directory is searched, kept to names
                // FileTools.IsFilenameMineSched accepts.
                filenames = Directory.GetFiles(Path.GetFullPath(".")).Where(FileTools.IsFilenameMineSched);
            }

            // Each entry gets a FileResult for its summary. The sort then uses ScenarioFile's own
            // comparison.
            var files = filenames.Select(f => new ScenarioFile(f) { QueryResult = new FileResult(f) }).ToList();
            files.Sort();

            listScenarios.BeginUpdate();
            listScenarios.Items.Clear();
            foreach (ScenarioFile file in files)
            {
                var item = new ListViewItem(new[] { file.ShortFilename, file.Summary }) { Tag = file, ToolTipText = file.Filename };
                listScenarios.Items.Add(item);
            }
            listScenarios.EndUpdate();
            // Items.Clear drops the selection, so Open is disabled until a new row is chosen.
            butOK.Enabled = false;
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = Text;
                // Two filter entries: scenario files with the MineSched extension, and Excel
                // workbooks.
                dialog.Filter = string.Format("MineSched (*{0})|*{0}|Excel (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm", FileTools.MineSchedExtension);
                dialog.InitialDirectory = FileDialogHelper.InitialDirectory;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Accept(dialog.FileName);
                }
            }
        }

        private void Accept(string filename)
        {
            // Entries from the recent list can point at files that are gone. They are refused here
            // with a message, and the form stays open.
            if (!File.Exists(filename))
            {
                XtraMessageBox.Show(this, Localizer.Format(() => Resources.OpenScenarioForm_FileNotFound), Text);
                return;
            }

            Filename = filename;
            // Format is set before DialogResult, so a caller reading Filename and Format after
            // ShowDialog returns OK sees both.
            Format = ImportExportManager.EnsureValidScenarioFormat(filename);
            DialogResult = DialogResult.OK;
        }
    }
}
