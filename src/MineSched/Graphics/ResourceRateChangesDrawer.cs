/*
 * Marks development rate-rule positions along headings: for each active MAX_RATE rule with
 * positive Length, a cyan point and a text label go on every visible heading its wildcard matches,
 * at the point Length along it. AllElements supplies the rules sorted by wildcard text and then
 * Length, built lazily by UpdateHeadings together with an element lookup and a name-to-heading
 * lookup of the filtered headings. lastRule carries the previously drawn rule across items, reset
 * in BeforeDraw and set in AfterDrawItem, so a label shows only a rate or priority that differs
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Graphics
{
    public class ResourceRateChangesDrawer : BindingListDrawer<MiningRateRule>
    {
        public static readonly Font LabelFont = new Font("Tahoma", 8);
        public static readonly Color ChangeLabelColour = Color.FromArgb(90, 90, 90);

        /// <summary>
        /// Null at the start of each pass, so the first label shows every enabled value.
        /// </summary>
        private MiningRateRule lastRule;
        /// <summary>
        /// A null list marks all three lookups as stale; UpdateHeadings rebuilds them together.
        /// </summary>
        private List<MiningRateRule> allRates;
        private IDictionary<MiningRateRule, bool> allRatesLookup;
        private IDictionary<string, Heading> visibleHeadingsLookup;

        public ResourceRateChangesDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {
            Connect(DevelopmentSetup.DevelopmentRateRules);
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.RateChanges]; }
        }

        protected override bool IsLabelDisplayEnabled
        {
            get { return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.RateChanges] || DevelopmentSetup.DisplayOptions[DisplayOptions.Option.RateChanges] || DevelopmentSetup.DisplayOptions[DisplayOptions.Option.PriorityChanges]; }
        }

        /// <summary>
        /// Refreshes the sorted list before returning it, so a cleared list is never handed to the
        /// base drawer.
        /// </summary>
        protected override IEnumerable<MiningRateRule> AllElements
        {
            get
            {
                UpdateHeadings();
                return allRates;
            }
        }

        protected override IDictionary<MiningRateRule, bool> CreateAllElementsLookup()
        {
            UpdateHeadings();
            return allRatesLookup;
        }

        protected override void BeforeDraw()
        {
            lastRule = null;
        }

        protected override bool BeforeDrawItem(MiningRateRule rule)
        {
            // Length must be strictly positive; e.g. a rule at Length 0 is skipped here.
            return rule.Active && rule.Parameter.Equals("MAX_RATE") && 0 < rule.Length;
        }

        protected override void DrawEntities(MiningRateRule rule, GraphicsItems graphics)
        {
            // One point of size 8 per matching heading, each carrying its rule in Data.
            foreach (var point in GetHeadingPointsForRule(rule).Values)
            {
                IGraphicsPointEntity entity = View.CreatePoint(point, 8, EntityLayerName);
                entity.Data = rule;
                entity.Color = Color.Cyan;
                graphics.AddEntity(entity);
            }
        }

        protected override void DrawLabels(MiningRateRule rule, GraphicsItems graphics)
        {
            foreach (var point in GetHeadingPointsForRule(rule).Values)
            {
                if (!IsPointVisible(point))
                    continue;

                // The text depends on lastRule, so the same rule can get different text in a
                // different draw order.
                string label = GetRateChangeLabelText(DevelopmentSetup.DisplayOptions, rule, lastRule);
                IGraphicsLabel graphicsLabel = View.CreateLabel(point, label, LabelFont, ChangeLabelColour, 0, string.Empty);
                graphics.AddLabel(graphicsLabel);
            }
        }

        protected override void AfterDrawItem(MiningRateRule item)
        {
            lastRule = item;
        }

        /// <summary>
        /// Returns an empty dictionary for a null rule; keying by heading puts at most one point on
        /// each matched heading.
        /// </summary>
        private Dictionary<Heading, Vector3> GetHeadingPointsForRule(MiningRateRule rule)
        {
            Dictionary<Heading, Vector3> points = new Dictionary<Heading, Vector3>();
            if (rule != null)
            {
                UpdateHeadings();
                foreach (var heading in visibleHeadingsLookup.Filter(rule.LocationWildcard))
                    points[heading] = heading.GetClosestPoint((double)rule.Length).Point;
            }
            return points;
        }

        /// <summary>
        /// Example: previous Rate=100, Priority=2 and current Rate=100, Priority=3 with both
        /// options on gives just "Priority=3"; with no previous rule both lines appear, joined by a
        /// newline. If nothing qualifies, the result is an empty string.
        /// </summary>
        private string GetRateChangeLabelText(DisplayOptions displayOptions, MiningRateRule rule, MiningRateRule lastRule)
        {
            List<string> lines = new List<string>();
            if (displayOptions[DisplayOptions.Option.RateChanges])
                if (lastRule == null || rule.Value != lastRule.Value)
                    lines.Add(string.Format("{0}={1}", "Rate", rule.Value));
            if (displayOptions[DisplayOptions.Option.PriorityChanges])
                if (lastRule == null || rule.Priority != lastRule.Priority)
                    lines.Add(string.Format("{0}={1}", "Priority", rule.Priority));
            return lines.Any() ? string.Join(Environment.NewLine, lines.ToArray()) : string.Empty;
        }

        protected override void OnBeforeHandleItemChanged()
        {
            // Clearing the list makes the next access rebuild the list and both lookups.
            allRates = null;
        }

        public override void OnHeadingPropertiesChanged(Heading[] headings)
        {
            // Heading changes can alter names or geometry, so the heading lookup is rebuilt on
            // next use.
            allRates = null;
        }

        private void UpdateHeadings()
        {
            if (allRates == null)
            {
                // Sorting by wildcard text, then Length, puts rules of one wildcard next to each
                // other in increasing Length, which is the order lastRule comparisons follow.
                allRates = DevelopmentSetup.DevelopmentRateRules.OrderBy(r => r.LocationWildcard.ToString()).ThenBy(r => r.Length).ToList();
                allRatesLookup = allRates.SafeToDictionary(true);

                // Keyed by heading name, which is what the wildcard Filter matches against.
                visibleHeadingsLookup = Canvas.FilteredScheduleSetup.Headings.SafeToDictionary(h => h.Name);
            }
        }
    }
}
