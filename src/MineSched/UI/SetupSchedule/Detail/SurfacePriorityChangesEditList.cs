/*
 * Edits the schedule's surface priority definition changes in a grid and can link that grid to a
 * schema diagram. When a schema panel is attached, its selected objects become the grid's filter
 * objects, and a selection synchronizer maps diagram elements to grid rows and back through the
 * definitions' location and resource wildcards. The nested filter mode controller decides row
 * visibility from per-definition caches of matching locations; these caches are cleared whenever
 * the schedule's material holders or the priority list change. Grid, filter and list-control
 * layouts are saved and loaded as one XML element under GridLayoutKey. Two small adapters expose a
 * location's sequence text through ISequencableLocation.
 */
using DevExpress.XtraGrid.Views.Grid;
using Diagram;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using MineSched.WinForms;

namespace MineSched.UI.SetupSchedule.Detail
{
    [ToolboxItem(true)]
    public class SurfacePriorityChangesEditList : BasePrioritiesEditList
    {
        private SchemaPanel schemaPanel;
        private GridSchemaSelectionSyncronizer gridSchemaSync;

        public SurfacePriorityChangesEditList() : base(true)
        {
            // Init is virtual and is called here from the constructor, so a subclass override runs
            // before that subclass's own constructor body.
            Init();
        }

        public SurfacePriorityChangesEditList(bool isPriorityChangesGrid) : base(isPriorityChangesGrid)
        {
            Init();
        }

        public override string ControlTitle => Localizer.Format(() => Resources.ProductionPriorityChangesEditList_ControlTitle_Production_Priority_Changes);

        public override string LocationsColumnCaption => Localizer.Format(() => Resources.Locations_Column_Caption);

        /// <summary>
        /// Copies the sorted surface locations and stockpiles into a new array on every read.
        /// </summary>
        protected override INamedObject[] LocationWildcardSource => new List<INamedObject>(this.CurrentSchedule.SortedSurfaceLocationsAndStockpiles).ToArray();

        protected override Category AdvancedSettingsCategory => Category.SurfacePriorityDefinitions;

        protected override bool RequireCanvas => false;

        /// <summary>
        /// Returns a copy of the whole list without filtering, so callers can enumerate it while
        /// the bound list changes.
        /// </summary>
        protected override List<PriorityDefinition> FilteredPriorityDefinitions => PriorityDefinitions.ToList();

        protected SurfacePrioritiesGridFilterModeController ModeController { get; set; }

        public override object CreateDataRow()
        {
            return NewPriorityDefinition();
        }

        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
        }

        public void SetSchema(SchemaPanel schema)
        {
            // Attaching the schema is deferred until the application is idle, so several calls in
            // a row apply in order and the last one wins.
            IdleActionQueue.Default.Add(delegate
            {
                DoSetSchema(schema);
            });
        }

        protected override void OnDeferredAfterInitialized()
        {
            base.OnDeferredAfterInitialized();

            // The base controller is created with FilterType.Auto, and the initializer then
            // switches it to Default; Default is the only mode in which schema-to-grid row
            // selection is allowed.
            ModeController = new SurfacePrioritiesGridFilterModeController(this, PriorityDefinitionsGridView, commonListControls, IsPriorityChangesGrid)
            {
                FilterMode = GridFilterModeController<PriorityDefinition>.FilterType.Default
            };
            ModeController.FilterModeChanged += ModeControllerFilterModeChanged;
        }

