using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.WinForms.TimeSlider;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    /// <summary>
    /// The period bar of the schedule step: a time slider showing the schedule's periods, with the
    /// results range the dashboard shows along its bottom edge and the range to reschedule along
    /// its top edge, and a button that edits the periods.
    /// </summary>
    [ToolboxItem(false)]
    public class PeriodDefinitionsControl : ScenarioAwareControl
    {
        private readonly TimeSliderControl timeSlider = new TimeSliderControl();
        private readonly SimpleButton butEditPeriods = new SimpleButton();

        public PeriodDefinitionsControl()
        {
            timeSlider.Dock = DockStyle.Fill;
            timeSlider.NoPeriodsDefinedText = Localizer.Format(() => Resources.TimeSlider_NoPeriods);
            butEditPeriods.Dock = DockStyle.Right;
            butEditPeriods.Text = "Edit periods...";
            butEditPeriods.Click += butEditPeriods_Click;
            Controls.Add(timeSlider);
            Controls.Add(butEditPeriods);
        }

        /// <summary>
        /// The results range the dashboard follows.
        /// </summary>
        [Browsable(false)]
        public IDashboardResultsPeriodRange DashboardResultsPeriodRange
        {
            get { return timeSlider; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? SelectedDay
        {
            get { return timeSlider.SelectedDay; }
            set { timeSlider.SelectedDay = value; }
        }

        /// <summary>
        /// A schedule can be rerun over part of its periods once it has periods and the
        /// reschedule range is offered.
        /// </summary>
        [Browsable(false)]
        public bool ReschedulingAvailable
        {
            get { return timeSlider.EnableRescheduleRangeSlider && timeSlider.TimePeriods.Length > 0; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescheduleStart
        {
            get { return timeSlider.RescheduleStartPeriod; }
            set { timeSlider.RescheduleStartPeriod = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescheduleEnd
        {
            get { return timeSlider.RescheduleEndPeriod; }
            set { timeSlider.RescheduleEndPeriod = value; }
        }

        /// <summary>
        /// The ranges come back as the scenario left them; a range never set (0) covers all
        /// periods.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // The saved results range is read first: laying out the periods resets the slider's
            // ranges, which the dashboard writes back to the settings.
            var dashboard = CurrentScenario.DashboardSettings;
            int resultsStart = dashboard.ResultsStartPeriod;
            int resultsEnd = dashboard.ResultsEndPeriod;
            UpdatePeriods();
            AddVisibleScenarioListChanged(CurrentSchedule.PeriodDefinitions, UpdatePeriods);
            if (CurrentScenario.RescheduleStart > 0)
                RescheduleStart = CurrentScenario.RescheduleStart;
            if (CurrentScenario.RescheduleEnd > 0)
                RescheduleEnd = CurrentScenario.RescheduleEnd;
            if (resultsStart > 0 && resultsEnd > 0)
            {
                timeSlider.ResultsStartPeriod = resultsStart;
                timeSlider.ResultsEndPeriod = resultsEnd;
            }
        }

        protected override void OnDisconnectScenario()
        {
            timeSlider.DataSource = null;
        }

        private void UpdatePeriods()
        {
            timeSlider.StartDate = CurrentSchedule.SchedulingStartDate;
            timeSlider.DataSource = TimePeriodHelper.MakeDefinitions(CurrentSchedule.SchedulingStartDate, CurrentSchedule.PeriodDefinitions.ToArray());
        }

        /// <summary>
        /// The periods are edited on copies; only OK writes them and the start date back to the
        /// schedule.
        /// </summary>
        private void butEditPeriods_Click(object sender, EventArgs e)
        {
            if (CurrentSchedule == null)
                return;
            using (var form = new EditPeriodsForm())
            {
                form.StartDate = CurrentSchedule.SchedulingStartDate;
                form.Periods = CurrentSchedule.PeriodDefinitions;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    CurrentSchedule.SchedulingStartDate = form.StartDate;
                    form.CopyPeriodsTo(CurrentSchedule.PeriodDefinitions);
                    SchedulingPeriodDefinition.ComputePeriods(CurrentSchedule.PeriodDefinitions, CurrentSchedule.SchedulingStartDate);
                    UpdatePeriods();
                }
            }
        }
    }
}
