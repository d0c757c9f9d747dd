/*
 * Edits a block model data source through a set of bound editors and exposes it as a material
 * extraction source. Setting DataSource rebinds the form, points the three attribute lookups at
 * the model's attribute list, then runs validation and refreshes button state. Later edits to
 * validated fields repeat that cycle through validatedFieldChanged, except while a rebind is under
 * way. The density method radio group switches between the constant editor and the attribute
 * editor, which share one validation rule. Extracting material classes queues a task that
 * refreshes summary data, and adds classes to the current schedule only when the queue reports
 * success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;

using MineSched.Logic;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.GeoData;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.GEMS;
using MineSched.UI.Licencing;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Licensing;

using Resources = MineSched.Logic.Properties.Resources;
using Localizer = MineSched.Util.Localization.Localizer;

namespace MineSched.UI.Production.DataSetup {
    [DetailEditor(SourceType = typeof(BlockModelSource))]
    public partial class BlockModelSourceEditor : ScenarioAwareControl, IMaterialDataExtractionSource {

        /// <summary>
        /// Attached to the filename editor in OnConnectScenario and detached in
        /// OnDisconnectScenario.
        /// </summary>
        private readonly PathEditorTextAlignmentController _pathEditorController;

        /// <summary>
        /// Set for the duration of the DataSource setter. Rebinding fires EditValueChanged on every
        /// bound editor, and validatedFieldChanged checks this flag so it skips validating once per
        /// field for an object that is only half bound.
        /// </summary>
        private bool _datasourceChanging;

        public BlockModelSourceEditor() {
            InitializeComponent();
            _pathEditorController = new PathEditorTextAlignmentController();
            // The density and volume adjustment lookups only list attributes whose Type is Real,
            // Float, Calculated or unknown. The material lookup gets no filter, so it lists
            // attributes of every type.
            sgAttributeNameGridLookUpEdit.Properties.View.ActiveFilterString =
                "[Type] = 'Real' Or [Type] = 'Float' Or [Type] = 'Calculated' Or [Type] = 'unknown'";
            volumeAdjustmentAttributeNameGridLookUpEdit.Properties.View.ActiveFilterString =
                "[Type] = 'Real' Or [Type] = 'Float' Or [Type] = 'Calculated' Or [Type] = 'unknown'";
            // The first radio item stands for DensityValue and the second for DensityAttribute.
            // UpdateSGDependentFields compares the group's EditValue against DensityValue to
            // choose which editor to show.
            radioGroupSGMethod.Properties.Items[0].SetValue(BlockModelSource.DensityTypeEnum.DensityValue, Properties.Resources.Culture,
                MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            radioGroupSGMethod.Properties.Items[1].SetValue(BlockModelSource.DensityTypeEnum.DensityAttribute, Properties.Resources.Culture,
                MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            InitValidationRules();
        }

        void InitValidationRules() {
            TextValidationRule nameValidationRule = new TextValidationRule("") {
                ErrorText = Localizer.Format(() => Properties.Resources.Validation_DataSourceName_ErrorText),
                ErrorType = ErrorType.Critical
            };
            // The working directory is read through a lambda, so relative paths resolve against
            // whichever scenario is current when validation runs, not when the rule is built.
            GeometrySourceValidationRule blockModelFileValidationRule = new GeometrySourceValidationRule(() => ScenarioReference.CurrentScenario.WorkingDirectory,
            new[] { "mdl", "fbm", "dm", "dms", "bmf" }, true) {
                ErrorText = Properties.Resources.Validation_BlockModelFile_ErrorText,
                ErrorType = ErrorType.Critical
            };
            // The rule reads the block model through a lambda, so it always checks the source
            // bound at validation time. It also receives the same localized choose-attribute
            // prompt text that the density rule gets.
            BMMaterialAttributeValidationRule materialAttributeValidationRule = new BMMaterialAttributeValidationRule(() => BlockModel, Localizer.Format(() => Properties.Resources.DefaultEditValue_ChooseAttribute)) {
                MissingErrorText = Localizer.Format(() => Properties.Resources.Validation_MaterialAttribute_ErrorText),
                UnknownErrorText = Localizer.Format(() => Properties.Resources.Validation_MaterialAttribute_UnknownAttrErrorText),
                InvalidErrorText = Localizer.Format(() => Properties.Resources.Validation_MaterialAttribute_InvalidAttrErrorText),
                NullValueErrorText = Localizer.Format(() => Properties.Resources.Validation_MaterialAttribute_NullValueErrorText),
                ErrorText = Localizer.Format(() => Properties.Resources.Validation_MaterialAttribute_ErrorText),
                ErrorType = ErrorType.Critical
            };

            TextValidationRule extractMaterialClassRangeRule = new TextValidationRule("") {
                ErrorText = Localizer.Format(() => Properties.Resources.Validation_ExtractMaterialClassRange_ErrorText),
                ErrorType = ErrorType.Critical
            };
            // One rule instance is registered on both density editors. It reads the radio group
            // itself, so its result depends on the chosen method.
            SGValidationRule sgValidationRule = new BlockModelSGValidationRule(radioGroupSGMethod, sgConstantButtonEdit,
                                                                           sgAttributeNameGridLookUpEdit, Localizer.Format(() => Properties.Resources.DefaultEditValue_ChooseAttribute)) {
                ErrorText = Localizer.Format(() => Properties.Resources.Validation_Density_ErrorText),
                ErrorType = ErrorType.Critical
            };

            validationProvider.SetValidationRule(nameTextEdit, nameValidationRule);
            validationProvider.SetValidationRule(filenameButtonEdit, blockModelFileValidationRule);
            validationProvider.SetValidationRule(materialAttributeNameGridLookUpEdit, materialAttributeValidationRule);
            validationProvider.SetValidationRule(sgConstantButtonEdit, sgValidationRule);
            validationProvider.SetValidationRule(sgAttributeNameGridLookUpEdit, sgValidationRule);
            // In manual mode rules run only when this class calls Validate: on rebind, on a method
            // change, in validatedFieldChanged and in UpdateEnabledButtons.
            validationProvider.ValidationMode = ValidationMode.Manual;
        }

        /// <summary>
        /// The material lookup also revalidates on Validated, not just on EditValueChanged.
        /// OnDisconnectScenario must remove exactly this set of handlers, or handlers stay attached
        /// to the editors after the scenario is disconnected.
        /// </summary>
        protected override void OnConnectScenario() {
            nameTextEdit.EditValueChanged += validatedFieldChanged;
            filenameButtonEdit.EditValueChanged += validatedFieldChanged;
            materialAttributeNameGridLookUpEdit.EditValueChanged += validatedFieldChanged;
            sgAttributeNameGridLookUpEdit.EditValueChanged += validatedFieldChanged;
            sgConstantButtonEdit.EditValueChanged += validatedFieldChanged;
            materialAttributeNameGridLookUpEdit.Validated += validatedFieldChanged;
            radioGroupSGMethod.MouseWheel += IgnoreMouseWheel;

            _pathEditorController.ConnectEditor(filenameButtonEdit, true);
        }

        protected override void OnDisconnectScenario() {
            nameTextEdit.EditValueChanged -= validatedFieldChanged;
            filenameButtonEdit.EditValueChanged -= validatedFieldChanged;
            materialAttributeNameGridLookUpEdit.EditValueChanged -= validatedFieldChanged;
            sgAttributeNameGridLookUpEdit.EditValueChanged -= validatedFieldChanged;
            sgConstantButtonEdit.EditValueChanged -= validatedFieldChanged;
            materialAttributeNameGridLookUpEdit.Validated -= validatedFieldChanged;
            radioGroupSGMethod.MouseWheel -= IgnoreMouseWheel;

            _pathEditorController.DisconnectEditor(filenameButtonEdit);
        }

        /// <summary>
        /// Null when nothing is bound, and also when the binding source holds only the
        /// BlockModelSource type placeholder or an object of another type.
        /// </summary>
        public BlockModelSource BlockModel
        {
            get {
                return DataSource as BlockModelSource;
            }
        }

        public object DataSource {
            get { return blockModelSourceBindingSource.DataSource as BlockModelSource; }
            // A non-null BlockModelSource is bound and each lookup gets its model's attribute
            // list. A null value resets both binding sources to type placeholders, which leaves
            // the editors empty.
            set {
                _datasourceChanging = true;
                if (blockModelSourceBindingSource.DataSource != value) {
                    if (value != null) {
                        blockModelSourceBindingSource.DataSource = value;
                        if (value is BlockModelSource) {
                            attributesBindingSource.DataSource = (((BlockModelSource)value).Model).Attributes;
                            volumeAdjustmentAttributeNameGridLookUpEdit.Properties.DataSource = (((BlockModelSource)value).Model).Attributes;
                            sgAttributeNameGridLookUpEdit.Properties.DataSource = (((BlockModelSource)value).Model).Attributes;
                            materialAttributeNameGridLookUpEdit.Properties.DataSource = (((BlockModelSource)value).Model).Attributes;
                        }
                    }
                    else {
                        attributesBindingSource.DataSource = typeof (GeologicalModelAttribute);
                        blockModelSourceBindingSource.DataSource = typeof (BlockModelSource);
                    }
                }
                // Runs even when the same object is assigned again, so the editors always re-read
                // the current values.
                blockModelSourceBindingSource.ResetBindings(false);
                // The flag is cleared before validating, so handlers fired from here on behave
                // normally.
                _datasourceChanging = false;
                // Validate first raises validation on the focused control, then the provider
                // checks every registered rule, then button state and listeners are updated.
                Validate();
                validationProvider.Validate();
                UpdateEnabledButtons();
                OnEnabledOperationsChanged();
            }
        }

        public Control EditorControl {
            get { return this; }
        }

        /// <summary>
        /// The density rule depends on the method, so a method change must revalidate both density
        /// editors as well as swap which one is visible.
        /// </summary>
        private void radioGroupSGMethod_EditValueChanged(object sender, EventArgs e) {
            UpdateSGDependentFields();
            Validate();
            validationProvider.Validate();
        }

        /// <summary>
        /// An editor counts as filled only when EditValue is neither null nor DBNull and its
        /// display text is not empty.
        /// </summary>
        private bool HasValue(BaseEdit edit) {
            return edit.EditValue != null && edit.Text != "" && edit.EditValue != DBNull.Value;
        }

        /// <summary>
        /// Does nothing when no block model is bound. DensityValue shows only the constant editor;
        /// any other value, including null, shows only the attribute editor.
        /// </summary>
        private void UpdateSGDependentFields() {
            if (BlockModel != null) {
                if (BlockModelSource.DensityTypeEnum.DensityValue.Equals(radioGroupSGMethod.EditValue)) {
                        layoutControlItemSGAttribute.Visibility = LayoutVisibility.Never;
                        layoutControlItemSGConstant.Visibility = LayoutVisibility.Always;
                } else {
                    layoutControlItemSGConstant.Visibility = LayoutVisibility.Never;
                    layoutControlItemSGAttribute.Visibility = LayoutVisibility.Always;
                }
            }
        }

        private void validatedFieldChanged(object sender, EventArgs e) {
            if (!_datasourceChanging) {
                validationProvider.Validate();
                UpdateEnabledButtons();
                OnEnabledOperationsChanged();
            }
        }

        /// <summary>
        /// The button is enabled only when the material attribute is not of calculated type, the
        /// filename and material rules both pass, and the model format is not DATA. For example, a
        /// material attribute with Type "Calculated" sets isCalculated to true, which disables the
        /// button whatever the rules say.
        /// </summary>
        private void UpdateEnabledButtons() {
            bool isCalculated = false;
            if (BlockModel != null && BlockModel.MaterialAttribute != null && BlockModel.Model.Attributes[BlockModel.MaterialAttribute] != null) {
                // The type comparison ignores case, so "Calculated" and "CALCULATED" both count.
                isCalculated = BlockModel.Model.Attributes[BlockModel.MaterialAttribute].Type.Equals("calculated", StringComparison.CurrentCultureIgnoreCase);
            }
            butInitMaterialClasses.Enabled = !isCalculated && validationProvider.Validate(filenameButtonEdit) &&
                                             validationProvider.Validate(materialAttributeNameGridLookUpEdit) && BlockModel.ModelFormat != BlockModelSource.Format.DATA;
        }

        /// <summary>
        /// Shared by all three lookups. It points the sending editor at the model's current
        /// attribute list, then refreshes the model's attributes through the task queue.
        /// </summary>
        private void attributeLookupEdit1_Properties_UpdateDataSource(object sender, UpdateDataSourceEventArgs args) {
            var attributeEdit = sender as AttributeLookupEdit;
            if (attributeEdit != null) {
                attributeEdit.Properties.DataSource = BlockModel.Model.Attributes;
            }
            BlockModelHelper.UpdateAttributes(BlockModel, TaskQueue, true, true);
        }

        private void filenameButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Only the ellipsis button opens the dialog. A cancelled dialog returns null and
            // leaves the model unchanged.
            if (e.Button.Kind == ButtonPredefines.Ellipsis) {
                IGeometrySource source = FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory, BlockModel.Model.GeometrySource,
                        Localizer.Format(() => Properties.Resources.ChooseBlockModel_Title), WorkspaceTypes.BlockModel, false, false, FileTypes.DataAnyExceptCsv, FileTypes.DataMuckpileSource);
                if (source != null) {
                    BlockModel.Model.GeometrySource = source;
                    // GeometrySource is assigned on the model directly, not through the binding,
                    // so bindings are reset to make the bound Model.File text re-read.
                    blockModelSourceBindingSource.ResetBindings(false);
                }
            }
        }

        #region IMaterialDataExtractionSource Members

        public GeologicalModelSource Source {
            get { return BlockModel; }
        }

        public string SourceName {
            // Returns an empty string when no block model is bound.
            get { return BlockModel == null ? "" : BlockModel.Name; }
        }

        public void ExtractMaterialClasses() {
            if (!LicensingManager.Instance.PromptLicencedForCore()) { return; }
            // Validates first so that a pending edit in the focused editor reaches the bound
            // source before the summary provider is built.
            Validate();
            var summaryDataProvider = GeologicalSourceHelper.GetSummaryDataProvider(BlockModel);

            string taskText = Localizer.Format(() => Resources.ScriptProgressTitle_ExtractMaterialClasses);
            TaskQueue.Add(taskText, host => RefreshBlockModelSummaryData(summaryDataProvider, host));
            // Classes are added to the schedule only when ProcessAll returns true.
            if (TaskQueue.ProcessAll(taskText)) {
                    GeologicalSourceHelper.AddMaterialClassesFromSummaryData(CurrentSchedule, summaryDataProvider);
            }
        }

        /// <summary>
        /// Only InvalidModelAttributeException is caught here. The dialog is shown through RunOnUI
        /// with the quality, attribute and model names, and then the host is cancelled. Any other
        /// exception propagates to the task host.
        /// </summary>
        private void RefreshBlockModelSummaryData(SummaryDataProvider provider, IScriptedTaskHost host) {
            try {
                provider.RefreshData(host);
            } catch (InvalidModelAttributeException e) {
                host.RunOnUI(() => VistaDialog.ShowFromXML(()=>MineSched.UI.Properties.DialogResources.ExtractMaterialClasses_InvalidQualityAttribute,
                                                               new string[] {e.QualityName, e.AttributeName, e.ModelName}));
                host.Cancel();
            }
        }

        /// <summary>
        /// Validates, refreshes the model's attributes, then adds those attributes to the current
        /// scenario's schedule definition.
        /// </summary>
        public void ExtractMaterialQualities() {
            Validate();
            BlockModelHelper.UpdateAttributes(BlockModel, TaskQueue, true, true);
            GeologicalSourceHelper.AddAttributes(CurrentScenario.ScheduleDefinition, BlockModel, BlockModel.Model.Attributes);
        }

        public bool IsExtractMaterialClassesEnabled {
            get {
                // Needs a material attribute and a usable density for the chosen method: a
                // non-null constant for DensityValue, or a named attribute for DensityAttribute.
                bool result = BlockModel != null && !string.IsNullOrEmpty(BlockModel.MaterialAttribute) &&
                              ( BlockModel.DensityType == BlockModelSource.DensityTypeEnum.DensityValue && BlockModel.Density != null
                                || BlockModel.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute && !string.IsNullOrEmpty(BlockModel.DensityAttribute) );

                // The material attribute is matched by name ignoring case. A float attribute is
                // allowed only if the helper reports float support for this model. If no attribute
                // matches the name, the result stays true.
                if (result) {
                    foreach (GeologicalModelAttribute attribute in BlockModel.Model.Attributes)
                    {
                        if (attribute.Name.Equals(BlockModel.MaterialAttribute, StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = !attribute.IsFloatType || (attribute.IsFloatType && GeologicalSourceHelper.BlockModelSupportsFloatMaterialAttribute(BlockModel));
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Always enabled, whatever the bound state.
        /// </summary>
        public bool IsExtractMaterialQualitiesEnabled {
            get {
                return true;
            }
        }

        public event EventHandler EnabledOperationsChanged;

        private void OnEnabledOperationsChanged() {
            if (EnabledOperationsChanged != null) {
                EnabledOperationsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Any change to the bound item refreshes listeners and the button state.
        /// </summary>
        private void blockModelSourceBindingSource_CurrentItemChanged(object sender, EventArgs e) {
            OnEnabledOperationsChanged();
            UpdateEnabledButtons();
        }

        private void butInitMaterialClasses_Click(object sender, EventArgs e) {
            // Without a core licence the prompt returns false and no form opens. Otherwise the
            // modal form is disposed once it closes.
            if (!LicensingManager.Instance.PromptLicencedForCore()) { return; }
            using (var frm = new MaterialAssignmentForm(ScenarioReference, BlockModel)) {
                frm.ShowDialog();
            }
        }

        #endregion

        private void sgConstantButtonEdit_Validating(object sender, CancelEventArgs e) {
            // Empty text is turned into null, so Density receives null instead of an empty string.
            // For example, clearing the field to "" stores null in EditValue.
            if (sgConstantButtonEdit != null && sgConstantButtonEdit.EditValue != null && sgConstantButtonEdit.EditValue.ToString() == string.Empty) {
                sgConstantButtonEdit.EditValue = null;
            }
        }
    }
}
