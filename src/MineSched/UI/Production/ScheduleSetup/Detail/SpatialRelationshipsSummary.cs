/*
 * Lists the current schedule's spatial relationships in a grid, with insert and delete buttons
 * above it. Connecting the scenario binds the grid to the schedule's SpatialRelationships list,
 * and disconnecting binds it back to the row type. The grid's layout is saved to and loaded from
 * the application settings under the same element names.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// The spatial relationships of the schedule: pairs of a primary and a secondary location,
    /// edited in a list like the polygon precedences beside it.
    /// </summary>
    public class SpatialRelationshipsSummary : ScenarioAwareControl
    {
        private System.ComponentModel.IContainer components = null;
        private MineSchedGridControl gridControl1;
        private MineSchedGridView gridView1;
        private BindingSource spatialRelationshipsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimary;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondary;
        private CommonListControls commonListControls1;

        public SpatialRelationshipsSummary()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenario()
        {
            // The binding source wraps the schedule's own list, so rows added, deleted or edited
            // in the grid change that list.
            spatialRelationshipsBindingSource.DataSource = CurrentSchedule.SpatialRelationships;
        }

        protected override void OnDisconnectScenario()
        {
            // Pointing the binding source back at the type keeps the grid's columns while dropping
            // its hold on the old scenario's list.
            spatialRelationshipsBindingSource.DataSource = typeof(SpatialRelationshipDefinition);
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // The element name and its "grid" child must match the ones written in OnSaveSettings.
            XElement settingElement = settings["SpatialRelationshipsGrid"];
            GridLayoutHelper.SetLayoutXML(gridView1, settingElement.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Only the grid's layout is stored here; the relationships themselves stay in the
            // schedule.
            settings.Set(new XElement("SpatialRelationshipsGrid",
                new XElement("grid", GridLayoutHelper.GetLayoutXML(gridView1))));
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
            this.spatialRelationshipsBindingSource = new BindingSource(this.components);
            this.gridView1 = new MineSchedGridView();
            this.colPrimary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new CommonListControls();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spatialRelationshipsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.spatialRelationshipsBindingSource;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // spatialRelationshipsBindingSource
            // 
            this.spatialRelationshipsBindingSource.DataSource = typeof(SpatialRelationshipDefinition);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPrimary,
            this.colSecondary});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colPrimary
            // 
            this.colPrimary.Caption = "Primary";
            this.colPrimary.FieldName = "Primary";
            this.colPrimary.Name = "colPrimary";
            this.colPrimary.Visible = true;
            this.colPrimary.VisibleIndex = 0;
            // 
            // colSecondary
            // 
            this.colSecondary.Caption = "Secondary";
            this.colSecondary.FieldName = "Secondary";
            this.colSecondary.Name = "colSecondary";
            this.colSecondary.Visible = true;
            this.colSecondary.VisibleIndex = 1;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.Caption = "Spatial relationships";
            this.commonListControls1.Dock = DockStyle.Top;
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // SpatialRelationshipsSummary
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "SpatialRelationshipsSummary";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spatialRelationshipsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
