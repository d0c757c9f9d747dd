/*
 * Shows a modal dialog for the Gantt layout. The caller sets Grouping,
 * GroupLastLevelOntoSingleLine and TimeScales before showing it, and reads them back after OK.
 * Three drop-down lists built in code hold the grouping levels, and a checked list holds the time
 * scales; both map to their choices by position in the two static arrays. Any change of level runs
 * UpdateView again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.UI.Gantt;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    /// <summary>
    /// Customises the dashboard's Gantt chart: up to three grouping levels (location, group or
    /// activity), whether the last level's items share one line, and the time scales shown.
    /// </summary>
    public class CustomiseGanttForm : XtraForm
    {
        /// <summary>
        /// None comes first, so index 0 is the empty level. That covers both new lists and any name
        /// the Grouping setter can't find.
        /// </summary>
        private static readonly string[] LevelChoices =
        {
            ScheduledItemTypes.None, ScheduledItemTypes.Location, ScheduledItemTypes.Group, ScheduledItemTypes.Activity
        };

        /// <summary>
        /// The checked list's items are added in this order, so item i is always ScaleChoices[i].
        /// The TimeScales getter and setter both rely on that match.
        /// </summary>
        private static readonly TimeScaleType[] ScaleChoices =
        {
            TimeScaleType.Years, TimeScaleType.Months, TimeScaleType.Weeks, TimeScaleType.Days, TimeScaleType.Period
        };

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelLevels;
        /// <summary>
        /// Three lists are created in InitializeComponent, and their count caps the grouping depth
        /// at three.
        /// </summary>
        private ComboBox[] comboLevels;
        private CheckEdit checkEditSingleLine;
        private LabelControl labelTimeScales;
        private CheckedListBox checkedListTimeScales;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public CustomiseGanttForm()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
        }

        /// <summary>
        /// The grouping levels from the outermost; a level left at None is not part of it.
        /// </summary>
        public IEnumerable<string> Grouping
        {
            get
            {
                // Levels left at None are dropped and the rest close up. For example, Location,
                // None, Activity gives Location then Activity, which is two levels and so leaves
                // the single-line box disabled.
                return comboLevels.Select(c => (string)c.SelectedItem)
                    .Where(level => level != null && level != ScheduledItemTypes.None)
                    .ToArray();
            }
            set
            {
                var levels = (value ?? Enumerable.Empty<string>()).ToArray();
                for (int i = 0; i < comboLevels.Length; ++i)
                {
                    // Lists past the end of the given levels are reset to None, and any given
                    // levels beyond the third are ignored.
                    string level = i < levels.Length ? levels[i] : ScheduledItemTypes.None;
                    // The match ignores case. A name not among the choices gives -1, which
                    // Math.Max turns into 0, that is None.
                    comboLevels[i].SelectedIndex = Math.Max(0, Array.FindIndex(LevelChoices, c => string.Equals(c, level, StringComparison.OrdinalIgnoreCase)));
                }
                UpdateView();
            }
        }

        public bool GroupLastLevelOntoSingleLine
        {
            get { return checkEditSingleLine.Checked; }
            set { checkEditSingleLine.Checked = value; }
        }

        /// <summary>
        /// The ticked scales, from the longest; separators are chosen by the Gantt part itself.
        /// </summary>
        public IEnumerable<TimeScale> TimeScales
        {
            get
            {
                // The Where overload that takes an index reads each scale's tick from the item at
                // the same position.
                return ScaleChoices.Where((scale, i) => checkedListTimeScales.GetItemChecked(i))
                    .Select(scale => new TimeScale(scale))
                    .ToArray();
            }
            set
            {
                // Only each scale's type is kept, so a scale given twice just ticks its item once.
                var scales = (value ?? Enumerable.Empty<TimeScale>()).Select(s => s.Scale).ToArray();
                for (int i = 0; i < ScaleChoices.Length; ++i)
                {
                    checkedListTimeScales.SetItemChecked(i, scales.Contains(ScaleChoices[i]));
                }
            }
        }

        /// <summary>
        /// Sharing one line is only offered with three levels, the only case the Gantt part keeps
        /// it for.
        /// </summary>
        private void UpdateView()
        {
            checkEditSingleLine.Enabled = Grouping.Count() >= 3;
        }

        private void comboLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateView();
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
            this.labelLevels = new LabelControl();
            this.comboLevels = new ComboBox[3];
            this.checkEditSingleLine = new CheckEdit();
            this.labelTimeScales = new LabelControl();
            this.checkedListTimeScales = new CheckedListBox();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLevels
            // 
            this.labelLevels.Location = new System.Drawing.Point(12, 12);
            this.labelLevels.Name = "labelLevels";
            this.labelLevels.Text = "Group by:";
            // 
            // comboLevels
            // 
            for (int i = 0; i < this.comboLevels.Length; ++i)
            {
                var combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Items.AddRange(LevelChoices);
                combo.Location = new System.Drawing.Point(100, 9 + i * 28);
                combo.Name = "comboLevel" + (i + 1);
                combo.Size = new System.Drawing.Size(150, 21);
                combo.SelectedIndex = 0;
                combo.SelectedIndexChanged += new System.EventHandler(this.comboLevel_SelectedIndexChanged);
                this.comboLevels[i] = combo;
                this.Controls.Add(combo);
            }
            // 
            // checkEditSingleLine
            // 
            this.checkEditSingleLine.Location = new System.Drawing.Point(98, 94);
            this.checkEditSingleLine.Name = "checkEditSingleLine";
            this.checkEditSingleLine.Properties.Caption = "Show the last level on a single line";
            this.checkEditSingleLine.Size = new System.Drawing.Size(250, 20);
            // 
            // labelTimeScales
            // 
            this.labelTimeScales.Location = new System.Drawing.Point(12, 126);
            this.labelTimeScales.Name = "labelTimeScales";
            this.labelTimeScales.Text = "Time scales:";
            // 
            // checkedListTimeScales
            // 
            this.checkedListTimeScales.CheckOnClick = true;
            this.checkedListTimeScales.Items.AddRange(ScaleChoices.Cast<object>().ToArray());
            this.checkedListTimeScales.Location = new System.Drawing.Point(100, 124);
            this.checkedListTimeScales.Name = "checkedListTimeScales";
            this.checkedListTimeScales.Size = new System.Drawing.Size(150, 90);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(360, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(176, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(268, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // CustomiseGanttForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(360, 270);
            this.Controls.Add(this.labelLevels);
            this.Controls.Add(this.checkEditSingleLine);
            this.Controls.Add(this.labelTimeScales);
            this.Controls.Add(this.checkedListTimeScales);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomiseGanttForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Customise Gantt Chart";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
