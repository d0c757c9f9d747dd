/*
 * Grid editor for the working-time definitions of one WorkingCalendar. Setting DataSource, or
 * connecting to a scenario, binds the calendar's WorkingTimes list to the grid. Disconnecting
 * rebinds to the bare type so no rows show. Date editors take their empty default from the current
 * schedule's start date and commit their value as soon as their popup closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class WorkingCalendarsEditor : ScenarioAwareControl
    {
        WorkingCalendar _DataSource;

        public WorkingCalendarsEditor()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the repository item. It limits
            // the frequency-unit choices to Day, Week, Month and Year.
            repositoryItemLookUpEditFrequencyUnit.SetEnumBindingSource(Resources.Culture, Resources.ResourceManager,runTimeCustomisationComponent1.ResourceManager,
                RepeatingDateDefinition.FrequencyUnitEnum.Day,
                RepeatingDateDefinition.FrequencyUnitEnum.Week,
                RepeatingDateDefinition.FrequencyUnitEnum.Month,
                RepeatingDateDefinition.FrequencyUnitEnum.Year);

            UpdateView();
        }

        public WorkingCalendar DataSource 
        {
            get { return _DataSource; }
            set 
            { 
                _DataSource = value;
                // Rebinding in the setter means assigning a calendar updates the grid at once, and
                // assigning null clears it.
                ShowWorkingTimes(CurrentTimes);
            }
        }

        protected override void OnConnectScenario() 
        {
            ShowWorkingTimes(CurrentTimes);
            UpdateView(); 
        }

        protected override void OnDisconnectScenario() 
        {
            ShowWorkingTimes(null);
        }

        private void ShowWorkingTimes(BindingList<WorkingTimeDefinition> times)
        {
            if (times != null)
                workingTimeDefinitionBindingSource.DataSource = times;
            else
                workingTimeDefinitionBindingSource.DataSource = typeof(WorkingTimeDefinition);
        }

        public WorkingCalendar CurrentCalendar
        {
            get { return _DataSource; }
        }

        public BindingList<WorkingTimeDefinition> CurrentTimes
        {
	        get 
            {
                 if (CurrentCalendar != null)
                    return CurrentCalendar.WorkingTimes;
                else
                    return null;
            }
        }

        public WorkingTimeDefinition CurrentWorkingTime
        {
	        get 
	        { 
		        // Returns null when the focused row is not a WorkingTimeDefinition, such as when
		        // the grid has no rows.
		        return gridViewWorkingTimes.GetRow(gridViewWorkingTimes.FocusedRowHandle) as WorkingTimeDefinition;
	        }
        }

        void UpdateView()
        {

        }

        private void labelControl1_Click(object sender, EventArgs e)
        {
            // Throws if no calendar is set. The new definition shows up because the grid is bound
            // to this same list.
            CurrentCalendar.WorkingTimes.Add(new WorkingTimeDefinition());
        }

        private void workingTimeDefinitionBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateView();
        }

        private void repositoryItemDateEditEnd_Closed(object sender, ClosedEventArgs e)
        {
            // Wired to both the start and end date editors, so a picked date is written to the row
            // when the popup closes.
            gridViewWorkingTimes.PostEditor();
        }

        private void dateEditModifier1_DefaultEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // With no schedule the event stays unhandled and the editor keeps its own default.
            if (CurrentSchedule != null)
            {
                e.Value = CurrentSchedule.SchedulingStartDate;
                e.Handled = true;
            }
        }

    }
}
