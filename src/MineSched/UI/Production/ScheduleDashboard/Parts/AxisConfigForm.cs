/*
 * Shows a modal dialog that edits one chart axis. The caller passes the whole range, the current
 * range and the period settings into the constructor. The range slider and the two value boxes are
 * handed to a RangeTrackBarController. After OK, the caller reads the range back from that
 * controller and the period settings from the read-only properties. The three period controls are
 * shown only for the period axis, and UpdateView turns every range control on or off from the lock
 * box.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.UI.DX;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    /// <summary>
    /// Sets the shown range of a chart axis with a range slider and two value boxes, and can reset
    /// it to the whole range. The period axis (X) also has its period options: keeping the range
    /// at the dashboard's results periods, how periods are labelled, and vertical date labels.
    /// </summary>
    public class AxisConfigForm : XtraForm
    {
        /// <summary>
        /// Links the slider to the two value boxes. It is created once in the constructor and
        /// detached in Dispose, while its slider and value boxes still exist.
        /// </summary>
        private readonly RangeTrackBarController rangeTrackBarController;

        private System.ComponentModel.IContainer components = null;
        private RangeTrackBarControl rangeTrackBarControl;
        private LabelControl labelMin;
        private TextEdit textEditMin;
        private LabelControl labelMax;
        private TextEdit textEditMax;
        private SimpleButton butReset;
        private CheckEdit checkEditLockPeriodRange;
        private RadioGroup radioGroupPeriodLabelling;
        private CheckEdit checkEditVerticalPeriodDates;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public AxisConfigForm(double initialMin, double initialMax, double currentMin, double currentMax, bool isPeriodAxis,
            bool lockPeriodRange, ChartDefinition.ChartPeriodLabelMethod periodLabellingMethod, bool verticalPeriodDates)
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;

            // Each item's value is the enum member itself and its text is the localised display
            // name, so PeriodLabellingMethod can cast EditValue straight back to the enum.
            foreach (ChartDefinition.ChartPeriodLabelMethod method in Enum.GetValues(typeof(ChartDefinition.ChartPeriodLabelMethod)))
            {
                radioGroupPeriodLabelling.Properties.Items.Add(new RadioGroupItem(method,
                    EnumLocalizer.GetEnumDisplayValue(method, Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default)));
            }

            // Periods are whole numbers, so the period axis slides in steps of one period.
            rangeTrackBarController = new RangeTrackBarController(rangeTrackBarControl, textEditMin, textEditMax);
            rangeTrackBarController.ConfigureRange(initialMin, initialMax, currentMin, currentMax, isPeriodAxis);

            // Setting Checked here can raise CheckedChanged and so run UpdateView before the
            // visibility below is set. The call at the end of the constructor runs it again once
            // the lock box's visibility is final.
            checkEditLockPeriodRange.Checked = lockPeriodRange;
            radioGroupPeriodLabelling.EditValue = periodLabellingMethod;
            checkEditVerticalPeriodDates.Checked = verticalPeriodDates;

            checkEditLockPeriodRange.Visible = isPeriodAxis;
            radioGroupPeriodLabelling.Visible = isPeriodAxis;
            checkEditVerticalPeriodDates.Visible = isPeriodAxis;
            if (!isPeriodAxis)
            {
                // Without the period controls the form loses 84 pixels, about the band they fill
                // from 96 down to 174, so the height goes from 224 to 140. The button panel is
                // docked to the bottom, so it moves up with the edge.
                ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - 84);
            }
            UpdateView();
        }

        public RangeTrackBarController RangeTrackBarController
        {
            get { return rangeTrackBarController; }
        }

        public bool IsPeriodRangeLocked
        {
            get { return checkEditLockPeriodRange.Checked; }
        }

        public ChartDefinition.ChartPeriodLabelMethod PeriodLabellingMethod
        {
            get { return (ChartDefinition.ChartPeriodLabelMethod)radioGroupPeriodLabelling.EditValue; }
        }

        public bool VerticalPeriodDates
        {
            get { return checkEditVerticalPeriodDates.Checked; }
        }

        /// <summary>
        /// A locked period range follows the dashboard, so its slider can't be moved.
        /// </summary>
        private void UpdateView()
        {
            // A hidden lock box means this is not the period axis, so the range stays free
            // whatever the box's checked state is.
            bool free = !checkEditLockPeriodRange.Visible || !checkEditLockPeriodRange.Checked;
            rangeTrackBarControl.Enabled = free;
            textEditMin.Enabled = free;
            textEditMax.Enabled = free;
            butReset.Enabled = free;
        }

        private void checkEditLockPeriodRange_CheckedChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            // The controller was given the whole range in the constructor, so the reset needs
            // nothing else from the form.
            rangeTrackBarController.ResetRange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The controller is detached before the components and the base form are disposed.
                rangeTrackBarController.Detach();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rangeTrackBarControl = new RangeTrackBarControl();
            this.labelMin = new LabelControl();
            this.textEditMin = new TextEdit();
            this.labelMax = new LabelControl();
            this.textEditMax = new TextEdit();
            this.butReset = new SimpleButton();
            this.checkEditLockPeriodRange = new CheckEdit();
            this.radioGroupPeriodLabelling = new RadioGroup();
            this.checkEditVerticalPeriodDates = new CheckEdit();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // rangeTrackBarControl
            // 
            this.rangeTrackBarControl.Location = new System.Drawing.Point(12, 12);
            this.rangeTrackBarControl.Name = "rangeTrackBarControl";
            this.rangeTrackBarControl.Size = new System.Drawing.Size(356, 45);
            // 
            // labelMin
            // 
            this.labelMin.Location = new System.Drawing.Point(12, 68);
            this.labelMin.Name = "labelMin";
            this.labelMin.Text = "Minimum:";
            // 
            // textEditMin
            // 
            this.textEditMin.Location = new System.Drawing.Point(72, 65);
            this.textEditMin.Name = "textEditMin";
            this.textEditMin.Size = new System.Drawing.Size(80, 20);
            // 
            // labelMax
            // 
            this.labelMax.Location = new System.Drawing.Point(166, 68);
            this.labelMax.Name = "labelMax";
            this.labelMax.Text = "Maximum:";
            // 
            // textEditMax
            // 
            this.textEditMax.Location = new System.Drawing.Point(228, 65);
            this.textEditMax.Name = "textEditMax";
            this.textEditMax.Size = new System.Drawing.Size(80, 20);
            // 
            // butReset
            // 
            this.butReset.Location = new System.Drawing.Point(314, 63);
            this.butReset.Name = "butReset";
            this.butReset.Size = new System.Drawing.Size(54, 24);
            this.butReset.Text = "Reset";
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // checkEditLockPeriodRange
            // 
            this.checkEditLockPeriodRange.Location = new System.Drawing.Point(12, 96);
            this.checkEditLockPeriodRange.Name = "checkEditLockPeriodRange";
            this.checkEditLockPeriodRange.Properties.Caption = "Use the dashboard's results periods";
            this.checkEditLockPeriodRange.Size = new System.Drawing.Size(356, 20);
            this.checkEditLockPeriodRange.CheckedChanged += new System.EventHandler(this.checkEditLockPeriodRange_CheckedChanged);
            // 
            // radioGroupPeriodLabelling
            // 
            this.radioGroupPeriodLabelling.Location = new System.Drawing.Point(12, 120);
            this.radioGroupPeriodLabelling.Name = "radioGroupPeriodLabelling";
            this.radioGroupPeriodLabelling.Size = new System.Drawing.Size(356, 28);
            // 
            // checkEditVerticalPeriodDates
            // 
            this.checkEditVerticalPeriodDates.Location = new System.Drawing.Point(12, 154);
            this.checkEditVerticalPeriodDates.Name = "checkEditVerticalPeriodDates";
            this.checkEditVerticalPeriodDates.Properties.Caption = "Vertical period dates";
            this.checkEditVerticalPeriodDates.Size = new System.Drawing.Size(356, 20);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(380, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(196, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(288, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // AxisConfigForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(380, 224);
            this.Controls.Add(this.rangeTrackBarControl);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.textEditMin);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.textEditMax);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.checkEditLockPeriodRange);
            this.Controls.Add(this.radioGroupPeriodLabelling);
            this.Controls.Add(this.checkEditVerticalPeriodDates);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AxisConfigForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
