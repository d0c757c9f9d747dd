/*
 * Lists the active locations of the current schedule, narrowed by LocationTypesToShow and ordered
 * by location type, and lets the user request data updates for one row, the selected rows or the
 * whole list through LocationUpdater. UpdateLocations rebuilds the list from the filtered schedule
 * setup, or else from the schedule, binds it to the grid and refreshes the button state. When a
 * canvas is connected, selection changes from either the grid or the canvas go through
 * OnSelectionChanged. It narrows the grid filter from the canvas and copies the selection one way,
 * with the direction set by selectInGrid. doingSync guards that copy so the selection events it
 * raises are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Licencing;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Licensing;
using MineSched.UI.Production.DataSetup;
using MineSched.Util;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [ToolboxItem(true)]
    public partial class EvaluateLocationsList : CanvasAwareControl, ISyncronisedSelectionSource<LocationDefinition>
    {
        /// <summary>
        /// Unfiltered result of the last UpdateLocations; refresh-all sends this whole list,
        /// including rows the canvas filter hides in the grid.
        /// </summary>
        private IEnumerable<LocationDefinition> locationsList = new List<LocationDefinition>();
        /// <summary>
        /// Created only in OnAfterInitialized when a canvas exists; while null, settings load/save
        /// and canvas-driven filtering are skipped.
        /// </summary>
        private EvaluateFilterModeController filterController;
        /// <summary>
        /// Created in OnConnectCanvas and disposed in OnDisconnectCanvas.
        /// </summary>
        private CanvasSelectionSyncronizer focusSyncronizer;
        /// <summary>
        /// True while SyncGridAndCanvasSelection is copying selection, so the grid and canvas
        /// events that copy raises do not start another sync.
        /// </summary>
        private bool doingSync;
        /// <summary>
        /// Direction of the next sync: true copies the grid selection to the canvas, false copies
        /// the canvas selection into the grid.
        /// </summary>
        private bool selectInGrid;
        private ScenarioConfigurations locationTypesToShow;
        /// <summary>
        /// Ensures row 0 is auto-selected at most once per list rebuild; UpdateLocations clears it.
        /// </summary>
        private bool isSelectionInitialised;
        private IEvaluateDataView locationUpdater;

        public EvaluateLocationsList()
        {
            InitializeComponent();
            // Key under which filter settings are stored and read back.
            SettingsName = "EvaluateLocationsList";
            MineSched.UI.Production.DataSetup.DataResultsReviewStep.SetRefreshButtonCaption(gridLocations, this.colRefreshButton, this.RefreshButtonEdit.Buttons[0], Localizer.Format(() => Resources.ReviewCharts_Update_Button));
            gridViewLocations.SetDefaultColours(true, true, true);
        }

        public event EventHandler SyncronisedSelectionChanged;

        public LocationDefinition[] SelectedItems
        {
            get
            {
                // Gives a canvas-less view its first-row default before reading, so callers see a
                // selection even if the user has not picked one.
                InitGridSelection();
                var activeRowIndexes = from index in gridViewLocations.GetSelectedRows() where gridViewLocations.IsValidRowHandle(index) select index;
                var locationsQuery = from index in activeRowIndexes select gridViewLocations.GetRow(index) as LocationDefinition;
                // Invalid row handles and rows that are not LocationDefinition are dropped.
                return locationsQuery.Where(l => l != null).ToArray();
            }
        }

        public string SettingsName
        {
            get;
            set;
        }

        internal IEvaluateDataView LocationUpdater
        {
            get
            {
                return locationUpdater;
            }
            set
            {
                // Assigning the same updater does nothing, so the handler is never attached twice.
                if (locationUpdater != value)
                {
                    if (locationUpdater != null)
                    {
                        // Detaching from the old updater first means only the current one can
                        // change the button state.
                        locationUpdater.DataDependencyChanged -= LocationUpdater_DataDependencyChanged;
                    }
                    locationUpdater = value;
                    if (locationUpdater != null)
                    {
                        locationUpdater.DataDependencyChanged += LocationUpdater_DataDependencyChanged;
                    }
                }
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public ScenarioConfigurations LocationTypesToShow
        {
            get
            {
                return this.locationTypesToShow;
            }
            set
            {
                this.locationTypesToShow = value;
                // UpdateLocations clears isSelectionInitialised, so it must run before
                // InitGridSelection for the first row to be selected again.
                this.UpdateLocations();
                this.InitGridSelection();
            }
        }

        protected override bool RequireCanvas
        {
            get
            {
                // A canvas is needed only in the Evaluate2D workflow section; elsewhere the grid
                // selects its own first row.
                return this.ScenarioReference != null && this.ScenarioReference.Workflow.CurrentSection == WorkflowSections.Evaluate2D;
            }
        }

        protected override void OnConnectScenarioReference()
        {
            this.checkParametersPanelChartsTab.ScenarioReference = this.ScenarioReference;
        }

        protected override void OnDisconnectScenario()
        {
            // Binding the item type instead of a list leaves the grid with no rows but keeps its
            // column schema.
            locationDefinitionBindingSource.DataSource = typeof(LocationDefinition);
        }

        protected override void OnConnectCanvas()
        {
            // Unsubscribed in OnDisconnectCanvas; any filter change rebuilds the list.
            FilteredScheduleSetup.FilterChanged += LocationChangeCallback;
            focusSyncronizer = new CanvasSelectionSyncronizer(Canvas, this.gridViewLocations, null);
        }

        protected override void OnAfterInitialized()
        {
            if (Canvas != null)
            {
                filterController = new EvaluateFilterModeController(Canvas, gridViewLocations, commonListControls);
                // Starts in the auto-filter preset, where the grid follows the canvas selection.
                filterController.DefaultPreset = filterController.AutoFilterPreset;
            }
            MineSched.UI.Production.ScheduleSetup.SchemaPanel.CheckForDefaultImages(this.CurrentScenario, false);
            // Rebuilds the list whenever the schedule's location collection changes.
            AddVisibleScenarioListChanged(CurrentSchedule.Locations, LocationChangeCallback);

            UpdateLocations();
        }



        protected override void OnDisconnectCanvas()
        {
            FilteredScheduleSetup.FilterChanged -= LocationChangeCallback;
            focusSyncronizer.Dispose();
            focusSyncronizer = null;
            if (filterController != null)
            {
                filterController.Dispose();
                filterController = null;
            }
        }

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            var configXml = new XElement(settings[SettingsName]);

            // The stored "autofilter" element is applied only when a filter controller exists.
            if (Canvas != null && filterController != null)
            {
                filterController.LoadSettings(configXml.Element("autofilter"));
            }
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            if (Canvas != null && filterController != null)
            {
                // Nothing is written without a filter controller, so earlier saved settings stay
                // as they were.
                settings.Set(new XElement(SettingsName, new XElement("autofilter", filterController.SaveSettings())));
            }
        }

        protected override void OnCanvasSelectionChanged()
        {
            if (IsInitialized)
            {
                if (!doingSync)
                {
                    // The cursor is mapped into grid client coordinates; if it lies over the grid,
                    // the change is treated as coming from the grid.
                    var screenPoint = gridViewLocations.GridControl.PointToClient(Cursor.Position);
                    selectInGrid = gridViewLocations.GridControl.ClientRectangle.Contains(screenPoint);
                    OnSelectionChanged();
                }
            }
        }

        private void GridLocations_VisibleChanged(object sender, EventArgs e)
        {
            if (gridLocations.Visible)
            {
                // Rebuilding on show lets InitGridSelection pass its HasBeenShown check.
                UpdateLocations();
                InitGridSelection();
            }
        }

        private void InitGridSelection()
        {
            // For example, with three rows and no canvas required, row 0 is selected on the first
            // call; later calls do nothing until the list is rebuilt.
            if (!this.RequireCanvas && this.gridLocations.HasBeenShown && 
                !this.isSelectionInitialised && this.gridViewLocations.RowCount > 0)
            {
                this.isSelectionInitialised = true;
                this.gridViewLocations.SelectRow(0);
            }
        }

        private void LocationChangeCallback(object sender, EventArgs e)
        {
            UpdateLocations();
        }

        private void UpdateGridFilterFromCanvas()
        {
            // Only a canvas-originated change narrows the grid filter, to the named objects
            // selected on the canvas.
            if (!selectInGrid)
            {
                if (Canvas != null && filterController != null)
                {
                    filterController.FilteredObjects = this.Selection.SelectedObjects.OfType<INamedObject>().ToArray();
                }
            }
            UpdateVisibleControls();
        }

        private void UpdateLocations()
        {
            LocationDefinition[] allLocationDefinitions;
            // Source priority: the filtered setup when present, else the schedule's locations,
            // else an empty array.
            if (this.CurrentSchedule != null && this.FilteredScheduleSetup != null)
            {
                allLocationDefinitions = this.FilteredScheduleSetup.AllLocations.ToArray();
            }
            else if (this.CurrentSchedule != null)
            {
                allLocationDefinitions = this.CurrentSchedule.Locations.ToArray();
            }
            else
            {
                allLocationDefinitions = new LocationDefinition[0];
            }

            // OrderBy is stable, so locations of the same type keep their source order.
            locationsList = allLocationDefinitions.Where(l => l.Active && ShouldShowLocation(l)).OrderBy(l => l.LocationType).ToList();

            locationDefinitionBindingSource.DataSource = locationsList;
            isSelectionInitialised = false;
            UpdateVisibleControls();
        }

        private bool ShouldShowLocation(LocationDefinition location)
        {
            var typesToShow = this.LocationTypesToShow;
            return ShouldShowLocation(location, typesToShow);
        }

        internal static bool ShouldShowLocation(LocationDefinition location, ScenarioConfigurations typesToShow)
        {
            // Default shows only locations without a Collection, Area only those with one; any
            // other value shows all.
            if (typesToShow == ScenarioConfigurations.Default)
            {
                return location.Collection == null;
            }
            else if (typesToShow == ScenarioConfigurations.Area)
            {
                return location.Collection != null;
            }
            else
            {
                return true;
            }
        }

        void LocationUpdater_DataDependencyChanged(object sender, EventArgs e)
        {
            UpdateVisibleControls();
        }

        private void UpdateVisibleControls()
        {
            // The row indicator appears only when there is more than one row.
            gridViewLocations.OptionsView.ShowIndicator = gridViewLocations.RowCount > 1;

            // A single selected location with an empty name disables both buttons. Reading
            // SelectedItems here can itself select row 0.
            bool canRefreshCharts = LocationUpdater != null && LocationUpdater.CanUpdateData && !(from l in SelectedItems where string.IsNullOrEmpty(l.Name) select l).Any();
            // Refresh-all needs at least one row, refresh-selected at least one selected row,
            // besides canRefreshCharts.
            butRefreshAllData.Enabled = gridViewLocations.RowCount > 0 ? canRefreshCharts : false;
            butRefreshSelectedData.Enabled = gridViewLocations.SelectedRowsCount > 0 ? canRefreshCharts : false;
        }

        private LocationDefinition GetLocationAtRow(int row)
        {
            // Returns null when the handle has no LocationDefinition behind it.
            return gridViewLocations.GetRow(row) as LocationDefinition;
        }

        private void GridViewLocations_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!doingSync)
            {
                // The grid is treated as the source only if it holds keyboard focus.
                selectInGrid = gridLocations.ContainsFocus;
                OnSelectionChanged();
            }
        }

        private void SyncGridAndCanvasSelection()
        {
            doingSync = true;

            // Maps each location shown in the grid to its row handle and whether that row is
            // selected.
            var indexes = new Dictionary<LocationDefinition, KeyValuePair<int, bool>>();

            var selectedRows = gridViewLocations.GetSelectedRows();
            for (int index = 0; index < gridViewLocations.RowCount; index++)
            {
                if (gridViewLocations.IsValidRowHandle(index))
                {
                    var location = gridViewLocations.GetRow(index) as LocationDefinition;
                    if (location != null)
                    {
                        indexes[location] = new KeyValuePair<int, bool>(index, selectedRows.Contains(index));
                    }
                }
            }
            if (selectInGrid)
            {
                // Grid to canvas: the canvas selection is replaced by the selected grid locations.
                this.Canvas.Selection.SetSelection(indexes.Where(pair => pair.Value.Value).Select(pair => pair.Key).ToArray(), SelectionAction.Set);
            }
            else
            {
                // Canvas to grid: grid selection is cleared and rebuilt in one batch;
                // canvas-selected locations not shown in the grid are ignored.
                gridViewLocations.BeginSelection();
                gridViewLocations.ClearSelection();
                var selectedObjects = this.Canvas.Selection.SelectedObjects.OfType<LocationDefinition>();
                foreach (var selectedLocation in selectedObjects.Where(s => indexes.ContainsKey(s)))
                {
                    gridViewLocations.SelectRow(indexes[selectedLocation].Key);
                }
                gridViewLocations.EndSelection();
            }
            doingSync = false;
        }

        private void OnSelectionChanged()
        {
            if (Canvas != null)
            {
                // The filter is updated before the sync so the row map reflects the rows the
                // filter leaves visible.
                UpdateGridFilterFromCanvas();
                SyncGridAndCanvasSelection();
            }
            // Button state is refreshed and listeners are told even when no canvas is connected.
            UpdateVisibleControls();
            if (SyncronisedSelectionChanged != null)
            {
                SyncronisedSelectionChanged(this, EventArgs.Empty);
            }
        }

        private void RefreshButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Sends only the focused row's location and, unlike the two buttons, has no licence
            // prompt.
            var location = GetLocationAtRow(this.gridViewLocations.FocusedRowHandle);

            LocationUpdater.UpdateData(new[] { location });
        }

        private void ButRefreshAllCharts_Click(object sender, EventArgs e)
        {
            // A declined licence prompt stops the update.
            if (!MineSched.UI.Licencing.LicencingManagerExtensions.PromptLicencedForCore(LicensingManager.Instance))
            {
                return;
            }
            LocationUpdater.UpdateData(this.locationsList.ToArray());
        }

        private void butRefreshSelectedData_Click(object sender, EventArgs e)
        {
            if (!MineSched.UI.Licencing.LicencingManagerExtensions.PromptLicencedForCore(LicensingManager.Instance))
            {
                return;
            }
            LocationUpdater.UpdateData(SelectedItems);
        }

        /// <summary>
        /// Canvas-driven grid filter for locations, without grouping.
        /// </summary>
        private class EvaluateFilterModeController : CanvasSelectionFilterModeController<LocationDefinition>
        {
            public EvaluateFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.DontAllowGrouping, GridFilteringButtonStyle.ShowInNewGroup)
            {
                this.FilterMode = FilterType.Default;
            }

            protected override bool CanObjectBeVisible(LocationDefinition location)
            {
                // A row can be shown only if it has a name and passes the canvas's current
                // schedule filter.
                return location != null && !string.IsNullOrEmpty(location.Name)
                    && Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(location);
            }

            protected override bool ShouldObjectBeVisible(LocationDefinition location, IDictionary<object, bool> selectedObjects)
            {
                // In filter mode, a row is shown only when its location is in the canvas
                // selection.
                return selectedObjects.ContainsKey(location);
            }

            /// <summary>
            /// Rows added in filter mode need no setup.
            /// </summary>
            protected override void InitNewFilterModeRow(LocationDefinition location)
            {
            }
        }
    }
}
