/*
 * The step joins the report setup control to the scenario reference and binds the output editors
 * to the scenario's default settings. The create button is enabled only while at least one of the
 * schedule's custom reports is active. Creating reports checks the core licence and commits
 * pending edits. It warns about detailed reports whose activities can't be broken down and makes
 * the output folder. Then a queued task writes the reports using the description, second line and
 * date format. The output panel's height is saved to and restored from the application settings.
 * TryToOpenReport is a static helper that opens a written file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using MineSched.Logic.Outputs;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Shared.Licensing;
using MineSched.UI.Licencing;
using MineSched.Util.UsageLogging;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// The custom reports step: the list of report definitions with their editor, the scenario's
    /// report output settings, and the command that writes the active reports as CSV files.
    /// </summary>
    [ToolboxItem(false)]
    public class CustomReportsStep : TaskPanel
    {
        private System.ComponentModel.IContainer components = null;
        private CustomReportsSetup customReportsSetup;
        private PanelControl panelOutput;
        private LabelControl labelOutputFolder;
        private TextEdit textEditOutputFolder;
        private LabelControl labelDescription;
        private TextEdit textEditDescription;
        private LabelControl labelSecondLine;
        private TextEdit textEditSecondLine;
        private LabelControl labelDateFormat;
        private TextEdit textEditDateFormat;
        private SimpleButton butCreateReports;
        private BindingSource bindingSourceSettings;

        public CustomReportsStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a written report: its Excel template when it has one (created first by
        /// createTemplate when the file is not there yet), else the CSV file itself. The CSV file
        /// must exist; the user is told when it doesn't or when the file can't be opened.
        /// </summary>
        public static void TryToOpenReport(string reportOutputFolder, string csvFilename, string templateFilename,
            Action<string, string> createTemplate)
        {
            // The CSV name is made absolute against the output folder.
            string csvPath = OutputsHelper.GetAbsoluteCSVFilename(reportOutputFolder, csvFilename);
            // A missing CSV file ends the call, even when a template is named.
            if (!File.Exists(csvPath))
            {
                VistaDialog.ShowFromXML(() => DialogResources.CustomReports_CantOpenFile, csvPath);
                return;
            }

            string pathToOpen = csvPath;
            if (!string.IsNullOrEmpty(templateFilename))
            {
                string templatePath = FileTools.GetAbsolutePath(reportOutputFolder, templateFilename);
                if (!File.Exists(templatePath))
                {
                    // createTemplate receives the CSV path first and the template path second.
                    createTemplate(csvPath, templatePath);
                }

                // A template that could not be made leaves the plain CSV file to open.
                if (File.Exists(templatePath))
                {
                    pathToOpen = templatePath;
                }
            }

            try
            {
                // Process.Start on a file path opens it with the program associated with its type.
                Process.Start(pathToOpen);
            }
            catch (Exception ex)
            {
                // The failure is logged with the path and then shown, and the method returns
                // normally.
                MSLog.Error("Open Report", ex.Message, pathToOpen);
                VistaDialog.ShowFromXML(() => DialogResources.CustomReports_CantOpenFile, pathToOpen);
            }
        }

        #region Overrides

        protected override void OnConnectScenarioReference()
        {
            // The setup control gets the same reference, so it follows the same scenario as this
            // step.
            customReportsSetup.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            bindingSourceSettings.DataSource = CurrentScenario.DefaultSettings;
            // UpdateButtons is given with the schedule's report list so the button follows changes
            // to it; the call after it sets the state for the list as it is now.
            AddVisibleScenarioListChanged(CurrentSchedule.CustomReports, UpdateButtons);
            UpdateButtons();
        }

        protected override void OnDisconnectScenario()
        {
            // Resetting to the type unbinds the editors from the old scenario's settings.
            bindingSourceSettings.DataSource = typeof(DefaultSettings);
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Only the panel height is kept, under a CustomReportsStep element.
            settings.Set(new XElement("CustomReportsStep",
                new XElement("outputheight", panelOutput.Height)));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xml = settings["CustomReportsStep"];
            int height;
            // A missing element, a missing child or a value that isn't an integer leaves the
            // designer height of 90. An outputheight of 120 sets 120.
            if (xml != null && xml.Element("outputheight") != null && int.TryParse(xml.Element("outputheight").Value, out height))
            {
                panelOutput.Height = height;
            }
        }

        #endregion

        private void UpdateButtons()
        {
            // Disabled when there is no schedule or no active report. For example, two reports
            // that are both inactive disable it.
            butCreateReports.Enabled = CurrentSchedule != null && CurrentSchedule.CustomReports.Any(r => r.Active);
        }

        /// <summary>
        /// Writes every active report into the output folder. Detailed reports that name
        /// activities whose polygons are not split can't be broken down; the user is told which
        /// and may go on without them being right.
        /// </summary>
        private void butCreateReports_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            // Commits the settings typed last before they are read.
            Validate();
            bindingSourceSettings.EndEdit();

            // Each entry pairs a report, whose CSV name is shown, with the activity names that
            // can't be broken down.
            var invalid = OutputsHelper.FindInvalidDetailedReportActivities(CurrentScenario);
            if (invalid.Any())
            {
                // One line for each report, as "name.csv: A, B". Distinct drops repeats, so A, B,
                // A lists as A, B.
                string list = string.Join(Environment.NewLine,
                    invalid.Select(kvp => string.Format("{0}: {1}", kvp.Key.CSVFilename, string.Join(", ", kvp.Value.Distinct()))));
                // Any answer but Yes stops before the folder is made or anything is queued.
                if (DialogResult.Yes != VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ActivityTypeReport, list))
                    return;
            }

            // Captured so the task uses the scenario current at the click. The settings object's
            // values are read only when the task runs.
            var scenario = CurrentScenario;
            var settings = scenario.DefaultSettings;
            // The folder is worked out once and used both to create it and to write the reports.
            string outputFolder = scenario.AbsoluteReportOutputFolder;
            try
            {
                // CreateDirectory also makes missing parent folders and does nothing when the
                // folder exists. A failure is logged and shown, and nothing is queued.
                Directory.CreateDirectory(outputFolder);
            }
            catch (Exception ex)
            {
                MSLog.Error("Custom Reports", ex.Message, outputFolder);
                VistaDialog.ShowFromXML(() => DialogResources.CustomReports_CantCreateFiles, outputFolder);
                return;
            }

            // The start and end entries bracket both the queuing and the run, and the end entry is
            // written only after ProcessAll returns.
            UsageLogging.WriteFunctionStart("Custom reports");

            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_CustomReports, host =>
            {
                scenario.CreateCustomReports(outputFolder, settings.CustomReportsDescription, settings.CustomReportsSecondLine,
                    settings.CustomReportsDateTimeFormat, host);
            });
            // The run's title uses a different resource from the task's name.
            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_CustomReports);

            UsageLogging.WriteFunctionEnd("Custom reports", 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// customReportsSetup is added before panelOutput, so the bottom panel is docked first and
        /// the setup fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceSettings = new BindingSource(this.components);
            this.customReportsSetup = new CustomReportsSetup();
            this.panelOutput = new PanelControl();
            this.labelOutputFolder = new LabelControl();
            this.textEditOutputFolder = new TextEdit();
            this.labelDescription = new LabelControl();
            this.textEditDescription = new TextEdit();
            this.labelSecondLine = new LabelControl();
            this.textEditSecondLine = new TextEdit();
            this.labelDateFormat = new LabelControl();
            this.textEditDateFormat = new TextEdit();
            this.butCreateReports = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).BeginInit();
            this.panelOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceSettings
            // 
            this.bindingSourceSettings.DataSource = typeof(DefaultSettings);
            // 
            // panelOutput
            // 
            this.panelOutput.Controls.Add(this.labelOutputFolder);
            this.panelOutput.Controls.Add(this.textEditOutputFolder);
            this.panelOutput.Controls.Add(this.labelDescription);
            this.panelOutput.Controls.Add(this.textEditDescription);
            this.panelOutput.Controls.Add(this.labelSecondLine);
            this.panelOutput.Controls.Add(this.textEditSecondLine);
            this.panelOutput.Controls.Add(this.labelDateFormat);
            this.panelOutput.Controls.Add(this.textEditDateFormat);
            this.panelOutput.Controls.Add(this.butCreateReports);
            this.panelOutput.Dock = DockStyle.Bottom;
            this.panelOutput.Name = "panelOutput";
            this.panelOutput.Size = new System.Drawing.Size(900, 90);
            // 
            // labelOutputFolder
            // 
            this.labelOutputFolder.Location = new System.Drawing.Point(8, 10);
            this.labelOutputFolder.Name = "labelOutputFolder";
            this.labelOutputFolder.Text = "Output folder:";
            // 
            // textEditOutputFolder
            // 
            this.textEditOutputFolder.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "CustomReportsOutputFolder", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditOutputFolder.Location = new System.Drawing.Point(110, 7);
            this.textEditOutputFolder.Name = "textEditOutputFolder";
            this.textEditOutputFolder.Size = new System.Drawing.Size(240, 20);
            // 
            // labelDateFormat
            // 
            this.labelDateFormat.Location = new System.Drawing.Point(370, 10);
            this.labelDateFormat.Name = "labelDateFormat";
            this.labelDateFormat.Text = "Date format:";
            // 
            // textEditDateFormat
            // 
            this.textEditDateFormat.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "CustomReportsDateTimeFormat", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditDateFormat.Location = new System.Drawing.Point(460, 7);
            this.textEditDateFormat.Name = "textEditDateFormat";
            this.textEditDateFormat.Size = new System.Drawing.Size(140, 20);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(8, 36);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description:";
            // 
            // textEditDescription
            // 
            this.textEditDescription.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "CustomReportsDescription", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditDescription.Location = new System.Drawing.Point(110, 33);
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Size = new System.Drawing.Size(490, 20);
            // 
            // labelSecondLine
            // 
            this.labelSecondLine.Location = new System.Drawing.Point(8, 62);
            this.labelSecondLine.Name = "labelSecondLine";
            this.labelSecondLine.Text = "Second line:";
            // 
            // textEditSecondLine
            // 
            this.textEditSecondLine.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "CustomReportsSecondLine", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditSecondLine.Location = new System.Drawing.Point(110, 59);
            this.textEditSecondLine.Name = "textEditSecondLine";
            this.textEditSecondLine.Size = new System.Drawing.Size(490, 20);
            // 
            // butCreateReports
            // 
            this.butCreateReports.Location = new System.Drawing.Point(620, 7);
            this.butCreateReports.Name = "butCreateReports";
            this.butCreateReports.Size = new System.Drawing.Size(140, 46);
            this.butCreateReports.Text = "Create reports";
            this.butCreateReports.Click += new System.EventHandler(this.butCreateReports_Click);
            // 
            // customReportsSetup
            // 
            this.customReportsSetup.Dock = DockStyle.Fill;
            this.customReportsSetup.Name = "customReportsSetup";
            // 
            // CustomReportsStep
            // 
            this.Controls.Add(this.customReportsSetup);
            this.Controls.Add(this.panelOutput);
            this.Name = "CustomReportsStep";
            this.Size = new System.Drawing.Size(900, 600);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).EndInit();
            this.panelOutput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
