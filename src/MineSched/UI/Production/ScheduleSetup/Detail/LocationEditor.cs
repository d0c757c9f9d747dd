/*
 * Binds one MultipleLocations object to a panel of mining-location editors and a constraints grid,
 * and keeps that panel's display and read-only state in step with the scenario. The constructor
 * fills the direction, method, start-position and bench/string position selectors from localized
 * enum values, then compacts the layout. Setting DataSource either connects a location, pointing
 * the location binding source, the constraints binding source and the error provider at it, or
 * resets them to empty typed sources, and refreshes the display only while a location is bound.
 * The scenario hooks swap the geological model and collection lookup sources and hand the scenario
 * reference to the single shared constraint editor form. Edit handlers defer refreshes to the idle
 * action queue, while the constraint add and remove buttons change the location's Constraints list
 * directly and refresh at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.UI.Core.DX.Editors;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using WeifenLuo.WinFormsUI.Docking;
using MineSched.Util;
using MineSched.Logic;
using MineSched.UI.DX.Grids;
using MineSched.Util.Localization;
using MineSched.WinForms;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraLayout;

namespace MineSched.UI.Production.ScheduleSetup.Detail {
    public partial class LocationEditor : ScenarioAwareControl {
        private const bool HandlingLeaveLocation = false;

        /// <summary>
        /// Created once in the constructor and reused for every constraint edit;
        /// OnConnectScenarioReference passes the current scenario reference to its
        /// ConstraintEditor.
        /// </summary>
        private ConstraintEditorForm ConstraintForm;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the bound MultipleLocations; CurrentLocation and DataSource read it back with an
        /// "as" cast, so they yield null whenever this holds a Type instead of a location.
        /// </summary>
        private BindingSource locationDefinitionBindingSource;
        private LookUpEdit lookUpEditDirection;
        private MineSchedSpinEdit SpinEditBlockSizeY;
        private MineSchedSpinEdit SpinEditBlockSizeX;
        private MineSchedCheckEdit consolidateBlocksCheckEdit;
        private StandaloneBarDockControl constraintBarDockControl;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonAddConstraint;
        private GridControl constraintGridControl;
        /// <summary>
        /// Bound straight to the location's Constraints list in Connect, so grid rows are the very
        /// ConstraintReference objects that the add and remove buttons change.
        /// </summary>
        private BindingSource constraintsBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView constraintGridView;
        private BarButtonItem barButtonRemoveConstraint;
        /// <summary>
        /// Lookup sources that list scenario-wide data; they are filled in OnConnectScenario and
        /// reset in OnDisconnectScenario, separately from the location binding.
        /// </summary>
        private BindingSource geologicalModelSourceBindingSource;
        private BindingSource collectionBindingSource;
        private RepositoryItemPictureEdit geologicalModelRepositoryItemPictureEdit;
        private LookUpEdit lookUpEditMethod;
        private MineSchedSpinEdit spinEditDirectionAzimuth;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlGroup layoutControlGroupConstraints;
        private LayoutControlGroup layoutControlGroupMining;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItemAzimuth;
        private LayoutControlItem layoutControlItemConsolidateBlocks;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlGroup layoutControlGroupBenches;
        private LayoutControlGroup layoutControlGroupPolygons;
        private Panel constraintPanel;
        private LayoutControlItem layoutControlItem11;
        private ImageComboBoxEdit imageComboBoxEditBenchesPosition;
        private LayoutControlItem layoutControlItem9;
        private ButtonEdit buttonEditBenchHeight;
        private TextEdit spinEditLastBenchElev;
        private TextEdit spinEditFirstBenchElev;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private ButtonEdit buttonEditStringFile;
        private MineSchedSpinEdit spinEditBlockSizeZ;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItemBlockSizeZ;
        private ComboBoxEdit comboBoxDirectionDField;
        private LayoutControlItem layoutControlItemDirectionDField;
        private ButtonEdit buttonEditSolidsStringFile;
        private LayoutControlGroup layoutControlGroupSolids;
        private LayoutControlItem layoutControlItem16;
        private ButtonEdit buttonEditSolidsFile;
        private LayoutControlItem layoutControlItem17;
        private ImageList ImageListBenchesLarge;
        private ImageList ImageListBenchesSmall;
        private RepositoryItemButtonEdit repositoryItemConstraintButton;
        private ButtonEdit buttonEditWholeStringFile;
        private LayoutControlGroup layoutControlGroupWhole;
        private LayoutControlItem layoutControlItem19;
        private LookUpEdit lookUpEditStartPosition;
        private LayoutControlItem layoutControlItemStartPosition;
        private ButtonEdit buttonEditStartPositionCSVFile;
        private ButtonEdit buttonEditStartPositionStringFile;
        private TextEdit textEditStartPositionY;
        private TextEdit textEditStartPositionX;
        private MineSchedSpinEdit spinEditStartPositionStringNumber;
        private LayoutControlItem layoutControlItemStartPositionStringNumber;
        private LayoutControlItem layoutControlItemStartPositionX;
        private LayoutControlItem layoutControlItemStartPositionY;
        private LayoutControlItem layoutControlItemStartPositionStringFile;
        private LayoutControlItem layoutControlItemStartPositionCSVFile;
        private TextEdit textEditPolygonsGroupRange;
        private LayoutControlItem layoutControlItem20;
        private TextEdit textEditSolidsGroupRange;
        private LayoutControlItem layoutControlItem21;
        private ButtonEdit buttonEdit1;
        private LayoutControlItem layoutControlItemConsolidatedBenchStringFile;
        private MineSchedCheckEdit checkEditUsePartialPercentages;
        private LayoutControlItem layoutControlItem10;
        private MineSchedSpinEdit spinEditPartialPrecision;
        private LookUpEdit lookUpEditPartialConstraint;
        private LayoutControlItem layoutControlItemPartialAttr;
        private LayoutControlItem layoutControlItemPartialPrec;
        private LayoutControlGroup layoutControlGroupPartialPercentages;
        private BarEditItem barEditItem1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemMineSchedColorEdit repositoryItemColorEdit1;
        private SimpleButton butChooseGraphicallyPolygons;
        private LayoutControlItem layoutControlItem24;
        private SimpleButton butChooseGraphicallySolids;
        private LayoutControlItem layoutControlItem25;
        private MineSchedLayoutControl layoutControl3;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit textEditWholeGroupRange;
        private LayoutControlItem layoutControlItemWholeGroupRange;
        private GridColumn colConstraint1;
        private ImageComboBoxEdit imageComboBoxEditStringPosition;
        private LayoutControlItem layoutControlItemStringPosition;
        private ColorEditModifier colorEditModifier1;
        /// <summary>
        /// Bound to locationDefinitionBindingSource on Connect and unbound on Disconnect, so it
        /// reports errors only for the location currently shown.
        /// </summary>
        private DXErrorProvider dxErrorProvider1;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlGroup layoutControlGroup3DCanvas;
        private LayoutControlItem layoutControlItem7;
        private ButtonEdit buttonEditDTMFilePath;
        private LayoutControlItem layoutControlDTMFilePath;
        private TextEdit textEditDTMObject;
        private LayoutControlItem layoutControlDTMObject;
        private MineSchedSpinEdit editDelayBefore;
        private MineSchedSpinEdit editDelayAfter;
        private LayoutControlGroup layoutGroupDelays;
        private LayoutControlItem itemDelayBefore;
        private LayoutControlItem itemDelayAfter;
        private EmptySpaceItem itemDelayBeforeUnits;
        private EmptySpaceItem itemDelayAfterUnits;

        public LocationEditor() {
            InitializeComponent();

            // Each Directions value given after the three resource arguments is passed to be
            // ignored, so the dropdown offers only the values not named in this list; adding a new
            // enum value makes it appear unless it is added here.
            LookupControlUtils.SetEnumBindingSourceWithIgnore<LocationDefinition.Directions>(lookUpEditDirection.Properties, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager,
                LocationDefinition.Directions.Faceslice, LocationDefinition.Directions.SublevelSublift, LocationDefinition.Directions.SublevelSuperlift, LocationDefinition.Directions.FixedAngle, LocationDefinition.Directions.GroupNorthAscending, LocationDefinition.Directions.GroupNorthDescending, LocationDefinition.Directions.GroupSouthAscending, LocationDefinition.Directions.Curtain,
                LocationDefinition.Directions.Ring, LocationDefinition.Directions.Automatic, LocationDefinition.Directions.Down, LocationDefinition.Directions.Left, LocationDefinition.Directions.Right, LocationDefinition.Directions.Solid, LocationDefinition.Directions.Wander, LocationDefinition.Directions.Z, LocationDefinition.Directions.Up, LocationDefinition.Directions.Undefined, LocationDefinition.Directions.Custom,
                LocationDefinition.Directions.Fan, LocationDefinition.Directions.Round, LocationDefinition.Directions.Vertical, LocationDefinition.Directions.East2West, LocationDefinition.Directions.West2East, LocationDefinition.Directions.North2South, LocationDefinition.Directions.South2North, LocationDefinition.Directions.Compute_deepest_less_than_elevation_1,
                LocationDefinition.Directions.Compute_canditate_with_bigger_tonnes_than_elevation_less_than_1, LocationDefinition.Directions.NEtoSWBackhoe, LocationDefinition.Directions.NWtoSEBackhoe, LocationDefinition.Directions.SEtoNWBackhoe, LocationDefinition.Directions.Normal);
            // Same pattern for mining methods, with Polygons as the one value passed to be
            // ignored.
            LookupControlUtils.SetEnumBindingSourceWithIgnore<LocationDefinition.MiningMethods>(lookUpEditMethod.Properties, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, LocationDefinition.MiningMethods.Polygons);
            // Start position uses the plain overload with no ignore list, so every
            // StartPositionType value is offered.
            LookupControlUtils.SetEnumBindingSource(lookUpEditStartPosition.Properties, typeof(LocationDefinition.StartPositionType), MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);

            // Each item carries the enum value itself as its edit value and an image index as the
            // last argument, Bottom 0, Top 1, MultipleBottom 2, so the selector's edit value is a
            // BenchElevations value.
            imageComboBoxEditBenchesPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.Bottom, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.Bottom, 0));
            imageComboBoxEditBenchesPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.Top, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.Top, 1));
            imageComboBoxEditBenchesPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.MultipleBottom, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.MultipleBottom, 2));
                        
            // The string position selector gets its own copy of the same three BenchElevations
            // items and indices; changing one list does not change the other.
            imageComboBoxEditStringPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.Bottom, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.Bottom, 0));
            imageComboBoxEditStringPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.Top, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.Top, 1));
            imageComboBoxEditStringPosition.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(LocationDefinition.BenchElevations), LocationDefinition.BenchElevations.MultipleBottom, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager), LocationDefinition.BenchElevations.MultipleBottom, 2));

            // Sets a 2 pixel padding on every side for all layout items, applied down through
            // nested groups.
            layoutControl3.ShrinkItemPaddingRecursively(new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2));

            // Built before any scenario is connected, so OnConnectScenarioReference always finds a
            // form whose editor can take the reference.
            ConstraintForm = new ConstraintEditorForm();

            // disable column removal - only allow add/remove via the context menu on the manipulator
            GridHelper.SetColumnRemovalBehaviour(constraintGridView, false);

            // The four method groups are drawn without borders, so their items sit flush in the
            // surrounding layout.
            layoutControlGroupBenches.GroupBordersVisible = false;
            layoutControlGroupPolygons.GroupBordersVisible = false;
            layoutControlGroupSolids.GroupBordersVisible = false;
            layoutControlGroupWhole.GroupBordersVisible = false;
            // Partial percentages start collapsed, which keeps them out of the minimum size
            // measured on the next line.
            layoutControlGroupPartialPercentages.Expanded = false;
            // Sized to the root group's minimum after the borders and collapse above, so the
            // control starts as compact as the layout allows.
            layoutControl3.Size = layoutControl3.Root.MinSize;

            // Wheel events on these five selectors are routed to IgnoreMouseWheel; the spin and
            // text editors are not hooked here.
            lookUpEditMethod.MouseWheel += IgnoreMouseWheel;
            lookUpEditDirection.MouseWheel += IgnoreMouseWheel;
            lookUpEditPartialConstraint.MouseWheel += IgnoreMouseWheel;
            imageComboBoxEditBenchesPosition.MouseWheel += IgnoreMouseWheel;
            imageComboBoxEditStringPosition.MouseWheel += IgnoreMouseWheel;
                        
        }

        #region Public Properties

        /// <summary>
        /// Null after Disconnect, because the binding source then holds a Type and not a
        /// MultipleLocations; DataSource and DoDelayedUpdate test for this before refreshing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultipleLocations CurrentLocation {
            get {
                return locationDefinitionBindingSource.DataSource as MultipleLocations;
            }
        }

        /// <summary>
        /// This is here to allow it to be serialised into the layout file as part
        /// of the editor, NOT for code to use. Code should access the location specific
        /// editor for the editor it's looking for.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultipleLocations DataSource {
            get {
                return locationDefinitionBindingSource.DataSource as MultipleLocations;
            }
            // A null value disconnects; the refresh below runs only when a location is bound
            // afterwards, so setting null never calls UpdateDisplay.
            set {
                if (value != null) {
                    Connect(value);
                } else {
                    Disconnect();
                }

                if (CurrentLocation != null) {
                    UpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Category.Locations is the category checked against spreadsheet-driven advanced settings
        /// before refreshing.
        /// </summary>
        protected MineSched.Model.AdvancedSettings.Category AdvancedSettingsCategory {
            get {
                return MineSched.Model.AdvancedSettings.Category.Locations;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        private void Disconnect() {
            // Assigning the item type keeps the binding source typed with an empty list, so
            // controls bound to its properties keep valid bindings while no location is shown.
            locationDefinitionBindingSource.DataSource = typeof(MultipleLocations);
            constraintsBindingSource.DataSource = typeof(ConstraintReference);

            // A null source detaches the error provider, clearing the error marks left from the
            // previous location.
            dxErrorProvider1.BindToDataAndErrors(null, string.Empty);
        }

        /// <summary>
        /// Connects the location definition.
        /// </summary>
        /// <param name="value">The value.</param>
        private void Connect(MultipleLocations value) {
            // The location is bound first, then its constraints, then the error provider, and
            // Update3DRepresentationField runs last so it reads the newly bound location.
            locationDefinitionBindingSource.DataSource = value;
            // The constraints are bound directly: Mono's BindingSource does not follow a data member
            // through another binding source.
            constraintsBindingSource.DataSource = value.Constraints;
            dxErrorProvider1.BindToDataAndErrors(locationDefinitionBindingSource, string.Empty);

            Update3DRepresentationField();
        }

        #endregion

        #region Everything else

        /// <summary>
        /// Forwards the scenario reference to the shared form's editor each time one is connected.
        /// </summary>
        protected override void OnConnectScenarioReference() {
            ConstraintForm.ConstraintEditor.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario() {
            // Both lookups read the scenario's ScheduleDefinition lists; they change only with the
            // scenario, not with the bound location.
            this.geologicalModelSourceBindingSource.DataSource = CurrentScenario.ScheduleDefinition.GeologicalModels;
            this.collectionBindingSource.DataSource = CurrentScenario.ScheduleDefinition.Collections;
        }
        
        protected override void OnDisconnectScenario() {
            // Typed empty sources keep the lookup editors' bindings valid while no scenario is
            // connected.
            this.geologicalModelSourceBindingSource.DataSource = typeof(GeologicalModelSource);
            this.collectionBindingSource.DataSource = typeof(MiningLocationsCollection);
        }
        
        /// <summary>
        /// Refreshes the display on an advanced settings change unless the Locations category is
        /// spreadsheet-driven, in which case nothing is redrawn here.
        /// </summary>
        protected override void OnAdvancedSettingsChanged() {
            var adSettings = CurrentScenario.AdvancedSettings;

            if (!adSettings.IsSpreadsheetDriven(AdvancedSettingsCategory)) {
                // data source has changed, refresh values
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Walks the whole control tree first, then handles items the walk cannot reach: the grid,
        /// which is not a BaseEdit, the repository button, the bar items, which are not controls,
        /// and button 0 of the two solids file pickers, which is disabled here apart from the
        /// editors' read-only flag.
        /// </summary>
        private void SetAllReadOnly(bool read_only) {
            SetAllReadOnly(this, read_only);
            constraintGridView.OptionsBehavior.Editable = !read_only;
            repositoryItemConstraintButton.Buttons[0].Visible = !read_only;
            barButtonAddConstraint.Enabled = !read_only;
            barButtonRemoveConstraint.Enabled = !read_only;
            buttonEditSolidsFile.Properties.Buttons[0].Enabled = !read_only;
            buttonEditSolidsStringFile.Properties.Buttons[0].Enabled = !read_only;            
        }

        /// <summary>
        /// Depth-first over every child: BaseEdit controls get ReadOnly, SimpleButtons are
        /// disabled, any other control is left as is but its children are still visited, so editors
        /// inside layout containers are reached.
        /// </summary>
        private void SetAllReadOnly(Control c, bool read_only) {
            BaseEdit ctl = c as BaseEdit;
            if (ctl != null) {
                ctl.Properties.ReadOnly = read_only;
            } else {
                SimpleButton b = c as SimpleButton;
                if (b != null) {
                    b.Enabled = !read_only;
                }
            }

            foreach (Control child in c.Controls) {
                SetAllReadOnly(child, read_only);
            }
        }

        #endregion

        /// <summary>
        /// Adds a constraint only while fewer than six exist, so with 5 a click may add the sixth
        /// and with 6 the click does nothing. EditConstraint(null) starts a new constraint, and a
        /// null result leaves the list unchanged.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            if (CurrentLocation.Constraints.Count < 6) {
                var result = EditConstraint(null);
                if (result != null) {
                    CurrentLocation.Constraints.Add(new ConstraintReference(result));
                    UpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Takes the grid's focused row; with no focused row GetRow returns null and nothing is
        /// removed. Removal goes to the same list the grid is bound to, and UpdateDisplay then
        /// refreshes the panel.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
            ConstraintReference currentConstraintReference = constraintGridView.GetRow(constraintGridView.FocusedRowHandle) as ConstraintReference;

            if (currentConstraintReference != null) {
                CurrentLocation.Constraints.Remove(currentConstraintReference);
                UpdateDisplay();
            }
        }

        /// <summary>
        /// ResetCurrentItem makes controls bound to the current location read their values again;
        /// nothing is done while no scenario is connected.
        /// </summary>
        protected override void OnWorkflowChanged() {
            if (CurrentScenario != null) {
                // reset current item, to ensure display update
                locationDefinitionBindingSource.ResetCurrentItem();
            }
        }

        /// <summary>
        /// The base handler runs first, and delay group visibility is recomputed only when the
        /// control becomes visible, not when it is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);

            if (Visible) {
                RefreshDelaysGroupVisibility();
            }
        }

        /// <summary>
        /// Handler for editor value changes: it does not refresh at once but queues a refresh
        /// through DoDelayedUpdate.
        /// </summary>
        private void EditValueChanged_UpdateDisplay(object sender, EventArgs e) {
            DoDelayedUpdate();
        }

        /// <summary>
        /// Do a delayed update so we process keyboard editing and other events quickly,
        /// and process them only when the user is idle
        /// </summary>
        private void DoDelayedUpdate() {
            // Nothing is queued while no location is bound; the queued lambda calls UpdateDisplay
            // when the queue runs it, so it works on whatever location is bound at that moment.
            if (CurrentLocation != null) {
                IdleActionQueue.Default.Add(() => UpdateDisplay());
            }
        }

        /// <summary>
        /// True maps to Always and false to Never, so a false condition hides the item in the
        /// layout.
        /// </summary>
        private void SetLayoutItemVisible(BaseLayoutItem item, bool condition) {
            item.Visibility = condition ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }
}
