/*
 * Keeps per-location caches of the starting maximum-rate rule and the starting priority for a
 * filtered-locations layer, and marks labels for redrawing when rate rules, priorities, design
 * parameters or heading parameters change. Connect subscribes to the rate-rule list, the priority
 * list and the design's per-location parameter event, then builds both caches; Disconnect removes
 * those three subscriptions. A cache is set to null when its source list or the filtered schedule
 * setup changes. BeforeDraw rebuilds any null cache, so each draw pass starts with both
 * dictionaries filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Graphics
{
    public class LocationSummaryDrawer : FilteredLocationsDrawer
    {
        public static readonly Font LabelFont = new Font("Tahoma", 8);
        public static readonly Color ChangeLabelColour = Color.FromArgb(90, 90, 90);

        /// <summary>
        /// Maps each location matched by an active zero-length MAX_RATE rule to that rule; null
        /// means stale until UpdateResourceRateCache rebuilds it.
        /// </summary>
        private Dictionary<LocationDefinition, MiningRateRule> startingRates;
        /// <summary>
        /// Maps each location matched by an active initial priority definition to that definition;
        /// null means stale until UpdatePrioritiesCache rebuilds it.
        /// </summary>
        private Dictionary<LocationDefinition, PriorityDefinition> startingPriorities;

        public LocationSummaryDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {
            // Hands the scenario's location list to the base drawer as the set of items to draw.
            Connect(Canvas.Scenario.ScheduleDefinition.Locations);
        }

        public override void Connect()
        {
            Canvas.Scenario.ScheduleDefinition.ProductionRateRules.ListChanged += ResourceRateCacheDependencyChanged;
            // Both builders act only when their cache is null, so connecting again keeps
            // dictionaries that are already built.
            UpdateResourceRateCache();
            UpdatePrioritiesCache();
            Scenario.ScheduleDefinition.DevelopmentSetup.Design.ParametersChangedForLocations += DesignOnParametersChangedForLocations;
            Canvas.Scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions.ListChanged += ProductionInitialPriorityDefinitionsChanged;
            base.Connect();
        }

        /// <summary>
        /// Drops the priority cache on any list change, then redraws labels for a single location
        /// when an item was changed or added and its wildcard text is a location name.
        /// </summary>
        private void ProductionInitialPriorityDefinitionsChanged(object sender, ListChangedEventArgs e)
        {
            // Cleared for every change type, including removals and resets, so the next BeforeDraw
            // rebuilds it from the current list.
            startingPriorities = null;
            var list = sender as BindingList<PriorityDefinition>;
            if (list != null && (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.ItemAdded))
            {
                // For ItemChanged and ItemAdded, NewIndex is the position of the affected
                // definition.
                var priorityDefinition = list[e.NewIndex];
                var wildcard = priorityDefinition.LocationWildcard;
                INamedObject namedObject;
                // Only an exact name match redraws anything; e.g. a wildcard whose text is one
                // location's name redraws that location's labels, while any other text finds no
                // entry and redraws nothing here.
                if (Canvas.Scenario.ScheduleDefinition.LocationsLookup.TryGetValue(wildcard.ToString(), out namedObject))
                    SetNeedsRedrawing(new[] { (LocationDefinition)namedObject }, GraphicsTypes.Labels);
            }
        }

        public override void Disconnect()
        {
            Scenario.ScheduleDefinition.DevelopmentSetup.Design.ParametersChangedForLocations -= DesignOnParametersChangedForLocations;
            Canvas.Scenario.ScheduleDefinition.ProductionRateRules.ListChanged -= ResourceRateCacheDependencyChanged;
            Canvas.Scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions.ListChanged -= ProductionInitialPriorityDefinitionsChanged;
            base.Disconnect();
        }

        /// <summary>
        /// Labels need filtered labels turned on plus at least one of: user-defined parameters
        /// (only when there are parameters to display), production rate, or starting priority.
        /// </summary>
        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                var displayOptions = DevelopmentSetup.DisplayOptions;
                return
                    displayOptions[DisplayOptions.Option.FilteredLabels] &&
                    ((displayOptions.HasDisplayedParameters && displayOptions[DisplayOptions.Option.UserDefinedParameters]) || displayOptions[DisplayOptions.Option.ProductionRate] ||
                     displayOptions[DisplayOptions.Option.StartingPriority]);
            }
        }

        /// <summary>
        /// Rules that match the same location overwrite one another, so the last matching rule in
        /// list order wins; e.g. if the first and third rules both match location A, A maps to the
        /// third.
        /// </summary>
        private void UpdateResourceRateCache()
        {
            if (startingRates == null)
            {
                startingRates = new Dictionary<LocationDefinition, MiningRateRule>();
                // Keeps only rules whose Length equals 0 under the Smidgen.Within0005 comparison,
                // so just rules at the start count as starting rates.
                foreach (var r in Scenario.ScheduleDefinition.ProductionRateRules.Where(r => r.Active && r.Parameter == "MAX_RATE" && Smidgen.Within0005.Equals(0m, r.Length)))
                    foreach (var location in Scenario.ScheduleDefinition.Locations.Filter(r.LocationWildcard))
                        startingRates[location] = r;
            }
        }

        /// <summary>
        /// Same last-one-wins rule as the rate cache: a later active definition matching a location
        /// replaces an earlier one.
        /// </summary>
        private void UpdatePrioritiesCache()
        {
            if (startingPriorities == null)
            {
                startingPriorities = new Dictionary<LocationDefinition, PriorityDefinition>();
                foreach (var p in Scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions.Where(p => p.Active))
                    foreach (var location in Scenario.ScheduleDefinition.Locations.Filter(p.LocationWildcard))
                        startingPriorities[location] = p;
            }
        }

        /// <summary>
        /// Lazily rebuilds whichever caches were cleared since the last draw, before any item is
        /// drawn.
        /// </summary>
        protected override void BeforeDraw()
        {
            UpdateResourceRateCache();
            UpdatePrioritiesCache();
        }

        public override void OnDisplayOptionParametersChanged()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        /// <summary>
        /// Both caches are cleared before the base handler runs.
        /// </summary>
        public override void OnFilteredScheduleSetupChanged()
        {
            startingRates = null;
            startingPriorities = null;
            base.OnFilteredScheduleSetupChanged();
        }

        /// <summary>
        /// Only the rate cache is cleared; the priority cache is kept, and every item is marked for
        /// a full redraw.
        /// </summary>
        private void ResourceRateCacheDependencyChanged(object sender, EventArgs eventArgs)
        {
            startingRates = null;
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        /// <summary>
        /// Redraws labels only for the locations the design reports, leaving entities and other
        /// locations untouched.
        /// </summary>
        private void DesignOnParametersChangedForLocations(LocationDefinition[] locations)
        {
            SetNeedsRedrawing(locations, GraphicsTypes.Labels);
        }

        public override void OnHeadingParametersReset()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
        }

        protected override void DrawLabels(LocationDefinition location, GraphicsItems graphics)
        {
        }
    }
}
