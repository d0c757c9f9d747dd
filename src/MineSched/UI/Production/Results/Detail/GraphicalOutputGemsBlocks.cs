/*
 * Edits the GEMS block output settings of the connected scenario: an active flag, a target
 * workspace, three name choices, a shrinkage value and field mappings. While a scenario is
 * connected, the editors are bound through bindingSourceGemsBlocks to that scenario's
 * DefaultSettings.GraphicalOutputGemsBlocks object; otherwise they are bound to the GemsBlocks
 * type, so the bindings resolve with no data behind them. The workspace choice and the field
 * mappings are not bound two-way; event handlers write them through the TargetWorkSpace and
 * FieldMappings properties, which also keep the mapping editor's workspace address in step.
 * UpdateView enables or disables the editors from the active check box at construction, on
 * connection, on every check change and after mappings are stored.
 */
namespace MineSched.UI.Production.Results.Detail
{
    using System;
    using System.Linq;

    using DevExpress.XtraEditors.Controls;

    using MineSched.Model.GraphicalOutput;
    using MineSched.UI.Core;
    using MineSched.UI.DX;
    using MineSched.UI.GEMS;
    using MineSched.UI.Properties;
    using MineSched.Util;
    using MineSched.Util.Localization;
    using MineSched.Util.Shared.Geometry;

    [System.ComponentModel.ToolboxItem(true)]
    public partial class GraphicalOutputGemsBlocks : ScenarioAwareControl
    {
        /// <summary>
        /// Set once in the constructor; when true the data bindings are never added, so the
        /// designer works without model types.
        /// </summary>
        private readonly bool _designMode;

        /// Initializes a new instance of the GraphicalOutputGemsBlocks class.
        public GraphicalOutputGemsBlocks()
        {
            // LicenseManager.UsageMode is read here because the control's DesignMode property is
            // only meaningful once the control is sited, which is after construction.
            _designMode = System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime;

            this.InitializeComponent();

            // Must follow InitializeComponent, which creates the binding source and the editors
            // these bindings attach to.
            this.InitializeComponentBindings();

            // Fills each name lookup with the GemsBlocksNameMappingEnum values, passing both the
            // application resources and the run-time customisation resource manager for the
            // display text.
            this.lookupEditSolidsName1.Properties.SetEnumBindingSource(
                typeof(GemsBlocksNameMappingEnum),
                Resources.Culture,
                Resources.ResourceManager,
                this.runTimeCustomisationComponent1.ResourceManager);
            this.lookupEditSolidsName2.Properties.SetEnumBindingSource(
                typeof(GemsBlocksNameMappingEnum),
                Resources.Culture,
                Resources.ResourceManager,
                this.runTimeCustomisationComponent1.ResourceManager);
            this.lookupEditSolidsName3.Properties.SetEnumBindingSource(
                typeof(GemsBlocksNameMappingEnum),
                Resources.Culture,
                Resources.ResourceManager,
                this.runTimeCustomisationComponent1.ResourceManager);

            // Hands the mapping editor the fields of GemsBlocksFieldMappingEnum together with the
            // data types each field accepts.
            this.gemsFieldMappingEdit.SetFieldValuesFromEnum(
                typeof(GemsBlocksFieldMappingEnum),
                this.GetFieldMappingTypes());

            // No scenario is connected yet, so the editors' enabled state follows the check box's
            // unbound initial state.
            this.UpdateView();
            this.CreateSuperTip();
        }

