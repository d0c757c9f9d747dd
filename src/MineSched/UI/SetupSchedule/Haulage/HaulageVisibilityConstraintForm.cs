/*
 * Dialog that wraps HaulageVisibilityConstraintEditor for callers that work through
 * IVisibilityConstraintForm. The constructor hands the filtered schedule setup and the scenario
 * reference to the editor. The public properties read the editor's current state, so they reflect
 * whatever the user has changed. Each FieldValidityChanged event from the editor enables or
 * disables OK according to the editor's IsValidated.
 */
using System;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.UI.Core.Properties;
using MineSched.UI.Development;
using com=MineSched.Util.Localization.Localizer;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public partial class HaulageVisibilityConstraintForm : DevExpress.XtraEditors.XtraForm, IVisibilityConstraintForm
    {
        public HaulageVisibilityConstraintForm(IScenarioReference scenarioReference, FilteredScheduleSetup filteredScheduleSetup)
        {
            InitializeComponent();

            Icon = Resources.minesched_icon;

            this.haulageVisibilityConstraintEditor1.FilteredScheduleSetup = filteredScheduleSetup;
            this.haulageVisibilityConstraintEditor1.ScenarioReference = scenarioReference;
        }

        public Form Form { get { return this; } }

        public bool ChangesMade { 
            get 
            {
                return this.haulageVisibilityConstraintEditor1.ChangesMade;
            }
        }

        public MineSched.Logic.ScheduleSetup.Filtering.IScheduleItemFilter Filter
        {
            get
            {
                return this.haulageVisibilityConstraintEditor1.Filter;
            }
        }

        public IScenarioReference ScenarioReference
        {
            get 
            {
                return haulageVisibilityConstraintEditor1.ScenarioReference;
            }
        }

        public FilteredScheduleSetup FilteredScheduleSetup
        {
            get 
            {
                return haulageVisibilityConstraintEditor1.FilteredScheduleSetup;
            }
        }

        private void UpdateEnabledControls()
        {
            // Buttons[0] is the OK strip button, since the designer adds OK before Cancel. It is
            // only updated when the editor raises a validity change, not at construction.
            this.dialogButtonStrip1.Buttons[0].Enabled = haulageVisibilityConstraintEditor1.IsValidated;
        }

        private void HaulageVisibilityConstraintEditor1_FieldValidityChanged(object sender, EventArgs e)
        {
            UpdateEnabledControls();
        }
    }
}
