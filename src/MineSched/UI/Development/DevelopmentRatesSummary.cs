/*
 * Shows the development rate rules as a grid panel that is tied to a development canvas. The base
 * summary is given the rule collection, the row factory, the heading list used for location
 * wildcards, the captions and the settings persistence. Connecting the canvas builds two objects.
 * A filter mode controller decides which rules stay visible for the canvas selection and the
 * filtered schedule. A syncronizer maps between hovered or selected grid rows and headings on the
 * canvas. Disconnecting disposes both. Loading and saving settings read and write one XML element
 * that holds the grid, autofilter and common list control layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.Development
{
    [System.ComponentModel.ToolboxItem(true)]
    public class DevelopmentRatesSummary : BaseMiningRatesSummary
    {
        private DevelopmentRatesFilterModeController modeController;
        private CanvasSelectionSyncronizer syncronizer;

        public DevelopmentRatesSummary()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;
            colLength.Visible = true;
        }

        public override string GridLayoutKey
        {
            // This key is used as the element name both when saving and when loading, so changing
            // it leaves previously saved layouts unread.
            get { return "DevelopmentRatesGrid"; }
        }

        protected override void OnDeferredAfterInitialized()
        {
            base.OnDeferredAfterInitialized();
            // It is handed the filter mode controller, so it is built here only when the controller
            // already exists; otherwise OnConnectCanvas builds it.
            if (syncronizer == null && modeController != null)
                syncronizer = new DevelopmentRateCanvasSelectionSyncronizer(Canvas, GridView, modeController);
        }

        protected override void OnConnectCanvas()
        {
            // The controller is created first because the syncronizer takes it as its filter
            // controller.
            modeController = new DevelopmentRatesFilterModeController(Canvas, GridView, CommonListControls);
            if (syncronizer == null)
                syncronizer = new DevelopmentRateCanvasSelectionSyncronizer(Canvas, GridView, modeController);
        }

        protected override void OnDisconnectCanvas()
        {
            // Both are disposed and nulled, so the next connect or deferred initialization builds
            // fresh instances. Disposing the controller also empties its heading caches.
            if (modeController != null)
            {
                modeController.Dispose();
                modeController = null;
            }
            if (syncronizer != null)
            {
                syncronizer.Dispose();
                syncronizer = null;
            }
        }

        protected override void InitRateRules()
        {
            // The rules come from the current schedule's development setup.
            rateRules = CurrentSchedule.DevelopmentSetup.DevelopmentRateRules;
        }

        public override object CreateDataRow()
        {
            // Rows added in the grid become DevelopmentRateRule instances.
            return new DevelopmentRateRule();
        }

        protected override INamedObject[] LocationWildcardSource
        {
            // Wildcard choices come from the current development design's headings, sorted by
            // name.
            get { return CurrentDevelopment.Design.HeadingsSortedByName; }
        }

        protected override AdvancedSettings.Category? AdvancedSettingsCategory
        {
            get { return AdvancedSettings.Category.DevelopmentRates; }
        }

        public override string ControlTitle 
        { 
            get { return Localizer.Format(() => Resources.DevelopmentPanel_DevelopmentRatesSummary_Caption); } 
        }

        public override string LocationsColumnCaption 
        { 
            get { return Localizer.Format(() => Resources.Headings_Column_Caption); } 
        }

        protected override bool RequireCanvas
        {
            get { return true; }
        }

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // Reads the element written by OnSaveSettings, using the same child names.
            // modeController is dereferenced directly, so the canvas must already be connected
            // when this runs.
            var element = settings[GridLayoutKey];
            commonListControls1.SetLayoutXML(element.Element("commonListControls"));
            GridView.SetLayoutXML(element.Element("grid"));
            modeController.LoadSettings(element.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The three child element names must stay in step with those read in
            // OnDeferredLoadSettings.
            settings.Set(new System.Xml.Linq.XElement(GridLayoutKey,
                                                   new System.Xml.Linq.XElement("grid", GridView.GetLayoutXML()),
                                                   new System.Xml.Linq.XElement("autofilter", modeController.SaveSettings()),
                                                   new System.Xml.Linq.XElement("commonListControls",
                                                                                commonListControls1.GetLayoutXML())));
        }

        /// <summary>
        /// Decides rule visibility in filter mode. It keeps two caches keyed by a rule's
        /// LocationWildcard: the headings that wildcard matches in the whole design, and those it
        /// matches in the canvas's filtered setup. It also holds the canvas selection, split into
        /// headings keyed by name and rate rules.
        /// </summary>
        private class DevelopmentRatesFilterModeController : CanvasSelectionFilterModeController<MiningRateRule>
        {
            private Dictionary<ItemFilter, IEnumerable<Heading>> allHeadingsMatchingRules =
                new Dictionary<ItemFilter, IEnumerable<Heading>>();
            private Dictionary<ItemFilter, IEnumerable<Heading>> filteredHeadingsMatchingRules =
                new Dictionary<ItemFilter, IEnumerable<Heading>>();
            private IDictionary<string, Heading> selectedHeadings = new Dictionary<string, Heading>();
            private List<MiningRateRule> selectedMiningRateRules = new List<MiningRateRule>();
            /// <summary>
            /// Guards the two caches, which are filled on a thread pool thread from the constructor
            /// and also from CanObjectBeVisible.
            /// </summary>
            private readonly object cacheLock = new object();

            public DevelopmentRatesFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                // go async on a ThreadPool thread, because our canvas lacks DevelopmentRateRules at this stage
                new Action(() => UpdateHeadingsMatchingRules(Canvas.CurrentDevelopment.DevelopmentRateRules))
                    .BeginInvoke(null, null);
            }

            public override void Dispose()
            {
                base.Dispose();

                allHeadingsMatchingRules.Clear();
                filteredHeadingsMatchingRules.Clear();
                selectedHeadings.Clear();
                selectedMiningRateRules.Clear();
            }

            protected override void OnCanvasSelectionChanged()
            {
                base.OnCanvasSelectionChanged();
                // The selection sets are rebuilt on every canvas selection change, and they stay
                // empty when nothing is filtered.
                selectedHeadings.Clear();
                selectedMiningRateRules.Clear();
                if (FilteredObjects.Any())
                {
                    IList<object> headings;
                    IList<object> miningRateRules;
                    IList<object> junk;
                    // Each SplitByCondition call returns the matching objects and the remainder.
                    // The second call pulls rate rules out of the remainder, and any other kind of
                    // object is dropped. Headings without a name are left out because the set is
                    // keyed by Name.
                    FilteredObjects.SplitByCondition(o => o is Heading, out headings, out junk);
                    junk.SplitByCondition(o => o is MiningRateRule, out miningRateRules, out junk);
                    var filteredHeadings = headings.Cast<Heading>().Where(l => !string.IsNullOrEmpty(l.Name));
                    selectedHeadings = filteredHeadings.SafeToDictionary(h => h.Name);

                    selectedMiningRateRules.AddRange(miningRateRules.Cast<MiningRateRule>());
                }
            }

            protected override void OnCanvasFilteredScheduleSetupChanged()
            {
                // The filtered setup changed, so every cached match may be stale. Entries are
                // refilled lazily when CanObjectBeVisible next asks for each wildcard.
                allHeadingsMatchingRules.Clear();
                filteredHeadingsMatchingRules.Clear();
            }

            private void UpdateHeadingsMatchingRules(IEnumerable<MiningRateRule> rules)
            {
                // Rebuilds both caches from scratch for the given rules while holding the lock.
                lock (cacheLock)
                {
                    allHeadingsMatchingRules.Clear();
                    filteredHeadingsMatchingRules.Clear();
                    foreach (var r in rules)
                    {
                        UpdateRateRuleCache(r);
                    }
                }
            }

            protected override bool CanObjectBeVisible(MiningRateRule r)
            {
                // If the base rule fails, the rule's cache entry is made sure of first. A rule
                // with no wildcard, or whose wildcard matches no heading in the design, stays
                // visible. Otherwise it is visible only if at least one match survives the filter.
                // For example, a wildcard matching headings A and B, under a filter that keeps
                // only C, hides the rule.
                if (base.CanObjectBeVisible(r))
                {
                    return true;
                }

                lock (cacheLock)
                {
                    UpdateRateRuleCache(r);
                }

                // A null wildcard is never looked up. For any non-null wildcard,
                // UpdateRateRuleCache has just added an entry to both dictionaries.
                var allHeadingsMatched = r.LocationWildcard != null && allHeadingsMatchingRules[r.LocationWildcard].Any();
                var filteredHeadingsMatched = r.LocationWildcard != null && filteredHeadingsMatchingRules[r.LocationWildcard].Any();

                if (allHeadingsMatched)
                {
                    return filteredHeadingsMatched;
                }

                return true;
            }

            protected override bool ShouldObjectBeVisible(MiningRateRule r, IDictionary<object, bool> selectedObjects)
            {
                // A selected rate rule takes precedence, and only the first one counts. A rule
                // then shows if it has no wildcard or if its wildcard accepts the selected rule's
                // wildcard text. Otherwise a rule shows if it has no wildcard or if it matches any
                // selected heading.
                var selectedRateRule = selectedMiningRateRules.FirstOrDefault();
                if (selectedRateRule != null)
                {
                    return r.LocationWildcard == null ||
                           r.LocationWildcard.AcceptItem(selectedRateRule.LocationWildcard.ToString());
                }

                return r.LocationWildcard == null ||
                       FilterHelper.AnyMatchFilter(selectedHeadings, r.LocationWildcard);
            }

            protected override void InitNewFilterModeRow(MiningRateRule r)
            {
                // A row added while filtering is pointed at the first filtered object, but only
                // when that object is a heading.
                if (FilteredObjects.FirstOrDefault() is Heading)
                {
                    var firstMatch = FilteredObjects.FirstOrDefault() as Heading;
                    r.LocationWildcard = new SpecificItemFilter(firstMatch);
                }
            }

            private void UpdateRateRuleCache(MiningRateRule r)
            {
                // Matches are computed once for each distinct wildcard, and the key lookup relies
                // on the wildcard's own equality.
                if (r.LocationWildcard != null && !allHeadingsMatchingRules.ContainsKey(r.LocationWildcard))
                {
                    var match = Enumerable.Empty<Heading>();
                    var filteredMatch = Enumerable.Empty<Heading>();
                    // A specific heading matches only itself, and it counts as filtered if the
                    // current filter accepts it. All matches every design heading against every
                    // filtered heading. Any other wildcard except Nothing is applied to both
                    // lists, with the filtered side matched by its text and an empty pattern
                    // matching none. Nothing, or a specific item that is not a Heading, leaves
                    // both lists empty.
                    var specificItemFilter = r.LocationWildcard as SpecificItemFilter;
                    if (specificItemFilter != null)
                    {
                        var heading = specificItemFilter.Item as Heading;
                        if (heading != null)
                        {
                            match = new[] { heading };
                            filteredMatch = Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(heading)
                                ? match
                                : Enumerable.Empty<Heading>();
                        }
                    }
                    else if (r.LocationWildcard == FilterHelper.All)
                    {
                        match = Canvas.CurrentSchedule.DevelopmentSetup.Design.Headings;
                        filteredMatch = Canvas.FilteredScheduleSetup.Headings;
                    }
                    else if (r.LocationWildcard != FilterHelper.Nothing)
                    {
                        match = Canvas.CurrentSchedule.DevelopmentSetup.Design.Headings.Filter(r.LocationWildcard);
                        filteredMatch = Canvas.FilteredScheduleSetup.Headings.Filter(r.LocationWildcard.ToString(), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone);
                    }

                    // ToArray fixes the matches at this moment, so the cached lists are not
                    // evaluated again later against changed data.
                    allHeadingsMatchingRules[r.LocationWildcard] = match.ToArray();
                    filteredHeadingsMatchingRules[r.LocationWildcard] = filteredMatch.ToArray();
                }
            }
        }

        /// <summary>
        /// Hovering a rule row highlights the filtered headings that the rule's wildcard matches.
        /// Selecting headings on the canvas marks every visible rule row whose wildcard matches one
        /// of them.
        /// </summary>
        private class DevelopmentRateCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public DevelopmentRateCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
            }

            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
            {
                // Only the hovered row is used, and the selected row handles play no part.
                var selectedObject =
                    Grid.GetRow(hoverRowHandle) as MiningRateRule;
                if (selectedObject != null)
                {
                    foreach (var m in FilterHelper.Filter(Canvas.FilteredScheduleSetup.Headings, selectedObject.LocationWildcard))
                    {
                        objects[m] = true;
                    }
                }

            }


            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                if (selected.Any())
                {
                    // The selection is narrowed to headings in the filtered setup and keyed by
                    // name before each visible rule row is tested against it.
                    var selectedWorkplaces = Canvas.FilteredScheduleSetup.Headings.Where(selected.ContainsKey);
                    var dic = selectedWorkplaces.SafeToDictionary(h => h.Name);

                    foreach (var rule in GetVisibleRows<MiningRateRule>())
                    {
                        if (FilterHelper.AnyMatchFilter(dic, rule.Value.LocationWildcard))
                        {
                            rows[rule.Key] = true;
                        }
                    }
                }
            }
        }
    }
}