        /// Initializes the component bindings.
        private void InitializeComponentBindings()
        {
            if (_designMode)
            {
                return;
            }

            // A type as data source gives the binding source the GemsBlocks property list without
            // any item, so the bindings below can be created before a scenario exists.
            this.bindingSourceGemsBlocks.DataSource = typeof(GemsBlocks);

            // The target workspace box is read-only and shows GeometrySourceSummary; the workspace
            // itself is changed only through the button click handler. OnPropertyChanged pushes
            // each edit to the model at once rather than on leaving the editor.
            this.buttonEditTargetWorkspace.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "GeometrySourceSummary", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.mineSchedSpinEditShrinkage.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "Shrinkage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.checkEditActive.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "Active", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.lookupEditSolidsName1.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "Name1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.lookupEditSolidsName2.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "Name2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.lookupEditSolidsName3.DataBindings.Add("EditValue", this.bindingSourceGemsBlocks, "Name3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Points the bindings at the live settings, then gives the mapping editor the workspace
        /// address before the mappings, and refreshes the enabled state from the now-bound Active
        /// value.
        /// </summary>
        protected override void OnConnectScenario()
        {
            this.bindingSourceGemsBlocks.DataSource = this.CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks;
            this.gemsFieldMappingEdit.WorkspaceUrl = this.TargetAddress;
            this.gemsFieldMappingEdit.FieldMappings = this.FieldMappings;
            this.UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // Back to the type so the editors stop referring to the previous scenario's settings
            // object.
            this.bindingSourceGemsBlocks.DataSource = typeof(GemsBlocks);
        }

        /// <summary>
        /// The getter returns null with no scenario, but the setter writes to CurrentScenario
        /// without a check, so it may only be set while a scenario is connected, as the button
        /// handler does.
        /// </summary>
        private GemsGeometrySource TargetWorkSpace
        {
            get
            {
                if (this.CurrentScenario != null)
                {
                    return this.CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.GeometrySource;
                }

                return null;
            }

            set
            {
                this.CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.GeometrySource  = value;
                // A null workspace gives the mapping editor an empty address.
                this.gemsFieldMappingEdit.WorkspaceUrl = value == null ? string.Empty : value.FinalAddress;
            }
        }

        /// <summary>
        /// Never null: an empty string when no workspace is chosen, otherwise the workspace's
        /// FinalAddress.
        /// </summary>
        private string TargetAddress
        {
            get
            {
                var workspace = this.TargetWorkSpace;
                if (workspace == null)
                {
                    return string.Empty;
                }
                else
                {
                    return workspace.FinalAddress;
                }
            }
        }

        /// <summary>
        /// The getter never returns null; a missing list or scenario yields a new empty list that
        /// is not stored. The setter ignores null values and calls made with no scenario connected.
        /// </summary>
        private System.Collections.Generic.IList<GemsFieldMapping> FieldMappings
        {
            get
            {
                if (this.CurrentScenario != null)
                {
                    return this.CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.FieldMappings ??
                           new System.Collections.Generic.List<GemsFieldMapping>();
                }

                return new System.Collections.Generic.List<GemsFieldMapping>();
            }

            set
            {
                if (value != null && this.CurrentScenario != null)
                {
                    this.CurrentScenario.DefaultSettings.GraphicalOutputGemsBlocks.FieldMappings = value;
                    // Re-applies the enabled state after storing the new mappings.
                    this.UpdateView();
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call; keys are the enum values boxed as object to match
        /// the editor's signature.
        /// </summary>
        private System.Collections.Generic.Dictionary<object, System.Collections.Generic.IEnumerable<Type>> GetFieldMappingTypes()
        {
            // Each mapping field is keyed to the data types it accepts. For example,
            // PeriodStartDate accepts only DateTime, and PeriodNumber accepts only int.
            var fieldMappingTypes = new System.Collections.Generic.Dictionary<object, System.Collections.Generic.IEnumerable<Type>>
                                        {
                                            {
                                                GemsBlocksFieldMappingEnum.Elevation,
                                                new[] { typeof(double) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.MiningOrFillDirection,
                                                new[] { typeof(double) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.LocationName,
                                                new[] { typeof(string) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.GroupName,
                                                new[] { typeof(string) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.BenchHeight,
                                                new[] { typeof(double) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.PeriodStartDate,
                                                new[] { typeof(DateTime) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.PeriodNumber,
                                                new[] { typeof(int) }
                                            },
                                            {
                                                GemsBlocksFieldMappingEnum.PeriodEndDate,
                                                new[] { typeof(DateTime) }
                                            }
                                        };

            return fieldMappingTypes;
        }

        /// Updates the view for the control.
        private void UpdateView()
        {
            // Every editor follows the check box, while the check box itself stays enabled so the
            // section can be switched back on.
            this.buttonEditTargetWorkspace.Enabled = this.checkEditActive.Checked;
            this.lookupEditSolidsName1.Enabled =
                this.checkEditActive.Checked;
            this.lookupEditSolidsName2.Enabled =
                this.checkEditActive.Checked;
            this.lookupEditSolidsName3.Enabled =
                this.checkEditActive.Checked;
            this.mineSchedSpinEditShrinkage.Enabled =
                this.checkEditActive.Checked;
            this.gemsFieldMappingEdit.Enabled = this.checkEditActive.Checked;
        }

        /// Handles the ButtonClick event of the buttonEditTargetWorkspace control.
        /// The source of the event.
        /// The ButtonPressedEventArgs instance containing the event data.
        private void buttonEditTargetWorkspace_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Opens the geometry source dialog at the scenario's working directory with the
            // current workspace preselected, offering only GEMS workspace files. The as cast turns
            // a cancelled dialog or a non-GEMS source into null.
            var targetWorkspace =
                FileDialogHelper.OpenGeometrySource(this.ScenarioReference.CurrentScenario.WorkingDirectory, this.TargetWorkSpace, Resources.GraphicalOutputGemsSelectProjectTitle, WorkspaceTypes.Tin, false, false, new[] { FileTypes.GemsWorkspace }) as
                GemsGeometrySource;
            // On null the previous workspace is kept unchanged.
            if (targetWorkspace != null)
            {
                this.TargetWorkSpace = targetWorkspace;
            }
        }

        private void checkEditActive_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when the binding sets Active from the model, so the enabled state tracks
            // the loaded value.
            this.UpdateView();
        }

        private void gemsFieldMappingEdit2_FieldMappingsChanged(object sender, EventArgs e)
        {
            // ToList stores a new list built from the editor's mappings rather than the editor's
            // own enumerable.
            this.FieldMappings = this.gemsFieldMappingEdit.FieldMappings.ToList();
        }

        /// Creates the super tips for the editors.
        private void CreateSuperTip()
        {
            this.checkEditActive.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsBlockActive_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsBlockActive_Caption));
            this.buttonEditTargetWorkspace.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsTargetworkspace_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsTargetworkspace_Caption));
            // All three name lookups share one tip text.
            this.lookupEditSolidsName1.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Caption));
            this.lookupEditSolidsName2.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Caption));
            this.lookupEditSolidsName3.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Caption));
        }
    }
}
