/*
 * Specialises the shared production rates summary for activity rate rules. The grid's rule list
 * and its resource choices come from the schedule's ActivitySetup, and mining locations supply the
 * location wildcard choices. The Active column is fixed, no advanced settings category applies,
 * and the grid layout is stored under its own key. New rows are built as activity rate rules that
 * are not added to the list when they are created. A nested filter controller decides which rules
 * stay visible when activities or activity resources are picked in the filter list. It also
 * pre-fills a new rule from the first filtered object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic;
using MineSched.Logic.Parameters;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util;

namespace MineSched.UI.SetupSchedule.Activities
{
    /// <summary>
    /// Control to host the activity rates summary
    /// </summary>
    [ToolboxItem(true)]
    public class ActivityRatesSummary : ProductionRatesSummary
    {
        public ActivityRatesSummary()
        {
            // Shows the activity column and restricts input to numeric values.
            ShowActivityColumn = true;
            IsOnlyNumericValueAllowed = true;
        }

        public override string ControlTitle
        {
            get
            {
                return Localizer.Format(() => Resources.ActivityRatesSummary_Caption);
            }
        }

        protected override Category? AdvancedSettingsCategory
        {
            // Null means this summary has no advanced settings category.
            get { return null; }
        }

        protected override GridColumn[] FixedColumns
        {
            get { return new[] { colActive }; }
        }

        protected override Resource[] AvailableResources
        {
            get { return CurrentSchedule.ActivitySetup.Resources.Cast<Resource>().ToArray(); }
        }

        protected override INamedObject[] LocationWildcardSource
        {
            get
            {
                return CurrentSchedule.MiningLocations.Cast<INamedObject>().ToArray();
            }
        }

        public override string GridLayoutKey
        {
            get { return "ActivityRatesGrid"; }
        }

        protected override IEnumerable<string> GetParametersList()
        {
            // An empty string is put ahead of the activity rate rule parameters, so the list
            // starts with a blank choice.
            return new[] { string.Empty }.Concat(ParametersManager.ActivityRateRuleParametersList);
        }

        protected override void InitRateRules()
        {
            // Points rateRules at the schedule's ActivitySetup.Rates collection.
            rateRules = CurrentSchedule.ActivitySetup.Rates;
        }

        public override object CreateDataRow()
        {
            // The activity is left null, and the resource comes from SingleOrNothing over the
            // activity resources. DontAddToList keeps the rule out of the rate list when it is
            // created.
            return ActivityHelper.CreateActivityRateRule(CurrentSchedule, null, CurrentSchedule.ActivitySetup.Resources.SingleOrNothing(), RuleCreationOption.DontAddToList);
        }

        protected override GridFilterModeController<MiningRateRule> CreateFilterController()
        {
            return new ActivityRatesGridFilterModeController(this, GridView, commonListControls1);
        }


        private class ActivityRatesGridFilterModeController : GridFilterModeController<MiningRateRule>
        {
            /// <summary>
            /// The base call allows grouping, uses the default filter type and uses the
            /// DontShowInNewGroup button style.
            /// </summary>
            public ActivityRatesGridFilterModeController(ActivityRatesSummary owner, GridView gridView, CommonListControls listControls)
                : base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }

            protected override bool CanObjectBeVisible(MiningRateRule r)
            {
                // No rule is excluded outright; visibility rests only on ShouldObjectBeVisible.
                return true;
            }

            protected override bool ShouldObjectBeVisible(MiningRateRule r, IDictionary<object, bool> selectedObjects)
            {
                var selectedResources = selectedObjects.Keys.OfType<ActivityResource>();
                // A rule is shown if it has no activity, if its activity is among the selected
                // objects, or if its resource wildcard accepts the name of any selected
                // ActivityResource. For example, a rule for activity A stays visible when A is
                // selected even though no selected resource matches.
                return r.Activity == null || selectedObjects.ContainsKey(r.Activity) || selectedResources.Any(named => r.ResourceWildcard.AcceptItem(named.Name));
            }

            protected override void InitNewFilterModeRow(MiningRateRule rule)
            {
                // Only the first filtered object is used. An Activity sets the rule's
                // LocationWildcard, and an ActivityResource sets its ResourceWildcard. Any other
                // object leaves the new rule unchanged.
                if (FilteredObjects.FirstOrDefault() is Activity)
                {
                    var act = FilteredObjects.FirstOrDefault() as Activity;
                    rule.LocationWildcard = new SpecificItemFilter(act);
                }
                else if (FilteredObjects.FirstOrDefault() is ActivityResource)
                {
                    var res = FilteredObjects.FirstOrDefault() as ActivityResource;
                    rule.ResourceWildcard = new SpecificItemFilter(res);
                }
            }
        }
    }
}
