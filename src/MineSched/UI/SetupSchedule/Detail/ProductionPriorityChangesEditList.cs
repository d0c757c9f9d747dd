/*
 * Two grid editors for production priority definitions that track a development canvas: one edits
 * priority changes and its subclass edits initial priorities. Rows are limited to definitions
 * whose location text names a location in the filtered schedule setup. Connecting a canvas creates
 * a filter mode controller and a selection synchronizer, and disconnecting disposes them. Canvas
 * selection changes are copied into the mode controller, whose visibility rules compare each
 * definition's location wildcard with selected locations or definitions. Grid layout, autofilter
 * state and list controls are saved to and loaded from one XML element named by GridLayoutKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.UI.Properties;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Util;
using MineSched.Util.Localization;
using System.ComponentModel;
using MineSched.UI.DX;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// Editor for production priority changes; the flag passed to the base also reaches the mode
    /// controller, where true makes stockpiles count as matching locations.
    /// </summary>
    [ToolboxItem(true)]
    public class ProductionPriorityChangesEditList : BasePrioritiesEditList
    {
        /// <summary>
        /// Created in OnConnectCanvas and disposed and cleared in OnDisconnectCanvas, so it is null
        /// while no canvas is connected.
        /// </summary>
        private CanvasSelectionSyncronizer syncronizer;
        /// <summary>
        /// The parameterless constructor treats the list as a priority changes grid (true).
        /// </summary>
        public ProductionPriorityChangesEditList() : base(true)
        {
            Init();
        }

        /// <summary>
        /// Both constructors run Init after the base constructor, so a subclass override of Init
        /// replaces these settings.
        /// </summary>
        public ProductionPriorityChangesEditList(bool isPriorityChangesGrid) : base(isPriorityChangesGrid)
        {
            Init();
        }

        public override string ControlTitle
        {
            get { return Localizer.Format(() => Resources.ProductionPriorityChangesEditList_ControlTitle_Production_Priority_Changes); }
        }

        public override string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Resources.Locations_Column_Caption); }
        }

        /// <summary>
        /// Builds a fresh array from the schedule's sorted underground mining locations and
        /// stockpiles on every read.
        /// </summary>
        protected override INamedObject[] LocationWildcardSource
        {
            get { return new List<INamedObject>(CurrentSchedule.SortedUndergroundMiningLocationsAndStockpiles).ToArray(); }
        }

        protected override Category AdvancedSettingsCategory
        {
            get { return Category.ProductionPriorityDefinitions; }
        }

        protected override bool RequireCanvas
        {
            get { return true; }
        }

        /// <summary>
        /// Rebuilt from FilteredScheduleSetup.Locations on every read, keyed by location name.
        /// </summary>
        protected IDictionary<string, LocationDefinition> FilteredLocationsLookup
        {
            get { return FilteredScheduleSetup.Locations.SafeToDictionary(l => l.Name); }
        }

        /// <summary>
        /// Keeps a definition only when its wildcard text is an exact key in the lookup, so a
        /// pattern such as "A*" survives only if a location is literally named that; the lookup is
        /// rebuilt for each definition tested.
        /// </summary>
        protected override List<PriorityDefinition> FilteredPriorityDefinitions
        {
            get
            {
                return PriorityDefinitions
                    .Where(pd => FilteredLocationsLookup.ContainsKey(pd.LocationWildcard.ToString()))
                    .ToList();
            }
        }

        /// <summary>
        /// New grid rows come from the base NewPriorityDefinition.
        /// </summary>
        public override object CreateDataRow()
        {
            return NewPriorityDefinition();
        }

        /// <summary>
        /// Has an empty body, so calls to it have no effect for this list or its subclass.
        /// </summary>
        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Non-null only between OnConnectCanvas and OnDisconnectCanvas; the synchronizer, settings
        /// load and save, and the subclass's sheet controller all read it.
        /// </summary>
        protected ProductionPrioritiesFilterModeController ModeController { get; set; }

        /// <summary>
        /// The mode controller is built first because the synchronizer takes it as its filter
        /// controller.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            ModeController = new ProductionPrioritiesFilterModeController(Canvas, PriorityDefinitionsGridView, CommonListControls, IsPriorityChangesGrid);
            syncronizer = new PriorityDefinitionCanvasSelectionSyncronizer(Canvas, PriorityDefinitionsGridView, ModeController);
            Canvas.Selection.SelectionChanged += SelectionSelectionChanged;
        }

        /// <summary>
        /// Pushes the current canvas selection into the mode controller; skipped when no canvas is
        /// connected.
        /// </summary>
        private void SelectionSelectionChanged(object sender, EventArgs e)
        {
            if (Canvas != null)
            {
                ModeController.FilteredObjects = Canvas.Selection.SelectedObjects;
            }
        }

        /// <summary>
        /// Unsubscribes before disposing so no selection event reaches a disposed or null mode
        /// controller.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.Selection.SelectionChanged -= SelectionSelectionChanged;
            ModeController.Dispose();
            ModeController = null;
            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.ProductionPriorityDefinitionChanges;
        }

        protected override string GridLayoutKey
        {
            get { return "ProductionPriorityChangesGrid"; }
        }

        /// <summary>
        /// Reads the children written by OnSaveSettings; it calls ModeController.LoadSettings, so
        /// it relies on the mode controller created in OnConnectCanvas.
        /// </summary>
        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            var xElement = new XElement(settings[GridLayoutKey]);
            commonListControls.SetLayoutXML(xElement.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(PriorityDefinitionsGridView, xElement.Element("grid"));
            ModeController.LoadSettings(xElement.Element("autofilter"));
        }

        /// <summary>
        /// Writes one element named by GridLayoutKey with "grid", "autofilter" and
        /// "commonListControls" children, the names OnDeferredLoadSettings reads back.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement(GridLayoutKey, new XElement("grid", GridLayoutHelper.GetLayoutXML(PriorityDefinitionsGridView)), new XElement("autofilter", ModeController.SaveSettings()), new XElement("commonListControls", commonListControls.GetLayoutXML())));
        }

        /// <summary>
        /// Shows the "nothing" wildcard option and files this editor under the production priority
        /// definitions advanced settings category.
        /// </summary>
        protected virtual void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;
            advancedModeController.Category = AdvancedSettingsCategory;
        }

        /// <summary>
        /// Decides which priority definitions are shown, given the schedule filter and the canvas
        /// selection.
        /// </summary>
        public class ProductionPrioritiesFilterModeController : CanvasSelectionFilterModeController<PriorityDefinition>
        {
            private readonly bool isPriorityChangesGrid;

            public ProductionPrioritiesFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls, bool isPriorityChangesGrid)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                this.isPriorityChangesGrid = isPriorityChangesGrid;
            }

            /// <summary>
            /// A row can be visible if its wildcard matches no location at all, or if at least one
            /// match passes the schedule filter. Example: a specific location outside the filter
            /// gives one match and no filtered match, so the row is hidden; FilterHelper.Nothing
            /// gives no matches, so the row may show.
            /// </summary>
            protected override bool CanObjectBeVisible(PriorityDefinition priorityDefinition)
            {
                IEnumerable<BaseLocationDefinition> allLocationsMatchingPriorityDefinition;
                IEnumerable<BaseLocationDefinition> filteredLocationsMatchingPriorityDefinition;
                GetAllLocationsMatchingPriorityDefinition(priorityDefinition, out allLocationsMatchingPriorityDefinition, out filteredLocationsMatchingPriorityDefinition);
                return !allLocationsMatchingPriorityDefinition.Any() || filteredLocationsMatchingPriorityDefinition.Any();
            }

            /// <summary>
            /// A selected priority definition takes precedence: the first one found is used, and a
            /// row shows if its wildcard accepts that definition's wildcard text. Otherwise
            /// selected locations with non-empty names are used, and the row shows if its wildcard
            /// matches any of them; with neither kind selected, the row is hidden.
            /// </summary>
            protected override bool ShouldObjectBeVisible(PriorityDefinition priorityDefinition, IDictionary<object, bool> selectedObjects)
            {
                var firstPriorityDefitinion = selectedObjects.Keys.OfType<PriorityDefinition>().FirstOrDefault();
                if (firstPriorityDefitinion != null)
                {
                    return priorityDefinition.LocationWildcard.AcceptItem(firstPriorityDefitinion.LocationWildcard.ToString());
                }

                var locations = selectedObjects.Keys.OfType<BaseLocationDefinition>().Where(l => !string.IsNullOrEmpty(l.Name)).ToList();
                if (locations.Any())
                {
                    var filteredLocations = locations.Filter(priorityDefinition.LocationWildcard);
                    return filteredLocations.Any();
                }
                return false;
            }

            /// <summary>
            /// When the first filtered object is a location, a new row is preset to that location;
            /// otherwise its wildcard is left as created.
            /// </summary>
            protected override void InitNewFilterModeRow(PriorityDefinition pd)
            {
                if (FilteredObjects.FirstOrDefault() is BaseLocationDefinition)
                {
                    var localeLoc = FilteredObjects.FirstOrDefault() as BaseLocationDefinition;
                    pd.LocationWildcard = new SpecificItemFilter(localeLoc);
                }
            }

            /// <summary>
            /// Produces every location the wildcard matches across the schedule, and the subset
            /// allowed by the schedule filter. A specific item that is not a location yields two
            /// empty sets. In the changes grid, stockpiles count as filtered even when the filter
            /// rejects them.
            /// </summary>
            protected virtual void GetAllLocationsMatchingPriorityDefinition(PriorityDefinition priorityDefinition, out IEnumerable<BaseLocationDefinition> allLocationsMatchingPriorityDefinition, out IEnumerable<BaseLocationDefinition> filteredLocationsMatchingPriorityDefinition)
            {
                if (priorityDefinition.LocationWildcard is SpecificItemFilter)
                {
                    BaseLocationDefinition filterItem = ((SpecificItemFilter)priorityDefinition.LocationWildcard).Item as BaseLocationDefinition;
                    if (filterItem != null)
                    {
                        allLocationsMatchingPriorityDefinition = new[] { filterItem };
                        filteredLocationsMatchingPriorityDefinition = (Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(filterItem) || (isPriorityChangesGrid && filterItem is StockpileDefinition)) ? allLocationsMatchingPriorityDefinition : new BaseLocationDefinition[] { };
                    }
                    else
                    {
                        allLocationsMatchingPriorityDefinition = new BaseLocationDefinition[] { };
                        filteredLocationsMatchingPriorityDefinition = new BaseLocationDefinition[]{};
                    }
                }
                else
                {
                    // In the changes grid, all schedule stockpiles are added to the filtered
                    // candidates without passing through the filter.
                    List<BaseLocationDefinition> baseLocationDefinitions = new List<BaseLocationDefinition>(Canvas.FilteredScheduleSetup.Locations);
                    if (isPriorityChangesGrid)
                        baseLocationDefinitions.AddRange(Canvas.CurrentSchedule.Stockpiles);

                    // Only the changes grid includes stockpiles in the full set, matching the
                    // stockpiles added to the filtered candidates.
                    var allUndergroundLocations = isPriorityChangesGrid ? Canvas.CurrentSchedule.SortedUndergroundMiningLocationsAndStockpiles : Canvas.CurrentSchedule.SortedUndergroundMiningLocations;

                    // FilterHelper.All skips pattern matching and takes the whole candidate lists.
                    if (priorityDefinition.LocationWildcard == FilterHelper.All)
                    {
                        allLocationsMatchingPriorityDefinition = allUndergroundLocations;
                        filteredLocationsMatchingPriorityDefinition = baseLocationDefinitions;
                    }
                    else if (priorityDefinition.LocationWildcard == FilterHelper.Nothing)
                    {
                        allLocationsMatchingPriorityDefinition = new BaseLocationDefinition[] { };
                        filteredLocationsMatchingPriorityDefinition = new BaseLocationDefinition[] { };
                    }
                    else
                    {
                        // The filtered set matches on the wildcard's text with EmptyMeansNone, so
                        // an empty pattern matches no location.
                        allLocationsMatchingPriorityDefinition = allUndergroundLocations.Filter(priorityDefinition.LocationWildcard);
                        filteredLocationsMatchingPriorityDefinition =
                            baseLocationDefinitions.Filter(
                                priorityDefinition.LocationWildcard.ToString(), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone);
                    }
                }
            }
        }

        /// <summary>
        /// Links the grid and canvas: a hovered row highlights its locations, and selected canvas
        /// objects select the rows that refer to them.
        /// </summary>
        private class PriorityDefinitionCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public PriorityDefinitionCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController) : base(canvas, grid, filterController)
            {
            }

            /// <summary>
            /// Only the hovered row is used; selected row handles are ignored. Every filtered setup
            /// location its wildcard matches is marked for highlight, and a row that is not a
            /// PriorityDefinition adds nothing.
            /// </summary>
            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
            {
                var row = Grid.GetRow(hoverRowHandle) as PriorityDefinition;
                if (row != null)
                {
                    foreach (LocationDefinition location in Canvas.FilteredScheduleSetup.Locations.Filter(row.LocationWildcard))
                    {
                        objects[location] = true;
                    }
                }
            }

            /// <summary>
            /// With an empty selection, rows is left untouched. Otherwise each visible row is
            /// marked when any location its wildcard matches in the filtered setup is among the
            /// selected objects.
            /// </summary>
            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                if (selected.Any())
                {
                    IDictionary<string, LocationDefinition> locations = Canvas.FilteredScheduleSetup.Locations.SafeToDictionary(locationDefinition => locationDefinition.Name);

                    foreach (var kvp in GetVisibleRows<PriorityDefinition>())
                    {
                        var filteredlocations = locations.Filter(kvp.Value.LocationWildcard);
                        if (filteredlocations.Any(selected.ContainsKey))
                        {
                            rows[kvp.Key] = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Editor for initial production priorities; passing false keeps stockpiles out of the mode
    /// controller's location matching.
    /// </summary>
    public class InitialProductionPrioritiesEditList : ProductionPriorityChangesEditList
    {
        /// <summary>
        /// Created when a scenario reference is connected.
        /// </summary>
        private PriorityDefinitionsSheetEditingController modalSheetEditingController;

        public InitialProductionPrioritiesEditList()
            : base(false)
        {

        }

        public override string ControlTitle
        {
            get { return Localizer.Format(() => Resources.InitialProductionPrioritiesEditList_ControlTitle_Initial_Production_Priorities); }
        }

        public override string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Resources.Location_Column_Caption); }
        }

        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
        }

        protected override void OnConnectScenarioReference()
        {
            // New rows are disallowed. The controller receives whatever ModeController holds at
            // this point, which OnConnectCanvas sets.
            modalSheetEditingController = new PriorityDefinitionsSheetEditingController(PriorityDefinitionsGridView, commonListControls, CommonListControls.ItemCount - 2)
                                              {
                                                  AllowNewRows = false,
                                                  FilterModeController = ModeController,
                                                  ScenarioReference = ScenarioReference,
                                                  DevelopmentSetup = CurrentDevelopment,
                                                  BasePrioritiesEditList = this
                                              };
        }

        /// <summary>
        /// Binds to the schedule's initial priority definitions instead of the changes list.
        /// </summary>
        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.ProductionInitialPriorityDefinitions;
        }

        /// <summary>
        /// Reacts only to the ProductionInitialPriorityDefinitions property; other property names
        /// are ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The reload runs later through BeginInvoke; the handler is moved from the old list
            // to the one assigned inside the delegate.
            if (e.PropertyName.Equals("ProductionInitialPriorityDefinitions"))
            {
                BeginInvoke(new MethodInvoker(() =>
                    {
                        PriorityDefinitions.ListChanged -= PriorityDefinitionsListChanged;
                        PriorityDefinitions = CurrentSchedule.ProductionInitialPriorityDefinitions;
                        PriorityDefinitions.ListChanged += PriorityDefinitionsListChanged;
                        // Data sources are refreshed only after the new list is assigned and
                        // hooked, so the grid binds to the current list.
                        UpdateDataSources();
                    }));
            }
        }

        protected override string GridLayoutKey
        {
            get
            {
                return "InitialProductionPrioritiesGrid";
            }
        }

        /// <summary>
        /// Replaces the base Init without calling it: no advanced settings category is set and the
        /// spreadsheet view is disabled.
        /// </summary>
        protected override void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;
            advancedModeController.Category = null;
            advancedModeController.EnableSpreadsheetView = false;
        }
    }

}
