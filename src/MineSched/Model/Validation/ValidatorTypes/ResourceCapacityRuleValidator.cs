/*
 * Checks each active resource capacity rule against the schedule and yields an error for each
 * failure found. The checks cover a missing capacity, a production unit that is not valid, a
 * materials wildcard that names unknown material classes or matches classes without production
 * values, and bad dates or events. Inactive rules produce nothing. All of a rule's problems share
 * one context, which records the resources wildcard and the production unit when that unit is a
 * known user parameter or material quality. Checks run lazily as the caller enumerates the result.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class ResourceCapacityRuleValidator : Validator<ResourceCapacityRule, ResourceCapacityRuleValidator>
    {
        public override IEnumerable<Problem> Validate(ResourceCapacityRule rule)
        {
            if (rule.Active)
            {
                // The context is built once and reused, so every problem for this rule points at
                // the same description and schedule items.
                var problemContext = GetProblemContext(this.Schedule, rule);

                // Check rule has a capacity
                if (!rule.Capacity.HasValue)
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.RESOURCE_CAPACITY_RULE_NO_VALUE_DEFINED);
                }

                // Check project unit name is valid (i.e. production units or material qualities)
                if (!ValidatorHelper.IsValidProductionUnit(this.Schedule, rule.ProductionUnit))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.RESOURCE_CAPACITY_INVALID_PRODUCTION_UNIT, rule.ProductionUnit);
                }

                // Check the wild card matches with valid facility material classes
                List<string> nameThatDontMatch;
                // The strict filter is checked against the valid material class names. Any names
                // in the wildcard that do not match are joined with commas into the message.
                if (!ValidatorHelper.CheckFilter(rule.ProductionMaterialsWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, this.Schedule.GetValidMaterialClassesNames(), out nameThatDontMatch))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_MATERIALS, string.Join(",", nameThatDontMatch));
                }

                // Check wild card filters
                var invalidFacilityMaterialClassNames = this.Schedule.GetInvalidMaterialClassNames().ToArray();
                // This runs only when the schedule has invalid material class names. The message
                // lists all of those names, not just the ones the wildcard matched.
                if (invalidFacilityMaterialClassNames.Any() && ValidatorHelper.CheckFilter(rule.ProductionMaterialsWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, invalidFacilityMaterialClassNames, out nameThatDontMatch))
                {
                    // Matches some facility material classes for which we have no production
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.MATERIALCLASS_NO_MODEL_VALUE, rule.ProductionMaterialsWildcard.ToString(), string.Join(",", invalidFacilityMaterialClassNames));
                }

                // Check dates and impacts
                foreach (var problem in ValidatorHelper.CheckDateOrEvent(problemContext, Severity.Error, this.Schedule.SchedulingStartDate, this.Scenario.ScheduleDefinition, rule))
                {
                    yield return problem;
                }
            }
        }

        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, ResourceCapacityRule rule)
        {
            // The capacity is formatted with the invariant culture, so 1500.5 always reads
            // "1500.5" whatever the locale. A rule with no capacity shows an empty string.
            var sourceDescription = new FormattedString(() => ValidatorResources.RESOURCE_CAPACITY_RULE_SUMMARY,
                rule.ResourcesWildcard,
                rule.Capacity.HasValue ? rule.Capacity.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);

            var scheduleContext = new ScheduleContext();
            scheduleContext.Resources.Add(rule.ResourcesWildcard.ToString());

            if (!string.IsNullOrEmpty(rule.ProductionUnit))
            {
                // User-defined parameters are checked first, so a name found in both lookups is
                // added only as a user parameter. A name found in neither adds nothing to the
                // context.
                if (schedule.UserDefinedParametersLookup.ContainsKey(rule.ProductionUnit))
                {
                    scheduleContext.UserParameters.Add(rule.ProductionUnit);
                }
                else if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(rule.ProductionUnit))
                {
                    scheduleContext.MaterialQualities.Add(rule.ProductionUnit);
                }
            }

            return new ProblemContext(scheduleContext, rule, sourceDescription);
        }
    }
}
