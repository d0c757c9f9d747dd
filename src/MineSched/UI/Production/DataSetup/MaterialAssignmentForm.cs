/*
 * Binds the grid straight to the current scenario's list of global material class assignments, so
 * rows inserted, deleted or edited here change that list in place, with no copy to cancel. Apply
 * commits the pending edit, queues a script built by the block model source under the form's
 * caption, and runs the queue at once. The scenario reference and block model are fixed at
 * construction and used only when applying. Close just dismisses the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Logic.GeoData;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Production.DataSetup
{
    /// <summary>
    /// Initialises the material classes of a block model: the global assignments (a material
    /// class for blocks whose grade attribute lies in a range, optionally inside a constraint)
    /// are edited here and then written into the model's material attribute.
    /// </summary>
    public class MaterialAssignmentForm : XtraForm
    {
        private readonly IScenarioReference scenarioReference;
        private readonly BlockModelSource blockModel;

        private System.ComponentModel.IContainer components = null;
        private MineSchedGridControl gridControl1;
        private MineSchedGridView gridView1;
        private BindingSource assignmentsBindingSource;
        private CommonListControls commonListControls1;
        private PanelControl panelButtons;
        private SimpleButton butApply;
        private SimpleButton butClose;

        public MaterialAssignmentForm(IScenarioReference scenarioReference, BlockModelSource blockModel)
        {
            this.scenarioReference = scenarioReference;
            this.blockModel = blockModel;

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            // This runs after InitializeComponent has bound the source to the item type for the
            // grid's columns, and replaces that with the live list.
            assignmentsBindingSource.DataSource = scenarioReference.CurrentScenario.ScheduleDefinition.GlobalMaterialClassAssignments;
        }

        /// <summary>
        /// Writes the active assignments into the block model in a task.
        /// </summary>
        private void butApply_Click(object sender, EventArgs e)
        {
            // Validate pushes the focused editor's value into its row and EndEdit commits the row,
            // so the script sees the value typed last.
            Validate();
            assignmentsBindingSource.EndEdit();

            var queue = scenarioReference.TaskQueue;
            // The lambda runs only when the queue processes it.
            queue.Add(Text, host => blockModel.CreateScript_ApplyGlobalCutoffs(host));
            queue.ProcessAll(Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before the top and bottom docked controls, so those are docked first
        /// and the grid fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new MineSchedGridControl();
            this.assignmentsBindingSource = new BindingSource(this.components);
            this.gridView1 = new MineSchedGridView();
            this.commonListControls1 = new CommonListControls();
            this.panelButtons = new PanelControl();
            this.butApply = new SimpleButton();
            this.butClose = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignmentsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.assignmentsBindingSource;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // assignmentsBindingSource
            // 
            this.assignmentsBindingSource.DataSource = typeof(GlobalMaterialClassAssignment);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            GridBindingHelper.NewColumn("Active", "Active", 0),
            GridBindingHelper.NewColumn("MaterialClass", "Material class", 1),
            GridBindingHelper.NewColumn("ModelValue", "Model value", 2),
            GridBindingHelper.NewColumn("GradeAttrName", "Grade attribute", 3),
            GridBindingHelper.NewColumn("MinValue", "Minimum", 4),
            GridBindingHelper.NewColumn("MaxValue", "Maximum", 5),
            GridBindingHelper.NewColumn("AdditionalConstraintFile", "Constraint file", 6)});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.Caption = "Material class assignments";
            this.commonListControls1.Dock = DockStyle.Top;
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butApply);
            this.panelButtons.Controls.Add(this.butClose);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(700, 40);
            // 
            // butApply
            // 
            this.butApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butApply.Location = new System.Drawing.Point(476, 8);
            this.butApply.Name = "butApply";
            this.butApply.Size = new System.Drawing.Size(124, 24);
            this.butApply.Text = "Apply to model";
            this.butApply.Click += new System.EventHandler(this.butApply_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(608, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(84, 24);
            this.butClose.Text = "Close";
            // 
            // MaterialAssignmentForm
            // 
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Controls.Add(this.panelButtons);
            this.Name = "MaterialAssignmentForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Initialise Material Classes";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignmentsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
