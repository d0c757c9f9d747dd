/*
 * Shows the current schedule's horizontal mining locations in a panel where the user assigns them
 * to collections, edits the collection list, and edits the properties of locations selected on the
 * canvas. When the Locations category is spreadsheet driven, a read-only spreadsheet page is shown
 * in place of the property editor. Connecting a scenario binds both lists, rebuilds location
 * images and the collection combo box, then runs HandleSelectionChanged. Canvas selection changes
 * and advanced settings changes both go back through HandleSelectionChanged, which first sets the
 * property editor and then chooses the visible tab. The nested filter controller exists only while
 * a canvas is connected and gets its location set from ListChanged on the location binding source,
 * so the canvas must be connected before settings are loaded.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.UI.Spreadsheet;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Util;

#endregion

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// Apart from the designer controls, the panel keeps only the two binding sources and
    /// modeController as state; the DevelopmentPanel base calls the On overrides below as scenario
    /// and canvas come and go.
    /// </summary>
    [ToolboxItem(true)]
    public class LocationsPanel : DevelopmentPanel
    {
        #region Public

        /// <summary>
        /// Raised with this panel as sender and empty args, only from
        /// LocationPropertyChangeCallback, after the shared property editor changes one of the
        /// selected locations.
        /// </summary>
        public event EventHandler LocationEdited;

        /// <summary>
        /// Only the designer controls are built here; both binding sources hold type placeholders
        /// until OnConnectScenario binds real lists.
        /// </summary>
        public LocationsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For example, collections named A, an empty name and B give a two-element array [A, B].
        /// CollectionsBindingSourceListChanged also compares this array's length with the raw list
        /// count.
        /// </summary>
        public MiningLocationsCollection[] Collections
        {
            get
            {
                if (CurrentSchedule == null)
                {
                    return new MiningLocationsCollection[0];
                }
                else
                {
                    // Collections with an empty or null name are left out, and duplicates are
                    // removed by their default equality. This array feeds the assignment combo
                    // box, so unnamed collections can't be assigned.
                    return
                        CurrentSchedule.Collections.Where(c => !string.IsNullOrEmpty(c.Name)).Distinct().ToArray();
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// The result is lazy, so each enumeration reads the current canvas selection again, and
        /// selected objects that are not locations are dropped.
        /// </summary>
        internal IEnumerable<LocationDefinition> GetSelectedLocationDefinitions()
        {
            return Canvas.Selection.SelectedObjects.OfType<LocationDefinition>();
        }

        /// <summary>
        /// Does nothing without a scenario. The bound list is a fresh snapshot, so locations added
        /// to the schedule afterwards appear only when this runs again.
        /// </summary>
        internal void RefreshMiningLocationsImagesAndBindings()
        {
            if (CurrentScenario != null)
            {
                // Only horizontal mining locations are listed and assigned to collections. Other
                // location types and configurations never appear in this panel.
                var locations =
                    CurrentSchedule.Locations.Where(
                        location =>
                        location.LocationType == LocationDefinition.LocationTypes.Mining &&
                        location.Configuration == LocationDefinition.LocationConfiguration.Horizontal).
                        ToList();

                // These defaults give the underground mining location image that each coloured
                // location's image is built from.
                DefaultSettings settings = CurrentScenario.DefaultSettings;

                foreach (var location in locations)
                {
                    // Images are rebuilt only for locations that have a colour. Locations without
                    // one keep whatever image they already had.
                    if (location.ImageColor.HasValue)
                        location.SetImage(
                            ScenarioImageMaker.MakeMiningLocationImage(settings.UndergroundMiningLocation,
                                                                       location.ImageColor, location), false);
                }
                // Setting the data source raises ListChanged, which passes the same locations to
                // the filter controller.
                locationDefinitionsBindingSource.DataSource = locations;
            }
        }

        /// <summary>
        /// For example, when the category is not spreadsheet driven and two locations are selected,
        /// only the properties page is visible, and a user on the labels page is moved to it.
        /// </summary>
        internal void UpdateTabVisibility()
        {
            // Read before any page is hidden, so the check below sees the tab the user had chosen.
            DevExpress.XtraTab.XtraTabPage xtraTabPageSelected = xtraTabControl1.SelectedTabPage;
            
            // Layout is suspended so that hiding and showing the three pages reflows the control
            // only once.
            xtraTabControl1.SuspendLayout();

            DevExpress.XtraTab.XtraTabPage xtraTabPageToShow = xtraTabPageSpreadsheet;
            // This needs a connected scenario, because CurrentScenario is used here without a null
            // check.
            bool spreadsheetDriven = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.Locations);

            // When the spreadsheet drives mining, only the read-only spreadsheet page is shown,
            // whatever is selected on the canvas. Otherwise the properties page is shown for a
            // selection and the labels page when nothing is selected.
            if (!spreadsheetDriven)
            {
                xtraTabPageToShow = GetSelectedLocationDefinitions().Any() ? xtraTabPageProperties : xtraTabPageLabels;
            }

            // Collections and user parameters pages are not in this array, so their visibility is
            // never changed here.
            var xtraTabPagesToUpdate = new[] { xtraTabPageLabels, xtraTabPageProperties, xtraTabPageSpreadsheet };

            foreach (var xtraTabPageToUpdate in xtraTabPagesToUpdate)
            {
                xtraTabPageToUpdate.PageVisible = (xtraTabPageToUpdate == xtraTabPageToShow);
            }

            // The selected tab is switched only when it is one of the three pages managed here. If
            // the user is on the Collections or user parameters tab, they stay there even though
            // the hidden pages change.
            if (xtraTabPagesToUpdate.Contains(xtraTabPageSelected))
                xtraTabControl1.SelectedTabPage = xtraTabPageToShow;

            // Passing true makes the pending layout run straight away instead of waiting for the
            // next layout request.
            xtraTabControl1.ResumeLayout(true);
        }

        #endregion

        #region DevelopmentPanel Members

        /// <summary>
        /// The spreadsheet is given the Locations category, the same category that
        /// UpdateTabVisibility and ShowLocationPanel test for spreadsheet-driven mode.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            dynamicControlSwitcher1.ScenarioReference = ScenarioReference;
            locationsSpreadsheet.ScenarioReference = ScenarioReference;
            locationsSpreadsheet.Category = AdvancedSettings.Category.Locations;
            locationParametersPanel1.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// The settings subscription lets a switch in and out of spreadsheet-driven mode redo the
        /// property editor and tab choice without a selection change.
        /// </summary>
        protected override void OnConnectScenario()
        {
            CurrentScenario.AdvancedSettings.AdvancedSettingsChanged += AdvancedSettings_AdvancedSettingsChanged;
            // The collections source is bound before the refresh, because RefreshCollections and
            // its ListChanged handler read the schedule's collections.
            collectionsBindingSource.DataSource = CurrentSchedule.Collections;

            RefreshMiningLocationsImagesAndBindings();
            RefreshCollections();
            // The container is set before HandleSelectionChanged so the switcher has somewhere to
            // put the property editor it builds.
            dynamicControlSwitcher1.ContainerControl = propertiesPanel;

            HandleSelectionChanged();
        }

        /// <summary>
        /// CurrentScenario must still be set here, because the handler added in OnConnectScenario
        /// is removed from it.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            CurrentScenario.AdvancedSettings.AdvancedSettingsChanged -= AdvancedSettings_AdvancedSettingsChanged;
            // The source is reset to the item type rather than null, so the grids keep their
            // columns while no schedule is attached.
            collectionsBindingSource.DataSource = typeof(MiningLocationsCollection);
            locationDefinitionsBindingSource.DataSource = typeof(LocationDefinition);
        }

        /// <summary>
        /// A new controller is made for each canvas connection and disposed in OnDisconnectCanvas.
        /// It receives its FilteredObjects only through later ListChanged events on the location
        /// binding source.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            modeController = new CollectionAssignmentsFilterModeController(Canvas, collectionAssignmentGridView, collectionAssignmentsCommonListControls);
            locationParametersPanel1.Canvas = Canvas;

            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
        }

        /// <summary>
        /// Steps run in reverse of OnConnectCanvas. With modeController null afterwards, the
        /// location ListChanged handler stops pushing objects to a filter.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
            locationParametersPanel1.Canvas = null;
            modeController.Dispose();
            modeController = null;
        }

        /// <summary>
        /// The user parameters panel is told once the base reports this panel as initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            locationParametersPanel1.SetInitialized();
        }

        /// <summary>
        /// Settings are stored under an element named after the runtime type, and each child
        /// element below is read by the same name that OnSaveSettings writes.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xElement = settings[GetType().Name];
            collectionAssignmentsCommonListControls.SetLayoutXML(xElement.Element("collectionAssignmentCommonListControls"));
            collectionsCommonListControls.SetLayoutXML(xElement.Element("collectionsCommonListControls"));
            GridLayoutHelper.SetLayoutXML(collectionsGridView, xElement.Element("collectionsGrid"));
            GridLayoutHelper.SetLayoutXML(collectionAssignmentGridView, xElement.Element("collectionAssignmentGrid"));
            // modeController is created in OnConnectCanvas, so settings must load after the canvas
            // is connected. The settings must also hold an element named after this type.
            modeController.LoadSettings(xElement.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // These element names must match the ones read in OnLoadSettings, or saved layouts
            // won't be restored.
            settings.Set(new XElement(GetType().Name,
                new XElement("collectionsGrid", GridLayoutHelper.GetLayoutXML(collectionsGridView)),
                new XElement("collectionAssignmentGrid", GridLayoutHelper.GetLayoutXML(collectionAssignmentGridView)),
                new XElement("autofilter", modeController.SaveSettings()),
                new XElement("collectionAssignmentCommonListControls", collectionAssignmentsCommonListControls.GetLayoutXML()),
                new XElement("collectionsCommonListControls", collectionsCommonListControls.GetLayoutXML())));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// For example, with three locations selected and the category not spreadsheet driven, one
        /// MultipleLocations wraps all three and becomes the switcher's current object.
        /// </summary>
        private void ShowLocationPanel()
        {
            MultipleLocations multiple = null;
            IEnumerable<LocationDefinition> locationDefinitions = GetSelectedLocationDefinitions();
            // When the spreadsheet drives mining, or nothing is selected, the switcher receives
            // null and shows no property editor.
            if (CurrentScenario != null && locationDefinitions.Any() && !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.Locations))
            {
                multiple = new MultipleLocations(locationDefinitions);
                // A new wrapper is built on every selection change. The handler is attached to
                // that wrapper only.
                multiple.PropertyChanged += LocationPropertyChangeCallback;
            }
            // Null is also assigned when there is no scenario, so an old wrapper is always dropped
            // from the editor.
            dynamicControlSwitcher1.CurrentObject = multiple;
        }

        /// <summary>
        /// The sender is the MultipleLocations wrapper built in ShowLocationPanel, not a single
        /// location.
        /// </summary>
        private void LocationPropertyChangeCallback(object sender, PropertyChangedEventArgs e)
        {
            // Only these four properties count as edits that other parts of the UI need to hear
            // about. Other property changes raise no event.
            if (e.PropertyName.Equals("Active") || e.PropertyName.Equals("ImageColor") ||
                e.PropertyName.Equals("DTMFilePath") || e.PropertyName.Equals("DTMObject"))
            {
                OnLocationEdited();
            }
        }

        /// <summary>
        /// Subscribers only learn that an edit happened; which property or location changed is not
        /// passed on.
        /// </summary>
        private void OnLocationEdited()
        {
            if (LocationEdited != null)
                LocationEdited(this, EventArgs.Empty);
        }

        /// <summary>
        /// The combo box is emptied and refilled in full, so removed or renamed collections do not
        /// linger as choices, and the scenario's collection images are regenerated on every
        /// rebuild.
        /// </summary>
        private void RefreshCollections()
        {
            if (CurrentScenario != null)
            {
                collectionsItemComboBox.Items.Clear();
                ScenarioImageMaker.CreateCollectionImages(CurrentScenario);
                collectionsItemComboBox.Items.AddRange(Collections);
            }
        }

        /// <summary>
        /// For example, once RefreshMiningLocationsImagesAndBindings binds five locations, the
        /// controller gets an array of those five.
        /// </summary>
        private void LocationDefinitionBindingSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (modeController != null)
            {
                var locationDefinitions = locationDefinitionsBindingSource.DataSource as IEnumerable<LocationDefinition>;
                // After a disconnect the data source is a Type rather than a list, so the filter
                // gets an empty set.
                modeController.FilteredObjects = locationDefinitions == null ? new object[0] : locationDefinitions.ToArray<LocationDefinition>();
            }
        }

        private void CollectionsBindingSourceListChanged(object sender, ListChangedEventArgs e)
        {
            // With no collections in the schedule, nothing is rebuilt and the combo box keeps its
            // previous items.
            if (CurrentSchedule != null && CurrentSchedule.Collections.Count > 0)
            {
                // An added row is refreshed only once the named, distinct collections match the
                // schedule's list one for one. A new collection with no name yet is left out of
                // Collections, so the counts differ and the combo box is rebuilt on a later change
                // event. Other change types always rebuild it.
                if (e.ListChangedType != ListChangedType.ItemAdded ||
                    CurrentSchedule.Collections.Count == Collections.Length)
                {
                    RefreshCollections();
                }
            }
        }

        /// <summary>
        /// The ref row index is required by the helper and is not used afterwards.
        /// </summary>
        private void CollectionsCommonListControlsActionRemoving(object sender, CancelEventArgs e)
        {
            int selectedRowIndex = 0;
            IEnumerable<MiningLocationsCollection> selectedItems = GridHelper.GetSelectedListObjects<MiningLocationsCollection>(collectionsGridView, ref selectedRowIndex);

            // The removal is cancelled when the helper declines, and the grid rows stay as they
            // are.
            if (!LocationHelper.RemoveCollections(CurrentSchedule, selectedItems))
                e.Cancel = true;
        }

        /// <summary>
        /// Only the back colour changes, and only for the default collection; other rows keep the
        /// grid's normal appearance.
        /// </summary>
        private void CollectionsGridViewRowStyle(object sender, RowStyleEventArgs e)
        {
            var collection = collectionsGridView.GetRow(e.RowHandle) as MiningLocationsCollection;

            if (LocationHelper.IsDefaultCollection(collection))
            {
                e.Appearance.BackColor = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
            }
        }

        /// <summary>
        /// Cancelling here stops the editor from opening, so no cell in the selected rows can be
        /// edited while the default collection is among them.
        /// </summary>
        private void CollectionsGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            int selectedRowIndex = 0;
            IEnumerable<MiningLocationsCollection> selectedItems = GridHelper.GetSelectedListObjects<MiningLocationsCollection>(collectionsGridView, ref selectedRowIndex);
            // The whole selection is checked, not just the focused row. Editing is blocked if any
            // selected row is the default collection, which is also drawn in the read-only row
            // colour.
            if (selectedItems.Any(LocationHelper.IsDefaultCollection))
            {
                e.Cancel = true;
            }
        }

        void AdvancedSettings_AdvancedSettingsChanged(object sender, AdvancedSettings.AdvancedSettingsEventArgs e)
        {
            HandleSelectionChanged();
        }

        void Selection_SelectionChanged(object sender, EventArgs e)
        {
            HandleSelectionChanged();
        }

        /// <summary>
        /// The property editor object is set before the tabs are updated, so the properties page
        /// already holds the new selection's editor when it becomes visible.
        /// </summary>
        void HandleSelectionChanged()
        {
            ShowLocationPanel();
            UpdateTabVisibility();
        }

        #endregion

        /// <summary>
        /// Only the designer components container is disposed here; modeController is disposed in
        /// OnDisconnectCanvas.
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

        private IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProperties;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCollections;
        private MineSchedGridControl collectionsGridControl;
        private MineSchedGridView collectionsGridView;
        private MineSchedGridControl collectionAssignmentsGridControl;
        private MineSchedGridView collectionAssignmentGridView;
        private GridColumn locationGridColumn;
        private GridColumn collectionGridColumn;
        private GridColumn nameGridColumn;
        private GridColumn commentGridColumn;
        private CommonListControls collectionsCommonListControls;
        private CommonListControls collectionAssignmentsCommonListControls;
        /// <summary>
        /// Bound to the schedule's Collections list while a scenario is connected and reset to the
        /// item type after disconnect.
        /// </summary>
        private BindingSource collectionsBindingSource;
        /// <summary>
        /// Bound to the filtered horizontal mining locations by
        /// RefreshMiningLocationsImagesAndBindings; its ListChanged handler passes them to
        /// modeController.
        /// </summary>
        private BindingSource locationDefinitionsBindingSource;
        /// <summary>
        /// Its items are the Collections array, refilled by RefreshCollections, and the assignment
        /// grid's collection column edits through it.
        /// </summary>
        private RepositoryItemComboBox collectionsItemComboBox;
        private Panel propertiesPanel;
        private RepositoryItemNameEdit repositoryItemNameEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageUserParams;
        private LocationParametersPanel locationParametersPanel1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSpreadsheet;
        private MineSchedSpreadsheet locationsSpreadsheet;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabels;
        private Label labelNoLocationSelected;
        /// <summary>
        /// Receives either the MultipleLocations wrapper or null from ShowLocationPanel and uses
        /// propertiesPanel as its container.
        /// </summary>
        private DynamicControlSwitcher dynamicControlSwitcher1;

        /// <summary>
        /// The split container puts the assignment grid in its first panel and the collections grid
        /// in its second. The assignment grid sorts by location name and then by collection display
        /// text, has a read-only name column, and hides all list buttons, so its rows come only
        /// from the binding source. The collections grid edits Name and Comment and wires the row
        /// style, editor and removal handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LocationsPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx4 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx5 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx6 = new DevExpress.Utils.AppearanceObjectEx();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            collectionAssignmentsGridControl = new MineSchedGridControl();
            locationDefinitionsBindingSource = new BindingSource();
            collectionAssignmentGridView = new MineSchedGridView();
            locationGridColumn = new GridColumn();
            collectionGridColumn = new GridColumn();
            collectionsItemComboBox = new RepositoryItemComboBox();
            collectionAssignmentsCommonListControls = new CommonListControls();
            collectionsGridControl = new MineSchedGridControl();
            collectionsBindingSource = new BindingSource();
            collectionsGridView = new MineSchedGridView();
            nameGridColumn = new GridColumn();
            repositoryItemNameEdit1 = new RepositoryItemNameEdit();
            commentGridColumn = new GridColumn();
            collectionsCommonListControls = new CommonListControls();
            dynamicControlSwitcher1 = new DynamicControlSwitcher();
            labelNoLocationSelected = new Label();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPageProperties = new DevExpress.XtraTab.XtraTabPage();
            propertiesPanel = new Panel();
            xtraTabPageLabels = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            locationsSpreadsheet = new MineSchedSpreadsheet();
            xtraTabPageCollections = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPageUserParams = new DevExpress.XtraTab.XtraTabPage();
            locationParametersPanel1 = new LocationParametersPanel();
            ((ISupportInitialize)(runTimeCustomisationComponent1)).BeginInit();
            ((ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(collectionAssignmentsGridControl)).BeginInit();
            ((ISupportInitialize)(locationDefinitionsBindingSource)).BeginInit();
            ((ISupportInitialize)(collectionAssignmentGridView)).BeginInit();
            ((ISupportInitialize)(collectionsItemComboBox)).BeginInit();
            ((ISupportInitialize)(collectionsGridControl)).BeginInit();
            ((ISupportInitialize)(collectionsBindingSource)).BeginInit();
            ((ISupportInitialize)(collectionsGridView)).BeginInit();
            ((ISupportInitialize)(repositoryItemNameEdit1)).BeginInit();
            ((ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPageProperties.SuspendLayout();
            xtraTabPageLabels.SuspendLayout();
            xtraTabPageSpreadsheet.SuspendLayout();
            xtraTabPageCollections.SuspendLayout();
            xtraTabPageUserParams.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(splitContainerControl1, "splitContainerControl1");
            splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(collectionAssignmentsGridControl);
            splitContainerControl1.Panel1.Controls.Add(collectionAssignmentsCommonListControls);
            resources.ApplyResources(splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            splitContainerControl1.Panel2.Controls.Add(collectionsGridControl);
            splitContainerControl1.Panel2.Controls.Add(collectionsCommonListControls);
            resources.ApplyResources(splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            splitContainerControl1.SplitterPosition = 187;
            // 
            // collectionAssignmentsGridControl
            // 
            collectionAssignmentsGridControl.DataSource = locationDefinitionsBindingSource;
            resources.ApplyResources(collectionAssignmentsGridControl, "collectionAssignmentsGridControl");
            collectionAssignmentsGridControl.MainView = collectionAssignmentGridView;
            collectionAssignmentsGridControl.Name = "collectionAssignmentsGridControl";
            collectionAssignmentsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { collectionsItemComboBox });
            collectionAssignmentsGridControl.ViewCollection.AddRange(new BaseView[] { collectionAssignmentGridView });
            // 
            // locationDefinitionsBindingSource
            // 
            locationDefinitionsBindingSource.DataSource = typeof(LocationDefinition);
            locationDefinitionsBindingSource.ListChanged += LocationDefinitionBindingSourceListChanged;
            // 
            // collectionAssignmentGridView
            // 
            collectionAssignmentGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            collectionAssignmentGridView.Appearance.Empty.BackColor = ((Color)(resources.GetObject("collectionAssignmentGridView.Appearance.Empty.BackColor")));
            collectionAssignmentGridView.Appearance.Empty.BackColor2 = ((Color)(resources.GetObject("collectionAssignmentGridView.Appearance.Empty.BackColor2")));
            collectionAssignmentGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("collectionAssignmentGridView.Appearance.Empty.GradientMode")));
            collectionAssignmentGridView.Appearance.Empty.Options.UseBackColor = true;
            collectionAssignmentGridView.Appearance.FocusedRow.BackColor = ((Color)(resources.GetObject("collectionAssignmentGridView.Appearance.FocusedRow.BackColor")));
            collectionAssignmentGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            collectionAssignmentGridView.Appearance.HideSelectionRow.BackColor = ((Color)(resources.GetObject("collectionAssignmentGridView.Appearance.HideSelectionRow.BackColor")));
            collectionAssignmentGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            collectionAssignmentGridView.Appearance.SelectedRow.BackColor = ((Color)(resources.GetObject("collectionAssignmentGridView.Appearance.SelectedRow.BackColor")));
            collectionAssignmentGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            collectionAssignmentGridView.CellValueDefaultAppearance = appearanceObjectEx2;
            collectionAssignmentGridView.Columns.AddRange(new GridColumn[] {
            locationGridColumn,
            collectionGridColumn});
            collectionAssignmentGridView.CommonControls = collectionAssignmentsCommonListControls;
            collectionAssignmentGridView.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            collectionAssignmentGridView.GridControl = collectionAssignmentsGridControl;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            collectionAssignmentGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            collectionAssignmentGridView.IndicatorWidth = 20;
            collectionAssignmentGridView.Name = "collectionAssignmentGridView";
            collectionAssignmentGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            collectionAssignmentGridView.OptionsCustomization.AllowColumnMoving = false;
            collectionAssignmentGridView.OptionsCustomization.AllowFilter = false;
            collectionAssignmentGridView.OptionsCustomization.AllowGroup = false;
            collectionAssignmentGridView.OptionsCustomization.AllowQuickHideColumns = false;
            collectionAssignmentGridView.OptionsCustomization.AllowSort = false;
            collectionAssignmentGridView.OptionsDetail.AllowZoomDetail = false;
            collectionAssignmentGridView.OptionsDetail.EnableMasterViewMode = false;
            collectionAssignmentGridView.OptionsNavigation.AutoFocusNewRow = true;
            collectionAssignmentGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            collectionAssignmentGridView.OptionsSelection.MultiSelect = true;
            collectionAssignmentGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            collectionAssignmentGridView.OptionsView.ShowGroupPanel = false;
            collectionAssignmentGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(locationGridColumn, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(collectionGridColumn, ColumnSortOrder.Ascending)});
            // 
            // locationGridColumn
            // 
            resources.ApplyResources(locationGridColumn, "locationGridColumn");
            locationGridColumn.FieldName = "Name";
            locationGridColumn.FieldNameSortGroup = "Name";
            locationGridColumn.Name = "locationGridColumn";
            locationGridColumn.OptionsColumn.AllowEdit = false;
            locationGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            locationGridColumn.OptionsColumn.ReadOnly = true;
            locationGridColumn.UnboundExpression = "Name";
            locationGridColumn.UnboundType = UnboundColumnType.String;
            // 
            // collectionGridColumn
            // 
            resources.ApplyResources(collectionGridColumn, "collectionGridColumn");
            collectionGridColumn.ColumnEdit = collectionsItemComboBox;
            collectionGridColumn.FieldName = "Collection";
            collectionGridColumn.FieldNameSortGroup = "Collection";
            collectionGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            collectionGridColumn.Name = "collectionGridColumn";
            collectionGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            collectionGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            collectionGridColumn.UnboundExpression = "Name";
            collectionGridColumn.UnboundType = UnboundColumnType.String;
            // 
            // collectionsItemComboBox
            // 
            collectionsItemComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("collectionsItemComboBox.Buttons"))))});
            collectionsItemComboBox.Name = "collectionsItemComboBox";
            collectionsItemComboBox.PopupResizeMode = ResizeMode.FrameResize;
            collectionsItemComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // collectionAssignmentsCommonListControls
            // 
            collectionAssignmentsCommonListControls.AddButtonCaption = "Insert";
            resources.ApplyResources(collectionAssignmentsCommonListControls, "collectionAssignmentsCommonListControls");
            collectionAssignmentsCommonListControls.Caption = "Collection Assignments";
            collectionAssignmentsCommonListControls.ForceSentenceCapitalisation = false;
            collectionAssignmentsCommonListControls.Name = "collectionAssignmentsCommonListControls";
            collectionAssignmentsCommonListControls.RemoveButtonCaption = "Delete";
            collectionAssignmentsCommonListControls.ShowAddButton = false;
            collectionAssignmentsCommonListControls.ShowCopyButton = false;
            collectionAssignmentsCommonListControls.ShowMoveDownButton = false;
            collectionAssignmentsCommonListControls.ShowMoveUpButton = false;
            collectionAssignmentsCommonListControls.ShowRemoveButton = false;
            // 
            // collectionsGridControl
            // 
            collectionsGridControl.DataSource = collectionsBindingSource;
            resources.ApplyResources(collectionsGridControl, "collectionsGridControl");
            collectionsGridControl.MainView = collectionsGridView;
            collectionsGridControl.Name = "collectionsGridControl";
            collectionsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemNameEdit1 });
            collectionsGridControl.ViewCollection.AddRange(new BaseView[] { collectionsGridView });
            // 
            // collectionsBindingSource
            // 
            collectionsBindingSource.DataSource = typeof(MiningLocationsCollection);
            collectionsBindingSource.ListChanged += CollectionsBindingSourceListChanged;
            // 
            // collectionsGridView
            // 
            collectionsGridView.ActiveColumnStyleAppearance = appearanceObjectEx4;
            collectionsGridView.Appearance.Empty.BackColor = ((Color)(resources.GetObject("collectionsGridView.Appearance.Empty.BackColor")));
            collectionsGridView.Appearance.Empty.BackColor2 = ((Color)(resources.GetObject("collectionsGridView.Appearance.Empty.BackColor2")));
            collectionsGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("collectionsGridView.Appearance.Empty.GradientMode")));
            collectionsGridView.Appearance.Empty.Options.UseBackColor = true;
            collectionsGridView.Appearance.FocusedRow.BackColor = ((Color)(resources.GetObject("collectionsGridView.Appearance.FocusedRow.BackColor")));
            collectionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            collectionsGridView.Appearance.HideSelectionRow.BackColor = ((Color)(resources.GetObject("collectionsGridView.Appearance.HideSelectionRow.BackColor")));
            collectionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            collectionsGridView.Appearance.SelectedRow.BackColor = ((Color)(resources.GetObject("collectionsGridView.Appearance.SelectedRow.BackColor")));
            collectionsGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx5, "appearanceObjectEx5");
            appearanceObjectEx5.Options.UseForeColor = true;
            collectionsGridView.CellValueDefaultAppearance = appearanceObjectEx5;
            collectionsGridView.Columns.AddRange(new GridColumn[] {
            nameGridColumn,
            commentGridColumn});
            collectionsGridView.CommonControls = collectionsCommonListControls;
            collectionsGridView.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            collectionsGridView.GridControl = collectionsGridControl;
            resources.ApplyResources(appearanceObjectEx6, "appearanceObjectEx6");
            appearanceObjectEx6.Options.UseBackColor = true;
            appearanceObjectEx6.Options.UseForeColor = true;
            collectionsGridView.InactiveColumnStyleAppearance = appearanceObjectEx6;
            collectionsGridView.IndicatorWidth = 20;
            collectionsGridView.Name = "collectionsGridView";
            collectionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            collectionsGridView.OptionsCustomization.AllowColumnMoving = false;
            collectionsGridView.OptionsCustomization.AllowFilter = false;
            collectionsGridView.OptionsCustomization.AllowGroup = false;
            collectionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            collectionsGridView.OptionsCustomization.AllowSort = false;
            collectionsGridView.OptionsNavigation.AutoFocusNewRow = true;
            collectionsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            collectionsGridView.OptionsSelection.MultiSelect = true;
            collectionsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            collectionsGridView.OptionsView.ShowGroupPanel = false;
            collectionsGridView.RowStyle += CollectionsGridViewRowStyle;
            collectionsGridView.ShowingEditor += CollectionsGridViewShowingEditor;
            // 
            // nameGridColumn
            // 
            resources.ApplyResources(nameGridColumn, "nameGridColumn");
            nameGridColumn.ColumnEdit = repositoryItemNameEdit1;
            nameGridColumn.FieldName = "Name";
            nameGridColumn.FieldNameSortGroup = "Name";
            nameGridColumn.Name = "nameGridColumn";
            // 
            // repositoryItemNameEdit1
            // 
            resources.ApplyResources(repositoryItemNameEdit1, "repositoryItemNameEdit1");
            repositoryItemNameEdit1.Name = "repositoryItemNameEdit1";
            repositoryItemNameEdit1.ValidateOnEnterKey = true;
            // 
            // commentGridColumn
            // 
            resources.ApplyResources(commentGridColumn, "commentGridColumn");
            commentGridColumn.FieldName = "Comment";
            commentGridColumn.Name = "commentGridColumn";
            // 
            // collectionsCommonListControls
            // 
            collectionsCommonListControls.AddButtonCaption = "Insert";
            resources.ApplyResources(collectionsCommonListControls, "collectionsCommonListControls");
            collectionsCommonListControls.Caption = "Collections";
            collectionsCommonListControls.Name = "collectionsCommonListControls";
            collectionsCommonListControls.RemoveButtonCaption = "Delete";
            collectionsCommonListControls.ActionRemoving += CollectionsCommonListControlsActionRemoving;
            // 
            // dynamicControlSwitcher1
            // 
            dynamicControlSwitcher1.Dock = DockStyle.Fill;
            // 
            // labelNoLocationSelected
            // 
            resources.ApplyResources(labelNoLocationSelected, "labelNoLocationSelected");
            labelNoLocationSelected.BackColor = Color.Transparent;
            labelNoLocationSelected.ForeColor = SystemColors.ControlDark;
            labelNoLocationSelected.Name = "labelNoLocationSelected";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPageProperties;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            xtraTabPageProperties,
            xtraTabPageLabels,
            xtraTabPageSpreadsheet,
            xtraTabPageCollections,
            xtraTabPageUserParams});
            // 
            // xtraTabPageProperties
            // 
            xtraTabPageProperties.Controls.Add(propertiesPanel);
            xtraTabPageProperties.Name = "xtraTabPageProperties";
            resources.ApplyResources(xtraTabPageProperties, "xtraTabPageProperties");
            // 
            // propertiesPanel
            // 
            resources.ApplyResources(propertiesPanel, "propertiesPanel");
            propertiesPanel.Name = "propertiesPanel";
            // 
            // xtraTabPageLabels
            // 
            xtraTabPageLabels.Controls.Add(labelNoLocationSelected);
            xtraTabPageLabels.Name = "xtraTabPageLabels";
            resources.ApplyResources(xtraTabPageLabels, "xtraTabPageLabels");
            // 
            // xtraTabPageSpreadsheet
            // 
            xtraTabPageSpreadsheet.Controls.Add(locationsSpreadsheet);
            xtraTabPageSpreadsheet.Name = "xtraTabPageSpreadsheet";
            resources.ApplyResources(xtraTabPageSpreadsheet, "xtraTabPageSpreadsheet");
            // 
            // locationsSpreadsheet
            // 
            locationsSpreadsheet.Category = null;
            resources.ApplyResources(locationsSpreadsheet, "locationsSpreadsheet");
            locationsSpreadsheet.Name = "locationsSpreadsheet";
            locationsSpreadsheet.ReadOnly = true;
            locationsSpreadsheet.Title = "";
            locationsSpreadsheet.ViewRange = null;
            // 
            // xtraTabPageCollections
            // 
            resources.ApplyResources(xtraTabPageCollections, "xtraTabPageCollections");
            xtraTabPageCollections.Controls.Add(splitContainerControl1);
            xtraTabPageCollections.Name = "xtraTabPageCollections";
            // 
            // xtraTabPageUserParams
            // 
            xtraTabPageUserParams.Controls.Add(locationParametersPanel1);
            xtraTabPageUserParams.Name = "xtraTabPageUserParams";
            resources.ApplyResources(xtraTabPageUserParams, "xtraTabPageUserParams");
            // 
            // locationParametersPanel1
            // 
            resources.ApplyResources(locationParametersPanel1, "locationParametersPanel1");
            locationParametersPanel1.Name = "locationParametersPanel1";
            locationParametersPanel1.PanelPropertyName = null;
            locationParametersPanel1.Title = "";
            // 
            // LocationsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraTabControl1);
            Name = "LocationsPanel";
            ((ISupportInitialize)(runTimeCustomisationComponent1)).EndInit();
            ((ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(collectionAssignmentsGridControl)).EndInit();
            ((ISupportInitialize)(locationDefinitionsBindingSource)).EndInit();
            ((ISupportInitialize)(collectionAssignmentGridView)).EndInit();
            ((ISupportInitialize)(collectionsItemComboBox)).EndInit();
            ((ISupportInitialize)(collectionsGridControl)).EndInit();
            ((ISupportInitialize)(collectionsBindingSource)).EndInit();
            ((ISupportInitialize)(collectionsGridView)).EndInit();
            ((ISupportInitialize)(repositoryItemNameEdit1)).EndInit();
            ((ISupportInitialize)(xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPageProperties.ResumeLayout(false);
            xtraTabPageLabels.ResumeLayout(false);
            xtraTabPageSpreadsheet.ResumeLayout(false);
            xtraTabPageCollections.ResumeLayout(false);
            xtraTabPageUserParams.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region CollectionAssignmentsFilterModeController Class

        /// <summary>
        /// Filters the assignment grid to the locations selected on the canvas, with no grouping.
        /// </summary>
        class CollectionAssignmentsFilterModeController : CanvasSelectionFilterModeController<LocationDefinition>
        {
            /// <summary>
            /// Grouping is turned off for the assignment grid, and the filter button is styled not
            /// to show in a new group.
            /// </summary>
            public CollectionAssignmentsFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.DontAllowGrouping,
                       GridFilteringButtonStyle.DontShowInNewGroup)
            {}

            /// <summary>
            /// The lookup holds each filtered location as a key. Entries that are not locations are
            /// ignored.
            /// </summary>
            protected override void CreateFilterLookup(IDictionary<object, bool> result)
            {
                LocationDefinition location;
                // Only keys are added; the true values are never read by ShouldObjectBeVisible,
                // which tests keys alone.
                foreach (object value in FilteredObjects)
                {
                    location = value as LocationDefinition;
                    if (location != null)
                    {
                        result[location] = true;
                    }
                }
            }

            /// <summary>
            /// Location equality is decided by Contains on the canvas's filtered schedule setup
            /// list.
            /// </summary>
            protected override bool CanObjectBeVisible(LocationDefinition location)
            {
                // Locations outside the canvas's filtered schedule setup are never shown, whatever
                // the selection.
                return Canvas.FilteredScheduleSetup.Locations.Contains(location);
            }
            
            /// <summary>
            /// For example, with a lookup holding only location L1, L1 is shown and L2 is hidden;
            /// with an empty lookup both are shown if CanObjectBeVisible allows them.
            /// </summary>
            protected override bool ShouldObjectBeVisible(LocationDefinition location, IDictionary<object, bool> selectedObjects)
            {
                // An empty selection lookup shows every location that can be visible.
                return selectedObjects.Count == 0 || selectedObjects.ContainsKey(location);
            }

            /// <summary>
            /// Nothing to set up here, because the assignment list has no add button and new rows
            /// are never created.
            /// </summary>
            protected override void InitNewFilterModeRow(LocationDefinition location)
            {
            }
        }

        /// <summary>
        /// Null whenever no canvas is connected, which the location ListChanged handler checks
        /// before filtering.
        /// </summary>
        private CollectionAssignmentsFilterModeController modeController;

        #endregion
    }
}
