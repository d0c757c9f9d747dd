/*
 * Checks a priority definition only when it is active; an inactive rule yields nothing. It reports
 * an error when the location or resource wildcard equals Nothing. The location wildcard must
 * strictly match the design's headings, and the resource wildcard must strictly match the mining
 * resources. Date and event checks are passed through from ValidatorHelper. The checks are
 * independent, so one rule can yield several errors, all sharing one context.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class DevelopmentPriorityDefinitionValidator : Validator<PriorityDefinition, DevelopmentPriorityDefinitionValidator>
    {

        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Skip the null check here, cause it is checked in the extension method 'Filter'.")]
        public override IEnumerable<Problem> Validate(PriorityDefinition rule)
        {
            if (rule.Active)
            {
                var productContext = GetProblemContext(rule);

                if (FilterHelper.Nothing.Equals(rule.LocationWildcard) || FilterHelper.Nothing.Equals(rule.ResourceWildcard))
                {
                    yield return new Problem(productContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_EMPTY_LOCATION_RESOURCE);
                }

                var headings = this.Schedule.DevelopmentSetup.Design.Headings;

                List<string> headingResult;
                // With StrictMatch, a false result fails the rule, and the list returned through
                // out is joined with commas into the message.
                if (!ValidatorHelper.CheckFilter(rule.LocationWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, headings, out headingResult))
                {
                    yield return new Problem(productContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_HEADINGS, string.Join(",", headingResult));
                }

                var resources = this.Schedule.MiningResources;

                List<string> resourceResult;
                if (!ValidatorHelper.CheckFilter(rule.ResourceWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, resources, out resourceResult))
                {
                    yield return new Problem(productContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_RESOURCES, string.Join(",", resourceResult));
                }

                // Each problem from the shared date-or-event check is forwarded as is, checked
                // against the scheduling start date and the scenario's schedule definition.
                foreach (var problem in ValidatorHelper.CheckDateOrEvent(productContext, Severity.Error, Schedule.SchedulingStartDate, Scenario.ScheduleDefinition, rule))
                {
                    yield return problem;
                }
            }
        }

        private static ProblemContext GetProblemContext(PriorityDefinition rule)
        {
            // The header is formatted with both wildcards, so the summary shows which location and
            // resource pair the rule covers.
            var header = new FormattedString(() => ValidatorResources.DEVELOPMENT_PRIORITY_CHANGES, rule.LocationWildcard, rule.ResourceWildcard);
            // The collection initializer adds to the context's existing Resources list, and the
            // entry is the location wildcard's text, not the resource wildcard.
            var scheduleContext = new ScheduleContext
            {
                Resources = { rule.LocationWildcard.ToString() }
            };

            return new ProblemContext(scheduleContext, rule, header);
        }
    }
}
