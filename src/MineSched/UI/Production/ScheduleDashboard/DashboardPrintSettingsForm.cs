/*
 * Lets the user confirm the print settings in a modal dialog whose editors are all bound to one
 * private PrintingSettings instance. The constructor fills that instance from the caller's
 * settings. Each binding uses OnPropertyChanged, so a change lands in the instance as soon as it
 * is made, not when the dialog closes. UpdateView keeps the title box enabled only while the
 * title-page check is on. It runs from the constructor, the check handler and Defaults. Print and
 * Cancel only set DialogResult, and the caller reads Settings after the form closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.UI.Printing;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Confirms the settings a dashboard is printed with: page orientation, the title page, how
    /// charts and reports are fitted, and whether this form comes up before every print. The form
    /// edits a copy; the caller takes Settings over when the user presses OK.
    /// </summary>
    public class DashboardPrintSettingsForm : XtraForm
    {
        /// <summary>
        /// Readonly and never replaced, so Settings always returns the object the editors are bound
        /// to, even after Defaults resets it.
        /// </summary>
        private readonly PrintingSettings settings = new PrintingSettings();

        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSourceSettings;
        private RadioGroup radioGroupOrientation;
        private CheckEdit checkEditUseTitlePage;
        private LabelControl labelTitle;
        private TextEdit textEditTitle;
        private CheckEdit checkEditNewPageEachChart;
        private CheckEdit checkEditFitChartsToPage;
        private CheckEdit checkEditFitReportsToPage;
        private CheckEdit checkEditAlwaysShow;
        private PanelControl panelButtons;
        private SimpleButton butDefaults;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public DashboardPrintSettingsForm(PrintingSettings printerSettings)
        {
            // Filled before the binding source is pointed at it, so the editors first show the
            // caller's values, not a blank instance.
            settings.AssignFrom(printerSettings);

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            // The items carry the enum values themselves, so the bound Orientation value selects
            // its item without any conversion.
            radioGroupOrientation.Properties.Items.Add(new RadioGroupItem(PrintingSettings.PageOrientation.Portrait, "Portrait"));
            radioGroupOrientation.Properties.Items.Add(new RadioGroupItem(PrintingSettings.PageOrientation.Landscape, "Landscape"));
            bindingSourceSettings.DataSource = settings;
            // Sets the title box's state for the UseTitlePage value just loaded, before the user
            // changes anything.
            UpdateView();
        }

        public PrintingSettings Settings
        {
            get { return settings; }
        }

        private void UpdateView()
        {
            // A disabled title keeps its value in the settings; only editing it is blocked.
            textEditTitle.Enabled = checkEditUseTitlePage.Checked;
        }

        private void checkEditUseTitlePage_CheckedChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void butDefaults_Click(object sender, EventArgs e)
        {
            settings.ResetToDefaults();
            // ResetToDefaults changes the object behind the binding without the editors knowing;
            // ResetBindings makes every bound editor reread it, and false says the property list
            // itself is unchanged.
            bindingSourceSettings.ResetBindings(false);
            // The defaults may have flipped UseTitlePage, so the title box's state is worked out
            // again.
            UpdateView();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Commits the value typed last before the caller reads the settings.
            Validate();
            bindingSourceSettings.EndEdit();
            base.OnClosing(e);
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
        /// Every check box sits at left 12 with width 330, and only its top differs: 48 for the
        /// title page, then 104, 128, 152 and 176 in 24-pixel steps below the title row.
        /// </summary>
        private static CheckEdit NewCheck(string name, string caption, int top)
        {
            var check = new CheckEdit();
            check.Location = new System.Drawing.Point(12, top);
            check.Name = name;
            check.Properties.Caption = caption;
            check.Size = new System.Drawing.Size(330, 20);
            return check;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceSettings = new BindingSource(this.components);
            this.radioGroupOrientation = new RadioGroup();
            this.checkEditUseTitlePage = NewCheck("checkEditUseTitlePage", "Print a title page", 48);
            this.labelTitle = new LabelControl();
            this.textEditTitle = new TextEdit();
            this.checkEditNewPageEachChart = NewCheck("checkEditNewPageEachChart", "Start each chart on a new page", 104);
            this.checkEditFitChartsToPage = NewCheck("checkEditFitChartsToPage", "Fit charts to the page", 128);
            this.checkEditFitReportsToPage = NewCheck("checkEditFitReportsToPage", "Fit reports to the page", 152);
            this.checkEditAlwaysShow = NewCheck("checkEditAlwaysShow", "Always show these settings before printing", 176);
            this.panelButtons = new PanelControl();
            this.butDefaults = new SimpleButton();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceSettings
            // 
            this.bindingSourceSettings.DataSource = typeof(PrintingSettings);
            // 
            // radioGroupOrientation
            // 
            this.radioGroupOrientation.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "Orientation", true, DataSourceUpdateMode.OnPropertyChanged));
            this.radioGroupOrientation.Location = new System.Drawing.Point(12, 12);
            this.radioGroupOrientation.Name = "radioGroupOrientation";
            this.radioGroupOrientation.Size = new System.Drawing.Size(330, 28);
            // 
            // checkEdits
            // 
            this.checkEditUseTitlePage.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "UseTitlePage", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditUseTitlePage.CheckedChanged += new System.EventHandler(this.checkEditUseTitlePage_CheckedChanged);
            this.checkEditNewPageEachChart.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "NewPageEachChart", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditFitChartsToPage.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "FitChartsToPage", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditFitReportsToPage.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "FitReportsToPage", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditAlwaysShow.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "AlwaysShowPrintSettings", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(32, 77);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Title:";
            // 
            // textEditTitle
            // 
            this.textEditTitle.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "Title", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditTitle.Location = new System.Drawing.Point(80, 74);
            this.textEditTitle.Name = "textEditTitle";
            this.textEditTitle.Size = new System.Drawing.Size(262, 20);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butDefaults);
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(354, 40);
            // 
            // butDefaults
            // 
            this.butDefaults.Location = new System.Drawing.Point(8, 8);
            this.butDefaults.Name = "butDefaults";
            this.butDefaults.Size = new System.Drawing.Size(84, 24);
            this.butDefaults.Text = "Defaults";
            this.butDefaults.Click += new System.EventHandler(this.butDefaults_Click);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(170, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "Print";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(262, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // DashboardPrintSettingsForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(354, 250);
            this.Controls.Add(this.radioGroupOrientation);
            this.Controls.Add(this.checkEditUseTitlePage);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textEditTitle);
            this.Controls.Add(this.checkEditNewPageEachChart);
            this.Controls.Add(this.checkEditFitChartsToPage);
            this.Controls.Add(this.checkEditFitReportsToPage);
            this.Controls.Add(this.checkEditAlwaysShow);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DashboardPrintSettingsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Settings";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
