/*
 * Shows a schedule's production rate rules in a grid and links that grid to a schema diagram
 * panel. After deferred initialization a filter-mode controller is built over the grid. A schema
 * attached through SetSchema feeds its selected objects into the controller's FilteredObjects. A
 * selection synchronizer maps grid rows to diagram elements and back, and row selection syncing is
 * allowed only while the controller is in Default filter mode. The controller caches which
 * locations and resources each rule matches and clears those caches whenever the schedule's
 * material holders, rate rules or mining resources lists change.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Linq;
    using static MineSched.Model.AdvancedSettings;
    using MineSched.Util.Localization;
    using MineSched.Model;
    using MineSched.Util;
    using MineSched.UI.DX.Grids;
    using Diagram;
    using DevExpress.XtraGrid.Views.Grid;
    using System.ComponentModel;
    using MineSched.Model.Activities;
    using MineSched.UI.DX;
    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.UI.SetupSchedule.Detail;

    public class ProductionRatesSummary : BaseMiningRatesSummary
    {
        /// <summary>
        /// The attached schema panel, null until DoSetSchema runs; while set, rule list changes and
        /// schema selection changes re-push the grid filter.
        /// </summary>
        SchemaPanel schema;        
        /// <summary>
        /// Created in OnDeferredAfterInitialized and set to null in OnDisconnectScenario, so its
        /// lifetime follows the connected scenario.
        /// </summary>
        GridFilterModeController<MiningRateRule> modeController;
        /// <summary>
        /// Replaced whenever a different schema panel is attached and dropped when the old one is
        /// detached.
        /// </summary>
        GridSchemaSelectionSyncronizer gridSchemaSync;



        public ProductionRatesSummary() 
        {   
            ResourceWildcardEdit.ShowWildcardNothing = false;            
            colLength.Visible = false;
        }

        public override string ControlTitle
        {
            get
            {

                return Localizer.Format(() => UI.Properties.Resources.DevelopmentPanel_BaseMiningRatesSummary_Caption);
            }
        }

        protected override bool RequireCanvas
        {
            get { return false; }
        }

        public override string GridLayoutKey
        {
            // The same key names the settings entry read in OnDeferredLoadSettings and the root
            // element written in OnSaveSettings, which keeps load and save in step.
            get { return "ProductionRatesGrid"; }
        }

        protected override void OnDeferredAfterInitialized()
        {
            base.OnDeferredAfterInitialized();            
            // The controller must exist before the rule list subscription below, because
            // ProductionRateRules_ListChanged pushes the schema selection into it.
            modeController = CreateFilterController();
            modeController.FilterModeChanged += ModeController_FilterModeChanged;
            AddVisibleScenarioListChanged(rateRules, ProductionRateRules_ListChanged);
        }

        protected virtual GridFilterModeController<MiningRateRule> CreateFilterController()
        {
            return new ProductionRatesGridFilterModeController(this, this.GridView, this.commonListControls1);
        }

        #region Scenario List

        protected override void OnDisconnectScenario()
        {
            base.OnDisconnectScenario();
            // Unsubscribing before dropping the reference stops a stale controller from calling
            // back. The null checks in UpdateSelectionSyncSettings and UpdateGridFilterFromSchema
            // then skip their work until a new controller is created.
            modeController.FilterModeChanged -= ModeController_FilterModeChanged;
            modeController = null;
        }

        protected override void InitRateRules()
        {
            // Points the shared rateRules field at the schedule's production rate rules;
            // OnDeferredAfterInitialized subscribes to this same list.
            rateRules = CurrentSchedule.ProductionRateRules;
        }

        public override object CreateDataRow()
        {
            // RuleCreationOption.DontAddToList keeps the new rule out of the schedule's list at
            // creation time.
            return MiningResourceHelper.CreateProductionRateRule(CurrentSchedule, null, CurrentSchedule.MiningResources.SingleOrNothing(), RuleCreationOption.DontAddToList);
        }

        #endregion

        protected override INamedObject[] LocationWildcardSource
        {
            get
            {
                // Offers as location wildcard choices only stockpiles and LocationDefinitions of
                // type StatioNareyPoint, ordered by name with NaturalComparer ignoring case. The
                // result is an empty array when no schedule is loaded.
                return
                    ((CurrentSchedule != null) ? CurrentSchedule.MaterialHolders.ToArray() : new IMaterialHolder[0])
                        .Where(h => MaterialMovementHelper.IsStockpile(h) || h is LocationDefinition && ((LocationDefinition)h).TypeAndConfiguration == LocationDefinition.LocationTypeAndConfig.StatioNareyPoint)
                        .OrderBy(h => h.Name, NaturalComparer.CurrentCultureIgnoreCase)
                        .OfType<INamedObject>()
                        .ToArray();
            }
        }

        protected override Category? AdvancedSettingsCategory
        {
            get { return Category.ProductionRates; }
        }

        /// <summary>
        /// Only structural changes (add, delete, move, reset) re-apply the schema selection;
        /// property edits on an existing rule (ItemChanged) do not.
        /// </summary>
        private void ProductionRateRules_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (schema != null && e.ListChangedType != ListChangedType.ItemChanged)
            {
                UpdateGridFilterFromSchema();
            }
        }


        public void SetSchema(SchemaPanel schemaPanel)
        {
            // The swap is deferred through ActionQueue; the real work happens later in
            // DoSetSchema.
            ActionQueue.Add(() => DoSetSchema(schemaPanel));
        }

        void DoSetSchema(SchemaPanel schemaPanel)
        {
            // Detaches the previous panel's handler and synchronizer only when a different panel
            // (or null) replaces it. Passing the same panel again changes nothing.
            if (schema != null && schemaPanel != schema)
            {
                gridSchemaSync = null;
                if (schema != null)
                {
                    schema.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
                }
            }

            if (schemaPanel != schema)
            {
                this.schema = schemaPanel;

                if (schemaPanel != null)
                {
                    schemaPanel.SelectedObjectChanged += SchemaSelectedObjectChangedHandler;
                    // A fresh synchronizer is bound to the new panel. AllowRowSelection is applied
                    // both before and after the filter push, so it reflects the filter mode in
                    // effect once FilteredObjects has been set.
                    gridSchemaSync = new ProductionRatesSelectionSyncronizer(schemaPanel, GridView);
                    UpdateSelectionSyncSettings();
                    UpdateGridFilterFromSchema();
                    UpdateSelectionSyncSettings();
                }
            }
        }

        #region User Settings

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // Reads the element stored under GridLayoutKey and hands its grid, autofilter and
            // commonListControls children to their owners; these are the same child names
            // OnSaveSettings writes.
            var productionRateSummarySettings = new XElement(settings[GridLayoutKey]);

            commonListControls1.SetLayoutXML(productionRateSummarySettings.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(GridView, productionRateSummarySettings.Element("grid"));
            modeController.LoadSettings(productionRateSummarySettings.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes one GridLayoutKey element holding grid, autofilter and commonListControls
            // children. Renaming a child here needs the same rename in OnDeferredLoadSettings.
            settings.Set(new XElement(GridLayoutKey,
                                      new XElement("grid", GridLayoutHelper.GetLayoutXML(GridView)),
                                      new XElement("autofilter", modeController.SaveSettings()),
                                      new XElement("commonListControls", commonListControls1.GetLayoutXML())));
        }

        #endregion

        /// <summary>
        /// Every change to the schema selection re-filters the grid to the newly selected objects.
        /// </summary>
        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            UpdateGridFilterFromSchema();
        }

        /// <summary>
        /// A filter mode switch re-evaluates whether grid rows may drive the schema selection.
        /// </summary>
        private void ModeController_FilterModeChanged(object sender, EventArgs e)
        {
            UpdateSelectionSyncSettings();
        }


        private void UpdateSelectionSyncSettings()
        {
            if (gridSchemaSync != null && modeController != null)
            {
                // Row selection syncing stays on only in Default mode; any other filter mode turns
                // it off.
                gridSchemaSync.AllowRowSelection = modeController.FilterMode == GridFilterModeController<MiningRateRule>.FilterType.Default;
            }
        }

        /// <summary>
        /// Callers reach this only while schema is non-null: the list handler checks it,
        /// DoSetSchema calls it after assigning a panel, and the selection handler is subscribed
        /// only while a panel is attached. Selected objects that are not INamedObject are dropped.
        /// </summary>
        private void UpdateGridFilterFromSchema()
        {
            if (modeController != null)
            {
                modeController.FilteredObjects = schema.SelectedObjects.OfType<INamedObject>().ToArray();
            }
        }

        /// <summary>
        /// Maps between grid rows and diagram elements in both directions for production rate
        /// rules.
        /// </summary>
        internal class ProductionRatesSelectionSyncronizer : GridSchemaSelectionSyncronizer
        {
            public ProductionRatesSelectionSyncronizer(SchemaPanel schema, GridView grid) : base(schema, grid)
            {
            }

            /// <summary>
            /// The type checks run in order. A LocationDefinition counts as a location here only
            /// when its LocationType is UG; otherwise it falls through to the later checks and
            /// yields no rows if none of them match. The typed casts select which GetLocationRows
            /// overload runs. Unrecognised or null user objects give an empty list.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
            {
                var rows = new List<int>();

                if (elem != null && elem.UserObject != null)
                {
                    if (elem.UserObject is LocationDefinition && ((LocationDefinition)elem.UserObject).LocationType == LocationDefinition.LocationTypes.UG)
                    {
                        rows.AddRange(GetLocationRows(elem.UserObject as LocationDefinition));
                    }
                    else if (elem.UserObject is StockpileDefinition)
                    {
                        rows.AddRange(GetLocationRows(elem.UserObject as StockpileDefinition));
                    }
                    else if (elem.UserObject is Resource)
                    {
                        rows.AddRange(GetResourceRows(elem.UserObject as Resource));
                    }
                    else if (elem.UserObject is DevelopmentDefinition)
                    {
                        rows.AddRange(GetLocationRows(elem.UserObject as DevelopmentDefinition));
                    }
                    else if (elem.UserObject is Activity)
                    {
                        rows.AddRange(GetLocationRows(elem.UserObject as Activity));
                    }
                    else if (elem.UserObject is MiningLocationsCollection)
                    {
                        rows.AddRange(GetLocationRows(elem.UserObject as MiningLocationsCollection));
                    }
                }

                return rows;
            }

            /// <summary>
            /// Collects every diagram element a rule touches: elements bound to the rule itself,
            /// material holders matching its location wildcard, resources matching its resource
            /// wildcard, and its activity's elements. Duplicates are not removed. A row that is not
            /// a MiningRateRule gives an empty array.
            /// </summary>
            protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
            {
                MiningRateRule rateRule = Grid.GetRow(row) as MiningRateRule;
                if (rateRule != null)
                {
                    List<IDiagramElement> result = new List<IDiagramElement>();
                    result.AddRange(Schema.GetElementsWithUserObject(rateRule));
                    result.AddRange(Schema.GetMaterialHolderElementsMatching(rateRule.LocationWildcard));
                    result.AddRange(Schema.GetAllocatedResourceElementsMatching(rateRule.ResourceWildcard));
                    result.AddRange(Schema.GetActivityElements(rateRule.Activity));
                    return result;
                }

                return new IDiagramElement[0];
            }

            /// <summary>
            /// Scans row handles 0..RowCount-1 and keeps the rows whose resource wildcard accepts
            /// the resource; a null resource gives no rows.
            /// </summary>
            private IList<int> GetResourceRows(Resource resource)
            {
                List<int> rows = new List<int>();

                if (resource != null)
                {
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        MiningRateRule rule = Grid.GetRow(i) as MiningRateRule;

                        if (rule != null && rule.ResourceWildcard.AcceptItem(resource))
                        {
                            rows.Add(i);
                        }
                    }
                }

                return rows;
            }

            /// <summary>
            /// Lazily yields the rows whose rule references this exact activity instance.
            /// </summary>
            private IEnumerable<int> GetLocationRows(Activity activity)
            {
                if (activity != null)
                {
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        MiningRateRule rule = Grid.GetRow(i) as MiningRateRule;

                        if (rule != null && rule.Activity == activity)
                        {
                            yield return i;
                        }
                    }
                }
            }

            /// <summary>
            /// Lazily yields the rows whose location wildcard accepts the holder.
            /// </summary>
            private IEnumerable<int> GetLocationRows(IMaterialHolder holder)
            {
                if (holder != null)
                {
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        MiningRateRule rule = Grid.GetRow(i) as MiningRateRule;

                        if (rule != null && rule.LocationWildcard.AcceptItem(holder))
                        {
                            yield return i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides rule visibility in two stages. CanObjectBeVisible tests each rule against cached
        /// lookups of named, non-excluded locations and active resources. ShouldObjectBeVisible
        /// tests it against the subset of those lookups currently selected in the schema.
        /// </summary>
        private class ProductionRatesGridFilterModeController : GridFilterModeController<MiningRateRule>
        {
            private readonly ProductionRatesSummary owner;

            /// <summary>
            /// Name-to-holder lookup built lazily by UpdateLocations; null marks it stale.
            /// </summary>
            IDictionary<string, IMaterialHolder> locationsLookup;
            /// <summary>
            /// Name-to-active-resource lookup built lazily by UpdateResources; null marks it stale.
            /// </summary>
            IDictionary<string, Resource> resourceLookup;
            /// <summary>
            /// Per-rule caches. The "all" maps hold every schedule item a rule's wildcard matches;
            /// the "filtered" maps hold only the matches that are present in the lookups.
            /// </summary>
            private readonly Dictionary<MiningRateRule, IEnumerable<IMaterialHolder>> allLocationsMatchingRules = new Dictionary<MiningRateRule, IEnumerable<IMaterialHolder>>();
            private readonly Dictionary<MiningRateRule, IEnumerable<Resource>> allResourceMatchingRules = new Dictionary<MiningRateRule, IEnumerable<Resource>>();
            private readonly Dictionary<MiningRateRule, IEnumerable<IMaterialHolder>> filteredLocationsMatchingRules = new Dictionary<MiningRateRule, IEnumerable<IMaterialHolder>>();
            private readonly Dictionary<MiningRateRule, IEnumerable<Resource>> filteredResourcesMatchingRules = new Dictionary<MiningRateRule, IEnumerable<Resource>>();
            /// <summary>
            /// Lookup entries whose values appear in FilteredObjectsLookup, rebuilt on each
            /// CreateFilterLookup.
            /// </summary>
            private readonly IDictionary<string, IMaterialHolder> selectedLocations = new Dictionary<string, IMaterialHolder>();
            private readonly IDictionary<string, Resource> selectedResources = new Dictionary<string, Resource>();
            /// <summary>
            /// Rules whose specific location or resource is missing from the lookups. Both
            /// invalidation methods clear this map, since an entry may come from either side.
            /// </summary>
            private readonly Dictionary<MiningRateRule, bool> hiddenRules = new Dictionary<MiningRateRule, bool>();


            public ProductionRatesGridFilterModeController(ProductionRatesSummary owner, GridView gridView, CommonListControls listControls)
                : base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                this.owner = owner;
                // Holder changes reset location caches, resource changes reset resource caches,
                // and rule changes reset everything because all per-rule caches are keyed by rule.
                // This requires owner.CurrentSchedule to be non-null at construction.
                this.owner.AddVisibleScenarioListChanged(this.owner.CurrentSchedule.MaterialHolders, InvalidatedLocationCaches);
                this.owner.AddVisibleScenarioListChanged(this.owner.CurrentSchedule.ProductionRateRules, InvalidatedCaches);
                this.owner.AddVisibleScenarioListChanged(this.owner.CurrentSchedule.MiningResources, InvalidatedResourceCaches);
            }

            public override void Dispose()
            {
                base.Dispose();
                InvalidatedCaches();
            }

            /// <summary>
            /// Runs after the base lookup is filled, then keeps each lookup entry whose value is
            /// among the filtered objects. For example, selecting a stockpile named "SP1" that is
            /// in locationsLookup gives selectedLocations {"SP1": that holder}.
            /// </summary>
            protected override void CreateFilterLookup(IDictionary<object, bool> result)
            {
                base.CreateFilterLookup(result);

                selectedLocations.Clear();
                selectedResources.Clear();

                if (owner != null)
                {
                    UpdateLocations();

                    foreach (var item in locationsLookup.Where(l => FilteredObjectsLookup.ContainsKey(l.Value)))
                    {
                        selectedLocations[item.Key] = item.Value;
                    }

                    UpdateResources();

                    foreach (var item in resourceLookup.Where(l => FilteredObjectsLookup.ContainsKey(l.Value)))
                    {
                        selectedResources[item.Key] = item.Value;
                    }
                }
            }

            /// <summary>
            /// A hidden rule, or one pinned to an underground location, is never visible. A rule
            /// that matches no location and no resource at all is always visible. Otherwise at
            /// least one match must survive in the filtered caches.
            /// </summary>
            protected override bool CanObjectBeVisible(MiningRateRule r)
            {
                UpdateRateRuleCache(r);

                if (hiddenRules.ContainsKey(r) || IsUndergroundLocation(r))
                {
                    return false;
                }

                if (!allLocationsMatchingRules[r].Any() && !allResourceMatchingRules[r].Any())
                {
                    return true;
                }

                return filteredLocationsMatchingRules[r].Any() || filteredResourcesMatchingRules[r].Any();
            }

            protected override bool ShouldObjectBeVisible(MiningRateRule r, IDictionary<object, bool> selectedObjects)
            {
                // Visible when the location wildcard is null or matches a selected location. The
                // underground exclusion applies only on the resource path below.
                if (r.LocationWildcard == null || selectedLocations.AnyMatchFilter(r.LocationWildcard))
                {
                    return true;
                }
                if ((r.ResourceWildcard == null || selectedResources.AnyMatchFilter(r.ResourceWildcard)) && !IsUndergroundLocation(r))
                {
                    return true;
                }
                    
                return false;
            }


            /// <summary>
            /// When adding a row in filter mode, presets its location or resource wildcard
            /// to the first filtered object.
            /// </summary>
            /// <param name="rule">The row added.</param>
            protected override void InitNewFilterModeRow(MiningRateRule rule)
            {
                // Only the first filtered object is examined, with holders checked before
                // resources. If it is neither, the rule is left unchanged.
                if (FilteredObjects.FirstOrDefault() is IMaterialHolder)
                {
                    var h = FilteredObjects.FirstOrDefault() as IMaterialHolder;
                    rule.LocationWildcard = new SpecificItemFilter(h);
                }
                else if (FilteredObjects.FirstOrDefault() is Resource)
                {
                    var r = FilteredObjects.FirstOrDefault() as Resource;
                    rule.ResourceWildcard = new SpecificItemFilter(r);
                }
            }

            private static bool IsUndergroundLocation(MiningRateRule r)
            {
                // True only when the location wildcard is a SpecificItemFilter whose Item is a
                // LocationDefinition with Underground configuration. Any failed cast or null along
                // the way lands in the empty catch and yields false.
                bool isUndergroundAQMU = false;
                try
                {
                    isUndergroundAQMU = ((LocationDefinition)((SpecificItemFilter)r.LocationWildcard).Item).Configuration == LocationDefinition.LocationConfiguration.Underground;
                }
                catch { }
                return isUndergroundAQMU;
            }

            /// <summary>
            /// Refreshes the lookups first (a no-op unless they were invalidated), then computes
            /// each rule's matches once and reuses them until the next invalidation.
            /// </summary>
            private void UpdateRateRuleCache(MiningRateRule r)
            {
                UpdateLocations();
                UpdateResources();

                if (!allLocationsMatchingRules.ContainsKey(r))
                {
                    IEnumerable<IMaterialHolder> allLocations = new IMaterialHolder[0];
                    IEnumerable<IMaterialHolder> filteredLocations = new IMaterialHolder[0];

                    var itemFilter = r.LocationWildcard as SpecificItemFilter;
                    // A specific holder matches only itself. If its name is absent from
                    // locationsLookup the rule is marked hidden and its filtered set stays empty.
                    if (itemFilter != null)
                    {
                        var h = itemFilter.Item as IMaterialHolder;
                        if (h != null)
                        {
                            allLocations = new IMaterialHolder[] { h };
                            if (locationsLookup != null && locationsLookup.ContainsKey(h.Name))
                            {
                                filteredLocations = allLocations;
                            }
                            else
                            {
                                hiddenRules[r] = true;        
                            }
                        }
                    }
                    else if (FilterHelper.All.Equals(r.LocationWildcard))
                    {
                        // All matches every schedule location, and its filtered set is every
                        // lookup value. Nothing leaves both sets empty; any other wildcard is
                        // applied through Filter to both the schedule locations and the lookup.
                        allLocations = owner.CurrentSchedule.Locations;
                        filteredLocations = locationsLookup.Values;
                    }
                    else if (!FilterHelper.Nothing.Equals(r.LocationWildcard))
                    {
                        allLocations = owner.CurrentSchedule.Locations.Filter(r.LocationWildcard);
                        filteredLocations = locationsLookup.Filter(r.LocationWildcard);
                    }

                    allLocationsMatchingRules[r] = allLocations.ToArray();
                    filteredLocationsMatchingRules[r] = filteredLocations.ToArray();
                }

                // Only specific and All resource wildcards are resolved; any other wildcard leaves
                // both sets empty. For example, a rule with a pattern resource wildcard and a
                // Nothing location matches nothing on either side, so CanObjectBeVisible returns
                // true for it.
                if (!allResourceMatchingRules.ContainsKey(r))
                {
                    IEnumerable<Resource> allResources = new Resource[0];
                    IEnumerable<Resource> filteredResources = new Resource[0];

                    var specFilter = r.ResourceWildcard as SpecificItemFilter;
                    if (specFilter != null)
                    {
                        var res = specFilter.Item as Resource;
                        if (res != null)
                        {
                            allResources = new Resource[] { res };
                            // A specific resource that is missing from resourceLookup (inactive or
                            // unnamed) hides the rule.
                            if (resourceLookup.ContainsKey(res.Name))
                            {
                                filteredResources = allResources;
                            }
                            else
                            {
                                hiddenRules[r] = true;
                            }
                        }
                    }
                    else if (FilterHelper.All.Equals(r.ResourceWildcard))
                    {
                        allResources = owner.CurrentSchedule.MiningResources;
                        filteredResources = resourceLookup.Values;
                    }

                    allResourceMatchingRules[r] = allResources.ToArray();
                    filteredResourcesMatchingRules[r] = filteredResources.ToArray();
                }
            }

            private void UpdateLocations()
            {
                // Rebuilds only when the lookup is stale. It first clears the per-rule location
                // caches and hiddenRules so nothing computed against the old lookup survives.
                if (locationsLookup == null && owner != null)
                {
                    InvalidatedLocationCaches();
                    locationsLookup = new Dictionary<string, IMaterialHolder>();
                    IList<IMaterialHolder> locations; IList<IMaterialHolder> hotspots;
                    ((IEnumerable<IMaterialHolder>)owner.CurrentSchedule.MaterialHolders).SplitByCondition(
                        h => h is LocationDefinition && !((h as LocationDefinition).Configuration == LocationDefinition.LocationConfiguration.Surface), out hotspots, out locations);

                    // The lookup is built from the `locations` output of SplitByCondition, whose
                    // condition selects LocationDefinitions not in Surface configuration. Holders
                    // with an empty or null name are left out.
                    locationsLookup = locations.Where(l => !String.IsNullOrEmpty(l.Name)).SafeToDictionary(h => h.Name);
                }
            }

            private void UpdateResources()
            {
                // Same lazy pattern as UpdateLocations: per-rule resource caches are cleared
                // before the lookup is rebuilt.
                if (resourceLookup == null && owner != null)
                {
                    InvalidatedResourceCaches();
                    resourceLookup = new Dictionary<string, Resource>();
                    IList<Resource> activeResources, inactiveResources;
                    (owner.CurrentSchedule.MiningResources).SplitByCondition(r => r != null && r.Active, out activeResources, out inactiveResources);
                    
                    // Keyed by name, built from the activeResources output (condition: non-null
                    // and Active), with unnamed resources left out.
                    resourceLookup = activeResources.Where(l => !String.IsNullOrEmpty(l.Name)).SafeToDictionary(h => h.Name);
                }
            }

            private void InvalidatedCaches()
            {
                // Full reset, used when the rule list itself changes and on Dispose.
                InvalidatedLocationCaches();
                InvalidatedResourceCaches();
            }

            private void InvalidatedLocationCaches()
            {
                locationsLookup = null;
                allLocationsMatchingRules.Clear();
                filteredLocationsMatchingRules.Clear();
                selectedLocations.Clear();
                hiddenRules.Clear();
            }

            private void InvalidatedResourceCaches()
            {
                resourceLookup = null;
                allResourceMatchingRules.Clear();
                filteredResourcesMatchingRules.Clear();
                selectedResources.Clear();
                hiddenRules.Clear();
            }
        }
    }
}
