/*
 * The constructor computes the invalid-constraint lines once, and the ShowDialog overload uses
 * their count to decide whether to show the window at all. Because ShowDialog is hidden with new
 * rather than overridden, the skip only happens when the call is made through this type; a call
 * through a Form reference shows the dialog even with an empty list. Continue returns OK and
 * Cancel returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model;
using MineSched.Util.Localization;

namespace MineSched.UI.Dialogs
{
    /// <summary>
    /// Checked before the input check and the schedule run: lists the constraints of active
    /// locations whose data is not valid, and lets the user go on anyway or stop. With nothing
    /// invalid the dialog is not shown and ShowDialog returns OK at once.
    /// </summary>
    public class ConstraintValidationDialog : XtraForm
    {
        private readonly string[] invalidConstraints;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelSummary;
        private ListBoxControl listBoxInvalid;
        private PanelControl panelButtons;
        private SimpleButton butContinue;
        private SimpleButton butCancel;

        public ConstraintValidationDialog(IEnumerable<LocationDefinition> locations)
        {
            // The locations are enumerated once, here, before the controls exist; later changes to
            // their constraints are not reflected.
            invalidConstraints = FindInvalidConstraints(locations);

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            Text = Localizer.Format(() => Properties.Resources.ValidationLocationConstraintTitle);
            labelSummary.Text = Localizer.Format(() => Properties.Resources.ValidationLocationConstraintSummary);
            butContinue.Text = Localizer.Format(() => Properties.Resources.ContinueAnyway);
            listBoxInvalid.Items.AddRange(invalidConstraints);
        }

        /// <summary>
        /// One line per invalid constraint: the location's name and the constraint's summary.
        /// </summary>
        public static string[] FindInvalidConstraints(IEnumerable<LocationDefinition> locations)
        {
            // Inactive locations are skipped, and entries with no constraint object are ignored
            // rather than counted as invalid; an active location "North" with one null constraint
            // and one invalid one yields the single line "North: " followed by that constraint's
            // summary.
            return locations
                .Where(l => l.Active)
                .SelectMany(l => l.Constraints
                    .Where(c => c.Constraint != null && !c.Constraint.IsValidData())
                    .Select(c => string.Format("{0}: {1}", l.Name, c.Constraint.Summary)))
                .ToArray();
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            if (invalidConstraints.Length == 0)
            {
                return DialogResult.OK;
            }
            return base.ShowDialog(owner);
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
            this.labelSummary = new LabelControl();
            this.listBoxInvalid = new ListBoxControl();
            this.panelButtons = new PanelControl();
            this.butContinue = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSummary
            // 
            this.labelSummary.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelSummary.Dock = DockStyle.Top;
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Padding = new System.Windows.Forms.Padding(8);
            this.labelSummary.Size = new System.Drawing.Size(460, 48);
            // 
            // listBoxInvalid
            // 
            this.listBoxInvalid.Dock = DockStyle.Fill;
            this.listBoxInvalid.Name = "listBoxInvalid";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butContinue);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(460, 40);
            // 
            // butContinue
            // 
            this.butContinue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butContinue.DialogResult = DialogResult.OK;
            this.butContinue.Location = new System.Drawing.Point(220, 8);
            this.butContinue.Name = "butContinue";
            this.butContinue.Size = new System.Drawing.Size(140, 24);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(368, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // ConstraintValidationDialog
            // 
            this.AcceptButton = this.butContinue;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(460, 300);
            this.Controls.Add(this.listBoxInvalid);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.panelButtons);
            this.Name = "ConstraintValidationDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
