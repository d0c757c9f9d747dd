/*
 * Checks one active location precedence rule and yields an error when the helper rejects its
 * predecessor or successor against the schedule's location names.
 */
using System.Collections.Generic;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class LocationPrecedenceValidator : Validator<LocationPrecedence, LocationPrecedenceValidator>
    {
        public override IEnumerable<Problem> Validate(LocationPrecedence rule)
        {
            // Inactive rules, and rules with neither end set, yield no problems.
            if (!rule.Active)
                yield break;
            if (rule.Predecessor == null && rule.Successor == null)
                yield break;

            // A missing end becomes an empty string, so a rule with only one end set still reaches
            // the helper.
            string predecessor = rule.Predecessor == null ? string.Empty : rule.Predecessor.Name;
            string successor = rule.Successor == null ? string.Empty : rule.Successor.Name;

            ProblemContext problemContext = GetProblemContext(rule, predecessor, successor);
            HashSet<string> validLocations = new HashSet<string>(Schedule.LocationsLookup.Keys);
            FormattedString formatted;
            if (!ValidatorHelper.IsValidPrecedenceLocations(predecessor, successor, validLocations, out formatted))
                yield return new Problem(problemContext, Severity.Error, formatted);
        }

        private static ProblemContext GetProblemContext(LocationPrecedence rule, string predecessor, string successor)
        {
            FormattedString summary = new FormattedString(() => ValidatorResources.LOCATION_PRECEDENCE_DEFINITION, predecessor, successor);

            // No category or name is added to this context.
            return new ProblemContext(new MineSched.Exceptions.ScheduleContext(), rule, summary);
        }        
    }
}
