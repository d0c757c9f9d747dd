/*
 * Implements a results panel where the user picks an output product, folder, date format and tag,
 * then queues generation of graphical results for the connected scenario. The constructor fills
 * the date and product editors and attaches validation rules. Connecting a scenario binds its
 * DefaultSettings to the editors and subscribes to each graphical output settings object, so that
 * any change re-runs UpdateView. UpdateView sets which option rows and group boxes are visible and
 * whether the create button is enabled. The click handler reads those Visible flags to decide
 * which generation tasks to queue. SelectedProduct lives in the scenario's settings, so UpdateView
 * expects CurrentScenario to be connected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using MineSched.Logic;
using MineSched.Logic.Outputs;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.DX;
using MineSched.UI.Core;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Localization;
using MineSched.UI.ErrorHandling;
using MineSched.UI.Licencing;
using MineSched.UI.Properties;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using MineSched.Util.Shared.Licensing;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Outputs Step
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(false)]
    public partial class GraphicalResultsStep : TaskPanel
    {
        /// <summary>
        /// Instantiates the wizard step.
        /// </summary>
        public GraphicalResultsStep()
        {
            // This must run first, because every later line in the constructor uses controls that
            // it creates.
            InitializeComponent();

            // The list only offers choices. The stored value comes from the designer binding to
            // GraphicalOutputDateTimeFormat.
            this.editDateFormat.Properties.Items.AddRange(DateTimeHelper.GetStandardDateFormats());

            // The products are gathered from every export geometry source type, with duplicates
            // removed and sorted. A product shared by several file types therefore appears once.
            // With the designer's ValueMember and DisplayMember, the edit value is the
            // ProductType.
            LookupControlUtils.SetEnumBindingSource(
                editFileFormat.Properties,
                Properties.Resources.Culture,
                Properties.Resources.ResourceManager,
                runTimeCustomisationComponent1.ResourceManager,
                GeometrySourceTypeInfoManager.AllExportGeometrySourceTypeInfos
                    .Select(s => s.Product)
                    .Distinct()
                    .OrderBy(o => o)
                    .ToArray());

            // The rules attach to validationProvider and two editors, so they can only be set up
            // after InitializeComponent has created them.
            InitValidationRules();
            CreateSuperTip();
        }

        /// <summary>
        /// Attaches warning-level rules to the folder and date editors. UpdateView consults these
        /// rules on every refresh through validationProvider.Validate.
        /// </summary>
        private void InitValidationRules()
        {
            // The working directory is passed as a lambda, not a string. A relative folder is then
            // checked against whichever scenario is connected when validation runs, not the one
            // present at construction.
            var folderValidationRule = new FolderValidationRule(() => this.CurrentScenario.WorkingDirectory);
            folderValidationRule.ErrorText = Localizer.Format(() => Resources.InvalidFolder_Error);
            folderValidationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;

            var dateValidationRule = new DateValidationRule();
            dateValidationRule.InvalidFormatErrorText = Localizer.Format(() => Resources.InvalidDateFormat_Error);
            dateValidationRule.InvalidYearFormatErrorText = Localizer.Format(() => Resources.InvalidDateYearFormat_Error);
            // Both rules report as warnings rather than errors. Either one failing still makes
            // UpdateView disable the create button.
            dateValidationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;

            this.validationProvider.SetValidationRule(this.buttonEditOutputFolder, folderValidationRule);
            this.validationProvider.SetValidationRule(this.editDateFormat, dateValidationRule);

            // The provider hides a warning as soon as the value passes again, so the markers
            // follow edits without any explicit clearing.
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.AutoHideImmediately;
        }

        /// <summary>
        /// The same scenario reference goes to all eight detail controls, whichever product is
        /// selected. A control hidden now still has its reference when a product change makes it
        /// visible.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            graphicalOutputBenchPlans1.ScenarioReference = this.ScenarioReference;
            graphicalOutputBlocks1.ScenarioReference = this.ScenarioReference;
            graphicalOutputEOP1.ScenarioReference = this.ScenarioReference;
            graphicalOutputDevelopment1.ScenarioReference = this.ScenarioReference;
            graphicalOutputGemsBenchPlans1.ScenarioReference = this.ScenarioReference;
            graphicalOutputGemsBlocks1.ScenarioReference = this.ScenarioReference;
            graphicalOutputGemsEOP1.ScenarioReference = this.ScenarioReference;
            graphicalOutputGemsDevelopment1.ScenarioReference = this.ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // This replaces the designer's type placeholder with the live settings object. The
            // four bound editors then read and write the scenario's DefaultSettings, using
            // OnPropertyChanged update mode.
            this.defaultSettingsbindingSource.DataSource = CurrentScenario.DefaultSettings;

            // Each graphical output settings object re-runs UpdateView on any property change. For
            // example, toggling Active on one output re-evaluates the create button straight away.
            CurrentScenario.DefaultSettings.GraphicalOutputBenchPlans.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputBlocks.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputDevelopment.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.PropertyChanged +=
                Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.PropertyChanged += Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.PropertyChanged += Any_PropertyChanged;
            // Configuration changes also refresh the view, because result availability and
            // compatibility may depend on them.
            CurrentScenario.ConfigurationChanged += CurrentScenario_ConfigurationChanged;

            // The first refresh comes only after the binding and handlers are in place, so it
            // reflects the newly connected scenario.
            UpdateView();
        }

        protected override void OnWorkflowChanged()
        {
            UpdateView();
        }

        protected override void OnConfigurationChanged()
        {
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // The editors are pointed back at the type, so they stop writing into the outgoing
            // scenario's settings.
            this.defaultSettingsbindingSource.DataSource = typeof(DefaultSettings);

            // Removes the handlers that OnConnectScenario attached, so the departing scenario's
            // settings stop refreshing this panel.
            CurrentScenario.DefaultSettings.GraphicalOutputBenchPlans.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputBlocks.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputDevelopment.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsBenchPlans.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.PropertyChanged -= Any_PropertyChanged;
            CurrentScenario.ConfigurationChanged -= CurrentScenario_ConfigurationChanged;
        }

        /// <summary>
        /// This handler and the two below all funnel into UpdateView, which recomputes the whole
        /// view rather than applying a change incrementally.
        /// </summary>
        private void Any_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateView();
        }

        void validatedField_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        void CurrentScenario_ConfigurationChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Recomputes row visibility, the example date, the create button's state and the
        /// visibility of the eight output group boxes. It reads SelectedProduct and
        /// DefaultSettings, so CurrentScenario must be connected.
        /// </summary>
        void UpdateView()
        {
            // GEMS shows only the tag row. Any other product shows the folder, date-format and
            // example rows and hides the tag row.
            if (SelectedProduct == ProductType.GEMS)
            {
                this.layoutControlItemOutputFolder.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItemOutputDateFormat.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItemExampleDate.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItemGEMSTagValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                this.layoutControlItemGEMSTagValue.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItemOutputFolder.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.layoutControlItemOutputDateFormat.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.layoutControlItemExampleDate.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                string dateFormat;
                // The example label is filled only when the typed text converts to a usable
                // format. A text that fails to convert leaves the label empty instead of reaching
                // DateTime.ToString.
                if (DateTimeHelper.TryCreateMineSchedDateFormat(this.editDateFormat.Text, out dateFormat))
                {
                    this.labelExampleOutputDate.Text = DateTime.Now.ToString(dateFormat);
                }
                else
                {
                    this.labelExampleOutputDate.Text = string.Empty;
                }
            }

            // Two conditions must both hold: the editor rules pass and the scenario has results.
            // Validate runs on every refresh, so the warning markers keep pace with edits.
            var validated = this.validationProvider.Validate() && (CurrentScenario != null && CurrentScenario.HasResults);

            bool blockResultsAvailable, benchPlansResultsAvailable, endOfPeriodSurfacesResultsAvailable, developmentResultsAvailable;

            // The four flags give the raw availability of each result kind for the scenario,
            // before any product filtering.
            OutputsHelper.GetAvailableGraphicalResults(CurrentScenario, out blockResultsAvailable,
                out benchPlansResultsAvailable, out endOfPeriodSurfacesResultsAvailable, out developmentResultsAvailable);

            // The GEMS flags copy the raw values before the non-GEMS flags are narrowed below, so
            // both sets start from the same availability.
            bool blockGemsResultsAvailable = blockResultsAvailable, benchPlansGemsResultsAvailable = benchPlansResultsAvailable,
                endOfPeriodSurfacesGemsResultsAvailable = endOfPeriodSurfacesResultsAvailable,
                developmentGemsResultsAvailable = developmentResultsAvailable;

            DefaultSettings settings = CurrentScenario.DefaultSettings;

            // Non-GEMS outputs also need their detail control to be compatible with the chosen
            // product. Development instead asks the settings object directly.
            blockResultsAvailable = blockResultsAvailable && this.graphicalOutputBlocks1.IsCompatibleWithSelectedProduct;
            benchPlansResultsAvailable = benchPlansResultsAvailable && this.graphicalOutputBenchPlans1.IsCompatibleWithSelectedProduct;
            endOfPeriodSurfacesResultsAvailable = endOfPeriodSurfacesResultsAvailable && this.graphicalOutputEOP1.IsCompatibleWithSelectedProduct;
            developmentResultsAvailable = developmentResultsAvailable &&
                                          settings.GraphicalOutputDevelopment.IsCompatibleWithSelectedProduct();

            // GEMS outputs survive only when GEMS is selected. With GEMS chosen and block results
            // present, blockGems stays true; with Vulcan chosen it becomes false.
            blockGemsResultsAvailable = blockGemsResultsAvailable && SelectedProduct == ProductType.GEMS;
            benchPlansGemsResultsAvailable = benchPlansGemsResultsAvailable && SelectedProduct == ProductType.GEMS;
            endOfPeriodSurfacesGemsResultsAvailable = endOfPeriodSurfacesGemsResultsAvailable && SelectedProduct == ProductType.GEMS;
            developmentGemsResultsAvailable = developmentGemsResultsAvailable && SelectedProduct == ProductType.GEMS;

            // The button needs validation and at least one output that is both active and
            // available. Development uses HasValidConfiguration in place of Active. Example:
            // results exist and only Blocks is active and available, so the button is enabled;
            // clearing Active then disables it.
            butCreateOutputs.Enabled = validated &&
                                       ((settings.GraphicalOutputBenchPlans.Active && benchPlansResultsAvailable) ||
                                        (settings.GraphicalOutputBlocks.Active && blockResultsAvailable) ||
                                        (settings.GraphicalOutputEndOfPeriodSurfaces.Active && endOfPeriodSurfacesResultsAvailable) ||
                                        (developmentResultsAvailable && settings.GraphicalOutputDevelopment.HasValidConfiguration()) ||
                                        (settings.GraphicalOutputGemsBenchPlans.Active && benchPlansGemsResultsAvailable) ||
                                        (settings.GraphicalOutputGemsBlocks.Active && blockGemsResultsAvailable) ||
                                        (settings.GraphicalOutputGemsEndOfPeriodSurfaces.Active && endOfPeriodSurfacesGemsResultsAvailable) ||
                                        (settings.GraphicalOutputGemsDevelopment.Active && developmentGemsResultsAvailable));

            // Visibility mirrors the availability flags. butCreateOutputs_Click checks these same
            // Visible values, so they also decide which outputs get generated.
            this.groupBlocks.Visible = blockResultsAvailable;
            this.groupBenchPlans.Visible = benchPlansResultsAvailable;
            this.groupBoxEOP.Visible = endOfPeriodSurfacesResultsAvailable;
            this.groupBoxDevelopment.Visible = developmentResultsAvailable;

            this.groupBoxGemsBlocks.Visible = blockGemsResultsAvailable;
            this.groupBoxGemsBenchPlans.Visible = benchPlansGemsResultsAvailable;
            this.groupBoxGemsEOP.Visible = endOfPeriodSurfacesGemsResultsAvailable;
            this.groupBoxGemsDevelopment.Visible = developmentGemsResultsAvailable;
        }

        /// <summary>
        /// The date-format editor's shown text is adjusted for the current date, while the bound
        /// value keeps the raw format string.
        /// </summary>
        private void textEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            TextEditorsHelper.AdjustDisplayTextForCurrentDate(e);
        }

        private void buttonEditOutputFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The active control is validated first, so its pending value goes through its binding
            // before EditValue is read.
            this.Validate();

            // An unset folder becomes an empty string, so the dialog always receives a non-null
            // starting path.
            string path = buttonEditOutputFolder.EditValue != null ? buttonEditOutputFolder.EditValue.ToString() : string.Empty;

            // Settings change only when the dialog reports a choice. The chosen folder comes back
            // through the ref argument.
            if (FileDialogHelper.OpenRelativeFolder(CurrentScenario, ref path,
                Localizer.Format(() => Resources.SelectGraphicalResultsFolder)))
            {
                // The settings are written directly rather than through the editor. ResetBindings
                // is then needed so the bound editors show the new folder.
                CurrentScenario.DefaultSettings.GraphicalOutputFolder = (string)new DirectoryReference(path);
                this.defaultSettingsbindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Checks the licence, writes parameter files with results, then queues one task per output
        /// that is active and visible. The queue runs only if no GEMS validation errors were
        /// collected.
        /// </summary>
        private void butCreateOutputs_Click(object sender, EventArgs e)
        {
            // If licensing or parameter preparation reports failure, nothing is queued or run.
            if (LicensingManager.Instance.PromptLicencedForCore())
            {
                // write our final parameter files
                if (LogicHelpers.SafePrepareParameters(CurrentScenario, new PrepareParametersOptions { WriteResults = true }))
                {
                    // Collects messages from the GEMS validators only; the non-GEMS outputs add
                    // nothing to this list.
                    var validationErrors = new List<string>();

                    // generate graphical outputs
                    DefaultSettings settings = CurrentScenario.DefaultSettings;
                    // Each non-GEMS output is queued when its setting is Active and UpdateView
                    // left its group visible. A hidden group means it is unavailable or
                    // incompatible.
                    if (settings.GraphicalOutputBlocks.Active && groupBlocks.Visible)
                    {
                        // Blocks
                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateBlocks,
                            host => OutputsHelper.GenerateBlocks(CurrentScenario,
                                GeometrySourceTypeInfoManager.GetInfo<GeometryFileTypeInfo>(settings.GraphicalOutputBlocks.FileType), editDateFormat.Text, host));
                    }
                    // Bench plans take the date format before the file type, which is the reverse
                    // of the argument order for blocks.
                    if (settings.GraphicalOutputBenchPlans.Active && groupBenchPlans.Visible)
                    {
                        // BenchPlans
                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateBenchPlans,
                            host => OutputsHelper.GenerateBenchPlans(CurrentScenario, editDateFormat.Text, GeometrySourceTypeInfoManager.GetInfo<GeometryFileTypeInfo>(settings.GraphicalOutputBenchPlans.FileType), host));
                    }
                    // End-of-period surfaces take no date format, only the file type.
                    if (settings.GraphicalOutputEndOfPeriodSurfaces.Active && groupBoxEOP.Visible)
                    {
                        // EOP Surfaces
                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateEOPSurfaces,
                            host => OutputsHelper.GenerateEOP(CurrentScenario, GeometrySourceTypeInfoManager.GetInfo<GeometryFileTypeInfo>(settings.GraphicalOutputEndOfPeriodSurfaces.FileType), host));
                    }
                    // As with the button rule, development uses HasValidConfiguration rather than
                    // Active.
                    if (groupBoxDevelopment.Visible && settings.GraphicalOutputDevelopment.HasValidConfiguration())
                    {
                        // Development Outlines
                        var triangulationFileType = GeometrySourceTypeInfoManager.GetInfo<GeometryFileTypeInfo>(settings.GraphicalOutputDevelopment.TriangulationFileType);
                        // Development needs two file types, one for triangulations and one for
                        // polylines, both resolved here before queuing.
                        var polylineFileType = GeometrySourceTypeInfoManager.GetInfo<GeometryFileTypeInfo>(settings.GraphicalOutputDevelopment.PolylineFileType);
                        TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_GenerateDevelopmentGraphicalResults,
                            host => OutputsHelper.GenerateDevelopmentGraphicalResults(CurrentScenario, triangulationFileType, polylineFileType, editDateFormat.Text, host));
                    }
                    if (settings.GraphicalOutputGemsBlocks.Active && groupBoxGemsBlocks.Visible)
                    {
                        // Each GEMS output is validated before its task is added, and any messages
                        // join the shared list.
                        validationErrors.AddRange(OutputsHelper.ValidateGemsBlocks(CurrentScenario));

                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateBlocks,
                            host => OutputsHelper.GenerateGemsBlocks(CurrentScenario, editDateFormat.Text, host));
                    }
                    if (settings.GraphicalOutputGemsBenchPlans.Active && groupBoxGemsBenchPlans.Visible)
                    {
                        validationErrors.AddRange(OutputsHelper.ValidateGemsBenchPlans(CurrentScenario));

                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateBenchPlans,
                            host => OutputsHelper.GenerateGemsBenchPlans(CurrentScenario, editDateFormat.Text, host));
                    }
                    if (settings.GraphicalOutputGemsEndOfPeriodSurfaces.Active && groupBoxGemsEOP.Visible)
                    {
                        validationErrors.AddRange(OutputsHelper.ValidateGemsEndOfPeriodSurfaces(CurrentScenario));

                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateEOPSurfaces,
                            host => OutputsHelper.GenerateGemsEOP(CurrentScenario, host));
                    }
                    if (settings.GraphicalOutputGemsDevelopment.Active && groupBoxGemsDevelopment.Visible)
                    {
                        validationErrors.AddRange(OutputsHelper.ValidateGemsDevelopmentGraphicalResults(CurrentScenario));

                        TaskQueue.Add(MineSched.Logic.Properties.Resources.ScriptProgress_GenerateGemsDevelopmentGraphicalResults,
                            host => OutputsHelper.GenerateGemsDevelopmentGraphicalResults(CurrentScenario, editDateFormat.Text, host));
                    }
 
                    // Any collected error stops ProcessAll from running. The summary's singular or
                    // plural form depends on the count: two errors pick the plural summary, with
                    // the messages joined by line breaks.
                    if(validationErrors.Count > 0)
                    {
                        VistaDialog.ShowError(
                            validationErrors.Count > 1
                                ? Resources.GraphicalResultsStep_ValidationErrors_Summary
                                : Resources.GraphicalResultsStep_ValidationError_Summary,
                            string.Join(Environment.NewLine, validationErrors));                            
                    }
                    else
                    {
                        // Runs the queued tasks under a single progress title.
                        TaskQueue.ProcessAll(MineSched.Logic.Properties.Resources.ScriptProgressTitle_GenerateData);
                    }
                }
            }
        }

        /// <summary>
        /// The folder's shown text is adjusted against the scenario's working directory, while the
        /// bound value is left unchanged.
        /// </summary>
        private void buttonEditOutputFolder_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            TextEditorsHelper.AdjustDisplayTextForWorkingDirectory(CurrentScenario, e);
        }

        /// <summary>
        /// Both dropdown editors route their wheel events here, passing them to the base
        /// IgnoreMouseWheel.
        /// </summary>
        private void IgnoreMouseWheel_Handler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            IgnoreMouseWheel(sender, e);
        }

        /// <summary>
        /// The product is kept in the scenario's settings, not on the panel, so reading or writing
        /// it needs a connected scenario.
        /// </summary>
        ProductType SelectedProduct
        {
            get { return CurrentScenario.DefaultSettings.GraphicalOutputFileFormat; }
            set { CurrentScenario.DefaultSettings.GraphicalOutputFileFormat = value; }
        }

        private void editFileFormat_EditValueChanged(object sender, EventArgs e)
        {
            // An edit value that is not a ProductType, such as null, falls back to Vulcan before
            // it is written to the settings.
            SelectedProduct = this.editFileFormat.EditValue is ProductType ? (ProductType)this.editFileFormat.EditValue : ProductType.Vulcan;

            // Only the four non-GEMS detail controls take the product. Their
            // IsCompatibleWithSelectedProduct then feeds UpdateView's availability flags.
            graphicalOutputBlocks1.SelectedProduct = SelectedProduct;
            graphicalOutputBenchPlans1.SelectedProduct = SelectedProduct;
            graphicalOutputEOP1.SelectedProduct = SelectedProduct;
            graphicalOutputDevelopment1.SelectedProduct = SelectedProduct;

            // Refreshes after the detail controls are updated, so the compatibility checks see the
            // new product.
            UpdateView();
        }

        /// <summary>
        /// Attaches localized caption-and-description tooltips to the product lookup and the tag
        /// editor.
        /// </summary>
        private void CreateSuperTip()
        {
            this.editFileFormat.SuperTip = SuperTipHelper.CreateSuperTip(
                    Localizer.Format(() => Resources.GraphicalResultOutputfileformat_Description),
                    Localizer.Format(() => Resources.GraphicalResultOutputfileformat_Caption), null);

            this.textEditGEMSTagValue.SuperTip = SuperTipHelper.CreateSuperTip(
                    Localizer.Format(() => Resources.GraphicalResultOutputtag_Description),
                    Localizer.Format(() => Resources.GraphicalResultOutputtag_Caption), null);

        }
    }
}
