/*
 * Checks an active resource capacity rule and lazily yields its problems: an error when no
 * capacity is set, then whatever the shared date-or-event check reports against the scheduling
 * start date. The rule's problem context is built once per call and tags the resource wildcard,
 * with a summary that shows the capacity only when one is set.
 */
using System.Collections.Generic;
using System.Globalization;
using MineSched.Exceptions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class AncillaryActivityResourceCapacityRuleValidator : Validator<ResourceCapacityRule, AncillaryActivityResourceCapacityRuleValidator>
    {
        public override IEnumerable<Problem> Validate(ResourceCapacityRule ruleToValidate)
        {
            // Inactive rules yield nothing, and no context is built for them.
            if (ruleToValidate.Active)
            {
                var context = GetProblemContext(ruleToValidate);

                if (!ruleToValidate.Capacity.HasValue)
                {
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.RESOURCE_CAPACITY_RULE_NO_VALUE_DEFINED);
                }

                foreach (var problem in ValidatorHelper.CheckDateOrEvent(context, Severity.Error, Schedule.SchedulingStartDate, Scenario.ScheduleDefinition, ruleToValidate))
                {
                    yield return problem;
                }
            }
        }

        private static ProblemContext GetProblemContext(ResourceCapacityRule rule)
        {
            var scheduleContext = new MineSched.Exceptions.ScheduleContext();
            scheduleContext.Resources.Add(rule.ResourcesWildcard.ToString());

			// The capacity is formatted with the invariant culture, so 2.5 shows as "2.5" whatever
			// the current locale; a missing capacity shows as an empty string.
			var summary = new FormattedString(() => ValidatorResources.RESOURCE_CAPACITY_RULE_SUMMARY, rule.ResourcesWildcard, rule.Capacity.HasValue ? rule.Capacity.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
			
            return new ProblemContext(scheduleContext, rule, summary);
        }
    }
}
