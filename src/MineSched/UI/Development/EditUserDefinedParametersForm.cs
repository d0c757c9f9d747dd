/*
 * A modal dialog that hosts a panel for editing the current scenario's user-defined schedule
 * parameters, with a single Close button that returns OK. The static ShowDialog creates the form,
 * passes the scenario reference through to the panel, and listens to the parameter list's
 * ListChanged event while the dialog is open to report whether anything changed. Closing is
 * refused, with a message, while any parameter has an empty name or shares its name with another
 * parameter under the scenario's name comparer.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Production.DataSetup;
using MineSched.UI.Properties;
using System.Collections.Generic;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Form to allow the editing of the user defined schedule parameters (from the developer options).
    /// </summary>
    public class EditUserDefinedParametersForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private UserParametersPanel userParametersPanel1;
        private DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

        /// <summary>
        /// Constructor that sets the EditUserDefinedParametersForm icon.
        /// </summary>
        public EditUserDefinedParametersForm()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so that it takes precedence over any icon applied from
            // resources there.
            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;
        }

        /// <summary>
        /// By convention, the property name that holds the "root data object" that this control represents.
        /// </summary>
        /// <value>The control's ScenarioReference.</value>
        public MineSched.Logic.IScenarioReference ScenarioReference
        {
            get
            {
                // The form keeps no copy of the reference; reads and writes go straight to the
                // panel.
                return this.userParametersPanel1.ScenarioReference;
            }
            set
            {
                this.userParametersPanel1.ScenarioReference = value;
            }
        }

        /// <summary>
        /// Showing the wrappered dialog
        /// </summary>
        /// <param name="owner">this dialog's owner</param>
        /// <param name="reference">The model to edit.</param>
        /// <returns>True if the list changed, false otherwise.</returns>
        public static bool ShowDialog(IWin32Window owner, MineSched.Logic.IScenarioReference reference)
        {
            using (EditUserDefinedParametersForm editUserDefinedParametersForm = new EditUserDefinedParametersForm { ScenarioReference = reference })
            {
                bool changed = false;

                // The lambda captures the local flag, so a single add, remove or item change
                // during the dialog is enough to make the result true.
                ListChangedEventHandler changedHandler = (s, e) => changed = true;
                reference.CurrentScenario.ScheduleDefinition.UserDefinedParameters.ListChanged += changedHandler;
                editUserDefinedParametersForm.ShowDialog(owner);
                // Detaching once the modal call returns stops the list from keeping the handler
                // alive after this method exits.
                reference.CurrentScenario.ScheduleDefinition.UserDefinedParameters.ListChanged -= changedHandler;

                return changed;
            }
        }

        #region Overrides

        /// <summary>
        /// Raises the <see cref="E:Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs after the base handlers, so Closing subscribers see the event before this check
            // can cancel it.
            Scenario selectedScenario = ScenarioReference.CurrentScenario;
            var definitions = selectedScenario.ScheduleDefinition.UserDefinedParameters;

            foreach (UserDefinedParameterDefinition currentDefinition in definitions)
            {
                var otherDefinitions = definitions.Except(new[] { currentDefinition });

                // For example, if two parameters are both named "Rate", each finds the other in
                // its remaining set, so the check fails for both.
                if (string.IsNullOrEmpty(currentDefinition.Name) || otherDefinitions.Any(p => Scenario.NameEqualityComparer.Equals(currentDefinition.Name, p.Name)))
                {
                    VistaDialog.ShowFromXML(new VistaDialogResource(()=>DialogResources.EditUserParameters_InvalidParamNames));
                    // Cancelling keeps the form open so the user can correct the names before
                    // leaving.
                    e.Cancel = true;
                }

            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean-up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only set by InitializeComponent; disposing it also disposes
            // runtimeResourceComponent1, which was created inside it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Creates and lays out the form's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserDefinedParametersForm));
            StripButton closeButton = new StripButton();
            this.userParametersPanel1 = new UserParametersPanel();
            this.dialogButtonStrip1 = new DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            //
            // userParametersPanel1
            //
            resources.ApplyResources(this.userParametersPanel1, "userParametersPanel1");
            this.userParametersPanel1.Name = "userParametersPanel1";
            this.userParametersPanel1.Title = "";
            //
            // dialogButtonStrip1
            //
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            closeButton.Caption = "Close";
            closeButton.Result = DialogResult.OK;
            this.dialogButtonStrip1.Buttons.AddRange(new StripButton[] { closeButton });
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.UseDefaultButtons = false;
            //
            // runtimeResourceComponent1
            //
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            //
            // EditUserDefinedParametersForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userParametersPanel1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "EditUserDefinedParametersForm";
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
