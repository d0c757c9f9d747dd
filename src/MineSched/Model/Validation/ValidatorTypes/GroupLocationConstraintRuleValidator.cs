/*
 * Checks a group location constraint rule. The headings filter is checked against every
 * development location. The locations filter is checked against material holders that are mining
 * locations. A unit that is not blank must be accepted under the rules stated inside Validate.
 * GetProblemContext tags the context with the headings text and, when the unit names a user
 * parameter or a material quality, with that unit. The filters use AllowAll rather than the strict
 * matching used for priority rules.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Util;

using static MineSched.Model.Validation.ValidatorTypes.ValidatorHelper;
using static MineSched.Model.FilterHelper;

namespace MineSched.Model.Validation.ValidatorTypes
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "Being consistent with current code.")]
    public class GroupLocationConstraintRuleValidator : Validator<GroupLocationConstraintRule, GroupLocationConstraintRuleValidator>
    {
        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Skip the null check here, cause it is checked in the extension method 'Filter'.")]
        public override IEnumerable<Problem> Validate(GroupLocationConstraintRule rule)
        {
            var problemContext = GetProblemContext(Schedule, rule);

            var headingNames = Schedule.GetDevelopmentLocations(All);

            List<string> headingResult;
            if (!CheckFilter(rule.Headings, ValidatorHelper.FilterBehaviour.AllowAll, headingNames, out headingResult))
            {
                // The message lists the flattened rule headings rather than the filter result, so
                // it repeats the whole filter as the user entered it.
                yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.RULE_HEADING, string.Join(",", rule.Headings.Flatten()));
            }

            List<string> locationResult;
            // Quality holders, cutoff definitions and dumps are left out of the candidate holders.
            // The predicate then keeps only holders that count as mining locations.
            if (!CheckFilter(rule.Locations, ValidatorHelper.FilterBehaviour.AllowAll, MaterialMovementHelper.GetMaterialHolders(Schedule, All, includeMaterialQualitiesHolders: false, includeCutoffDefinitions: false, includeDumps: false), out locationResult, holder => MaterialMovementHelper.IsMiningLocation(holder)))
            {
                yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.RULE_LOCATION, string.Join(",", rule.Locations.Flatten()));
            }

            // A null or whitespace unit skips the unit check, so a rule with no unit raises no
            // unit error.
            if (!string.IsNullOrWhiteSpace(rule.Unit))
            {
                var lookup = Schedule.MaterialQualityDefinitionsLookup;
                var userLookup = Schedule.UserDefinedParametersLookup;

                // A material quality is always accepted; a user defined parameter is accepted only
                // when it is not of string type, since a string cannot act as a unit.
                // Mass, volume and length, the standard units, are accepted too.
                if (!new[] { "MASS", "VOLUME", "LENGTH" }.Contains(rule.Unit, StringComparer.OrdinalIgnoreCase) && !lookup.ContainsKey(rule.Unit) && (!userLookup.ContainsKey(rule.Unit) || ((UserDefinedParameterDefinition)userLookup[rule.Unit]).Type == UserDefinedParameterType.Text))
                {
                    // For example, a unit "Grade" that is neither a standard unit nor found in
                    // either lookup yields this error with "Grade" as its argument.
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.LOCATION_CONSTRAINT_RULE_UNIT, rule.Unit);
                }
            }
        }

        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, GroupLocationConstraintRule rule)
        {
            var header = new FormattedString(() => ValidatorResources.LOCATION_CONSTRAINT_RULE_SUMMARY, rule.Headings, rule.Locations);

            var scheduleContext = new ScheduleContext();
            // The headings filter's text is recorded under Resources.
            scheduleContext.Resources.Add(rule.Headings.ToString());

            if (!string.IsNullOrEmpty(rule.Unit))
            {
                // The user parameter lookup is checked first, so a name found in both lookups is
                // added only to UserParameters.
                if (schedule.UserDefinedParametersLookup.ContainsKey(rule.Unit))
                {
                    scheduleContext.UserParameters.Add(rule.Unit);
                }
                else if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(rule.Unit))
                {
                    scheduleContext.MaterialQualities.Add(rule.Unit);
                }
            }

            return new ProblemContext(scheduleContext, rule, header);
        }
    }
}
