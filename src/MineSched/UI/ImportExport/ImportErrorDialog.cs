/*
 * Fills a details list view from a list of import error descriptions and picks the title and two
 * prompts from the import type and whether any row is an error. The texts depend on two pieces of
 * state, importedType and critical, and UpdateTexts runs again whenever either changes, so the
 * caller may set ImportedType and call SetErrors in either order. Before SetErrors is called,
 * critical is false and the non-critical texts show. The first prompt sits above the list and the
 * second below it, just above the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic.IO;
using MineSched.Util.Localization;

namespace MineSched.UI.ImportExport
{
    /// <summary>
    /// Lists the errors and warnings an import logged, one row each with its level, its place in
    /// the source and its text. The prompt says whether any of them is an error; OK and Cancel are
    /// handed back to the caller, which decides what each means for its import.
    /// </summary>
    public class ImportErrorDialog : XtraForm
    {
        /// <summary>
        /// Until ImportedType is set, the dialog shows the texts of this import type.
        /// </summary>
        private ImportContext importedType = ImportContext.Workbook51;
        /// <summary>
        /// True when the last list given to SetErrors held at least one Error-level entry; warnings
        /// alone leave it false.
        /// </summary>
        private bool critical;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelPrompt1;
        private LabelControl labelPrompt2;
        private ListView listViewErrors;
        private ColumnHeader columnLevel;
        private ColumnHeader columnRange;
        private ColumnHeader columnText;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public ImportErrorDialog()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            UpdateTexts();
        }

        public ImportContext ImportedType
        {
            get { return importedType; }
            set
            {
                importedType = value;
                UpdateTexts();
            }
        }

        public void SetErrors(List<ImportErrorDescription> errors)
        {
            // Updates are batched so the list redraws once, and the list is cleared first so a
            // second call replaces the rows instead of adding to them.
            listViewErrors.BeginUpdate();
            listViewErrors.Items.Clear();
            foreach (var error in errors)
            {
                // Null range or text become empty strings so every row has all three cells; the
                // level is shown by its enum name.
                listViewErrors.Items.Add(new ListViewItem(new[] { error.ErrorLevel.ToString(), error.Range ?? string.Empty, error.Text ?? string.Empty }));
            }
            listViewErrors.EndUpdate();
            // For two warnings and one error this gives true, and the critical prompts are chosen
            // below.
            critical = errors.Any(e => e.ErrorLevel == ErrorLevel.Error);
            UpdateTexts();
        }

        private void UpdateTexts()
        {
            switch (importedType)
            {
                case ImportContext.DevScenario61:
                    Text = Localizer.Format(() => Properties.Resources.ImportErrorDialog_FormTitle_61);
                    labelPrompt1.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical1_61) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical1_61);
                    labelPrompt2.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical2_61) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical2_61);
                    break;
                case ImportContext.Centrelines61:
                    Text = Localizer.Format(() => Properties.Resources.ImportErrorDialog_FormTitle_Centrelines);
                    labelPrompt1.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical1_Centrelines) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical1_Centrelines);
                    labelPrompt2.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical2_Centrelines) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical2_Centrelines);
                    break;
                // Workbook51 and any context not named above all use the workbook texts.
                default:
                    Text = Localizer.Format(() => Properties.Resources.ImportErrorDialog_FormTitle_51);
                    labelPrompt1.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical1_51) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical1_51);
                    labelPrompt2.Text = critical ? Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptCritical2_51) : Localizer.Format(() => Properties.Resources.ImportErrorDialog_PromptNoCritical2_51);
                    break;
            }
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
        /// The list is added to Controls first and the button panel last; WinForms docks
        /// later-added controls first, so the buttons take the bottom edge, the second prompt docks
        /// above them, the first prompt takes the top and the list fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPrompt1 = new LabelControl();
            this.labelPrompt2 = new LabelControl();
            this.listViewErrors = new ListView();
            this.columnLevel = new ColumnHeader();
            this.columnRange = new ColumnHeader();
            this.columnText = new ColumnHeader();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPrompt1
            // 
            this.labelPrompt1.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelPrompt1.Dock = DockStyle.Top;
            this.labelPrompt1.Name = "labelPrompt1";
            this.labelPrompt1.Padding = new System.Windows.Forms.Padding(8);
            this.labelPrompt1.Size = new System.Drawing.Size(600, 32);
            // 
            // listViewErrors
            // 
            this.columnLevel.Text = "Level";
            this.columnLevel.Width = 70;
            this.columnRange.Text = "Location";
            this.columnRange.Width = 120;
            this.columnText.Text = "Message";
            this.columnText.Width = 400;
            this.listViewErrors.Columns.AddRange(new ColumnHeader[] { this.columnLevel, this.columnRange, this.columnText });
            this.listViewErrors.Dock = DockStyle.Fill;
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.View = View.Details;
            // 
            // labelPrompt2
            // 
            this.labelPrompt2.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelPrompt2.Dock = DockStyle.Bottom;
            this.labelPrompt2.Name = "labelPrompt2";
            this.labelPrompt2.Padding = new System.Windows.Forms.Padding(8);
            this.labelPrompt2.Size = new System.Drawing.Size(600, 32);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(600, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(416, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(508, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // ImportErrorDialog
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.listViewErrors);
            this.Controls.Add(this.labelPrompt1);
            this.Controls.Add(this.labelPrompt2);
            this.Controls.Add(this.panelButtons);
            this.Name = "ImportErrorDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
