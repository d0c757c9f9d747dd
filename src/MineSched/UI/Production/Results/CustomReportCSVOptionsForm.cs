/*
 * Shows six whole-number spin editors bound to a CSV options object held by the form. Setting
 * CSVOptions stores a clone, or fresh options on null, and rebinds. The getter returns that edited
 * copy whichever button closed the form, so the caller decides from DialogResult whether to keep
 * it. Closing by any route commits the value typed last. OK and Cancel only set the dialog result.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Edits where the parts of a custom report's CSV file go: the lines of the title, the period
    /// and the contents, and the blank lines between them. The values are edited on a copy, so
    /// Cancel leaves the report's options as they were.
    /// </summary>
    public class CustomReportCSVOptionsForm : XtraForm
    {
        /// <summary>
        /// The initial object gives the editors something to bind to before CSVOptions is set.
        /// </summary>
        private CustomReportCSVOptions csvOptions = new CustomReportCSVOptions();

        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSourceOptions;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public CustomReportCSVOptionsForm()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            bindingSourceOptions.DataSource = csvOptions;
        }

        public CustomReportCSVOptions CSVOptions
        {
            get { return csvOptions; }
            set
            {
                csvOptions = value != null ? value.Clone() : new CustomReportCSVOptions();
                // Rebinding is needed because the source still points at the object it was given
                // before.
                bindingSourceOptions.DataSource = csvOptions;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Commits the value typed last before the caller reads the options.
            Validate();
            // OnClosing runs for OK, Cancel and the window's close box alike, so the copy always
            // holds the last value typed.
            bindingSourceOptions.EndEdit();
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
        /// One labelled spin editor a line, bound to the option of that name; no value goes below
        /// zero.
        /// </summary>
        private void AddOption(string caption, string propertyName, int row)
        {
            var label = new LabelControl();
            // Rows are 28 pixels apart, with the label 3 lower than its editor. For example, row 5
            // puts the label at y 155 and the spin editor at y 152.
            label.Location = new System.Drawing.Point(12, 15 + row * 28);
            label.Name = "label" + propertyName;
            label.Text = caption;
            var spin = new SpinEdit();
            // This uses bindingSourceOptions, so InitializeComponent calls this only after
            // creating that source.
            spin.DataBindings.Add(new Binding("EditValue", this.bindingSourceOptions, propertyName, true, DataSourceUpdateMode.OnPropertyChanged));
            spin.Location = new System.Drawing.Point(200, 12 + row * 28);
            spin.Name = "spinEdit" + propertyName;
            // Whole numbers only, from 0 to 1000 as set below.
            spin.Properties.IsFloatValue = false;
            spin.Properties.MinValue = 0;
            spin.Properties.MaxValue = 1000;
            spin.Size = new System.Drawing.Size(80, 20);
            this.Controls.Add(label);
            this.Controls.Add(spin);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceOptions = new BindingSource(this.components);
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOptions)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceOptions
            // 
            this.bindingSourceOptions.DataSource = typeof(CustomReportCSVOptions);
            // 
            // options
            // 
            AddOption("Title line:", "TitleLine", 0);
            AddOption("Blank lines after the title:", "GapAfterTitle", 1);
            AddOption("Period line:", "DateLine", 2);
            AddOption("Blank lines after the period:", "GapAfterDate", 3);
            AddOption("First line of the contents:", "StartLine", 4);
            AddOption("Blank lines before the total:", "GapBeforeTotal", 5);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(300, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(116, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(208, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // CustomReportCSVOptionsForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(300, 220);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomReportCSVOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CSV Options";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOptions)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
