/*
 * Edits a block constraint's attribute, operator and value through controls bound to one binding
 * source, and warns when the value does not suit the chosen attribute. ConnectDataSource points
 * the binding at the constraint; when a geological model is reachable through LocationDefinition,
 * it also fills the attribute list and builds the validation rule. DisconnectDataSource resets
 * both back to bare types. Changing the attribute rebuilds the rule, and changing the value
 * re-runs it. LocationDefinition must be set before the data source connects, or no attributes are
 * loaded at that point.
 */
using DevExpress.XtraEditors.Repository;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using MineSched.Logic.GeoData;
using MineSched.Util.Localization;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
    [ToolboxItem(false)]
    public partial class BlockConstraintEditor : ConstraintEditorBase
    {
        public BlockConstraintEditor()
        {
            InitializeComponent();

            // Fills the operator dropdown from the BlockConstraint.Operators enum, with display
            // text localised through the model resources and the runtime customisation resource
            // manager.
            LookupControlUtils.SetEnumBindingSource(
                lookUpEditOperator.Properties,
                typeof(MineSched.Model.Constraints.BlockConstraint.Operators),
                MineSched.Model.Properties.Resources.Culture,
                MineSched.Model.Properties.Resources.ResourceManager,
                runTimeCustomisationComponent1.ResourceManager);      
        }

        /// <summary>
        /// The parent editor sets this before assigning DataSource; ConnectDataSource and the
        /// handlers read the model's attributes through it.
        /// </summary>
        public MineSched.Model.LocationDefinition LocationDefinition { get; set; }

        protected override void ConnectDataSource()
        {
            BlockConstraintBindingSource.DataSource = DataSource;
            // HaveModel guards the three-level chain; without a model, the attribute list and
            // validation keep their designer defaults.
            if (HaveModel())
            {
                attributeLookupEdit.Properties.DataSource = LocationDefinition.GeologicalSource.Model.Attributes;
                if (DataSource != null)
                {
                    var item = DataSource as MineSched.Model.Constraints.BlockConstraint;
                    InitValidation(item.AttributeName);
                }
            }
        }

        private bool HaveModel()
        {
            return LocationDefinition != null
                && LocationDefinition.GeologicalSource != null
                && LocationDefinition.GeologicalSource.Model != null;
        }
        /// <summary>
        /// Replaces the warning rule on the value box with one built for the named attribute, then
        /// validates at once so an existing bad value shows straight away. A null or empty name
        /// leaves any earlier rule in place. Manual mode means validation runs only when Validate
        /// is called here or by the value handler.
        /// </summary>
        private void InitValidation(string attributeName)
        {
            if (!string.IsNullOrEmpty(attributeName))
            {
                var attribute = LocationDefinition.GeologicalSource.Model.Attributes[attributeName];
                var newRule = new BlockModelConstraintValueValidationRule(attribute);
                newRule.ErrorText = Localizer.Format(() => Resources.Validation_BlockConstraintValue_ErrorText);
                newRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                validationProvider.SetValidationRule(textEditValue, newRule);
                validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
                validationProvider.Validate();
            }
        }

        protected override void DisconnectDataSource()
        {
            // Resetting to types rather than null keeps the bound member names known to the
            // controls while no constraint is attached.
            BlockConstraintBindingSource.DataSource = typeof(MineSched.Model.Constraints.BlockConstraint);
            attributeLookupEdit.Properties.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
        }

        /// <summary>
        /// Raised when the lookup asks to refresh its list; it rebinds the list to the model's
        /// attributes and then asks the helper to update them through the scenario's task queue.
        /// </summary>
        private void attributeLookupEdit1_Properties_UpdateDataSource(object sender, UpdateDataSourceEventArgs args)
        {
            if (HaveModel())
            {
                var lookupEdit = sender as AttributeLookupEdit;
                lookupEdit.Properties.DataSource = LocationDefinition.GeologicalSource.Model.Attributes;

                //dont care what the results are
                GeologicalModelHelper.UpdateAttributes(LocationDefinition.GeologicalSource, ScenarioReference.TaskQueue);
            }
        }

        /// <summary>
        /// Convert.ToString turns a null selection into an empty string, so clearing the attribute
        /// keeps the previous rule instead of building one.
        /// </summary>
        private void attributeLookupEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (HaveModel())
            {
                var attributeName = Convert.ToString(this.attributeLookupEdit.EditValue);
                InitValidation(attributeName);
            }
        }

        /// <summary>
        /// The provider is in manual mode, so every edit of the value re-runs the current rule
        /// here.
        /// </summary>
        private void textEditValue_EditValueChanged(object sender, EventArgs e)
        {
            validationProvider.Validate();
        }
    }
}
