/*
 * Edits the blocks part of a scenario's graphical output settings through a set of editors bound
 * to one BindingSource. Connecting a scenario points that source at its
 * DefaultSettings.GraphicalOutputBlocks object and gives the wildcard editors fetchers for
 * locations and generic values; disconnecting undoes both. UpdateView recomputes which rows are
 * shown and which editors are enabled from the selected product, the scenario and the Active and
 * Drape checkboxes. UpdateFileTypes refills the file type list for solids or strings. Changing the
 * product, or the solids/strings choice, runs UpdateFileTypes and then UpdateView, and the
 * checkbox handlers run UpdateView alone.
 */
namespace MineSched.UI.Production.Results.Detail
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using MineSched.Logic.Outputs;
    using MineSched.Model;
    using MineSched.UI;
    using MineSched.UI.DX.Editors;
    using MineSched.UI.Properties;
    using MineSched.Util.Localization;
    using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors.Repository;
    using MineSched.UI.DX;
    /// <summary>
    /// Hosts its editors in a single layout control whose rows are shown, hidden and refitted at
    /// run time.
    /// </summary>
    public class GraphicalOutputBlocks : ScenarioAwareControl
    {
        /// <summary>
        /// Read directly, not through SelectedProduct, by CreatingSolidsOnly and UpdateView, so it
        /// decides which geometry kinds are offered.
        /// </summary>
        private ProductType productType;
        /// <summary>
        /// True only while UpdateView's body is running. Change events that fire during that time
        /// reach UpdateView and return at once.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Owns bindingSourceBlocks, which is created with it in InitializeComponent, and is
        /// disposed in Dispose.
        /// </summary>
        private IContainer components;
        private MineSchedSpinEdit spinEditBlocksShrinkage;
        private MineSchedSpinEdit spinEditBlocksDecimalPlaces;
        private RadioGroup radioGroupBlocksCreateSolids;
        private TextEdit textEditBlocksFilenamePrefix;
        private BindingSource bindingSourceBlocks;
        private WildcardEdit editLocations;
        private WildcardEdit editQualities;
        private MineSchedCheckEdit editActive;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutItemQualities;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutItemBlocksShrinkage;
        private LayoutControlItem layoutItemBlocksDecimalPlaces;
        private LayoutControlItem layoutItemBlocksCreateSolids;
        private LayoutControlItem layoutControlItem7;
        private SimpleButton butLocationGeometry;
        private MineSchedCheckEdit checkEditDrapeBlocksOnDTMs;
        private LayoutControlItem layoutItemDrapeBlocksOnDTMs;
        private LayoutControlItem layoutItemLocationGeometry;
        private MineSchedLayoutControl ScenarioAwareControlConvertedLayout;

        public GraphicalOutputBlocks()
        {
            // Must come first, because UpdateView and CreateSuperTip use the controls it creates.
            this.InitializeComponent();
            // Dratato is the default product until SelectedProduct is set. No scenario is connected
            // at this point, so CreatingSolidsOnly returns false and every row stays visible.
            this.productType = ProductType.Dratato;
            this.UpdateView();
            this.CreateSuperTip();
        }

        protected override void OnConnectScenario()
        {
            // The lambdas read CurrentSchedule each time the list is fetched, so they see the
            // schedule current at that moment rather than at connect time.
            this.editLocations.Properties.DataSourceFetcher = () => 
            {
                return this.CurrentSchedule.LocationsSortedByName;
            }
            ;
            this.editQualities.Properties.DataSourceFetcher = () => 
            {
                return this.CurrentSchedule.GenericValues;
            }
            ;
            // Once bound, every editor reads its value from the scenario's settings object and
            // writes edits back to it.
            this.bindingSourceBlocks.DataSource = this.CurrentScenario.DefaultSettings.GraphicalOutputBlocks;
            // Called explicitly so the view is refreshed even when binding changes no editor value
            // and so raises no change event.
            this.UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // Setting the data source back to the type detaches the scenario settings but keeps
            // the binding schema, so the bound editors still resolve their property names.
            this.bindingSourceBlocks.DataSource = typeof(MineSched.Model.GraphicalOutput.Blocks);
            // Cleared so the wildcard editors stop reading CurrentSchedule once no scenario is
            // connected.
            this.editLocations.Properties.DataSourceFetcher = null;
            this.editQualities.Properties.DataSourceFetcher = null;
        }

        protected override void OnWorkflowChanged()
        {
            this.UpdateView();
        }

        public ProductType SelectedProduct
        {
            get
            {
                return this.productType;
            }
            set
            {
                // UpdateFileTypes runs before UpdateView. If UpdateView then moves the radio
                // selection, EditValueChanged refills the list again. For example, a product
                // without triangulation support first gets triangulation types while index 0 is
                // selected. UpdateView then disables item 0 and selects index 1, and the handler
                // reloads polyline types.
                this.productType = value;
                this.UpdateFileTypes();
                this.UpdateView();
            }
        }

        /// <summary>
        /// MapInfo is the only product reported as incompatible.
        /// </summary>
        public bool IsCompatibleWithSelectedProduct
        {
            get
            {
                return (this.SelectedProduct != ProductType.MapInfo);
            }
        }

        /// <summary>
        /// When solids are the only possible output, this reports true whatever the radio group
        /// shows, because the group is hidden in that case.
        /// </summary>
        public bool IsCreateSolidsSelected
        {
            get
            {
                return (this.CreatingSolidsOnly() || (this.radioGroupBlocksCreateSolids.SelectedIndex == 0));
            }
        }
        
        /// <summary>
        /// Item 0 of the radio group is solids. Disabling it also moves the selection to strings
        /// (index 1), so a disabled option never stays selected.
        /// </summary>
        private void SetCreateSolidsEnabled(bool enabled)
        {
            this.radioGroupBlocksCreateSolids.Properties.Items[0].Enabled = enabled;
            if (!enabled)
            {
                this.radioGroupBlocksCreateSolids.SelectedIndex = 1;
            }
        }
        
        /// <summary>
        /// Item 1 is strings. Disabling it moves the selection back to solids (index 0).
        /// </summary>
        private void SetCreateStringsEnabled(bool enabled)
        {
            this.radioGroupBlocksCreateSolids.Properties.Items[1].Enabled = enabled;
            if (!enabled)
            {
                this.radioGroupBlocksCreateSolids.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// UpdateFileTypes has no guard, so it still runs when this fires from inside UpdateView.
        /// Only the nested UpdateView call is skipped.
        /// </summary>
        private void radioGroupBlocksCreateSolids_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateFileTypes();
            this.UpdateView();
        }

        /// <summary>
        /// Draping decides whether the location geometry button is enabled.
        /// </summary>
        private void checkEditDrapeBlocksOnDTMs_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateView();
        }


        /// <summary>
        /// Returns true only if at least one item's visibility was changed.
        /// </summary>
        private bool ChangeVisiblity(bool visible, params LayoutControlItem[] items)
        {
            // Example: hiding six rows that are all shown sets each to Never and returns true. An
            // identical second call finds nothing to change and returns false.
            bool result = false;
            DevExpress.XtraLayout.Utils.LayoutVisibility visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            foreach (LayoutControlItem item in items)
            {
                if (item.Visibility != visibility)
                {
                    item.Visibility = visibility;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the file type list with triangulation types for solids or polyline types for
        /// strings. It must run after the radio selection or product changes, or the list offers
        /// types for the other geometry.
        /// </summary>
        private void UpdateFileTypes()
        {
            // Both lists are built from the product. Which one reaches the lookup depends on
            // IsCreateSolidsSelected, so a solids-only scenario always gets triangulation types.
            IEnumerable<GeometryFileTypeInfo> triangulationItems = this.SelectedProduct.GetTriangulationSourceTypeInfos().OfType<GeometryFileTypeInfo>();
            IEnumerable<GeometryFileTypeInfo> polylineItems = this.SelectedProduct.GetPolylineSourceTypeInfos().OfType<GeometryFileTypeInfo>();
            if (this.IsCreateSolidsSelected)
            {
                GeometryFileTypeLookupEditItem.InitialiseLookupEdit(this.lookUpEditFileType, triangulationItems);
            }
            else
            {
                GeometryFileTypeLookupEditItem.InitialiseLookupEdit(this.lookUpEditFileType, polylineItems);
            }
        }

        /// <summary>
        /// Returns false while no scenario is connected. CurrentSchedule is only read once
        /// CurrentScenario is non-null, because &amp;&amp; short-circuits.
        /// </summary>
        private bool CreatingSolidsOnly()
        {
            bool isTriangulationSupported = this.productType.IsTriangulationDataSupported();
            return this.CurrentScenario != null && isTriangulationSupported != false && MiningLocationBlockCreator.CanCreateSolidsWithoutTcl(this.CurrentScenario, this.CurrentSchedule.Locations);
        }

        /// <summary>
        /// Recomputes visibility and enabled state from the product, the scenario and the Active
        /// and Drape checkboxes. The updating flag keeps it from running again while it runs:
        /// SetCreateSolidsEnabled and SetCreateStringsEnabled may change SelectedIndex, which
        /// raises EditValueChanged and calls back here.
        /// </summary>
        private void UpdateView()
        {
            if (!this.updating)
            {
                this.updating = true;
                // Capabilities are read once per pass and then reused for the visibility and
                // enabled steps below.
                bool isTriangulationSupported = this.productType.IsTriangulationDataSupported();
                bool isPolylineSupported = this.productType.IsPolylineDataSupported();
                bool createSolidsOnly = this.CreatingSolidsOnly();
                // These rows are hidden when solids are the only output. The layout is refitted
                // only when at least one row actually changed visibility, so repeated calls do not
                // shrink or relayout the panel again.
                if (this.ChangeVisiblity(!createSolidsOnly, new LayoutControlItem[] { this.layoutItemBlocksCreateSolids, this.layoutItemDrapeBlocksOnDTMs, this.layoutItemLocationGeometry, this.layoutItemQualities, this.layoutItemBlocksShrinkage, this.layoutItemBlocksDecimalPlaces }))
                {
                    this.ScenarioAwareControlConvertedLayout.FitToSmallest();
                }
                // Solids is applied before strings, so if the product supports neither, the
                // strings call runs last and leaves index 0 (solids) selected.
                this.SetCreateSolidsEnabled(isTriangulationSupported);
                this.SetCreateStringsEnabled(isPolylineSupported);
                // Every editor below follows the Active checkbox. Active itself is never disabled
                // here, so an inactive section can always be turned back on.
                this.lookUpEditFileType.Enabled = this.editActive.Checked;
                // The location geometry button needs both Active and draping checked, because
                // geometry is only used when blocks are draped on terrain models.
                this.butLocationGeometry.Enabled = this.editActive.Checked && this.checkEditDrapeBlocksOnDTMs.Checked;
                this.textEditBlocksFilenamePrefix.Enabled = this.editActive.Checked;
                this.checkEditDrapeBlocksOnDTMs.Enabled = this.editActive.Checked;
                this.editLocations.Enabled = this.editActive.Checked;
                this.editQualities.Enabled = this.editActive.Checked;
                this.spinEditBlocksDecimalPlaces.Enabled = this.editActive.Checked;
                this.spinEditBlocksShrinkage.Enabled = this.editActive.Checked;
                this.radioGroupBlocksCreateSolids.Enabled = this.editActive.Checked;
                // Reset so that later user-driven change events can refresh the view again.
                this.updating = false;
            }
        }

        private void butLocationGeometry_Click(object sender, EventArgs e)
        {
            // The geometry editing itself is done by GraphicalOutputGemsEOP for the current
            // scenario reference.
            GraphicalOutputGemsEOP.EditLocationGeometry(this.ScenarioReference);
        }

        private void editActive_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateView();
        }

        /// <summary>
        /// Attached to the mouse wheel events of both wildcard editors and passes them to
        /// IgnoreMouseWheel.
        /// </summary>
        private void IgnoreMouseWheel_Handler(Object sender, MouseEventArgs e)
        {
            this.IgnoreMouseWheel(sender, e);
        }

        private void CreateSuperTip()
        {
            // The tooltip text comes from localized resources. The lambdas let Localizer.Format
            // resolve the resource when it is called.
            this.lookUpEditFileType.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.GraphicalOuputFileType_Description), Localizer.Format(() => Resources.GraphicalOuputFileType_Caption), null);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent has not run, so the check keeps disposal
            // from failing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every binding uses OnPropertyChanged, so each edit goes to the settings object at once
        /// rather than on validation. Shrinkage is capped at 90 and decimal places at 3. Rows are
        /// stacked by fixed Y positions: Active, prefix, solids/strings radio, file type, drape
        /// plus geometry button side by side, locations, qualities, decimal places, shrinkage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphicalOutputBlocks));
            DevExpress.Utils.SerializableAppearanceObject buttonEdit = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject wildcardEdit = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject wildcardEdit1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject buttonEdit1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.spinEditBlocksShrinkage = new MineSchedSpinEdit();
            this.bindingSourceBlocks = new BindingSource(this.components);
            this.ScenarioAwareControlConvertedLayout = new MineSchedLayoutControl();
            this.lookUpEditFileType = new LookUpEdit();
            this.butLocationGeometry = new SimpleButton();
            this.checkEditDrapeBlocksOnDTMs = new MineSchedCheckEdit();
            this.editActive = new MineSchedCheckEdit();
            this.editQualities = new WildcardEdit();
            this.editLocations = new WildcardEdit();
            this.spinEditBlocksDecimalPlaces = new MineSchedSpinEdit();
            this.radioGroupBlocksCreateSolids = new RadioGroup();
            this.textEditBlocksFilenamePrefix = new TextEdit();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutItemBlocksDecimalPlaces = new LayoutControlItem();
            this.layoutControlItem7 = new LayoutControlItem();
            this.layoutItemBlocksCreateSolids = new LayoutControlItem();
            this.layoutItemBlocksShrinkage = new LayoutControlItem();
            this.layoutItemQualities = new LayoutControlItem();
            this.layoutItemDrapeBlocksOnDTMs = new LayoutControlItem();
            this.layoutItemLocationGeometry = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlocksShrinkage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScenarioAwareControlConvertedLayout)).BeginInit();
            this.ScenarioAwareControlConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDrapeBlocksOnDTMs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editQualities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlocksDecimalPlaces.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBlocksCreateSolids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBlocksFilenamePrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksCreateSolids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksShrinkage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemQualities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDrapeBlocksOnDTMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocationGeometry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEditBlocksShrinkage
            // 
            this.spinEditBlocksShrinkage.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "Shrinkage", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.spinEditBlocksShrinkage, "spinEditBlocksShrinkage");
            this.spinEditBlocksShrinkage.Name = "spinEditBlocksShrinkage";
            this.spinEditBlocksShrinkage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons"))), resources.GetString("spinEditBlocksShrinkage.Properties.Buttons1"), ((int)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), buttonEdit, resources.GetString("spinEditBlocksShrinkage.Properties.Buttons8"), resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditBlocksShrinkage.Properties.Buttons11"))))});
            this.spinEditBlocksShrinkage.Properties.Mask.EditMask = resources.GetString("spinEditBlocksShrinkage.Properties.Mask.EditMask");
            this.spinEditBlocksShrinkage.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.spinEditBlocksShrinkage.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // bindingSourceBlocks
            // 
            this.bindingSourceBlocks.DataSource = typeof(MineSched.Model.GraphicalOutput.Blocks);
            // 
            // ScenarioAwareControlConvertedLayout
            // 
            this.ScenarioAwareControlConvertedLayout.AllowCustomizationMenu = false;
            resources.ApplyResources(this.ScenarioAwareControlConvertedLayout, "ScenarioAwareControlConvertedLayout");
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.lookUpEditFileType);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.butLocationGeometry);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.checkEditDrapeBlocksOnDTMs);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.editActive);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.editQualities);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.editLocations);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.spinEditBlocksShrinkage);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.spinEditBlocksDecimalPlaces);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.radioGroupBlocksCreateSolids);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.textEditBlocksFilenamePrefix);
            this.ScenarioAwareControlConvertedLayout.Name = "ScenarioAwareControlConvertedLayout";
            this.ScenarioAwareControlConvertedLayout.Root = this.layoutControlGroup1;
            this.helpProviderComponent.SetShowHelp(this.ScenarioAwareControlConvertedLayout, ((bool)(resources.GetObject("ScenarioAwareControlConvertedLayout.ShowHelp"))));
            // 
            // lookUpEditFileType
            // 
            resources.ApplyResources(this.lookUpEditFileType, "lookUpEditFileType");
            this.lookUpEditFileType.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "FileType", true, DataSourceUpdateMode.OnPropertyChanged));
            this.lookUpEditFileType.Name = "lookUpEditFileType";
            this.lookUpEditFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFileType.Properties.Buttons"))))});
            this.lookUpEditFileType.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // butLocationGeometry
            // 
            resources.ApplyResources(this.butLocationGeometry, "butLocationGeometry");
            this.butLocationGeometry.Name = "butLocationGeometry";
            this.butLocationGeometry.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.butLocationGeometry.Click += new EventHandler(this.butLocationGeometry_Click);
            // 
            // checkEditDrapeBlocksOnDTMs
            // 
            this.checkEditDrapeBlocksOnDTMs.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "DrapeBlocksOnDTMs", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditDrapeBlocksOnDTMs, "checkEditDrapeBlocksOnDTMs");
            this.checkEditDrapeBlocksOnDTMs.Name = "checkEditDrapeBlocksOnDTMs";
            this.checkEditDrapeBlocksOnDTMs.Properties.Caption = resources.GetString("checkEditDrapeBlocksOnDTMs.Properties.Caption");
            this.checkEditDrapeBlocksOnDTMs.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.checkEditDrapeBlocksOnDTMs.CheckedChanged += new EventHandler(this.checkEditDrapeBlocksOnDTMs_CheckedChanged);
            // 
            // editActive
            // 
            this.editActive.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "Active", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editActive, "editActive");
            this.editActive.Name = "editActive";
            this.editActive.Properties.Caption = resources.GetString("editActive.Properties.Caption");
            this.editActive.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.editActive.CheckedChanged += new EventHandler(this.editActive_CheckedChanged);
            // 
            // editQualities
            // 
            resources.ApplyResources(this.editQualities, "editQualities");
            this.editQualities.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "Qualities", true, DataSourceUpdateMode.OnPropertyChanged));
            this.editQualities.Name = "editQualities";
            this.editQualities.Properties.AssignedWildcardDisplayText = null;
            this.editQualities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editQualities.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editQualities.Properties.Buttons1"))), resources.GetString("editQualities.Properties.Buttons2"), ((int)(resources.GetObject("editQualities.Properties.Buttons3"))), ((bool)(resources.GetObject("editQualities.Properties.Buttons4"))), ((bool)(resources.GetObject("editQualities.Properties.Buttons5"))), ((bool)(resources.GetObject("editQualities.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("editQualities.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("editQualities.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), wildcardEdit, resources.GetString("editQualities.Properties.Buttons9"), resources.GetObject("editQualities.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editQualities.Properties.Buttons11"))), ((bool)(resources.GetObject("editQualities.Properties.Buttons12"))))});
            this.editQualities.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.editQualities.MouseWheel += new MouseEventHandler(this.IgnoreMouseWheel_Handler);
            // 
            // editLocations
            // 
            resources.ApplyResources(this.editLocations, "editLocations");
            this.editLocations.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "Locations", true, DataSourceUpdateMode.OnPropertyChanged));
            this.editLocations.Name = "editLocations";
            this.editLocations.Properties.AssignedWildcardDisplayText = null;
            this.editLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editLocations.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editLocations.Properties.Buttons1"))), resources.GetString("editLocations.Properties.Buttons2"), ((int)(resources.GetObject("editLocations.Properties.Buttons3"))), ((bool)(resources.GetObject("editLocations.Properties.Buttons4"))), ((bool)(resources.GetObject("editLocations.Properties.Buttons5"))), ((bool)(resources.GetObject("editLocations.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("editLocations.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("editLocations.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), wildcardEdit1, resources.GetString("editLocations.Properties.Buttons9"), resources.GetObject("editLocations.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editLocations.Properties.Buttons11"))), ((bool)(resources.GetObject("editLocations.Properties.Buttons12"))))});
            this.editLocations.Properties.ShowWildcardNothing = false;
            this.editLocations.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.editLocations.MouseWheel += new MouseEventHandler(this.IgnoreMouseWheel_Handler);
            // 
            // spinEditBlocksDecimalPlaces
            // 
            this.spinEditBlocksDecimalPlaces.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "DecimalPlaces", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.spinEditBlocksDecimalPlaces, "spinEditBlocksDecimalPlaces");
            this.spinEditBlocksDecimalPlaces.Name = "spinEditBlocksDecimalPlaces";
            this.spinEditBlocksDecimalPlaces.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons"))), resources.GetString("spinEditBlocksDecimalPlaces.Properties.Buttons1"), ((int)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), buttonEdit1, resources.GetString("spinEditBlocksDecimalPlaces.Properties.Buttons8"), resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditBlocksDecimalPlaces.Properties.Buttons11"))))});
            this.spinEditBlocksDecimalPlaces.Properties.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spinEditBlocksDecimalPlaces.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // radioGroupBlocksCreateSolids
            // 
            this.radioGroupBlocksCreateSolids.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "CreateSolids", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupBlocksCreateSolids, "radioGroupBlocksCreateSolids");
            this.radioGroupBlocksCreateSolids.Name = "radioGroupBlocksCreateSolids";
            this.radioGroupBlocksCreateSolids.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBlocksCreateSolids.Properties.Items"), resources.GetString("radioGroupBlocksCreateSolids.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupBlocksCreateSolids.Properties.Items2"), resources.GetString("radioGroupBlocksCreateSolids.Properties.Items3"))});
            this.radioGroupBlocksCreateSolids.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.radioGroupBlocksCreateSolids.EditValueChanged += new EventHandler(this.radioGroupBlocksCreateSolids_EditValueChanged);
            // 
            // textEditBlocksFilenamePrefix
            // 
            this.textEditBlocksFilenamePrefix.DataBindings.Add(new Binding("EditValue", this.bindingSourceBlocks, "FilenamePrefix", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.textEditBlocksFilenamePrefix, "textEditBlocksFilenamePrefix");
            this.textEditBlocksFilenamePrefix.Name = "textEditBlocksFilenamePrefix";
            this.textEditBlocksFilenamePrefix.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutItemBlocksDecimalPlaces,
            this.layoutControlItem7,
            this.layoutItemBlocksCreateSolids,
            this.layoutItemBlocksShrinkage,
            this.layoutItemQualities,
            this.layoutItemDrapeBlocksOnDTMs,
            this.layoutItemLocationGeometry,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new Size(418, 298);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.editActive;
            this.layoutControlItem1.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.FillControlToClientArea = false;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "editActiveitem";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem1.Size = new Size(418, 29);
            this.layoutControlItem1.TextSize = new Size(105, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.editLocations;
            this.layoutControlItem3.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.FillControlToClientArea = false;
            this.layoutControlItem3.Location = new Point(0, 178);
            this.layoutControlItem3.Name = "editLocationsitem";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem3.Size = new Size(418, 30);
            this.layoutControlItem3.TextSize = new Size(105, 13);
            // 
            // layoutItemBlocksDecimalPlaces
            // 
            this.layoutItemBlocksDecimalPlaces.Control = this.spinEditBlocksDecimalPlaces;
            this.layoutItemBlocksDecimalPlaces.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutItemBlocksDecimalPlaces, "layoutItemBlocksDecimalPlaces");
            this.layoutItemBlocksDecimalPlaces.FillControlToClientArea = false;
            this.layoutItemBlocksDecimalPlaces.Location = new Point(0, 238);
            this.layoutItemBlocksDecimalPlaces.Name = "layoutItemBlocksDecimalPlaces";
            this.layoutItemBlocksDecimalPlaces.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemBlocksDecimalPlaces.Size = new Size(418, 30);
            this.layoutItemBlocksDecimalPlaces.TextSize = new Size(105, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textEditBlocksFilenamePrefix;
            this.layoutControlItem7.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.FillControlToClientArea = false;
            this.layoutControlItem7.Location = new Point(0, 29);
            this.layoutControlItem7.Name = "textEditBlocksFilenamePrefixitem";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem7.Size = new Size(418, 30);
            this.layoutControlItem7.TextSize = new Size(105, 13);
            // 
            // layoutItemBlocksCreateSolids
            // 
            this.layoutItemBlocksCreateSolids.Control = this.radioGroupBlocksCreateSolids;
            this.layoutItemBlocksCreateSolids.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutItemBlocksCreateSolids, "layoutItemBlocksCreateSolids");
            this.layoutItemBlocksCreateSolids.FillControlToClientArea = false;
            this.layoutItemBlocksCreateSolids.Location = new Point(0, 59);
            this.layoutItemBlocksCreateSolids.Name = "layoutItemBlocksCreateSolids";
            this.layoutItemBlocksCreateSolids.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemBlocksCreateSolids.Size = new Size(418, 60);
            this.layoutItemBlocksCreateSolids.TextSize = new Size(105, 13);
            // 
            // layoutItemBlocksShrinkage
            // 
            this.layoutItemBlocksShrinkage.Control = this.spinEditBlocksShrinkage;
            this.layoutItemBlocksShrinkage.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutItemBlocksShrinkage, "layoutItemBlocksShrinkage");
            this.layoutItemBlocksShrinkage.FillControlToClientArea = false;
            this.layoutItemBlocksShrinkage.Location = new Point(0, 268);
            this.layoutItemBlocksShrinkage.Name = "layoutItemBlocksShrinkage";
            this.layoutItemBlocksShrinkage.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemBlocksShrinkage.Size = new Size(418, 30);
            this.layoutItemBlocksShrinkage.TextSize = new Size(105, 13);
            // 
            // layoutItemQualities
            // 
            this.layoutItemQualities.Control = this.editQualities;
            this.layoutItemQualities.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutItemQualities, "layoutItemQualities");
            this.layoutItemQualities.FillControlToClientArea = false;
            this.layoutItemQualities.Location = new Point(0, 208);
            this.layoutItemQualities.Name = "layoutItemQualities";
            this.layoutItemQualities.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemQualities.Size = new Size(418, 30);
            this.layoutItemQualities.TextSize = new Size(105, 13);
            // 
            // layoutItemDrapeBlocksOnDTMs
            // 
            this.layoutItemDrapeBlocksOnDTMs.Control = this.checkEditDrapeBlocksOnDTMs;
            this.layoutItemDrapeBlocksOnDTMs.ControlAlignment = ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutItemDrapeBlocksOnDTMs, "layoutItemDrapeBlocksOnDTMs");
            this.layoutItemDrapeBlocksOnDTMs.FillControlToClientArea = false;
            this.layoutItemDrapeBlocksOnDTMs.Location = new Point(0, 149);
            this.layoutItemDrapeBlocksOnDTMs.Name = "layoutItemDrapeBlocksOnDTMs";
            this.layoutItemDrapeBlocksOnDTMs.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemDrapeBlocksOnDTMs.Size = new Size(137, 29);
            this.layoutItemDrapeBlocksOnDTMs.TextSize = new Size(105, 13);
            // 
            // layoutItemLocationGeometry
            // 
            this.layoutItemLocationGeometry.Control = this.butLocationGeometry;
            resources.ApplyResources(this.layoutItemLocationGeometry, "layoutItemLocationGeometry");
            this.layoutItemLocationGeometry.Location = new Point(137, 149);
            this.layoutItemLocationGeometry.Name = "layoutItemLocationGeometry";
            this.layoutItemLocationGeometry.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 3, 3, 3);
            this.layoutItemLocationGeometry.Size = new Size(281, 29);
            this.layoutItemLocationGeometry.TextSize = new Size(0, 0);
            this.layoutItemLocationGeometry.TextToControlDistance = 0;
            this.layoutItemLocationGeometry.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lookUpEditFileType;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new Point(0, 119);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem2.Size = new Size(418, 30);
            this.layoutControlItem2.TextSize = new Size(105, 13);
            // 
            // GraphicalOutputBlocks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ScenarioAwareControlConvertedLayout);
            this.Name = "GraphicalOutputBlocks";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlocksShrinkage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScenarioAwareControlConvertedLayout)).EndInit();
            this.ScenarioAwareControlConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDrapeBlocksOnDTMs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editQualities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlocksDecimalPlaces.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBlocksCreateSolids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBlocksFilenamePrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksCreateSolids)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBlocksShrinkage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemQualities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDrapeBlocksOnDTMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocationGeometry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Used by UpdateFileTypes, UpdateView and CreateSuperTip. It is bound to the FileType
        /// setting.
        /// </summary>
        private LookUpEdit lookUpEditFileType;
        /// <summary>
        /// The file type row is left out of the set UpdateView hides, so it stays visible when
        /// solids are the only output.
        /// </summary>
        private LayoutControlItem layoutControlItem2;
    }
}
