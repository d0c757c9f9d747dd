using System.Linq;
using DevExpress.XtraGrid.Columns;
using MineSched.Model;
using MineSched.Model.Activities;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.UI.SetupSchedule.Activities
{
    /// <summary>
    /// User interaction surface for using the resource capacities of the activities. The activities column is shown while the
    /// units and material columns are hidden.
    /// </summary>
    public class ActivityResourceCapacitiesSummary : ResourceCapacitiesSummary
    {
        /// <summary>
        /// The constructor sets the column visibility after InitializeComponent, so these values
        /// replace whatever the designer code applied.
        /// </summary>
        public ActivityResourceCapacitiesSummary()
        {
            InitializeComponent();

            ShowActivitiesColumn = true;
            ShowUnitsColumn = false;
            ShowMaterialColumn = false;
        }

        /// <summary>
        /// No spreadsheet category is used for the activity resource capacities.
        /// </summary>
        protected override Category? SpreadsheetCategory
        {
            get
            {
                // A null category means that this summary has no spreadsheet view, which matches
                // the disabled spreadsheet view in InitializeComponent.
                return null;
            }
        }

        /// <summary>
        /// Fix the base columns. For an activity this is the active column and the resource wildcard column
        /// </summary>
        protected override GridColumn[] FixedColumns
        {
            // A new array is built on every read, so callers may modify the result without
            // affecting the fixed columns.
            get { return new GridColumn[] { colActive, colResourcesWildcard }; }
        }

        /// <summary>
        /// Refer to the activity resource capacity rules directly from the schedule
        /// </summary>
        protected override FixedBindingList<ResourceCapacityRule> ResourceCapacityRules
        {
            // This returns the schedule's own list, not a copy, so edits made through the grid
            // change the schedule directly.
            get { return CurrentSchedule.ActivitySetup.Capacities; }
        }

        /// <summary>
        /// Get the list of all resources on the schedule from the activity setup
        /// </summary>
        protected override Resource[] AvailableResources
        {
            // The resources are copied into a new array on every read, so later changes to the
            // setup are not reflected in an array already returned.
            get { return CurrentSchedule.ActivitySetup.Resources.Cast<Resource>().ToArray(); }
        }

        /// <summary>
        /// Get the list of all activities that are referenceable from the schedule activity setup. Note that we remove the special
        /// rework activity as it should not be edited.
        /// </summary>
        protected override Activity[] AvailableActivities
        {
            // Activities of type Rework are filtered out here, so they are never offered for
            // editing; every other activity type is kept.
            get { return CurrentSchedule.ActivitySetup.Activities.Where(a => a.Type != ActivityType.Rework).ToArray(); }
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // advancedModeController1
            // 
            this.advancedModeController1.Category = null;
            this.advancedModeController1.EnableSpreadsheetView = false;
            // 
            // ActivityResourceCapacitiesSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActivityResourceCapacitiesSummary";
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
