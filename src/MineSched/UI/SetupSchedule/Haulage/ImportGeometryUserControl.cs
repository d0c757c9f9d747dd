/*
 * Lets the user pick a geometry file, choose an existing haul line collection or a new one, and,
 * for ".str" files only, import haul routes with ramp and bench string ranges and full and empty
 * velocity fields. OnConnectScenario must run before anything else: it builds the collections view
 * model, binds the lookup with a placeholder row meaning "new collection", and registers the
 * validation rules. Each edit then runs ValidateControls, which sets IsValid and raises
 * FormValidationChanged for the host. UpdateVisibleControls hides and shows layout groups and asks
 * the host to resize through RequestFormResize. The host supplies the file path through
 * SetSelectedGeometrySourcePath and then calls one of the import methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using MineSched.Exceptions;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

using DialogResources = MineSched.UI.Properties.DialogResources;

namespace MineSched.UI.SetupSchedule.Haulage {
    
    [ToolboxItem(true)]
    public partial class ImportGeometryUserControl : ScenarioAwareControl {
        /// <summary>
        /// One base font shared by every cell; CustomDrawCell gets an italic or regular variant of
        /// it from the paint cache.
        /// </summary>
        private static readonly Font GridLookupEditCellFont = new Font("Tahoma", 8.25f);

        /// <summary>
        /// Null until a scenario is connected, which is why IsNewCollection checks it before
        /// comparing.
        /// </summary>
        private HaulageCollectionsViewModel collectionsViewModel;
        private readonly ImportGeometryViewModel importViewModel;
        /// <summary>
        /// True only when the chosen path ends in ".str" in any letter case; it decides whether the
        /// import-content radio is shown and whether haul routes can be imported.
        /// </summary>
        private bool allowStringFileOptions;

        /// <summary>
        /// Raised after each validation pass, and when the full velocity combo rejects a value, so
        /// the host can read IsValid again.
        /// </summary>
        public event EventHandler FormValidationChanged;
        public event RequestFormResizeEventHandler RequestFormResize;

        public ImportGeometryUserControl() {
            InitializeComponent();

            allowStringFileOptions = false;

            if (!DesignMode) {
                ComboBoxEditHelper.ConfigureAsDFieldChooser(this.fullVelocityDFieldCombo);
                ComboBoxEditHelper.ConfigureAsDFieldChooser(this.emptyVelocityDFieldCombo);

                TextEditorsHelper.ConfigureAsStringRangeEdit(rampStringRangeEdit);
                TextEditorsHelper.ConfigureAsStringRangeEdit(benchStringRangeEdit);
            }

            // Fills the type lookup with the localized enum values, then selects the default so
            // the NewCollectionType cast always has a value to unbox.
            LookupControlUtils.SetEnumBindingSource(newCollectionTypeLookup.Properties, typeof(HaulLineCollection.Types), Model.Properties.Resources.Culture, Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);

            this.newCollectionTypeLookup.EditValue = default(HaulLineCollection.Types);

            importViewModel = new ImportGeometryViewModel();
        }

        public bool IsValid { get; private set; }

        /// <summary>
        /// True only when a scenario is connected and the lookup's selection is the view model's
        /// placeholder row rather than a real collection.
        /// </summary>
        private bool IsNewCollection => this.collectionLookup.EditValue is HaulLineCollection selectedCollection && this.collectionsViewModel != null &&
                                        selectedCollection == this.collectionsViewModel.NewCollectionPlaceHolder;

        private HaulLineCollection.Types NewCollectionType {
            get { return (HaulLineCollection.Types)this.newCollectionTypeLookup.EditValue; }
            set { this.newCollectionTypeLookup.EditValue = value; }
        }

        public bool IsHaulageRouteImportRequired {
            get {
                // The && short-circuits, so the radio's EditValue is unboxed as bool only when
                // string file options are on.
                return allowStringFileOptions && (bool)radioImportContent.EditValue;
            }
        }

        /// <summary>
        /// Order matters: the view model must exist before the lookup is bound and the placeholder
        /// selected, and the rules must be set before UpdateVisibleControls validates. The radio
        /// handler is attached last, so the first layout is not animated.
        /// </summary>
        protected override void OnConnectScenario() {
            collectionsViewModel = new HaulageCollectionsViewModel(CurrentScenario, new HaulLineCollectionHelper());
            bindingSourceCollections.DataSource = collectionsViewModel.GetHaulLineCollectionWithNewPlaceHolder();
            collectionLookup.EditValue = collectionsViewModel.NewCollectionPlaceHolder;

            InitValidationRules();
            UpdateVisibleControls(false);
            radioImportContent.SelectedIndexChanged += RadioImportContent_SelectedIndexChanged;
        }

        /// <summary>
        /// Pointing the binding source back at the type empties the lookup of the previous
        /// scenario's collections.
        /// </summary>
        protected override void OnDisconnectScenario() {
            radioImportContent.SelectedIndexChanged -= RadioImportContent_SelectedIndexChanged;
            bindingSourceCollections.DataSource = typeof(HaulLineCollection);
        }

        private void InitValidationRules() {
            // The file rule gets a directory function: the scenario's working directory while the
            // box is blank, otherwise the file dialog's last directory. It also gets the
            // extensions the view model allows.
            var stringFileValidationRule = new FileValidationRule(
                () => string.IsNullOrWhiteSpace(this.stringFileEdit.Text) ? CurrentScenario.WorkingDirectory : new DirectoryReference(FileDialogHelper.InitialDirectory),
                importViewModel.AllowedFileExtensions.ToArray()) {
                ErrorText = Resources.Validation_GeometryFile_ErrorText,
                ErrorType = ErrorType.Critical
            };

            var newCollectionNameValidationRule = new TextValidationRule(string.Empty) {
                ErrorText = Localizer.Format(() => Resources.Validation_HaulLineCollectionName_ErrorText), ErrorType = ErrorType.Critical
            };

            var haulRoutePrefixValidationRule = new TextValidationRule(string.Empty) {
                ErrorText = Localizer.Format(() => Resources.Validation_HaulRouteNamePrefix_ErrorText), ErrorType = ErrorType.Critical
            };

            var rampStringRangeValidationRule = new TextValidationRule(string.Empty) {
                ErrorText = Localizer.Format(() => Resources.Validation_HaulageRampStringRange_ErrorText), ErrorType = ErrorType.Critical
            };

            validationProvider.SetValidationRule(stringFileEdit, stringFileValidationRule);
            validationProvider.SetValidationRule(newCollectionNameEdit, newCollectionNameValidationRule);
            validationProvider.SetValidationRule(haulRoutePrefixEdit, haulRoutePrefixValidationRule);
            validationProvider.SetValidationRule(rampStringRangeEdit, rampStringRangeValidationRule);
            // In manual mode a rule runs only when Validate is called, so IsValid changes only
            // through ValidateControls; the call below sets its first value.
            validationProvider.ValidationMode = ValidationMode.Manual;

            ValidateControls();
        }

        /// <summary>
        /// Returns null when the row at that handle is not a HaulLineCollection.
        /// </summary>
        private HaulLineCollection GetCollectionAtRow(int rowIndex) {
            return this.gridLookUpEditCollectionsView.GetRow(rowIndex) as HaulLineCollection;
        }

        #region Control Methods

        /// <summary>
        /// For example, with a ".txt" file the radio is hidden, no route import is needed, and so
        /// the haul routes group is hidden and the collection group is shown. The group that goes
        /// is hidden before the resize, and the group that comes is shown in the callback after it;
        /// the callback runs only when a RequestFormResize handler is attached. Only a radio change
        /// passes true, which asks for an animated resize.
        /// </summary>
        private void UpdateVisibleControls(bool triggeredByUserAction) {

            var shouldEnableNewCollectionAndTypeEdit = IsNewCollection;
            this.newCollectionNameEdit.Enabled = shouldEnableNewCollectionAndTypeEdit;
            this.newCollectionTypeLookup.Enabled = shouldEnableNewCollectionAndTypeEdit;


            this.layoutItemImportContent.Visibility = allowStringFileOptions ? LayoutVisibility.Always : LayoutVisibility.Never;
            DevExpress.XtraLayout.LayoutControlGroup gropToHide = IsHaulageRouteImportRequired ? this.layoutGroupCollection : this.layoutGroupHaulRoutes;
            gropToHide.Visibility = LayoutVisibility.Never;

            OnRequestFormResize(triggeredByUserAction, () => {
                var gropToShow = !IsHaulageRouteImportRequired ? this.layoutGroupCollection : this.layoutGroupHaulRoutes;
                gropToShow.Visibility = LayoutVisibility.Always;
            });

            ValidateControls();
        }

        /// <summary>
        /// The single &amp; evaluates every operand, so each applicable editor is validated and
        /// shows its own error mark, not just the first that fails. The name is checked only for a
        /// new collection; the route fields are checked only when route import is required.
        /// </summary>
        private void ValidateControls() {
            IsValid =
                validationProvider.Validate(stringFileEdit)
                & (!IsNewCollection || validationProvider.Validate(newCollectionNameEdit))
                & (!IsHaulageRouteImportRequired ||
                    (validationProvider.Validate(haulRoutePrefixEdit)
                    & validationProvider.Validate(rampStringRangeEdit)
                    & fullVelocityDFieldCombo.DoValidate()
                    & emptyVelocityDFieldCombo.DoValidate()
                    ));

            OnFormValidationChanged();
        }

        /// <summary>
        /// The name is taken from the file name only when the file passes its rule, so an invalid
        /// path never overwrites the name.
        /// </summary>
        private void TryUpdateNewCollectionName() {
            if (validationProvider.Validate(stringFileEdit)) {
                newCollectionNameEdit.Text = importViewModel.CreateCollectionNameFromFilename(stringFileEdit.Text);
            }
        }

        #endregion

        #region Form Validation Methods

        /// <summary>
        /// Setting Text raises EditValueChanged and so validates. The name is filled in only while
        /// blank, which keeps a name the user typed. The ".str" test is lowercased, so ".STR"
        /// matches too.
        /// </summary>
        public void SetSelectedGeometrySourcePath(string path) {
            stringFileEdit.Text = path;

            if (string.IsNullOrWhiteSpace(newCollectionNameEdit.Text)) {
                TryUpdateNewCollectionName();
            }

            allowStringFileOptions = stringFileEdit.Text.ToLowerInvariant().EndsWith(".str");

            UpdateVisibleControls(false);
        }

        /// <summary>
        /// Starts at MaximumSize.Height and subtracts the parts that are hidden. With designer
        /// sizes, a non-".str" file removes the 66-pixel import-content item and the 176-pixel haul
        /// routes group, 242 in all.
        /// </summary>
        public int GetPreferredHeight() {
            int containerControlHeight = MaximumSize.Height;

            if (!allowStringFileOptions) {
                //If no metadata options are shown, then we only need the string file and collection name items
                containerControlHeight -= layoutItemImportContent.Height;
                containerControlHeight -= layoutGroupHaulRoutes.Height;
            } else if (IsHaulageRouteImportRequired) {
                containerControlHeight -= layoutGroupCollection.Height;
            } else {
                containerControlHeight -= layoutGroupHaulRoutes.Height;
            }

            return containerControlHeight;
        }

        /// <summary>
        /// Only StringRangeNotFoundException is caught; each of the two error types shows its
        /// dialog with the file name. Any other error type ends without a dialog, and other
        /// exceptions reach the caller.
        /// </summary>
        public void ConvertStringFileToLineAndHaulRoute() {
            try {
                importViewModel.ConvertStringFileToLineAndHaulRoute(
                    CurrentScenario,
                    haulRoutePrefixEdit.Text,
                    stringFileEdit.Text,
                    rampStringRangeEdit.Text,
                    benchStringRangeEdit.Text,
                    fullVelocityDFieldCombo.Text,
                    emptyVelocityDFieldCombo.Text
                    );
            } catch (StringRangeNotFoundException ex) {
                if (ex.StringRangeErrorType == StringRangeNotFoundException.ErrorType.NoRangeFound) {
                    VistaDialog.ShowFromXML(
                        new VistaDialogResource(() => DialogResources.HaulageGeometryImport_NoStringsInRange),
                        ex.StringFile);
                } else if (ex.StringRangeErrorType == StringRangeNotFoundException.ErrorType.MissingOneOrMoreStrings) {
                    VistaDialog.ShowFromXML(
                        new VistaDialogResource(() => DialogResources.HaulageGeometryImport_StringsMissingInRange),
                        ex.StringFile);

                }
            }
        }

        /// <summary>
        /// Returns the converted lines, or null after showing an error dialog for a missing file or
        /// a failed layer conversion.
        /// </summary>
        public IList<HaulLine> ImportHaulageGeometryFromStringFile() {
            HaulLineCollection targetCollection = null;
            try {
                // A new collection is added to the scenario before the file is converted into it,
                // and removed again below when the import fails.
                targetCollection = IsNewCollection ? collectionsViewModel.AddHaulCollection(newCollectionNameEdit.Text, NewCollectionType) : collectionLookup.EditValue as HaulLineCollection;

                // The target is either the newly added collection or the existing collection
                // selected in the lookup.
                return importViewModel.ConvertStringFileToLine(CurrentScenario, stringFileEdit.Text, string.Empty, targetCollection);
            } catch (System.IO.FileNotFoundException fileNotFoundException) {
                VistaDialog.ShowError(Localizer.Format(() => Resources.Import_Geometry_Error_Dialog_Summary_Text), fileNotFoundException.Message);
            } catch (LayerConversionException layerConversionException) {
                VistaDialog.ShowError(Localizer.Format(() => Resources.Import_Geometry_Error_Dialog_Summary_Text), layerConversionException.Message);
            } catch (Util.GeometryReaderException) {
                // The caller shows a reader error; the new collection is removed first.
                if (IsNewCollection)
                    collectionsViewModel.HaulLineCollections.Remove(targetCollection);
                // throw; rethrows with the original stack trace.
                throw;
            }

            // Reached only after one of the two handled errors, so a failed import does not leave
            // an empty new collection behind. IsNewCollection is read again from the lookup's
            // current selection.
            if (IsNewCollection)
                collectionsViewModel.HaulLineCollections.Remove(targetCollection);

            return null;
        }

        /// <summary>
        /// Hands the lines to the view model together with the current scenario.
        /// </summary>
        public void UpdateHaulLines(IList<HaulLine> lines) {
            importViewModel.UpdateHaulLines(CurrentScenario, lines);
        }

        #endregion

        #region Event handlers

        private void ValidatedField_EditValueChanged(object sender, EventArgs e) {
            ValidateControls();
        }

        /// <summary>
        /// Wired only to the full velocity combo. It marks the form invalid at once without running
        /// the other rules.
        /// </summary>
        private void VelocityDFieldCombo_InvalidValue(object sender, InvalidValueExceptionEventArgs e) {
            IsValid = false;
            OnFormValidationChanged();
        }

        private void OnFormValidationChanged() {
            FormValidationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The placeholder row is drawn in italics and its type cell left blank. A real collection
        /// whose type cell is null is shown as Ramp.
        /// </summary>
        private void GridLookUpEditCollectionsView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            bool isPlaceholder = GetCollectionAtRow(e.RowHandle) == collectionsViewModel.NewCollectionPlaceHolder;
            e.Appearance.Font = e.Cache.GetFont(GridLookupEditCellFont, isPlaceholder ? FontStyle.Italic : FontStyle.Regular);

            if (e.Column == this.colCollectionType) {
                if (isPlaceholder) {
                    e.DisplayText = string.Empty;
                } else {
                    HaulLineCollection.Types colType = e.CellValue != null ? (HaulLineCollection.Types)e.CellValue : HaulLineCollection.Types.Ramp;
                    e.DisplayText = EnumLocalizer.GetEnumDisplayValue(colType, Model.Properties.Resources.Culture, Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);
                }
            }
        }

        /// <summary>
        /// Selecting an existing collection copies its name and type into the disabled editors so
        /// they show what will be used. Selecting the placeholder derives a name from the file and
        /// resets the type to the default. The cast assumes the selection is a HaulLineCollection.
        /// </summary>
        private void CollectionLookup_EditValueChanged(object sender, EventArgs e) {

            if (IsNewCollection) {
                TryUpdateNewCollectionName();
                NewCollectionType = default(HaulLineCollection.Types);
            } else {
                HaulLineCollection sourceCollection = (HaulLineCollection)this.collectionLookup.EditValue;
                this.newCollectionNameEdit.Text = sourceCollection.Name;
                NewCollectionType = sourceCollection.CollectionType;
            }

            UpdateVisibleControls(false);
        }

        private void RadioImportContent_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateVisibleControls(true);
        }

        #endregion

        /// <summary>
        /// Without animation the host resizes at once and the callback runs right after. With
        /// animation the callback goes to the host, which decides when to run it. The radio is
        /// read-only only while the host's handler is running, so it cannot be toggled during that
        /// call.
        /// </summary>
        private void OnRequestFormResize(bool animateFormResizeAction, Action doAfterResize) {
            if (RequestFormResize == null)
                return;

            if (!animateFormResizeAction) {
                RequestFormResize(this, RequestFormResizeEventArgs.Immediate);
                doAfterResize();
            } else {
                radioImportContent.Properties.ReadOnly = true;
                RequestFormResize(this, new RequestFormResizeEventArgs(doAfterResize));
                radioImportContent.Properties.ReadOnly = false;
            }
        }
    }
}
