/*
 * Edits the scenario's default graphical-output settings for development through ten DevExpress
 * editors, all bound to one BindingSource. Connecting a scenario points that source at the
 * scenario's settings object, gives the two wildcard editors list fetchers that are read lazily,
 * and rebuilds the tooltips. Disconnecting points the source back at the Development type and
 * clears the fetchers. Setting SelectedProduct refills the two file-type lookups from the geometry
 * types the product supports. UpdateView recomputes which editors are enabled on construction, on
 * connect, on a product change and whenever Active or a create box changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.Util.Shared.Geometry;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// Settings panel for exporting development results as graphics. Which editors are enabled
    /// depends on the Active box, the three create boxes, and what the selected product supports.
    /// </summary>
    [ToolboxItem(true)]
    public class GraphicalOutputDevelopment : ScenarioAwareControl
    {
        #region Fields
        
        /// <summary>
        /// Backing store for SelectedProduct. UpdateFileTypes and UpdateView read it through that
        /// property, so both always see the same product.
        /// </summary>
        private GeometrySourceTypes.ProductType productType;

        #endregion

        #region Constructors

        public GraphicalOutputDevelopment()
        {
            // This must run before UpdateView, because UpdateView reads and sets editor fields
            // that are only created here; before this call they are still null.
            InitializeComponent();
            // This assigns the field, not SelectedProduct, so UpdateFileTypes does not run here.
            // The file-type lookups get their items only when SelectedProduct is set.
            productType = GeometrySourceTypes.ProductType.Vulcan;
            // Sets the enabled states once, before any scenario is bound.
            UpdateView();
        }
        
        #endregion

        #region IScenarioAwareControl Implementation
        
        /// <summary>
        /// Called when a scenario is attached. The order is tooltips, then fetchers, then the
        /// binding, and UpdateView comes last so it reads the freshly bound check values.
        /// </summary>
        protected override void OnConnectScenario()
        {
            CreateSuperTip();
            // The fetchers are lambdas, so the current development and schedule are read each time
            // the list is fetched, not when the scenario connects.
            wildcardEditHeadings.Properties.DataSourceFetcher = () =>
            {
                // With no current development there is no heading list, so the editor gets null.
                if (CurrentDevelopment == null)
                    return null;

                // The list is taken from the development's design each time the dropdown asks for
                // it, so edits to headings between fetches show up.
                return CurrentDevelopment.Design.HeadingsSortedByName;
            };

            // The qualities list comes from the current schedule's generic values and is also read
            // again on every fetch.
            wildcardEditQualities.Properties.DataSourceFetcher = () =>
            {
                return CurrentSchedule.GenericValues;
            };

            // The panel edits the scenario's default settings directly, and every binding updates
            // on each property change.
            bindingSourceDevelopment.DataSource = CurrentScenario.DefaultSettings.GraphicalOutputDevelopment;

            // This runs after binding so the enabled states match the newly bound values.
            UpdateView();
        }

        /// <summary>
        /// UpdateView is not called here, so the editors keep the enabled states they last had
        /// until the next connect or value change.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // Resetting to the type detaches the scenario's data while the bindings keep the
            // Development schema.
            bindingSourceDevelopment.DataSource = typeof (MineSched.Model.GraphicalOutput.Development);
            // Clearing the fetchers stops the wildcard editors from reading a scenario that is no
            // longer connected.
            wildcardEditHeadings.Properties.DataSourceFetcher = null;
            // Both fetchers are cleared, so neither wildcard editor holds a lambda that closes
            // over this control's scenario accessors.
            wildcardEditQualities.Properties.DataSourceFetcher = null;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the same product again still refills both lookups and reruns UpdateView, because
        /// the setter does not compare old and new values.
        /// </summary>
        public GeometrySourceTypes.ProductType SelectedProduct
        {
            get { return productType; }
            set
            {
                // The lookups are refilled first, then UpdateView reapplies the support checks for
                // the new product.
                productType = value;
                // The lookups must be refilled before UpdateView, so that a lookup enabled for the
                // new product already holds that product's file types.
                UpdateFileTypes();
                UpdateView();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills each file-type lookup with only the polyline or triangulation types the selected
        /// product offers.
        /// </summary>
        private void UpdateFileTypes()
        {
            // OfType keeps only GeometryFileTypeInfo entries, so any other source-type info the
            // product reports never reaches the lookup.
            var triangulationSourceTypes = GeometrySourceTypes.ProductTypeExtensions.GetTriangulationSourceTypeInfos(SelectedProduct).OfType<GeometrySourceTypes.GeometryFileTypeInfo>();
            var polylineSourceTypes = GeometrySourceTypes.ProductTypeExtensions.GetPolylineSourceTypeInfos(SelectedProduct).OfType<GeometrySourceTypes.GeometryFileTypeInfo>();
            GeometryFileTypeLookupEditItem.InitialiseLookupEdit(lookUpEditTriangulationFileType, triangulationSourceTypes);
            // Each lookup gets only the list of its own geometry kind, so a triangulation type can
            // never be chosen as the string file type.
            GeometryFileTypeLookupEditItem.InitialiseLookupEdit(lookUpEditPolylineFileType, polylineSourceTypes);
        }

        /// <summary>
        /// Everything needs Active. Centrelines and walls also need polyline support, and solids
        /// need triangulation support.
        /// </summary>
        private void UpdateView()
        {
            // Both support flags come from the product alone, not from the bound settings, so
            // switching products can disable editors whose bound values remain set.
            var polylineEnabled = GeometrySourceTypes.ProductTypeExtensions.IsPolylineDataSupported(SelectedProduct);
            var triangulationEnabled = GeometrySourceTypes.ProductTypeExtensions.IsTriangulationDataSupported(SelectedProduct);
            
            bool wallsSolidsEnabled = IsTrue(checkEditWallSolids.EditValue);
            // Example: Active checked, a product that supports polylines but not triangulations,
            // Walls on and Solids on. Centrelines and Walls are enabled; Solids and the solids
            // file type are disabled; the string file type is enabled because Walls is true.
            bool wallsOutlinesEnabled = IsTrue(checkEditCentrelines.EditValue) || IsTrue(checkEditWallOutlines.EditValue);

            // Active is read through Checked, while the create boxes are read through IsTrue on
            // EditValue.
            textEditFilePrefix.Enabled = checkEditActive.Checked;

            wildcardEditHeadings.Enabled = checkEditActive.Checked;
            wildcardEditQualities.Enabled = checkEditActive.Checked;
            spinEditDecimalPlaces.Enabled = checkEditActive.Checked;

            // Only Enabled changes here. A disabled create box keeps its bound value, so the
            // settings object can still hold true for output the product cannot make.
            checkEditCentrelines.Enabled = checkEditActive.Checked && polylineEnabled;
            checkEditWallSolids.Enabled = checkEditActive.Checked && triangulationEnabled;
            checkEditWallOutlines.Enabled = checkEditActive.Checked && polylineEnabled;

            // The solids file type is enabled only when solids are being created.
            lookUpEditTriangulationFileType.Enabled = checkEditActive.Checked && wallsSolidsEnabled && triangulationEnabled;
            // The string file type is enabled when centrelines or walls are being created, since
            // both are polyline output.
            lookUpEditPolylineFileType.Enabled = checkEditActive.Checked && wallsOutlinesEnabled && polylineEnabled;
        }

        /// <summary>
        /// Active is wired through CheckedChanged, while the three create boxes use
        /// EditValueChanged; every one of these handlers reruns the whole UpdateView.
        /// </summary>
        private void checkEditActive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Both wildcard editors route their MouseWheel events here. What happens to the event is
        /// left to the inherited IgnoreMouseWheel.
        /// </summary>
        private void IgnoreMouseWheel_Handler(object sender, MouseEventArgs e)
        {
            IgnoreMouseWheel(sender, e);
        }

        /// <summary>
        /// Centrelines and Walls both feed wallsOutlinesEnabled, so toggling either one can enable
        /// or disable the string file type.
        /// </summary>
        private void checkEditCentrelines_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void checkEditWallOutlines_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Solids alone drives the solids file-type lookup.
        /// </summary>
        private void checkEditWallSolids_EditValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// A null or non-bool value counts as checked by default. Before a scenario is connected
        /// the boxes have no bound value, so the file-type lookups then depend only on Active and
        /// product support.
        /// </summary>
        static bool IsTrue(object obj, bool defaultValue = true)
        {
            // A boxed bool unboxes to bool?, and anything else becomes null. For example, a string
            // "True" or a null EditValue yields defaultValue, which is true.
            bool? value = obj as bool?;
            return value.HasValue ? value.Value : defaultValue;
        }

        /// <summary>
        /// This runs on every connect, so each tip is rebuilt and replaced. The two file-type
        /// lookups share one description and caption.
        /// </summary>
        private void CreateSuperTip()
        {
            // Each tip pairs a localized description with a localized caption from the resources.
            // The Centrelines caption uses a resource whose name differs from its description
            // resource.
            checkEditActive.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentActiveDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentActiveCaption));
            textEditFilePrefix.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentFileNamePrefixDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentFileNamePrefixCaption));
            checkEditCentrelines.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateCentreLinesDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateCenterLineCaption));
            checkEditWallOutlines.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateWallsDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateWallsCaption));
            checkEditWallSolids.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateSolidsDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentCreateSolidsCaption));
            lookUpEditPolylineFileType.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOuputFileType_Description), Localizer.Format(() => Properties.Resources.GraphicalOuputFileType_Caption));
            lookUpEditTriangulationFileType.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOuputFileType_Description), Localizer.Format(() => Properties.Resources.GraphicalOuputFileType_Caption));
            wildcardEditHeadings.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentHeadingsDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentHeadingsCaption));
            wildcardEditQualities.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentQualitiesDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentQualitiesCaption));
            spinEditDecimalPlaces.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentDecimalPlacesDescription), Localizer.Format(() => Properties.Resources.GraphicalOutputDevelopmentDecimalPlacesCaption));
        }
        #endregion

        #region Designer Fields
        /// <summary>
        /// Holds components created with it, such as the binding source, so that Dispose can
        /// release them together.
        /// </summary>
        private IContainer components;
        private CheckEdit checkEditCentrelines;
        private CheckEdit checkEditWallOutlines;
        private CheckEdit checkEditWallSolids;
        /// <summary>
        /// The source for all ten editors' EditValue bindings. Its DataSource is either the
        /// Development type or the scenario's settings object.
        /// </summary>
        private BindingSource bindingSourceDevelopment;
        private MineSchedLayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private CheckEdit checkEditActive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private TextEdit textEditFilePrefix;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private WildcardEdit wildcardEditQualities;
        private WildcardEdit wildcardEditHeadings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private MineSchedSpinEdit spinEditDecimalPlaces;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private LookUpEdit lookUpEditPolylineFileType;
        private LookUpEdit lookUpEditTriangulationFileType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        #endregion

        /// <summary>
        /// The components container is disposed only when disposing is true. Finalizer calls skip
        /// it and go straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the editors, binds each EditValue to a Development property and wires the change
        /// handlers that drive UpdateView. The lookups are given no items here. BeginInit and
        /// EndInit pairs bracket the setup so that each component applies its properties as one
        /// batch.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            checkEditCentrelines = new CheckEdit();
            bindingSourceDevelopment = new BindingSource(components);
            layoutControl1 = new MineSchedLayoutControl();
            lookUpEditPolylineFileType = new LookUpEdit();
            lookUpEditTriangulationFileType = new LookUpEdit();
            spinEditDecimalPlaces = new MineSchedSpinEdit();
            wildcardEditQualities = new WildcardEdit();
            wildcardEditHeadings = new WildcardEdit();
            textEditFilePrefix = new TextEdit();
            checkEditWallSolids = new CheckEdit();
            checkEditActive = new CheckEdit();
            checkEditWallOutlines = new CheckEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(runTimeCustomisationComponent1)).BeginInit();
            ((ISupportInitialize)(checkEditCentrelines.Properties)).BeginInit();
            ((ISupportInitialize)(bindingSourceDevelopment)).BeginInit();
            ((ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)(lookUpEditPolylineFileType.Properties)).BeginInit();
            ((ISupportInitialize)(lookUpEditTriangulationFileType.Properties)).BeginInit();
            ((ISupportInitialize)(spinEditDecimalPlaces.Properties)).BeginInit();
            ((ISupportInitialize)(wildcardEditQualities.Properties)).BeginInit();
            ((ISupportInitialize)(wildcardEditHeadings.Properties)).BeginInit();
            ((ISupportInitialize)(textEditFilePrefix.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditWallSolids.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditActive.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditWallOutlines.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((ISupportInitialize)(layoutControlItem9)).BeginInit();
            ((ISupportInitialize)(layoutControlItem10)).BeginInit();
            SuspendLayout();
            // 
            // checkEditCentrelines
            // 
            checkEditCentrelines.AutoSizeInLayoutControl = true;
            checkEditCentrelines.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "CreateCentrelines", true, DataSourceUpdateMode.OnPropertyChanged));
            checkEditCentrelines.Location = new Point(9, 85);
            checkEditCentrelines.Name = "checkEditCentrelines";
            checkEditCentrelines.Properties.Caption = "Centrelines";
            checkEditCentrelines.Size = new Size(77, 19);
            checkEditCentrelines.TabIndex = 3;
            checkEditCentrelines.EditValueChanged += new EventHandler(checkEditCentrelines_EditValueChanged);
            // 
            // bindingSourceDevelopment
            // 
            bindingSourceDevelopment.DataSource = typeof(MineSched.Model.GraphicalOutput.Development);
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomizationMenu = false;
            layoutControl1.AutoSize = true;
            layoutControl1.Controls.Add(lookUpEditPolylineFileType);
            layoutControl1.Controls.Add(lookUpEditTriangulationFileType);
            layoutControl1.Controls.Add(spinEditDecimalPlaces);
            layoutControl1.Controls.Add(wildcardEditQualities);
            layoutControl1.Controls.Add(wildcardEditHeadings);
            layoutControl1.Controls.Add(textEditFilePrefix);
            layoutControl1.Controls.Add(checkEditWallSolids);
            layoutControl1.Controls.Add(checkEditActive);
            layoutControl1.Controls.Add(checkEditCentrelines);
            layoutControl1.Controls.Add(checkEditWallOutlines);
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(364, 322);
            layoutControl1.TabIndex = 4;
            layoutControl1.Text = "layoutControl1";
            // 
            // lookUpEditPolylineFileType
            // 
            lookUpEditPolylineFileType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditPolylineFileType.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "PolylineFileType", true, DataSourceUpdateMode.OnPropertyChanged));
            lookUpEditPolylineFileType.Location = new Point(80, 207);
            lookUpEditPolylineFileType.Name = "lookUpEditPolylineFileType";
            lookUpEditPolylineFileType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            lookUpEditPolylineFileType.Size = new Size(279, 20);
            lookUpEditPolylineFileType.TabIndex = 10;
            // 
            // lookUpEditTriangulationFileType
            // 
            lookUpEditTriangulationFileType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditTriangulationFileType.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "TriangulationFileType", true, DataSourceUpdateMode.OnPropertyChanged));
            lookUpEditTriangulationFileType.Location = new Point(80, 177);
            lookUpEditTriangulationFileType.Name = "lookUpEditTriangulationFileType";
            lookUpEditTriangulationFileType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            lookUpEditTriangulationFileType.Size = new Size(279, 20);
            lookUpEditTriangulationFileType.TabIndex = 9;
            // 
            // spinEditDecimalPlaces
            // 
            spinEditDecimalPlaces.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "DecimalPlaces", true, DataSourceUpdateMode.OnPropertyChanged));
            spinEditDecimalPlaces.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spinEditDecimalPlaces.Location = new Point(80, 297);
            spinEditDecimalPlaces.MaximumSize = new Size(75, 0);
            spinEditDecimalPlaces.Name = "spinEditDecimalPlaces";
            spinEditDecimalPlaces.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            spinEditDecimalPlaces.Size = new Size(75, 20);
            spinEditDecimalPlaces.TabIndex = 8;
            // 
            // wildcardEditQualities
            // 
            wildcardEditQualities.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            wildcardEditQualities.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "QualitiesFilter", true, DataSourceUpdateMode.OnPropertyChanged));
            wildcardEditQualities.Location = new Point(80, 267);
            wildcardEditQualities.MaximumSize = new Size(300, 0);
            wildcardEditQualities.Name = "wildcardEditQualities";
            wildcardEditQualities.Properties.AssignedWildcardDisplayText = null;
            wildcardEditQualities.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "Build Wildcard", null, null, true)});
            wildcardEditQualities.Size = new Size(279, 20);
            wildcardEditQualities.TabIndex = 7;
            wildcardEditQualities.MouseWheel += new MouseEventHandler(IgnoreMouseWheel_Handler);
            // 
            // wildcardEditHeadings
            // 
            wildcardEditHeadings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            wildcardEditHeadings.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "HeadingsFilter", true, DataSourceUpdateMode.OnPropertyChanged));
            wildcardEditHeadings.Location = new Point(80, 237);
            wildcardEditHeadings.MaximumSize = new Size(300, 0);
            wildcardEditHeadings.Name = "wildcardEditHeadings";
            wildcardEditHeadings.Properties.AssignedWildcardDisplayText = null;
            wildcardEditHeadings.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject3, "Build Wildcard", null, null, true)});
            wildcardEditHeadings.Properties.ShowWildcardNothing = false;
            wildcardEditHeadings.Size = new Size(279, 20);
            wildcardEditHeadings.TabIndex = 6;
            wildcardEditHeadings.MouseWheel += new MouseEventHandler(IgnoreMouseWheel_Handler);
            // 
            // textEditFilePrefix
            // 
            textEditFilePrefix.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "FilenamePrefix", true, DataSourceUpdateMode.OnPropertyChanged));
            textEditFilePrefix.Location = new Point(80, 34);
            textEditFilePrefix.MaximumSize = new Size(300, 0);
            textEditFilePrefix.MinimumSize = new Size(250, 0);
            textEditFilePrefix.Name = "textEditFilePrefix";
            textEditFilePrefix.Size = new Size(279, 20);
            textEditFilePrefix.TabIndex = 5;
            // 
            // checkEditWallSolids
            // 
            checkEditWallSolids.AutoSizeInLayoutControl = true;
            checkEditWallSolids.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "CreateSolids", true, DataSourceUpdateMode.OnPropertyChanged));
            checkEditWallSolids.Location = new Point(9, 143);
            checkEditWallSolids.Name = "checkEditWallSolids";
            checkEditWallSolids.Properties.Caption = "Solids";
            checkEditWallSolids.Size = new Size(50, 19);
            checkEditWallSolids.TabIndex = 3;
            checkEditWallSolids.EditValueChanged += new EventHandler(checkEditWallSolids_EditValueChanged);
            // 
            // checkEditActive
            // 
            checkEditActive.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "Active", true, DataSourceUpdateMode.OnPropertyChanged));
            checkEditActive.Location = new Point(80, 5);
            checkEditActive.Name = "checkEditActive";
            checkEditActive.Properties.Caption = "";
            checkEditActive.Size = new Size(279, 19);
            checkEditActive.TabIndex = 4;
            checkEditActive.CheckedChanged += new EventHandler(checkEditActive_CheckedChanged);
            // 
            // checkEditWallOutlines
            // 
            checkEditWallOutlines.AutoSizeInLayoutControl = true;
            checkEditWallOutlines.DataBindings.Add(new Binding("EditValue", bindingSourceDevelopment, "CreateWalls", true, DataSourceUpdateMode.OnPropertyChanged));
            checkEditWallOutlines.Location = new Point(9, 114);
            checkEditWallOutlines.Name = "checkEditWallOutlines";
            checkEditWallOutlines.Properties.Caption = "Walls";
            checkEditWallOutlines.Size = new Size(48, 19);
            checkEditWallOutlines.TabIndex = 3;
            checkEditWallOutlines.EditValueChanged += new EventHandler(checkEditWallOutlines_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1,
            layoutControlItem2,
            layoutControlItem6,
            layoutControlItem7,
            layoutControlItem8,
            layoutControlGroup2,
            layoutControlItem9,
            layoutControlItem10});
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroup1.Size = new Size(364, 322);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkEditActive;
            layoutControlItem1.CustomizationFormText = "Active";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(364, 29);
            layoutControlItem1.Text = "Active";
            layoutControlItem1.TextSize = new Size(70, 13);
            layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = textEditFilePrefix;
            layoutControlItem2.CustomizationFormText = "File prefix";
            layoutControlItem2.Location = new Point(0, 29);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(364, 30);
            layoutControlItem2.Text = "File prefix";
            layoutControlItem2.TextSize = new Size(70, 13);
            layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = wildcardEditHeadings;
            layoutControlItem6.CustomizationFormText = "Headings";
            layoutControlItem6.Location = new Point(0, 232);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(364, 30);
            layoutControlItem6.Text = "Headings";
            layoutControlItem6.TextSize = new Size(70, 13);
            layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = wildcardEditQualities;
            layoutControlItem7.CustomizationFormText = "Qualities";
            layoutControlItem7.Location = new Point(0, 262);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(364, 30);
            layoutControlItem7.Text = "Qualities";
            layoutControlItem7.TextSize = new Size(70, 13);
            layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = spinEditDecimalPlaces;
            layoutControlItem8.CustomizationFormText = "Decimal places";
            layoutControlItem8.Location = new Point(0, 292);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(364, 30);
            layoutControlItem8.Text = "Decimal places";
            layoutControlItem8.TextSize = new Size(70, 13);
            layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "Create";
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem3,
            layoutControlItem5,
            layoutControlItem4});
            layoutControlGroup2.Location = new Point(0, 59);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroup2.Size = new Size(364, 113);
            layoutControlGroup2.Text = "Create";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = checkEditCentrelines;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(356, 29);
            layoutControlItem3.Text = "layoutControlItem3";
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = checkEditWallSolids;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new Point(0, 58);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(356, 29);
            layoutControlItem5.Text = "layoutControlItem5";
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextToControlDistance = 0;
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = checkEditWallOutlines;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new Point(0, 29);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(356, 29);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = lookUpEditTriangulationFileType;
            layoutControlItem9.CustomizationFormText = "Solids file type";
            layoutControlItem9.Location = new Point(0, 172);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new Size(364, 30);
            layoutControlItem9.Text = "Solids file type";
            layoutControlItem9.TextSize = new Size(70, 13);
            layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = lookUpEditPolylineFileType;
            layoutControlItem10.CustomizationFormText = "String file type";
            layoutControlItem10.Location = new Point(0, 202);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new Size(364, 30);
            layoutControlItem10.Text = "String file type";
            layoutControlItem10.TextSize = new Size(70, 13);
            layoutControlItem10.TextToControlDistance = 5;
            // 
            // GraphicalOutputDevelopment
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(layoutControl1);
            Name = "GraphicalOutputDevelopment";
            Size = new Size(367, 325);
            ((ISupportInitialize)(runTimeCustomisationComponent1)).EndInit();
            ((ISupportInitialize)(checkEditCentrelines.Properties)).EndInit();
            ((ISupportInitialize)(bindingSourceDevelopment)).EndInit();
            ((ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(lookUpEditPolylineFileType.Properties)).EndInit();
            ((ISupportInitialize)(lookUpEditTriangulationFileType.Properties)).EndInit();
            ((ISupportInitialize)(spinEditDecimalPlaces.Properties)).EndInit();
            ((ISupportInitialize)(wildcardEditQualities.Properties)).EndInit();
            ((ISupportInitialize)(wildcardEditHeadings.Properties)).EndInit();
            ((ISupportInitialize)(textEditFilePrefix.Properties)).EndInit();
            ((ISupportInitialize)(checkEditWallSolids.Properties)).EndInit();
            ((ISupportInitialize)(checkEditActive.Properties)).EndInit();
            ((ISupportInitialize)(checkEditWallOutlines.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItem6)).EndInit();
            ((ISupportInitialize)(layoutControlItem7)).EndInit();
            ((ISupportInitialize)(layoutControlItem8)).EndInit();
            ((ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ((ISupportInitialize)(layoutControlItem5)).EndInit();
            ((ISupportInitialize)(layoutControlItem4)).EndInit();
            ((ISupportInitialize)(layoutControlItem9)).EndInit();
            ((ISupportInitialize)(layoutControlItem10)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
