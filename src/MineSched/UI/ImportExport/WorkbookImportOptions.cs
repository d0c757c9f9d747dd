/*
 * Shows a choice between keeping an imported workbook's formatting and taking only its values,
 * with wording that depends on the imported file's type. Setting ImportedScenarioType rebuilds the
 * title, heading and both radio items. RetainFormatting then reads the chosen item's boxed bool
 * value. The controls must exist before the type is set, so InitializeComponent runs first in the
 * constructor.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.ImportExport
{
    /// <summary>
    /// Asked before an older workbook or scenario is imported: keep the workbook's own formatting
    /// (the sheets stay spreadsheet driven, in advanced mode) or take its values only. The texts
    /// follow the type of the imported file (a 5.1 workbook or a 6.1 scenario).
    /// </summary>
    public class WorkbookImportOptions : XtraForm
    {
        /// <summary>
        /// Backing field for ImportedScenarioType. It is written only through that property, so
        /// every change also rebuilds the texts.
        /// </summary>
        private FileTypes importedScenarioType;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelHeading;
        private RadioGroup radioGroupOptions;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public WorkbookImportOptions()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            // Goes through the property so that UpdateTexts fills the radio group once. Without
            // this the form would open with no options and an empty title.
            ImportedScenarioType = FileTypes.Xls;
        }

        /// <summary>
        /// The type of the file being imported; a MineSched scenario gets the 6.1 texts, anything
        /// else those of a 5.1 workbook.
        /// </summary>
        public FileTypes ImportedScenarioType
        {
            get { return importedScenarioType; }
            set
            {
                importedScenarioType = value;
                UpdateTexts();
            }
        }

        /// <summary>
        /// True when the first option, keeping the workbook's formatting, is chosen.
        /// </summary>
        public bool RetainFormatting
        {
            // EditValue is an object holding the boxed bool of the selected item, so a null or
            // false value gives false.
            get { return true.Equals(radioGroupOptions.EditValue); }
        }

        /// <summary>
        /// The choice is made for the whole workbook, so every section follows it.
        /// </summary>
        public bool RetainFormattingForSection(AdvancedSettings.Category category)
        {
            // The category is not read: every section gets the same answer.
            return RetainFormatting;
        }

        private void UpdateTexts()
        {
            // Flag test: the 6.1 texts are used when the type shares any bit with MineSched200,
            // and the 5.1 texts otherwise.
            bool is61 = (importedScenarioType & FileTypes.MineSched200) != 0;
            // The selection is saved before the items are rebuilt and restored afterwards, so a
            // choice survives a change of type. On the first call it is null and becomes true.
            object selected = radioGroupOptions.EditValue;
            radioGroupOptions.Properties.Items.Clear();
            if (is61)
            {
                Text = Localizer.Format(() => Properties.Resources.WorkbookImportOptions_FormTitle_61);
                labelHeading.Text = Localizer.Format(() => Properties.Resources.WorkbookImportOptions_FormHeadingText_61);
                radioGroupOptions.Properties.Items.Add(new RadioGroupItem(true, Localizer.Format(() => Properties.Resources.WorkbookImportOptions_Option1Title_61)));
                radioGroupOptions.Properties.Items.Add(new RadioGroupItem(false, Localizer.Format(() => Properties.Resources.WorkbookImportOptions_Option2Title_61)));
            }
            else
            {
                Text = Localizer.Format(() => Properties.Resources.WorkbookImportOptions_FormTitle_51);
                labelHeading.Text = Localizer.Format(() => Properties.Resources.WorkbookImportOptions_FormHeadingText_51);
                radioGroupOptions.Properties.Items.Add(new RadioGroupItem(true, Localizer.Format(() => Properties.Resources.WorkbookImportOptions_Option1Title_51)));
                radioGroupOptions.Properties.Items.Add(new RadioGroupItem(false, Localizer.Format(() => Properties.Resources.WorkbookImportOptions_Option2Title_51)));
            }
            // Formatting is kept unless the user picks the values only.
            radioGroupOptions.EditValue = selected ?? true;
        }

        /// <summary>
        /// Disposes the designer container when there is one, then the form and its child controls
        /// through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is resolved from the last added control backwards. The bottom button panel and
        /// the top label therefore take their space first, and the radio group fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeading = new LabelControl();
            this.radioGroupOptions = new RadioGroup();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeading
            // 
            this.labelHeading.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelHeading.Dock = DockStyle.Top;
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.Padding = new System.Windows.Forms.Padding(8);
            this.labelHeading.Size = new System.Drawing.Size(440, 48);
            // 
            // radioGroupOptions
            // 
            this.radioGroupOptions.Dock = DockStyle.Fill;
            this.radioGroupOptions.Name = "radioGroupOptions";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(440, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(256, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(348, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // WorkbookImportOptions
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(440, 180);
            this.Controls.Add(this.radioGroupOptions);
            this.Controls.Add(this.labelHeading);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkbookImportOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
