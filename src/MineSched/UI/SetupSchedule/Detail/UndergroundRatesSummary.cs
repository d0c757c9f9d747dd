using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Util;
using MineSched.Util.Localization;
using System.Xml.Linq;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// Grid of underground production rates; the canvas is always required, and canvas selection
    /// filters the rows by location.
    /// </summary>
    [ToolboxItem(true)]
    public class UndergroundRatesSummary : BaseMiningRatesSummary
    {
        private class UndergroundRatesFilterModeController : CanvasSelectionFilterModeController<MiningRateRule>
        {
            /// <summary>
            /// Per location filter caches: every schedule location it matches, the matching ones
            /// that pass the canvas filter, and filters whose rules are hidden. All are guarded by
            /// cacheLock.
            /// </summary>
            private Dictionary<ItemFilter, IEnumerable<LocationDefinition>> allLocationsMatchingRules = new Dictionary<ItemFilter, IEnumerable<LocationDefinition>>();
            private Dictionary<ItemFilter, IEnumerable<LocationDefinition>> filteredLocationsMatchingRules = new Dictionary<ItemFilter, IEnumerable<LocationDefinition>>();
            private Dictionary<ItemFilter, bool> hiddenRules = new Dictionary<ItemFilter, bool>();
            private IDictionary<string, LocationDefinition> selectedLocations = new Dictionary<string, LocationDefinition>();
            private object cacheLock = new object();

            public UndergroundRatesFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls) :
                base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                // Ensure locations matching rules are up to date, without blocking the main thread
                Action start = () => UpdateLocationsMatchingRules(Canvas.CurrentSchedule.ProductionRateRules);
                // Fills the caches on a thread pool thread; CanObjectBeVisible takes the same lock
                // and fills any missing entry itself, so it need not wait for this run.
                start.BeginInvoke(null, null);
            }

            public override void Dispose()
            {
                base.Dispose();

                allLocationsMatchingRules.Clear();
                filteredLocationsMatchingRules.Clear();
                hiddenRules.Clear();
                selectedLocations.Clear();
            }

            protected override void OnCanvasSelectionChanged()
            {
                base.OnCanvasSelectionChanged();

                // Cleared before rebuilding so an empty selection leaves no stale locations
                // behind.
                selectedLocations.Clear();

                if (FilteredObjects.Any())
                {
                    IList<object> locations, rules, rest;
                    FilteredObjects.SplitByCondition(o => o is LocationDefinition, out locations, out rest);
                    rest.SplitByCondition(o => o is MiningRateRule, out rules, out rest);
                    // Only underground locations with a name can be keyed by name, so others are
                    // dropped before building the map.
                    var locationDefs = locations.Cast<LocationDefinition>().Where(l => l.Configuration == LocationDefinition.LocationConfiguration.Underground && !string.IsNullOrEmpty(l.Name));
                    selectedLocations = locationDefs.SafeToDictionary(h => h.Name);
                }
            }

            protected override void OnCanvasFilteredScheduleSetupChanged()
            {
                //These caches requires recalculation
                allLocationsMatchingRules.Clear();
                filteredLocationsMatchingRules.Clear();
                hiddenRules.Clear();
            }

            protected override bool CanObjectBeVisible(MiningRateRule r)
            {
                bool existsInSchedule;
                bool existsInFilterSchedule;
                bool hidden;
                bool visible = false;
                // The cache may be cleared and filled on the background thread at the same time,
                // so the update and the reads are done under the lock.
                lock (cacheLock)
                {
                    // Update cache if required
                    UpdateRateRuleCache(r);

                    // Use cache to see if matching location exists in schedule
                    existsInSchedule = r.LocationWildcard != null && allLocationsMatchingRules[r.LocationWildcard].Any();
                    existsInFilterSchedule = r.LocationWildcard != null && filteredLocationsMatchingRules[r.LocationWildcard].Any();
                
                    // Use cache to see if the matching location should be hidden
                    hidden = r.LocationWildcard != null && hiddenRules.ContainsKey(r.LocationWildcard);
                }

                //Check if it is visible
                if (!hidden)
                {
                    // A rule matching schedule locations is shown only when one of them passes the
                    // canvas filter; a rule matching none, or with no wildcard, is shown anyway.
                    // For example, a rule matching 3 locations of which 0 are filtered in is
                    // hidden.
                    if (existsInSchedule)
                    {
                        visible = existsInFilterSchedule;
                    }
                    else
                    {
                        visible = true;
                    }
                }
                return visible;
            }

            protected override bool ShouldObjectBeVisible(MiningRateRule r, IDictionary<object, bool> selectedObjects)
            {
                // With no wildcard the rule is shown for any selection; otherwise at least one
                // selected location must match it.
                return r.LocationWildcard == null || selectedLocations.AnyMatchFilter(r.LocationWildcard);
            }

            /// <summary>
            /// This method is called whenever a new rule is being produced in filter mode.
            /// It should initialise every property that affects the ShouldObjectBeVisible
            /// calculation in such a way as to ensure the next object automatically matches
            /// the relevant selections, or at least be visible.
            /// </summary>
            protected override void InitNewFilterModeRow(MiningRateRule rule)
            {
                // Only when the first filtered object is a location is the new rule pinned to it,
                // so it matches the current selection.
                if (FilteredObjects.FirstOrDefault() is LocationDefinition)
                {
                    var location = FilteredObjects.FirstOrDefault() as LocationDefinition;
                    rule.LocationWildcard = new SpecificItemFilter(location);
                }
            }

            #region Location calculation

            // Note: The filtering may run on a background thread, and modify the locations matching rules caches.
            // Use this function to update the caches by iterating the rules.
            private void UpdateLocationsMatchingRules(IEnumerable<MiningRateRule> rules)
            {
                lock (cacheLock)
                {
                    allLocationsMatchingRules.Clear();
                    filteredLocationsMatchingRules.Clear();
                    hiddenRules.Clear();

                    // Each rule is added under the lock, so readers never see a part built cache.
                    foreach (var rule in rules)
                    {
                        UpdateRateRuleCache(rule);
                    }
                }
            }

            private void UpdateRateRuleCache(MiningRateRule r)
            {
                var location = r.LocationWildcard;

                // Note: Can't lazily cache this calculation as the CanvasSelectionFilterModeController may call CanObjectBeVisible()
                // after the selection/schedule changes and before we're informed of this via CanvasSelectionChanged and CanvasFilteredScheduleSetupChanged.
                if (location != null && !allLocationsMatchingRules.ContainsKey(location))
                {
                    // Empty by default, so FilterHelper.Nothing and unhandled filters are cached
                    // as matching no locations.
                    IEnumerable<LocationDefinition> all = new LocationDefinition[0];
                    IEnumerable<LocationDefinition> filtered = new LocationDefinition[0];

                    // If no exact location, still show everything unfiltered - locations may not exist manually, or be added by another activity
                    //Specific location?
                    SpecificItemFilter specificFilter = location as SpecificItemFilter;
                    if (specificFilter != null)
                    {
                        LocationDefinition loc = specificFilter.Item as LocationDefinition;
                        if (loc != null)
                        {
                            // A specific location counts as filtered only when it is underground
                            // and accepted by the canvas filter.
                            bool isFilteredLocation = (loc.Configuration == LocationDefinition.LocationConfiguration.Underground &&
                                Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(loc));
                            all = new[] { loc };
                            filtered = isFilteredLocation ? all : new LocationDefinition[0];
                        }
                        else
                        {
                            // Not a LocationDefinition SpecificFilterItem, Hide these rules, as we are not able to count them.
                            hiddenRules[location] = true;
                        }
                    }
                    else if (location == FilterHelper.All)
                    {
                        // FilterHelper.All takes every location as is, with no wildcard matching.
                        all = Canvas.CurrentSchedule.Locations;
                        filtered = Canvas.FilteredScheduleSetup.Locations;
                    }
                    else if (location != FilterHelper.Nothing)
                    {
                        all = Canvas.CurrentSchedule.Locations.Filter(location);
                        // The filtered set is matched by the filter's text with empty wildcards
                        // matching nothing, while the full set is matched by the filter object
                        // itself.
                        filtered = Canvas.FilteredScheduleSetup.Locations.Filter(location.ToString(), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone);
                    }

                    // Cache the result
                    allLocationsMatchingRules[location] = all.ToArray();
                    filteredLocationsMatchingRules[location] = filtered.ToArray();
                }
            }
            #endregion
        }

        /// <summary>
        /// Summary: An implementation of a CanvasSelectionSyncronizer which ensures that the 
        /// corresponding Locations get highlighted when a given Production Rate is hovered 
        /// or selected in the grid.
        /// </summary>
        private class UndergroundRateCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public UndergroundRateCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController) :
                base(canvas, grid, filterController)
            {
            }

            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object,bool> objects)
            {
                var rate = Grid.GetRow(hoverRowHandle) as MiningRateRule;
                if (rate != null)
                {
                    // Location filters only apply to 'underground' locations
                    var undergroundLocations = Canvas.FilteredScheduleSetup.Locations.Where(l => MaterialMovementHelper.IsMiningLocation(l) &&
                        l.Configuration == LocationDefinition.LocationConfiguration.Underground);
                    // Only the hovered rate is highlighted, limited to underground
                    // locations that pass the canvas filter.
                    foreach (var loc in undergroundLocations.Filter(rate.LocationWildcard))
                    {
                        objects[loc] = true;
                    }                 
                }
            }

            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                // With nothing selected on the canvas no rows are picked.
                if (selected.Any())
                {
                    // Location filters only apply to 'underground' locations
                    var undergroundLocations = Canvas.FilteredScheduleSetup.Locations.Where(l => MaterialMovementHelper.IsMiningLocation(l) &&
                        l.Configuration == LocationDefinition.LocationConfiguration.Underground);
                    var locationNameMap = undergroundLocations.SafeToDictionary(l => l.Name);
                    foreach (var kvp in GetVisibleRows<MiningRateRule>())
                    {
                        var matchingLocations = locationNameMap.Filter(kvp.Value.LocationWildcard);
                        if (matchingLocations.Any(l => selected.ContainsKey(l)))
                        {
                            rows[kvp.Key] = true;
                        }
                    }
                }
            }
        }

        private UndergroundRatesFilterModeController modeController;

        protected CanvasSelectionSyncronizer syncronizer;

        public UndergroundRatesSummary()
        {
            // Lets users choose a resource wildcard matching nothing.
            ResourceWildcardEdit.ShowWildcardNothing = true;
            colLength.Visible = false;
        }

        public override object CreateDataRow()
        {
            return new ProductionRateRule();
        }

        protected override bool RequireCanvas
        {
            get
            {
                return true;
            }
        }

        public override string GridLayoutKey
        {
            get { return "UndergroundProductionRatesGrid"; }
        }

        protected override void OnConnectCanvas()
        {
            modeController = new UndergroundRatesFilterModeController(Canvas, GridView, CommonListControls);
            syncronizer = new UndergroundRateCanvasSelectionSyncronizer(Canvas, GridView, modeController);
            // Undone in OnDisconnectCanvas, which also disposes both helpers and sets them to
            // null.
            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
        }

        protected override void OnDisconnectCanvas()
        {
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
            modeController.Dispose();
            modeController = null;
            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void InitRateRules()
        {
            rateRules = CurrentSchedule.ProductionRateRules;
        }

        protected override INamedObject[] LocationWildcardSource
        {
            get
            {
                // The wildcard editor offers only named underground locations; an empty
                // list is used when there is no filtered setup.
                return (from l in (FilteredScheduleSetup != null ? FilteredScheduleSetup.Locations : new LocationDefinition[0])
                        where !string.IsNullOrEmpty(l.Name) && MaterialMovementHelper.IsMiningLocation(l) &&
                            l.Configuration == LocationDefinition.LocationConfiguration.Underground
                        select l).Cast<INamedObject>().ToArray();
            }
        }

        protected override AdvancedSettings.Category? AdvancedSettingsCategory
        {
            get { return AdvancedSettings.Category.ProductionRates; }
        }

        public override string ControlTitle
        {
            get
            {
                return Localizer.Format(() => Properties.Resources.DevelopmentPanel_UndergroundRatesSummary_Caption);
            }
        }

        public override string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Properties.Resources.Locations_Column_Caption); }
        }

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            XElement xml = new XElement(settings[GridLayoutKey]);
            commonListControls1.SetLayoutXML(xml.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(GridView, xml.Element("grid"));
            modeController.LoadSettings(xml.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            var xml = new List<XElement>();

            xml.Add(new XElement("grid", GridLayoutHelper.GetLayoutXML(GridView)));
            // The mode controller only exists while a canvas is connected, so the autofilter
            // element may be left out of the saved layout.
            if (modeController != null)
            {
                xml.Add(new XElement("autofilter", modeController.SaveSettings()));
            }
            xml.Add(new XElement("commonListControls", commonListControls1.GetLayoutXML()));

            settings.Set(new XElement(GridLayoutKey, xml.ToArray()));
        }

        private void Selection_SelectionChanged(object sender, System.EventArgs e)
        {
            // Passes on the whole canvas selection; OnCanvasSelectionChanged keeps only named ore
            // bin locations for matching.
            modeController.FilteredObjects = Canvas.Selection.SelectedObjects;
            
        }
    }
}
