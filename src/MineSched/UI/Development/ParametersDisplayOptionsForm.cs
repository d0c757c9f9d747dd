/*
 * Loads two tick lists from the current development's display options: the standard parameters,
 * shown by their localized enum names, and the scenario's user-defined parameters, shown by name.
 * Each list holds its items in the same order as the array captured in the constructor, so index i
 * in a list is element i of its array. Nothing is written back while the form is open; the caller
 * must call ApplyParameterDisplayOptions, which copies the ticks into both the user and the
 * current display options.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Chooses the parameters shown as labels on the development canvas: the standard ones (width,
    /// height, density, profile, model) and the user-defined ones. The choice is applied to the
    /// development's display options when the caller asks for it after OK.
    /// </summary>
    public class ParametersDisplayOptionsForm : XtraForm
    {
        private readonly FilteredScheduleSetup filteredScheduleSetup;
        /// <summary>
        /// Captured once; its order is the order of checkedListStandard's items, which
        /// ApplyParameterDisplayOptions relies on.
        /// </summary>
        private readonly DisplayOptions.StandardParameter[] standardParameters = DisplayOptions.AllStandardParameters.ToArray();
        /// <summary>
        /// A snapshot taken at construction, so parameters added to the scenario afterwards are
        /// neither listed nor written back.
        /// </summary>
        private readonly UserDefinedParameterDefinition[] userParameters;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelStandard;
        private CheckedListBox checkedListStandard;
        private LabelControl labelUser;
        private CheckedListBox checkedListUser;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public ParametersDisplayOptionsForm(IScenarioReference scenarioReference, FilteredScheduleSetup filteredScheduleSetup)
        {
            this.filteredScheduleSetup = filteredScheduleSetup;
            userParameters = scenarioReference.CurrentScenario.ScheduleDefinition.UserDefinedParameters.ToArray();

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;

            var options = DevelopmentDisplayOptions;
            foreach (var parameter in standardParameters)
            {
                checkedListStandard.Items.Add(
                    EnumLocalizer.GetEnumDisplayValue(parameter, Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default),
                    options.IsDisplayed(parameter));
            }
            foreach (var parameter in userParameters)
            {
                // A user parameter starts ticked only when it is already among the development's
                // displayed optional parameters.
                checkedListUser.Items.Add(parameter.Name, options.DisplayedOptionalParameters.Contains(parameter));
            }
        }

        private DisplayOptions DevelopmentDisplayOptions
        {
            get { return filteredScheduleSetup.CurrentDevelopment.DisplayOptions; }
        }

        /// <summary>
        /// Writes the ticked parameters into the development's display options, both those shown
        /// now and those the user chose, so the choice is kept with the scenario.
        /// </summary>
        public void ApplyParameterDisplayOptions()
        {
            var development = filteredScheduleSetup.CurrentDevelopment;
            // The indexed Where keeps each parameter whose list item at the same index is ticked;
            // with three parameters and items 0 and 2 ticked, the result holds the first and
            // third.
            var chosenUser = userParameters.Where((p, i) => checkedListUser.GetItemChecked(i)).ToArray();
            // Both sets receive the same choice, so what is shown now matches what is kept; both
            // are given the same chosenUser array instance.
            foreach (var options in new[] { development.UserDisplayOptions, development.DisplayOptions })
            {
                for (int i = 0; i < standardParameters.Length; ++i)
                {
                    options[standardParameters[i]] = checkedListStandard.GetItemChecked(i);
                }
                options.DisplayedOptionalParameters = chosenUser;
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
            this.labelStandard = new LabelControl();
            this.checkedListStandard = new CheckedListBox();
            this.labelUser = new LabelControl();
            this.checkedListUser = new CheckedListBox();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStandard
            // 
            this.labelStandard.Location = new System.Drawing.Point(12, 12);
            this.labelStandard.Name = "labelStandard";
            this.labelStandard.Text = "Standard parameters:";
            // 
            // checkedListStandard
            // 
            this.checkedListStandard.CheckOnClick = true;
            this.checkedListStandard.Location = new System.Drawing.Point(12, 32);
            this.checkedListStandard.Name = "checkedListStandard";
            this.checkedListStandard.Size = new System.Drawing.Size(160, 100);
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(188, 12);
            this.labelUser.Name = "labelUser";
            this.labelUser.Text = "User parameters:";
            // 
            // checkedListUser
            // 
            this.checkedListUser.CheckOnClick = true;
            this.checkedListUser.Location = new System.Drawing.Point(188, 32);
            this.checkedListUser.Name = "checkedListUser";
            this.checkedListUser.Size = new System.Drawing.Size(160, 180);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(360, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(176, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(268, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // ParametersDisplayOptionsForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(360, 264);
            this.Controls.Add(this.labelStandard);
            this.Controls.Add(this.checkedListStandard);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.checkedListUser);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametersDisplayOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Parameter Labels";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
