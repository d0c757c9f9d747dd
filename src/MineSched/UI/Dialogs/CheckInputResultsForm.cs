/*
 * Shows the error and warning counts in a sentence and the report's text, read as UTF-8, in a
 * read-only box. The path is kept so the open button can hand it to the shell, which opens it with
 * the program registered for its file type. Read and open failures are logged rather than shown to
 * the user.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Util;

namespace MineSched.UI.Dialogs
{
    /// <summary>
    /// Shown when the input check found errors or warnings: their counts, the check's report, and
    /// a button that opens the report file in its own program.
    /// </summary>
    public class CheckInputResultsForm : XtraForm
    {
        private readonly string resultsFile;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelCounts;
        private MemoEdit memoEditResults;
        private PanelControl panelButtons;
        private SimpleButton butOpenFile;
        private SimpleButton butClose;

        public CheckInputResultsForm(string resultsFile, int nErrors, int nWarnings)
        {
            this.resultsFile = resultsFile;

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            labelCounts.Text = string.Format("{0} error(s) and {1} warning(s) were found in the input.", nErrors, nWarnings);
            // The report is read once; a file that can't be read leaves the text empty and the
            // open button still lets the user try its own program.
            try
            {
                memoEditResults.Text = File.Exists(resultsFile) ? File.ReadAllText(resultsFile, System.Text.Encoding.UTF8) : string.Empty;
            }
            catch (IOException ex)
            {
                MSLog.Error("Check Input", ex.Message, resultsFile);
            }
            // The button is enabled only if the file exists when the form is built; this is not
            // checked again later.
            butOpenFile.Enabled = File.Exists(resultsFile);
        }

        private void butOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a file path opens it in the associated program; any failure,
                // such as a type with no associated program, is caught and only logged.
                Process.Start(resultsFile);
            }
            catch (Exception ex)
            {
                MSLog.Error("Check Input", ex.Message, resultsFile);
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

        private void InitializeComponent()
        {
            this.labelCounts = new LabelControl();
            this.memoEditResults = new MemoEdit();
            this.panelButtons = new PanelControl();
            this.butOpenFile = new SimpleButton();
            this.butClose = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCounts
            // 
            this.labelCounts.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelCounts.Dock = DockStyle.Top;
            this.labelCounts.Name = "labelCounts";
            this.labelCounts.Padding = new System.Windows.Forms.Padding(8);
            this.labelCounts.Size = new System.Drawing.Size(560, 32);
            // 
            // memoEditResults
            // 
            this.memoEditResults.Dock = DockStyle.Fill;
            this.memoEditResults.Name = "memoEditResults";
            this.memoEditResults.Properties.ReadOnly = true;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOpenFile);
            this.panelButtons.Controls.Add(this.butClose);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(560, 40);
            // 
            // butOpenFile
            // 
            this.butOpenFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOpenFile.Location = new System.Drawing.Point(330, 8);
            this.butOpenFile.Name = "butOpenFile";
            this.butOpenFile.Size = new System.Drawing.Size(130, 24);
            this.butOpenFile.Text = "Open report file";
            this.butOpenFile.Click += new System.EventHandler(this.butOpenFile_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new System.Drawing.Point(468, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(84, 24);
            this.butClose.Text = "Close";
            // 
            // CheckInputResultsForm
            // 
            this.AcceptButton = this.butClose;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.memoEditResults);
            this.Controls.Add(this.labelCounts);
            this.Controls.Add(this.panelButtons);
            this.Name = "CheckInputResultsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Check Input";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
