/*
 * Edits a GridModelSource in a detail panel and tells its host whether material classes and
 * qualities can be extracted from it. Setting DataSource binds the source and its Model to the
 * designer's binding sources, then revalidates and refreshes the density fields. While a scenario
 * is connected, edits to the validated fields re-run the validation provider and raise
 * EnabledOperationsChanged. The extraction methods call GridModelHelper and add the results to the
 * current scenario's schedule definition. Folder and file rules resolve paths against the scenario
 * working directory, and the base-of-weathering name must be one of the seam folder's grid names.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout.Utils;
using MineSched.Logic.GeoData;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Production.DataSetup
{
    [DetailEditor(SourceType = typeof(GridModelSource))]
    public partial class GridModelSourceEditor : ScenarioAwareControl, IMaterialDataExtractionSource
    {
        /// <summary>
        /// The three path editors are connected to this controller in OnConnectScenario and
        /// disconnected in OnDisconnectScenario.
        /// </summary>
        private PathEditorTextAlignmentController _PathEditorController;

        //skip some important stuff if data source is being changed
        bool _DatasourceChanging = false;

        public GridModelSourceEditor()
        {
            InitializeComponent();
            // The radio items exist only after InitializeComponent. Index order must stay
            // Calculated, ConstantDensity, SeamSequence to match the designer items, because
            // UpdateSGDependentFields compares EditValue against these enum values.
            radioGroupSGMethod.Properties.Items[0].SetValue(GridModelSource.DensityTypeEnum.Calculated, Resources.Culture, Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            radioGroupSGMethod.Properties.Items[1].SetValue(GridModelSource.DensityTypeEnum.ConstantDensity, Resources.Culture, Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager); 
            radioGroupSGMethod.Properties.Items[2].SetValue(GridModelSource.DensityTypeEnum.SeamSequence, Resources.Culture, Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager); 

            _PathEditorController = new PathEditorTextAlignmentController();
            // The rules attach to the validationProvider and editors created by
            // InitializeComponent, so this call must come after it.
            InitValidationRules();
        }

        /// <summary>
        /// Initializes validation rules
        /// </summary>
        private void InitValidationRules()
        {
            TextValidationRule nameValidation;
            ValidationRule directoryValidation;

            nameValidation = new TextValidationRule("");
            nameValidation.ErrorText = Localizer.Format(() => Resources.Validation_DataSourceName_ErrorText);
            nameValidation.ErrorType = ErrorType.Warning;

            // Grid Seam Sequence File
            FileValidationRule fullFileNameValidation = new FileValidationRule(GetCWD);
            // Every rule here reports a Warning, not an error.
            fullFileNameValidation.ErrorText = Localizer.Format(() => Resources.Validation_GridSeamSeqFile_ErrorText);
            fullFileNameValidation.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;

            // Folders must exist, but can allow empty values
            directoryValidation = new FolderValidationRule(GetCWD);
            directoryValidation.ErrorText = Localizer.Format(() => Resources.Validation_GridFolder_ErrorText);
            directoryValidation.ErrorType = ErrorType.Warning;

            // The rule keeps a reference to this editor so it reads whichever GridModel is bound
            // at validation time.
            BOWValidationRule bowValidation = new BOWValidationRule(this);
            bowValidation.ErrorText = Localizer.Format(() => Resources.Validation_GridBOWGrid_ErrorText);
            bowValidation.ErrorType = ErrorType.Warning;

            validationProvider.SetValidationRule(nameTextEdit, nameValidation);
            validationProvider.SetValidationRule(seamSequenceFileButtonEdit, fullFileNameValidation);
            // The same FolderValidationRule instance serves both the seam grid folder and the
            // quality grid folder.
            validationProvider.SetValidationRule(seamGridFolderButtonEdit, directoryValidation);
            validationProvider.SetValidationRule(qualityGridFolderButtonEdit, directoryValidation);
            validationProvider.SetValidationRule(baseWeatheringGridNameTextEdit, bowValidation);

            // Auto mode also validates editors as the user leaves them, in addition to the
            // explicit Validate calls elsewhere in this class.
            validationProvider.ValidationMode = ValidationMode.Auto;
        }

        private DirectoryReference GetCWD()
        {
            // Passed to the rules as a delegate, so the working directory is read on each
            // validation; a current scenario must exist.
            return ScenarioReference.CurrentScenario.WorkingDirectory;
        }

        /// <summary>
        /// Every editor with a rule, plus the two density fields, re-runs validation on change. The
        /// closing refresh and Validate let the host see the correct enabled state as soon as the
        /// scenario connects.
        /// </summary>
        protected override void OnConnectScenario()
        {
            nameTextEdit.EditValueChanged += validatedFieldChanged;
            seamSequenceFileButtonEdit.EditValueChanged += validatedFieldChanged;
            seamGridFolderButtonEdit.EditValueChanged += validatedFieldChanged;
            qualityGridFolderButtonEdit.EditValueChanged += validatedFieldChanged;
            baseWeatheringGridNameTextEdit.EditValueChanged += validatedFieldChanged;
            sgConstantButtonEdit.EditValueChanged += validatedFieldChanged;
            sgGridSuffixTextEdit.EditValueChanged += validatedFieldChanged;

            _PathEditorController.ConnectEditor( seamSequenceFileButtonEdit, true );
            _PathEditorController.ConnectEditor( seamGridFolderButtonEdit, true );
            _PathEditorController.ConnectEditor( qualityGridFolderButtonEdit, true );

            UpdateButtonStatus();
            validationProvider.Validate();
        }

        protected override void OnDisconnectScenario()
        {
            // Detaches exactly the handlers and editors attached in OnConnectScenario; any editor
            // left attached would keep validating after disconnect.
            nameTextEdit.EditValueChanged -= validatedFieldChanged;
            seamSequenceFileButtonEdit.EditValueChanged -= validatedFieldChanged;
            seamGridFolderButtonEdit.EditValueChanged -= validatedFieldChanged;
            qualityGridFolderButtonEdit.EditValueChanged -= validatedFieldChanged;
            baseWeatheringGridNameTextEdit.EditValueChanged -= validatedFieldChanged;
            sgConstantButtonEdit.EditValueChanged -= validatedFieldChanged;
            sgGridSuffixTextEdit.EditValueChanged -= validatedFieldChanged;
			
			_PathEditorController.DisconnectEditor(seamSequenceFileButtonEdit);
			_PathEditorController.DisconnectEditor(seamGridFolderButtonEdit);
            _PathEditorController.DisconnectEditor(qualityGridFolderButtonEdit);

			base.OnDisconnectScenario();
        }


        public GridModelSource GridModel
        {
            // Null when nothing is bound, when the binding source holds only a type, or when the
            // bound object is not a GridModelSource.
            get { return DataSource as GridModelSource; }
        }

        public object DataSource
        {
            get { return gridModelSourceBindingSource.DataSource as GridModelSource; }
            set
            {
                // The flag stops validatedFieldChanged from validating while the bindings push the
                // new object's values into the editors.
                _DatasourceChanging = true;                               
                if (gridModelSourceBindingSource.DataSource != value)
                {
                    if ( value != null )
                    {
                        gridModelSourceBindingSource.DataSource = value;
                        var ds = value as GridModelSource;
                        if ( ds != null )
                        {
                            // A non-null GridModelSource must have a Model castable to
                            // GeologicalModelReference; otherwise this cast throws.
                            gridModelReferenceBindingSource.DataSource = ds.Model;
                            attributesBindingSource.DataSource = ((GeologicalModelReference)ds.Model).Attributes;
                        }
                    }
                    else
                    {
                        // Binding the types instead of null keeps the binding schema, so the
                        // editors show empty values rather than losing their bindings.
                        attributesBindingSource.DataSource = typeof(GeologicalModelAttribute);
                        gridModelSourceBindingSource.DataSource = typeof(GridModelSource);
                        gridModelReferenceBindingSource.DataSource = typeof(GridModelReference);
                    }
                    gridModelSourceBindingSource.ResetBindings(false);
                    _DatasourceChanging = false;
                    Validate();
                    validationProvider.Validate();
                    UpdateButtonStatus();
                    UpdateSGDependentFields();
                }
                _DatasourceChanging = false;
            }
        }

        public Control EditorControl
        {
            get { return this; }
        }

        private void validatedFieldChanged(object sender, EventArgs e)
        {
            // Skips work during a DataSource swap; the setter validates once at the end instead.
            if (!_DatasourceChanging)
            {
                validationProvider.Validate();
                UpdateButtonStatus();
            }
        }

        /// <summary>
        /// Updates buttons and button status
        /// </summary>
        private void UpdateButtonStatus()
        {
            // The only effect is raising EnabledOperationsChanged; the host then re-reads the
            // IsExtract properties.
            OnEnabledOperationsChanged();
        }

        private void radioGroupSGMethod_EditValueChanged(object sender, EventArgs e)
        {
            UpdateSGDependentFields();
        }

        private void UpdateSGDependentFields()
        {
            if ( GridModel != null )
            {
            // SeamSequence shows only the suffix field, ConstantDensity shows only the constant
            // field, and Calculated hides both. The body is skipped when nothing is bound.
            layoutControlItemSGGridSuffix.Visibility = GridModelSource.DensityTypeEnum.SeamSequence.Equals( radioGroupSGMethod.EditValue ) ? LayoutVisibility.Always : LayoutVisibility.Never;
            layoutControlItemSGConstant.Visibility = GridModelSource.DensityTypeEnum.ConstantDensity.Equals( radioGroupSGMethod.EditValue ) ? LayoutVisibility.Always : LayoutVisibility.Never;

            }
        }

        #region IMaterialDataExtractionSource Members

        public GeologicalModelSource Source
        {
            get { return GridModel; }
        }

        public string SourceName
        {
            // Returns "" rather than null when no source is bound.
            get { return GridModel == null ? "" : GridModel.Name; }
        }

        public void ExtractMaterialClasses()
        {
            // Control.Validate commits pending editor input through the bindings before the model
            // is read. GridModel and its Model are used without null checks, so a source must be
            // bound.
            this.Validate();

            //do this first, it will load the model header for us
            GridModelHelper.UpdateMaterialClasses( GridModel.Model, TaskQueue );
            // Must follow the update, which refreshes Model.MaterialClasses.
            GridModelHelper.AddMaterialClasses( CurrentScenario.ScheduleDefinition, GridModel.Model.MaterialClasses );
        }

        public void ExtractMaterialQualities()
        {
            this.Validate();

            //this will load the model header for us
            GridModelHelper.UpdateAttributes( GridModel );

            // Uses the attributes that UpdateAttributes has just refreshed.
            GeologicalSourceHelper.AddAttributes(
                CurrentScenario.ScheduleDefinition,
                GridModel,
                GridModel.Model.Attributes );
        }

        public bool IsExtractMaterialClassesEnabled
        {
            // Enabled only when the seam sequence file rule passes.
            get { return validationProvider.Validate( seamSequenceFileButtonEdit ); }
        }

        public bool IsExtractMaterialQualitiesEnabled
        {
            // Also requires the quality folder rule to pass. With a valid sequence file but a
            // failing quality folder, classes are enabled and qualities are not.
            get { return IsExtractMaterialClassesEnabled && validationProvider.Validate( qualityGridFolderButtonEdit ); }
        }

        public event EventHandler EnabledOperationsChanged;
        private void OnEnabledOperationsChanged()
        {
            // Each call sends a fresh EventArgs with this editor as the sender.
            if (EnabledOperationsChanged != null)
                EnabledOperationsChanged(this, new EventArgs());
        }
        #endregion

        private void seamGridFolderButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            string newFolderName = Convert.ToString(seamGridFolderButtonEdit.EditValue);

            // The base-of-weathering name is editable only once a seam grid folder is set, because
            // its rule looks the name up among that folder's grid names.
            baseWeatheringGridNameTextEdit.Enabled = !String.IsNullOrEmpty( newFolderName );
        }

        #region PickFileDialog
        /// <summary>
        /// Opens a file selection dialog to pick the seam sequence file
        /// </summary>
        private void seamSequenceFileButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Commits any typed path into the model so the dialog starts from the current value.
            Validate();
            
            var selectedFile = (string) GridModel.Model.SeamSequenceFile;
            var dlgResult = FileDialogHelper.OpenRelativeFile(CurrentScenario, ref selectedFile, Localizer.Format(() => Resources.SelectSeamSequenceFile), FileTypes.DirectionFile);
            if (dlgResult)
            {
                // Setting EditValue lets the binding write the file to the model. The folder
                // handlers below write the model directly and reset the bindings instead.
                seamSequenceFileButtonEdit.EditValue = selectedFile;
            }
        }

        /// <summary>
        /// Opens a folder selection dialog to pick the seam grid folder
        /// </summary>
        private void seamGridFolderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Validate();
            
            var selectedFolder = (string) GridModel.Model.SeamGridFolder;
            var dlgResult = FileDialogHelper.OpenRelativeFolder(CurrentScenario, ref selectedFolder, Localizer.Format(() => Resources.SelectSeamGridFolder));
            if (dlgResult)
            {
                GridModel.Model.SeamGridFolder = new DirectoryReference(selectedFolder);
                // The model was changed behind the binding, so the editors must be refreshed to
                // show the new folder.
                gridModelReferenceBindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Opens a folder selection dialog to pick the quality grid folder
        /// </summary>
        private void qualityGridFolderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Validate();
            
            var selectedFolder = (string) GridModel.Model.QualityGridFolder;
            var dlgResult = FileDialogHelper.OpenRelativeFolder(CurrentScenario, ref selectedFolder, Localizer.Format(() => Resources.SelectQualityGridFolder));
            if (dlgResult)
            {
                GridModel.Model.QualityGridFolder = new DirectoryReference(selectedFolder);
                // Same pattern as the seam folder: write the model, then reset the bindings so the
                // editor shows the new folder.
                gridModelReferenceBindingSource.ResetBindings(false);
            }
        }
        #endregion


        #region BOW Validator
        private class BOWValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            private GridModelSourceEditor _editor;

            public BOWValidationRule( GridModelSourceEditor editor )
            {
                _editor = editor;
            }

            public override bool Validate( Control control, object value )
            {
                // Checks the control's displayed text, not the passed value.
                var text = control.Text;
                
                bool found = false; //going to say not found, unless we find the value
   
                // Fails whenever no source or model is bound, so the warning shows on an empty
                // editor. Passing needs an exact member of SeamFolderGridNames as the collection's
                // Contains compares it.
                if ( _editor.GridModel != null && _editor.GridModel.Model != null )
                {
                    found = _editor.GridModel.Model.SeamFolderGridNames.Contains( text );    
                }
                return found;
            }
        }
        #endregion

        private void sgConstantButtonEdit_Validating( object sender, CancelEventArgs e )
        {
            // If we clear the box of text, you need to set the EditValue to null, otherwise it will flag an error.
            if (sgConstantButtonEdit != null)
            {
                if (sgConstantButtonEdit.EditValue != null)
                {
                    // Only an empty string is turned into null; any other text is left for the
                    // mask and bindings to handle.
                    if (sgConstantButtonEdit.EditValue.ToString() == string.Empty)
                    {
                        sgConstantButtonEdit.EditValue = null;
                    }
                }
            }
        }
    }
}
