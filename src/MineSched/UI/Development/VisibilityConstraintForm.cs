/*
 * Hosts a visibility constraint editor in a dialog with OK and Cancel buttons, and exposes the
 * editor's state through the IVisibilityConstraintForm members. The constructor builds the
 * controls, then hands the schedule setup and scenario reference to the editor. Callers read
 * ChangesMade, Filter and the setup values from the form, each forwarded straight to the editor
 * rather than stored on the form.
 */
#region Using Directives

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.UI.Core.Properties;
using MineSched.UI.DX;
using MineSched.UI.Utils;
using MineSched.WinForms.RunTimeCustomisation;

#endregion

namespace MineSched.UI.Development
{
    public class VisibilityConstraintForm : XtraForm, IVisibilityConstraintForm
    {
        private System.ComponentModel.IContainer components;
        private VisibilityConstraintEditor visibilityConstraintEditor1;
        private DialogButtonStrip dialogButtonStrip1;
        private RuntimeResourceComponent runtimeResourceComponent1;

        public System.Windows.Forms.Form Form { get { return this; } }
        /// <summary>
        /// InitializeComponent must run first, because the editor field stays null until it creates
        /// the control.
        /// </summary>
        public VisibilityConstraintForm(IScenarioReference scenarioReference, FilteredScheduleSetup filteredScheduleSetup)
        {
            InitializeComponent();
            Icon = Resources.minesched_icon;
            visibilityConstraintEditor1.FilteredScheduleSetup = filteredScheduleSetup;
            visibilityConstraintEditor1.ScenarioReference = scenarioReference;
        }

        public bool ChangesMade { get { return visibilityConstraintEditor1.ChangesMade; }}
        public IScheduleItemFilter Filter { get { return visibilityConstraintEditor1.Filter; } }

        public IScenarioReference ScenarioReference { get { return visibilityConstraintEditor1.ScenarioReference; } }
        public FilteredScheduleSetup FilteredScheduleSetup { get { return visibilityConstraintEditor1.FilteredScheduleSetup; } }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, not on the finalizer path.
        /// </summary>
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
            StripButton stripButton1 = new StripButton();
            StripButton stripButton2 = new StripButton();
            this.visibilityConstraintEditor1 = new VisibilityConstraintEditor();
            this.dialogButtonStrip1 = new DialogButtonStrip();
            this.runtimeResourceComponent1 = new RuntimeResourceComponent();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // visibilityConstraintEditor1
            // 
            this.visibilityConstraintEditor1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.visibilityConstraintEditor1.Appearance.Options.UseBackColor = true;
            this.visibilityConstraintEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibilityConstraintEditor1.Location = new System.Drawing.Point(0, 0);
            this.visibilityConstraintEditor1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.visibilityConstraintEditor1.Name = "visibilityConstraintEditor1";
            this.visibilityConstraintEditor1.Size = new System.Drawing.Size(408, 330);
            this.visibilityConstraintEditor1.TabIndex = 0;
            this.visibilityConstraintEditor1.Title = "";
            // 
            // dialogButtonStrip1
            // 
            this.dialogButtonStrip1.AutoSize = true;
            this.dialogButtonStrip1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonStrip1.Location = new System.Drawing.Point(0, 330);
            this.dialogButtonStrip1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.Size = new System.Drawing.Size(408, 30);
            this.dialogButtonStrip1.TabIndex = 1;
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // VisibilityConstraintForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 360);
            this.Controls.Add(this.visibilityConstraintEditor1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 338);
            this.Name = "VisibilityConstraintForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Visibility Constraints";
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
