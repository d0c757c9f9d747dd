/*
 * Builds one text label at each filtered heading, stacking the heading's initial parameter text
 * with its starting mining rate and initial priority when those display options are on. Two
 * dictionaries cache, per heading, the matching active zero-length MAX_RATE rule and the matching
 * active priority definition. They are filled in the constructor and in BeforeDraw only when null.
 * Changes to rate rules, priority definitions or the filtered setup set them to null, so the next
 * draw rebuilds them. Parameter and priority list edits are passed on as heading-changed
 * broadcasts so only the affected headings are redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Graphics3D;
using System.Drawing;
using MineSched.Model.Development;

namespace MineSched.Graphics
{

    public class HeadingSummaryDrawer : FilteredHeadingsDrawer
    {

        /// <summary>
        /// Fills both caches at construction so they already hold values before the first
        /// BeforeDraw.
        /// </summary>
        public HeadingSummaryDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            this.UpdateResourceRateCache();
            this.UpdatePrioritiesCache();
        }

        /// <summary>Drawing font of all heading's name label.</summary>
        public static readonly Font LabelFont = new Font("Tahoma", 8);

        /// <summary>Colour of all heading's name label.</summary>
        public static readonly Color ChangeLabelColour = Color.FromArgb(90, 90, 90);

        //These are the cached rates per heading
        private Dictionary<Heading, MiningRateRule> startingRates;
        //These are the cached priorities per heading
        private Dictionary<Heading, PriorityDefinition> startingPriorities;


        /// <summary>
        /// Subscribes four handlers before the base connects; Disconnect removes the same four, so
        /// the two must be called in pairs.
        /// </summary>
        public override void Connect()
        {// call base connect
            // connect to subscriptions for events
            this.Canvas.DevelopmentSetup.DevelopmentRateRules.ListChanged += ResourceRateCacheDependencyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ItemPropertyChanged += ParametersOnItemPropertyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ListChanged += InitialParametersOnListChanged;
            this.Canvas.DevelopmentSetup.DevelopmentInitialPriorityDefinitions.ListChanged += DevelopmentInitialPriorityDefinitionsChanged;

            base.Connect();
        }

        /// <summary>
        /// Any change type clears the priority cache, but only edited or added definitions trigger
        /// a redraw broadcast. A wildcard whose text is not a key in HeadingsLookup, or any
        /// deletion, only clears the cache.
        /// </summary>
        private void DevelopmentInitialPriorityDefinitionsChanged(object sender, ListChangedEventArgs e)
        {
            this.startingPriorities = null;
            var priorities = sender as BindingList<PriorityDefinition>;
            // && binds tighter than ||, so both arms require a non-null list; if the cast fails,
            // the only effect is the cleared cache.
            if (priorities != null && e.ListChangedType == ListChangedType.ItemChanged ||
                e.ListChangedType == ListChangedType.ItemAdded && priorities != null)
            {
                // For ItemChanged and ItemAdded, NewIndex is the position of the affected
                // definition.
                var prio = priorities[e.NewIndex];
                var lw = prio.LocationWildcard;
                Heading heading;
                if (Canvas.DevelopmentSetup.Design.HeadingsLookup.TryGetValue(lw.ToString(), out heading))
                {
                    Canvas.DevelopmentSetup.Design.BroadcastHeadingsChanged(this, new[]{ heading });
                }
            }
        }

        public override void Disconnect()
        {// call base disconnect
            // unsubscribe from the events that we subscribed to.
            this.Canvas.DevelopmentSetup.DevelopmentRateRules.ListChanged -= ResourceRateCacheDependencyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ItemPropertyChanged -= ParametersOnItemPropertyChanged;
            this.Canvas.DevelopmentSetup.Design.InitialParameters.ListChanged -= InitialParametersOnListChanged;
            this.Canvas.DevelopmentSetup.DevelopmentInitialPriorityDefinitions.ListChanged -= DevelopmentInitialPriorityDefinitionsChanged;

            base.Disconnect();
        }

        /// <summary>
        /// Checked before any labels are built so headings are skipped when no label content is
        /// switched on at all.
        /// </summary>
        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                var options = this.DevelopmentSetup.DisplayOptions;
                // check to see if any of the headings will generate a label before attempting to generate the label,
                // as scrolling becomes very sluggish on the design geometry for some large schedules.
                bool any = false;
                // The parameters option counts only when some parameters are set to be displayed;
                // names, rates or priorities each enable labels on their own.
                if (options.HasDisplayedParameters && (options[DisplayOptions.Option.Parameters]) // Note: This is if ShowParameters label option is enabled
                 || options[DisplayOptions.Option.HeadingNames] 
                 || options[DisplayOptions.Option.HeadingRates]
                 || options[DisplayOptions.Option.HeadingPriorities]
                )
                    any = true;
                return any;
            }
        }

        /// <summary>
        /// A parameter display change can alter every label, so every item is marked for a full
        /// redraw.
        /// </summary>
        public override void OnDisplayOptionParametersChanged()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        /// <summary>
        /// Drops both caches because the filtered setup decides which headings exist; the next
        /// BeforeDraw rebuilds them.
        /// </summary>
        public override void OnFilteredScheduleSetupChanged()
        {
            this.startingRates = null;
            this.startingPriorities = null;
            base.OnFilteredScheduleSetupChanged();
        }

        /// <summary>
        /// Keeps only active MAX_RATE rules whose Length equals 0 under Smidgen.Within0005, and
        /// maps every heading matched by each rule's wildcard to that rule. Empty wildcards are
        /// passed with EmptyMeansNone. Later rules overwrite earlier ones: if rules R1 then R2 both
        /// match heading H, H keeps R2.
        /// </summary>
        private void UpdateResourceRateCache()
        {
            if (startingRates == null)
            {
                this.startingRates = new Dictionary<Heading, MiningRateRule>();
                foreach (var miningRateRule in this.DevelopmentSetup.DevelopmentRateRules.Where(r => r.Active && r.Parameter == "MAX_RATE" && Smidgen.Within0005.Equals(0m, r.Length)))
                {
                    foreach (var heading in this.DevelopmentSetup.Design.GetHeadingsByFilter(miningRateRule.LocationWildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone))
                    {
                        this.startingRates[heading] = miningRateRule;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as the rate cache over all active priority definitions, with later
        /// definitions in list order winning for a shared heading.
        /// </summary>
        private void UpdatePrioritiesCache()
        {
            if (startingPriorities == null)
            {
                this.startingPriorities = new Dictionary<Heading, PriorityDefinition>();
                foreach (var priorityRule in this.DevelopmentSetup.DevelopmentInitialPriorityDefinitions.Where(p => p.Active))
                {
                    foreach (var heading in this.DevelopmentSetup.Design.GetHeadingsByFilter(priorityRule.LocationWildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone))
                    {
                        this.startingPriorities[heading] = priorityRule;
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds only the caches that change handlers have set to null; otherwise the existing
        /// dictionaries are reused.
        /// </summary>
        protected override void BeforeDraw()
        {
            this.UpdateResourceRateCache();
            this.UpdatePrioritiesCache();
        }

        /// <summary>
        /// Skips unnamed headings and anchor points outside the view. Lines are added in a fixed
        /// order: parameter text, then rate, then priority. For example, parameter text "A", rate
        /// "50" and priority 3 give the three-line label "A", "50", "3". If nothing was collected,
        /// no label is created.
        /// </summary>
        protected override void DrawLabels(Heading heading, GraphicsItems graphics)
        {
            if (!string.IsNullOrEmpty(heading.Name))
            {
                PointOnHeading point = HeadingHelper.GetClosestPoint(heading, 0.0);
                if (this.IsPointVisible(point.Point))
                {
                    var labelText = CanvasGraphicsHelper.GetInitialParameterLabelText(heading, this.Scenario.ScheduleDefinition);
                    MiningRateRule rule;
                    // A heading with no cached rule, or with the rates option off, adds no rate
                    // line.
                    if (this.startingRates.TryGetValue(heading, out rule) && this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingRates])
                    {
                        labelText.Add(rule.Value);
                    }
                    PriorityDefinition priorityDefinition;
                    if (this.startingPriorities.TryGetValue(heading, out priorityDefinition) && this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingPriorities])
                    {
                        // Invariant culture keeps the priority's digits the same whatever the
                        // user's locale is.
                        labelText.Add(priorityDefinition.Priority.ToString(CultureInfo.InvariantCulture));
                    }
                    
                    if (labelText.Any())
                    {
                        //NOTE: We join the label here and create one label because the IGraphicsLabel interface does not currently support Infragistics.Win.UltraWinDataVisualization.TextVerticalAlignment.Center
                        // If that is supported in the future, this logic could change, leveraging that.
                        var labelAllText = string.Join(Environment.NewLine, labelText.ToArray());
                        // Joined into one label so the lines stay together as a single block; an
                        // empty string is passed as the layer name.
                        var label = this.View.CreateLabel(point.Point, labelAllText, LabelFont, ChangeLabelColour, 0, string.Empty);
                        graphics.AddLabel(label);
                    }
                }
            }
        }

        /// <summary>
        /// A parameter reset can change any heading's label, so everything is redrawn.
        /// </summary>
        public override void OnHeadingParametersReset()
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        /// <summary>
        /// Only the rate cache depends on the rate rules, so the priority cache is kept.
        /// </summary>
        void ResourceRateCacheDependencyChanged(object sender, EventArgs eventArgs)
        {
            this.startingRates = null;
        }

        /// <summary>
        /// Passes on the single edited parameter so only its heading is broadcast as changed.
        /// </summary>
        private void ParametersOnItemPropertyChanged(object sender, MineSched.Util.DynamicProperties.ItemPropertyChangedEventArgs<HeadingParameter, UserDefinedParameterDefinition> e)
        {
            ParametersChanged(e.Item);
        }

        /// <summary>
        /// ItemChanged broadcasts the one edited parameter's heading, while Reset broadcasts every
        /// drawn heading. All other change types, and senders that are not HeadingParameter lists,
        /// are ignored.
        /// </summary>
        private void InitialParametersOnListChanged(object sender, ListChangedEventArgs e)
        {
            var list = sender as BindingList<HeadingParameter>;
            if (list != null)
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    ParametersChanged(list[e.NewIndex]);
                }
                else if (e.ListChangedType == ListChangedType.Reset)
                {
                    // this branch occurs when new data is imported.
                    Canvas.DevelopmentSetup.Design.BroadcastHeadingsChanged(this, this.AllElements);
                }
            }
        }

        /// <summary>
        /// Maps each parameter to its heading and broadcasts them in one call; headings repeat if
        /// several parameters share one.
        /// </summary>
        private void ParametersChanged(params HeadingParameter[] headingParameters)
        {
            var headings = headingParameters.Select(p => p.Heading).ToArray();
            Canvas.DevelopmentSetup.Design.BroadcastHeadingsChanged(this, headings);
        }
    }
}
