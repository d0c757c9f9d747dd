/*
 * A user control that edits the current schedule's group location constraint rules in a grid, with
 * a read-only spreadsheet on a second tab whose display is chosen by the advanced mode controller.
 * Connecting a scenario gives the spreadsheet its category and scenario reference, and
 * initialization then binds the grid to the schedule's rule list and gives the wildcard editors
 * their data. Disconnecting reverses the binding and clears the editors' fetchers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model;
using MineSched.UI.DX.Editors;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using MineSched.UI.Spreadsheet;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.UI.SetupSchedule.Detail
{
    [ToolboxItem(true)]
    public partial class BaseGroupConstraintsSummary : CanvasAwareControl
    {
        internal GridView GridView { get { return this.gridView1; } }
        internal CommonListControls CommonListControls { get { return this.commonListControls1; } }
        
        protected override void OnConnectScenarioReference()
        {
            this.mineSchedSpreadsheet1.Category = Category.GroupLocationConstraints;
            this.mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
        }

        protected override void OnAfterInitialized()
        {
            // The fetchers are lambdas, so each editor reads the schedule's current headings,
            // mining locations or material classes when it asks, rather than a list captured here.
            this.groupLocationConstraintRuleBindingSource.DataSource = this.CurrentSchedule.GroupLocationConstraints;
            this.HeadingsWildcardEdit.DataSourceFetcher = () => this.CurrentDevelopment.Design.HeadingsSortedByName;
            this.LocationsWildcardEdit.DataSourceFetcher = () => this.CurrentSchedule.MaterialHolders.Where(m => MaterialMovementHelper.IsMiningLocation(m));
            this.MaterialsWildcardEdit.DataSourceFetcher = () => this.CurrentSchedule.MaterialClasses;
            this.gridView1.BestFitMaxRowCount = 200;
            // Raises narrow widths but keeps wider ones: a width of 80 becomes 120, while 150
            // stays 150.
            this.colHeadings.Width = Math.Max(colHeadings.Width, 120);
            this.colHeadings.MinWidth = 60;
            this.colLocations.Width = Math.Max(colLocations.Width, 120);
            this.colLocations.MinWidth = 60;
            this.colUnit.Width = Math.Max(colUnit.Width, 60);
            // Pinned left so the row's active flag and what it applies to stay in view during
            // horizontal scrolling.
            this.colActive.Fixed = FixedStyle.Left;
            this.colHeadings.Fixed = FixedStyle.Left;
            this.colLocations.Fixed = FixedStyle.Left;

            // Called last, once the binding source the controller was given holds the schedule's
            // list.
            advancedModeController1.UpdateActiveTab();
        }
        
        protected override void OnDisconnectScenario()
        {
            // Binding back to the type keeps the grid's columns while dropping the scenario's
            // list.
            groupLocationConstraintRuleBindingSource.DataSource = typeof (GroupLocationConstraintRule);
            HeadingsWildcardEdit.DataSourceFetcher = null;
            LocationsWildcardEdit.DataSourceFetcher = null;
            MaterialsWildcardEdit.DataSourceFetcher = null;
        }
        
        private void ItemComboBoxUnits_QueryPopUp(object sender, CancelEventArgs e)
        {
            var comboBoxEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            comboBoxEdit.Properties.Items.Clear();
            // Rebuilt on every popup so the choices follow the schedule's current units.
            comboBoxEdit.Properties.Items.AddRange(MiningResourceHelper.GetResourceCapacityUnitsList(CurrentSchedule, true));
        }

        private GroupLocationConstraintRule CurrentRule
        {
            get
            {
                // Null when the focused row does not hold a rule.
                return gridView1.GetRow(gridView1.FocusedRowHandle) as GroupLocationConstraintRule;
            }
        }

        private void DateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
        {
            if (CurrentRule != null)
            {
                e.Scenario = CurrentScenario;
            }
            else
            {
                // With no rule row focused, building the event is cancelled.
                e.Cancel = true;
            }
        }

        public BaseGroupConstraintsSummary()
        {
            InitializeComponent();
            gridView1.CustomColumnSort += (s, e) => GridHelper.OptionalNumericSortCallback(s, e, colUserOrder);
            // Custom mode sends UserOrder sorting to the handler attached above.
            colUserOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        }
    }
}