        protected override void OnDisconnectScenario()
        {
            base.OnDisconnectScenario();

            // Detaching, disposing and nulling ModeController here is why
            // UpdateSelectionSyncSettings and UpdateGridFilterFromSchema check it for null; a
            // schema event arriving after disconnect does nothing.
            ModeController.FilterModeChanged -= ModeControllerFilterModeChanged;
            ModeController.Dispose();
            ModeController = null;
        }

        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.SurfacePriorityDefinitionChanges;
        }

        protected override string GridLayoutKey
        {
            get { return "SurfacePriorityChangesGrid"; }
        }


        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // Reads the element written by OnSaveSettings; the child names commonListControls,
            // grid and autofilter must match those used when saving.
            XElement elem = new XElement(settings[GridLayoutKey]);
            commonListControls.SetLayoutXML(elem.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(PriorityDefinitionsGridView, elem.Element("grid"));
            ModeController.LoadSettings(elem.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement(GridLayoutKey,
                new XElement("grid", GridLayoutHelper.GetLayoutXML(PriorityDefinitionsGridView)),
                new XElement("autofilter", ModeController.SaveSettings()),
                new XElement("commonListControls", commonListControls.GetLayoutXML())));
        }

        protected virtual void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;

            advancedModeController.Category = AdvancedSettingsCategory;
        }

        protected override void PriorityDefinitionsListChanged(object sender, ListChangedEventArgs e)
        {
            base.PriorityDefinitionsListChanged(sender, e);

            // Only structural changes such as adds, removes and resets refilter from the schema;
            // an edit to an existing row (ItemChanged) keeps the current filter.
            if (schemaPanel != null && e.ListChangedType != ListChangedType.ItemChanged)
            {
                UpdateGridFilterFromSchema();
            }
        }

        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            UpdateGridFilterFromSchema();
        }

        private void DoSetSchema(SchemaPanel schema)
        {
            // The old panel's handler is removed and its synchronizer dropped before any switch,
            // so a replaced panel can no longer drive this grid. Passing null detaches the current
            // panel and leaves no schema attached.
            if (schemaPanel != null && schema != schemaPanel)
            {
                gridSchemaSync = null;
                if (schemaPanel != null)
                {
                    schemaPanel.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
                }
            }

            if (schema != schemaPanel)
            {
                schemaPanel = schema;

                if (schema != null)
                {
                    schema.SelectedObjectChanged += SchemaSelectedObjectChangedHandler;
                    gridSchemaSync = new SurfacePrioritiesSelectionSyncronizer(schema, PriorityDefinitionsGridView);
                    // Called both before and after the filter update, so the new synchronizer has
                    // the current filter mode from the start and keeps it afterwards.
                    UpdateSelectionSyncSettings();

                    UpdateGridFilterFromSchema();
                    UpdateSelectionSyncSettings();
                }
            }
        }

        private void ModeControllerFilterModeChanged(object sender, EventArgs e)
        {
            UpdateSelectionSyncSettings();
        }

        private void UpdateSelectionSyncSettings()
        {
            if (gridSchemaSync != null && ModeController != null)
            {
                // For example, switching away from Default mode stops diagram selection from
                // selecting grid rows, while the schema's selected objects still filter the grid.
                gridSchemaSync.AllowRowSelection = ModeController.FilterMode == GridFilterModeController<PriorityDefinition>.FilterType.Default;
            }
        }

        private void UpdateGridFilterFromSchema()
        {
            if (ModeController != null)
            {
                // Only selected objects that implement INamedObject are kept as filter objects.
                // schemaPanel is non-null here because this method is reached only once a panel is
                // attached.
                ModeController.FilteredObjects = schemaPanel.SelectedObjects.OfType<INamedObject>().Cast<object>().ToArray();
            }
        }

        internal class SurfacePrioritiesSelectionSyncronizer : GridSchemaSelectionSyncronizer
        {
            public SurfacePrioritiesSelectionSyncronizer(SchemaPanel schema, GridView grid) : base(schema, grid)
            {
            }

            /// <summary>
            /// Maps a diagram element to the indices of grid rows whose wildcards accept its user
            /// object. A LocationDefinition counts only when its LocationType is Location;
            /// stockpiles, developments and mining location collections are matched through the
            /// location wildcard, mining resources through the resource wildcard. Any other or null
            /// user object yields an empty list.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
            {
                List<int> result = new List<int>();

                if (elem != null && elem.UserObject != null)
                {
                    if (elem.UserObject is LocationDefinition && ((LocationDefinition)elem.UserObject).LocationType == LocationDefinition.LocationTypes.Location)
                    {
                        result.AddRange(GetLocationRows(elem.UserObject as LocationDefinition));
                    }
                    else if (elem.UserObject is StockpileDefinition)
                    {
                        result.AddRange(GetLocationRows(elem.UserObject as StockpileDefinition));
                    }
                    else if (elem.UserObject is MiningResource)
                    {
                        result.AddRange(GetResourceRows(elem.UserObject as MiningResource));
                    }
                    else if (elem.UserObject is DevelopmentDefinition)
                    {
                        result.AddRange(GetLocationRows(elem.UserObject as DevelopmentDefinition));
                    }
                    else if (elem.UserObject is MiningLocationsCollection)
                    {
                        result.AddRange(GetLocationRows(elem.UserObject as MiningLocationsCollection));
                    }
                }

                return result;
            }
            protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
            {
                // The reverse direction: a priority definition row maps to the diagram elements
                // holding that definition, plus those matching its location wildcard and its
                // resource wildcard. Any other row object yields no elements.
                var rowObject = Grid.GetRow(row);

                if (rowObject is PriorityDefinition)
                {
                    List<IDiagramElement> result = new List<IDiagramElement>();
                    var item = (PriorityDefinition)rowObject;
                    result.AddRange(Schema.GetElementsWithUserObject(item));
                    result.AddRange(Schema.GetMaterialHolderElementsMatching(item.LocationWildcard));
                    result.AddRange(Schema.GetAllocatedResourceElementsMatching(item.ResourceWildcard));

                    return result;
                }
                else
                {
                    return new IDiagramElement[0];
                }
            }

            private IEnumerable<int> GetResourceRows(MiningResource resource)
            {
                List<int> result = new List<int>();

                if (resource != null)
                {
                    // Scans every row from 0 to RowCount - 1 and asks each definition's resource
                    // wildcard whether it accepts the resource.
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        PriorityDefinition item = Grid.GetRow(i) as PriorityDefinition;

                        if (item != null && item.ResourceWildcard.AcceptItem(resource))
                        {
                            result.Add(i);
                        }
                    }                    
                }

                return result;
            }

            private IEnumerable<int> GetLocationRows(IMaterialHolder holder)
            {
                // A lazy iterator: the rows are scanned only when the caller enumerates the
                // result, as AddRange does. A null holder yields nothing.
                if (holder != null)
                {
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        PriorityDefinition item = Grid.GetRow(i) as PriorityDefinition;

                        if (item != null && item.LocationWildcard.AcceptItem(holder))
                        {
                            yield return i;
                        }
                    }
                }
            }
        }

        protected class SurfacePrioritiesGridFilterModeController : GridFilterModeController<PriorityDefinition>
        {
            private readonly SurfacePriorityChangesEditList owner;
            /// <summary>
            /// Name-to-holder map of the locations the filter can show; null marks it stale, and
            /// UpdateLocations rebuilds it on next use.
            /// </summary>
            private IDictionary<string, IMaterialHolder> locationsLookup;
            private bool isPriorityChangesGrid;
            /// <summary>
            /// Per-definition caches: all locations in the schedule that the location wildcard
            /// matches, and the subset of those found in locationsLookup. Both are filled on demand
            /// and cleared together.
            /// </summary>
            private readonly Dictionary<PriorityDefinition, IEnumerable<IMaterialHolder>> allLocationsMatchingPriorityDefinitions = new Dictionary<PriorityDefinition, IEnumerable<IMaterialHolder>>();
            private readonly Dictionary<PriorityDefinition, IEnumerable<IMaterialHolder>> filteredLocationsMatchingPriorityDefinitions = new Dictionary<PriorityDefinition, IEnumerable<IMaterialHolder>>();
            /// <summary>
            /// The locations from locationsLookup that are also among the current filter objects;
            /// ShouldObjectBeVisible matches wildcards against these.
            /// </summary>
            private readonly IDictionary<string, IMaterialHolder> selectedLocations = new Dictionary<string, IMaterialHolder>();

            public SurfacePrioritiesGridFilterModeController(SurfacePriorityChangesEditList owner, GridView gridView, CommonListControls listControls, bool isPriorityChangesGrid)
                : base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Auto, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                this.owner = owner;
                this.isPriorityChangesGrid = isPriorityChangesGrid;
                // Any change to the schedule's material holders or to the priority list clears
                // every cache, so the next visibility check recomputes against current data; this
                // reads owner.CurrentSchedule, so a schedule must already be set.
                this.owner.AddVisibleScenarioListChanged(owner.CurrentSchedule.MaterialHolders, InvalidatedCaches);
                this.owner.AddVisibleScenarioListChanged(owner.PriorityDefinitions, InvalidatedCaches);
                InvalidatedCaches();
            }

            public override void Dispose()
            {
                base.Dispose();
                InvalidatedCaches();
            }

            protected override void CreateFilterLookup(IDictionary<object, bool> result)
            {
                base.CreateFilterLookup(result);
                selectedLocations.Clear();

                if (owner != null)
                {
                    UpdateLocations();

                    // Rebuilt each time the base rebuilds the filter lookup: for example, if the
                    // diagram selects one stockpile, selectedLocations holds only that stockpile's
                    // name and entry.
                    foreach (var l in locationsLookup.Where(l => FilteredObjectsLookup.ContainsKey(l.Value)))
                    {
                        selectedLocations[l.Key] = l.Value;
                    }
                }
            }

            protected override bool CanObjectBeVisible(PriorityDefinition priorityDefinition)
            {
                UpdatePriorityDefinitionCache(priorityDefinition);
                // A row may be shown if its location wildcard matches no location at all, or
                // matches at least one location in locationsLookup. For example, Nothing gives two
                // empty lists and returns true, while a specific holder whose name is missing from
                // the lookup gives one match overall and none filtered, and returns false.
                return !allLocationsMatchingPriorityDefinitions[priorityDefinition].Any() || filteredLocationsMatchingPriorityDefinitions[priorityDefinition].Any();
            }

            protected override bool ShouldObjectBeVisible(PriorityDefinition priorityDefinition, IDictionary<object, bool> selectedObjects)
            {
                // A definition without a location wildcard is always shown; otherwise at least one
                // selected location must pass its wildcard.
                return (priorityDefinition.LocationWildcard == null) ||
                    selectedLocations.AnyMatchFilter(priorityDefinition.LocationWildcard);
            }

            protected override void InitNewFilterModeRow(PriorityDefinition priorityDefinition)
            {
                // A row added while filtering is pre-targeted at the first filter object: a
                // material holder sets the location wildcard, a mining resource sets the resource
                // wildcard, and anything else, or no filter objects, leaves the row unchanged.
                if (FilteredObjects.FirstOrDefault() is IMaterialHolder)
                {
                    IMaterialHolder locationDefinition = FilteredObjects.FirstOrDefault() as IMaterialHolder;
                    priorityDefinition.LocationWildcard = new SpecificItemFilter(locationDefinition);
                }
                else if (FilteredObjects.FirstOrDefault() is MiningResource)
                {
                    MiningResource resourceDefinition = FilteredObjects.FirstOrDefault() as MiningResource;
                    priorityDefinition.ResourceWildcard = new SpecificItemFilter(resourceDefinition);
                }
            }

            private void UpdatePriorityDefinitionCache(PriorityDefinition priorityDefinition)
            {
                // If the lookup was stale, UpdateLocations clears both caches first, so no cached
                // entry outlives the lookup it was computed against.
                UpdateLocations();

                if (!allLocationsMatchingPriorityDefinitions.ContainsKey(priorityDefinition))
                {
                    IEnumerable<IMaterialHolder> allLocationMatching = new IMaterialHolder[0];
                    IEnumerable<IMaterialHolder> filteredLocationMatching = new IMaterialHolder[0];

                    SpecificItemFilter specificLocationWildcard = priorityDefinition.LocationWildcard as SpecificItemFilter;

                    if (specificLocationWildcard != null)
                    {
                        IMaterialHolder specificResource = specificLocationWildcard.Item as IMaterialHolder;

                        if (specificResource != null)
                        {
                            allLocationMatching = new[] { specificResource };

                            // A specific holder counts as filtered only when its name is a key in
                            // locationsLookup.
                            if (locationsLookup.ContainsKey(specificResource.Name))
                            {
                                filteredLocationMatching = allLocationMatching;
                            }
                        }
                    }
                    else if (priorityDefinition.LocationWildcard == FilterHelper.All)
                    {
                        // All matches every schedule location, while the filtered side takes every
                        // lookup value. The lookup is built from MaterialHolders, not Locations,
                        // so the two sets can differ.
                        allLocationMatching = owner.CurrentSchedule.Locations;
                        filteredLocationMatching = locationsLookup.Values;
                    }
                    else if (priorityDefinition.LocationWildcard != FilterHelper.Nothing)
                    {
                        allLocationMatching = owner.CurrentSchedule.Locations.Filter(priorityDefinition.LocationWildcard);
                        filteredLocationMatching = locationsLookup.Filter(priorityDefinition.LocationWildcard);
                    }

                    // Results are copied to arrays so each cache entry is a fixed snapshot rather
                    // than a query that is re-run.
                    allLocationsMatchingPriorityDefinitions[priorityDefinition] = allLocationMatching.ToArray();
                    filteredLocationsMatchingPriorityDefinitions[priorityDefinition] = filteredLocationMatching.ToArray();
                }
            }

            private void UpdateLocations()
            {
                if (locationsLookup == null)
                {
                    InvalidatedCaches();
                    locationsLookup = new Dictionary<string, IMaterialHolder>();

                    if (owner != null)
                    {
                        // Because && binds tighter than ||, a holder is taken when it is a
                        // LocationDefinition with a non-empty name and Unknown configuration, or
                        // whenever IsStockpile() is true.
                        var allowedLocations = from holder in owner.CurrentSchedule.MaterialHolders
                                               where holder is LocationDefinition &&
                                                     !string.IsNullOrEmpty(holder.Name) &&
                                                     ((holder as LocationDefinition).Configuration == LocationDefinition.LocationConfiguration.Unknown) ||
                                                     holder.IsStockpile()
                                               select holder;

                        locationsLookup = allowedLocations.SafeToDictionary(h => h.Name);
                    }
                }
            }

            private void InvalidatedCaches()
            {
                // Setting locationsLookup to null is what makes the next UpdateLocations rebuild
                // it.
                locationsLookup = null;
                allLocationsMatchingPriorityDefinitions.Clear();
                filteredLocationsMatchingPriorityDefinitions.Clear();
                selectedLocations.Clear();
            }
        }
    }

    internal class SequencableMiningLocation : ISequencableLocation
    {
        private readonly LocationDefinition location;

        public SequencableMiningLocation(LocationDefinition location)
        {
            this.location = location;
        }

        public LocationDefinition Location
        {
            get { return location; }
        }

        public string PolygonSequence
        {
            get
            {
                return location.GroupRange;
            }
            set
            {
                location.GroupRange = value;
            }
        }
    }

    internal class SequencableActivityOnLocation : ISequencableLocation
    {
        private readonly LocationDefinition location;
        private readonly Model.Activities.ActivityLocationProperties activityLocationProperties;

        public SequencableActivityOnLocation(LocationDefinition location, Model.Activities.ActivityLocationProperties activityLocationProperties)
        {
            this.location = location;
            this.activityLocationProperties = activityLocationProperties;
        }

        public LocationDefinition Location
        {
            get { return location; }
        }

        public string PolygonSequence
        {
            get
            {
                return activityLocationProperties.PolygonSequenceUser;
            }
            set
            {
                activityLocationProperties.PolygonSequenceUser = value;
            }
        }
    }
}
