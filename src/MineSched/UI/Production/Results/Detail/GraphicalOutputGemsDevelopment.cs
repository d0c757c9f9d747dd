/*
 * Edits the GEMS development graphical output settings of the current scenario: a settings object
 * taken from the scenario is bound to the active flag, the heading filter, the three create
 * options (centrelines, walls, solids), the tunnel update option, their workspace fields and four
 * field mapping editors. The constructor prepares the bindings, lookup lists and field value
 * types, and OnConnectScenario then loads the scenario's settings into them. Check box changes
 * recompute which editors are enabled. Browse buttons swap a geometry source and clear its
 * mappings, and mapping editor changes are copied back into the scenario settings. The tunnel
 * workspace is never picked here; it is derived again from the schedule's development design on
 * connect and on every layout pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.DX;
using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;


namespace MineSched.UI.Production.Results.Detail
{
    [ToolboxItem(true)]
    public partial class GraphicalOutputGemsDevelopment : ScenarioAwareControl
    {
        /// <summary>
        /// Settings object of the connected scenario, assigned in OnConnectScenario and set back to
        /// null in OnDisconnectScenario; the bound controls edit this same instance directly.
        /// </summary>
        private GemsDevelopment _dataSource;
        private readonly bool _designMode;

        public GraphicalOutputGemsDevelopment()
        {
            // Read before InitializeComponent so that layout events raised while the controls are
            // built already see the design time flag.
            _designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            InitializeComponent();

            // Runs after InitializeComponent because it adds bindings to controls that
            // InitializeComponent creates.
            InitializeComponentBindings();

            // Each name lookup gets the same enum list, with its display text resolved through the
            // resource culture, the resource manager and the runtime customisation resources.
            LookupControlUtils.SetEnumBindingSource(lookUpEditSolidsName1.Properties, typeof(GemsDevelopmentSolidsNameMappingEnum), Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            LookupControlUtils.SetEnumBindingSource(lookUpEditSolidsName2.Properties, typeof(GemsDevelopmentSolidsNameMappingEnum), Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            LookupControlUtils.SetEnumBindingSource(lookUpEditSolidsName3.Properties, typeof(GemsDevelopmentSolidsNameMappingEnum), Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);

            // Each editor gets its own dictionary, because GetFieldMappingTypes builds a new one
            // per call.
            gemsFieldMappingEditCentrelines.SetFieldValuesFromEnum(typeof(GemsDevelopmentFieldMappingEnum), GetFieldMappingTypes());
            gemsFieldMappingEditSolids.SetFieldValuesFromEnum(typeof(GemsDevelopmentFieldMappingEnum), GetFieldMappingTypes());
            gemsFieldMappingEditWalls.SetFieldValuesFromEnum(typeof(GemsDevelopmentFieldMappingEnum), GetFieldMappingTypes());
            gemsFieldMappingEditTunnels.SetFieldValuesFromEnum(typeof(GemsDevelopmentFieldMappingEnum), GetFieldMappingTypes());

            // Sets the initial enabled state from whatever the check boxes hold before any
            // scenario is connected.
            UpdateView();
            CreateSuperTip();
        }

        // because setting bindings with regular binding control code at design time at the scenario level causes a null reference exception
        // (and we don't want to rely on the ScenarioChanged event being called at design time anyway)
        private void InitializeComponentBindings()
        {
            // At design time the binding source keeps no data source and no bindings are added.
            if (_designMode)
            {
                return;
            }
            // Binding to the type supplies the property list, so the bindings below resolve their
            // member names before a real settings object exists; OnDisconnectScenario returns to
            // this state.
            bindingSourceDevelopment.DataSource = typeof(GemsDevelopment);

            buttonEditSolidsWorkspace.DataBindings.Add("EditValue", bindingSourceDevelopment, "SolidsGeometrySourceSummary");
            // The solids name lookups write back on every change, like the bindings created in
            // InitializeComponent, while the workspace summaries use the default update mode.
            lookUpEditSolidsName1.DataBindings.Add("EditValue", bindingSourceDevelopment, "SolidsName1", false, DataSourceUpdateMode.OnPropertyChanged);
            lookUpEditSolidsName2.DataBindings.Add("EditValue", bindingSourceDevelopment, "SolidsName2", false, DataSourceUpdateMode.OnPropertyChanged);
            lookUpEditSolidsName3.DataBindings.Add("EditValue", bindingSourceDevelopment, "SolidsName3", false, DataSourceUpdateMode.OnPropertyChanged);
            buttonEditWallsWorkspace.DataBindings.Add("EditValue", bindingSourceDevelopment, "WallsGeometrySourceSummary");
            buttonEditCentrelinesWorkspace.DataBindings.Add("EditValue", bindingSourceDevelopment, "CentrelinesGeometrySourceSummary");
            textEditTunnelsWorkspace.DataBindings.Add("EditValue", bindingSourceDevelopment, "TunnelsGeometrySourceSummary");
        }

        protected override void OnConnectScenario()
        {
            // The heading list is fetched on demand through this lambda, which returns null
            // whenever there is no current development.
            wildcardEditHeadings.Properties.DataSourceFetcher = () => CurrentDevelopment == null ? null : CurrentDevelopment.Design.HeadingsSortedByName;
            _dataSource = CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment;
            // Runs before the binding source is assigned, so the first bind already reads the
            // derived tunnel source.
            RebindTunnelWorkspace();
            bindingSourceDevelopment.DataSource = _dataSource;
            // A missing geometry source gives the mapping editor an empty workspace URL instead of
            // null.
            gemsFieldMappingEditCentrelines.WorkspaceUrl = _dataSource.CentrelinesGeometrySource == null ? String.Empty : _dataSource.CentrelinesGeometrySource.FinalAddress;
            gemsFieldMappingEditCentrelines.FieldMappings = _dataSource.CentrelinesFieldMappings;
            gemsFieldMappingEditSolids.WorkspaceUrl = _dataSource.SolidsGeometrySource == null ? String.Empty : _dataSource.SolidsGeometrySource.FinalAddress;
            gemsFieldMappingEditSolids.FieldMappings = _dataSource.SolidsFieldMappings;
            gemsFieldMappingEditWalls.WorkspaceUrl = _dataSource.WallsGeometrySource == null ? String.Empty : _dataSource.WallsGeometrySource.FinalAddress;
            gemsFieldMappingEditWalls.FieldMappings = _dataSource.WallsFieldMappings;
            gemsFieldMappingEditTunnels.WorkspaceUrl = _dataSource.TunnelsGeometrySource == null ? String.Empty : _dataSource.TunnelsGeometrySource.FinalAddress;
            gemsFieldMappingEditTunnels.FieldMappings = _dataSource.TunnelsFieldMappings;
            // Called after binding so the enabled state matches the loaded check box values rather
            // than the previous scenario's.
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // With this cleared, RebindTunnelWorkspace does nothing until the next connect.
            _dataSource = null;
            bindingSourceDevelopment.DataSource = typeof(GemsDevelopment);
            wildcardEditHeadings.Properties.DataSourceFetcher = null;
        }

        private void RebindTunnelWorkspace()
        {
            if(_dataSource == null)
            {
                return;
            }
            // The `as` cast gives null for a non-GEMS design source; a GEMS source is kept only
            // when its workspace type is tunnel. For example, a GEMS source of any other workspace
            // type ends up as a null tunnel source.
            var gemsGeometrySource = CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.GeometrySource as GemsGeometrySource;
            if(gemsGeometrySource != null && gemsGeometrySource.WorkspaceType != SharedGeometryModelWrapper.Gems.WorkspaceType.TYPE_TUNNEL)
            {
                gemsGeometrySource = null;
            }
            _dataSource.TunnelsGeometrySource = gemsGeometrySource;
        }

        /// <summary>
        /// Two levels of gating: Active enables the four output check boxes and the heading filter,
        /// and each output's workspace and mapping editors need both Active and their own check
        /// box. For example, with Active on and Walls off, the walls workspace and mapping editor
        /// are disabled while the others follow their own boxes.
        /// </summary>
        private void UpdateView()
        {
            var isActive = checkEditActive.Checked;
            wildcardEditHeadings.Enabled = isActive;
            checkEditCentrelines.Enabled = isActive;
            checkEditWallSolids.Enabled = isActive;
            checkEditWallOutlines.Enabled = isActive;
            checkEditTunnels.Enabled = isActive;

            // The chained assignment gives the workspace field and the mapping editor the same
            // value.
            buttonEditCentrelinesWorkspace.Enabled = gemsFieldMappingEditCentrelines.Enabled = isActive && checkEditCentrelines.Checked;
            buttonEditWallsWorkspace.Enabled = gemsFieldMappingEditWalls.Enabled = isActive && checkEditWallOutlines.Checked;
            // Solids also gate the three name lookups.
            buttonEditSolidsWorkspace.Enabled = gemsFieldMappingEditSolids.Enabled = lookUpEditSolidsName1.Enabled = lookUpEditSolidsName2.Enabled = lookUpEditSolidsName3.Enabled = isActive && checkEditWallSolids.Checked;
            textEditTunnelsWorkspace.Enabled = gemsFieldMappingEditTunnels.Enabled = isActive && checkEditTunnels.Checked;
        }

        private void checkEditActive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void IgnoreMouseWheel_Handler(object sender, MouseEventArgs e)
        {
            IgnoreMouseWheel(sender, e);
        }

        /// <summary>
        /// The check handlers only recompute enabled state; the checked value itself reaches the
        /// settings through its binding.
        /// </summary>
        private void checkEditCentrelines_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void checkEditWallOutlines_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void checkEditWallSolids_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void checkEditTunnels_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// The dialog opens at the scenario working directory with the current source passed in,
        /// restricted to the given workspace types and GEMS workspace files; any result that is not
        /// a GemsGeometrySource, including null, comes back as null.
        /// </summary>
        private GemsGeometrySource BrowseForWorkspace(GemsGeometrySource gemsGeometrySource, WorkspaceTypes workspaceTypes)
        {
            var result = FileDialogHelper.OpenGeometrySource(ScenarioReference.CurrentScenario.WorkingDirectory, gemsGeometrySource, Resources.GraphicalOutputGemsSelectProjectTitle, workspaceTypes, false, false, FileTypes.FILE_TYPE_GEMSWORKSPACE);
            return result as GemsGeometrySource;
        }

        private void buttonEditCentrelinesWorkspace_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Centrelines and walls browse with the string types allowed for write back.
            GemsGeometrySource gemsGeometrySourceTarget = BrowseForWorkspace(_dataSource.CentrelinesGeometrySource, WorkspaceTypes.StringTypesForWriteBack);
            // A null result leaves both the source and its mappings unchanged.
            if (gemsGeometrySourceTarget == null)
            {
                return;
            }
            _dataSource.CentrelinesGeometrySource = gemsGeometrySourceTarget;
            // Mappings set up against the previous workspace are dropped before the editor is
            // pointed at the new workspace URL.
            _dataSource.CentrelinesFieldMappings = null;
            gemsFieldMappingEditCentrelines.WorkspaceUrl = gemsGeometrySourceTarget.FinalAddress;
        }

        private void buttonEditWallsWorkspace_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GemsGeometrySource gemsGeometrySourceTarget = BrowseForWorkspace(_dataSource.WallsGeometrySource, WorkspaceTypes.StringTypesForWriteBack);
            if (gemsGeometrySourceTarget == null)
            {
                return;
            }
            _dataSource.WallsGeometrySource = gemsGeometrySourceTarget;
            _dataSource.WallsFieldMappings = null;
            gemsFieldMappingEditWalls.WorkspaceUrl = gemsGeometrySourceTarget.FinalAddress;
        }

        private void buttonEditSolidsWorkspace_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Solids browse with the Tin workspace type instead of the string types.
            GemsGeometrySource gemsGeometrySourceTarget = BrowseForWorkspace(_dataSource.SolidsGeometrySource, WorkspaceTypes.Tin);
            if (gemsGeometrySourceTarget == null)
            {
                return;
            }
            _dataSource.SolidsGeometrySource = gemsGeometrySourceTarget;
            // As with centrelines, the old mappings are cleared before the editor gets the new
            // URL.
            _dataSource.SolidsFieldMappings = null;
            gemsFieldMappingEditSolids.WorkspaceUrl = gemsGeometrySourceTarget.FinalAddress;
        }

        private void GraphicalOutputGemsDevelopment_Layout(object sender, LayoutEventArgs e)
        {
            if (_designMode)
            {
                return;
            }
            // Re-derived on every layout pass, so the tunnel source follows the development
            // design's current geometry source while the control is shown.
            RebindTunnelWorkspace();
        }

        /// <summary>
        /// Each call builds a new dictionary, so the four mapping editors never share one instance.
        /// Each key maps to the value types that field accepts, for example PeriodNumber to int and
        /// PeriodStartDate to DateTime.
        /// </summary>
        private Dictionary<object, IEnumerable<Type>> GetFieldMappingTypes()
        {
            // the models and UI must not depend on GEMS, so the generic field mapping mechanism stores all value-agnostic data generically,
            // but the value types are dependent on the data source, and only required at the time when a mapping actually needs to be resolved
            // at the UI location, this function injects the value types to make it easier to keep them bundled together
            return new Dictionary<object, IEnumerable<Type>>
            {
                {GemsDevelopmentFieldMappingEnum.StartLength, new Type[] {typeof(double)}},
                {GemsDevelopmentFieldMappingEnum.EndLength, new Type[] {typeof(double)}},
                {GemsDevelopmentFieldMappingEnum.HeadingName, new Type[] {typeof(string)}},
                {GemsDevelopmentFieldMappingEnum.PeriodNumber, new Type[] {typeof(int)}},
                {GemsDevelopmentFieldMappingEnum.PeriodStartDate, new Type[] {typeof(DateTime)}},
                {GemsDevelopmentFieldMappingEnum.PeriodEndDate, new Type[] {typeof(DateTime)}}
            };
        }

        /// <summary>
        /// Writes a ToList copy of the editor's mappings into the scenario settings (the object
        /// _dataSource holds while connected); with no scenario the change is not stored.
        /// </summary>
        private void gemsFieldMappingEditCentrelines_FieldMappingsChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.CentrelinesFieldMappings = gemsFieldMappingEditCentrelines.FieldMappings.ToList();
            }
        }

        /// <summary>
        /// Same copy-back as for centrelines, applied to the walls mappings.
        /// </summary>
        private void gemsFieldMappingEditWalls_FieldMappingsChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.WallsFieldMappings = gemsFieldMappingEditWalls.FieldMappings.ToList();
            }
        }

        /// <summary>
        /// Same copy-back, applied to the solids mappings.
        /// </summary>
        private void gemsFieldMappingEditSolids_FieldMappingsChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.SolidsFieldMappings = gemsFieldMappingEditSolids.FieldMappings.ToList();
            }
        }

        /// <summary>
        /// Same copy-back, applied to the tunnel mappings.
        /// </summary>
        private void gemsFieldMappingEditTunnels_FieldMappingsChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                CurrentScenario.DefaultSettings.GraphicalOutputGemsDevelopment.TunnelsFieldMappings = gemsFieldMappingEditTunnels.FieldMappings.ToList();
            }
        }

        private void CreateSuperTip()
        {
            // The description text is passed first and the caption second; the three name lookups
            // share one description and caption.
            checkEditActive.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.GraphicalOutputDevelopmentActiveDescription), Localizer.Format(()=>Resources.GraphicalOutputDevelopmentActiveCaption), null);
            lookUpEditSolidsName1.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.GraphicalOutputGemsName_Description), Localizer.Format(()=>Resources.GraphicalOutputGemsName_Caption), null);
            lookUpEditSolidsName2.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.GraphicalOutputGemsName_Description), Localizer.Format(()=>Resources.GraphicalOutputGemsName_Caption), null);
            lookUpEditSolidsName3.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=>Resources.GraphicalOutputGemsName_Description), Localizer.Format(()=>Resources.GraphicalOutputGemsName_Caption), null);
        }
    }
}
