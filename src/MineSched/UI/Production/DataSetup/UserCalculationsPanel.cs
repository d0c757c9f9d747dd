/*
 * Binds the grid to the current schedule's user calculation list while a scenario is connected, so
 * rows added, deleted or edited change that list directly. On disconnect the source goes back to
 * the item type. A new row gets a code from the schedule before the user types, based on "calc"
 * and checked against the calculations already in the list. Several rows can be selected at once.
 */
using System;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Production.DataSetup
{
    /// <summary>
    /// The user calculations of the schedule: each is a named expression over qualities, user
    /// parameters and other calculations, edited in a list like the user parameters beside it.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class UserCalculationsPanel : ScenarioAwareControl
    {
        private System.ComponentModel.IContainer components = null;
        private MineSchedGridControl gridControl1;
        private MineSchedGridView gridView1;
        private BindingSource userCalculationsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colExpression;
        private CommonListControls commonListControls1;

        public UserCalculationsPanel()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenario()
        {
            // Called on each connect, so a newly connected scenario's list replaces the previous
            // one.
            userCalculationsBindingSource.DataSource = CurrentSchedule.UserCalculations;
        }

        protected override void OnDisconnectScenario()
        {
            // Resetting to the item type clears the rows but keeps the grid's columns.
            userCalculationsBindingSource.DataSource = typeof(UserCalculationDefinition);
        }

        /// <summary>
        /// A new calculation gets a name no other calculation of the schedule has.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            var calculation = gridView1.GetRow(e.RowHandle) as UserCalculationDefinition;
            // Only a blank code is filled, so a row that already carries a code keeps it; the null
            // check skips a row that isn't a calculation.
            if (calculation != null && string.IsNullOrEmpty(calculation.Code))
            {
                // The name is made against the schedule's current calculations, which is where the
                // new row will be added.
                calculation.Code = ScheduleDefinition.GetUniqueName(CurrentSchedule.UserCalculations, "calc");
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
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new MineSchedGridControl();
            this.userCalculationsBindingSource = new BindingSource(this.components);
            this.gridView1 = new MineSchedGridView();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpression = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new CommonListControls();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCalculationsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.userCalculationsBindingSource;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // userCalculationsBindingSource
            // 
            this.userCalculationsBindingSource.DataSource = typeof(UserCalculationDefinition);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colCode,
            this.colExpression});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            // 
            // colActive
            // 
            this.colActive.Caption = "Active";
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 0;
            this.colActive.Width = 50;
            // 
            // colCode
            // 
            this.colCode.Caption = "Name";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 1;
            this.colCode.Width = 120;
            // 
            // colExpression
            // 
            this.colExpression.Caption = "Expression";
            this.colExpression.FieldName = "Expression";
            this.colExpression.Name = "colExpression";
            this.colExpression.Visible = true;
            this.colExpression.VisibleIndex = 2;
            this.colExpression.Width = 300;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.Caption = "User calculations";
            this.commonListControls1.Dock = DockStyle.Top;
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // UserCalculationsPanel
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "UserCalculationsPanel";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCalculationsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
