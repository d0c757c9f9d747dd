/*
 * Checks a quality target rule's chain start, chain end and destination names against the names of
 * the schedule's material holders, and yields an error problem for each name that matches none.
 * The problem context links the rule to the quality, user parameter or user calculation whose
 * lookup holds the rule's target code. Chain location problems are yielded first, and a bad
 * destination problem comes after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class QualityTargetRuleValidator : Validator<QualityTargetRule, QualityTargetRuleValidator>
    {
        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, QualityTargetRule rule)
        {
            var source = new FormattedString(
                () => ValidatorResources.QUALITY_TARGET_RULE_SUMMARY,
                rule.TargetCode,
                rule.TargetValue);

            var exceptionContext = new ScheduleContext();

            // The lookups are tried in this order, so a code found in several lookups is attached
            // only as a quality. A code found in none leaves the context empty.
            if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(rule.TargetCode))
            {
                exceptionContext.AddQuality(
                    (MaterialQualityDefinition)schedule.MaterialQualityDefinitionsLookup[rule.TargetCode]);
            }
            else if (schedule.UserDefinedParametersLookup.ContainsKey(rule.TargetCode))
            {
                exceptionContext.AddUserParameter(
                    (UserDefinedParameterDefinition)schedule.UserDefinedParametersLookup[rule.TargetCode]);
            }
            else if (schedule.UserCalculationsLookup.ContainsKey(rule.TargetCode))
            {
                exceptionContext.AddUserCalculation(
                                    (UserCalculationDefinition)schedule.UserCalculationsLookup[rule.TargetCode]);     
            }

            return new ProblemContext(exceptionContext, rule, source);
        }

        public override IEnumerable<Problem> Validate(QualityTargetRule rule)
        {
            var problemContext = GetProblemContext(Schedule, rule);

            var invalidLocations = new List<string>();
            var locationNames = new string[]
                    {
                        rule.ChainStart,
                        rule.ChainEnd
                    };

            // The material holders form the set of location names a rule may refer to.
            IEnumerable<INamedObject> entities = Schedule.MaterialHoldersLookup.Values;

            Problem invalidDestinationProblem = null;
            // A null destination is never checked. It still reaches the else branch, which drops
            // any null chain end before StartsWith is called on it.
            if (rule.DestinationLocationName != null && 
                !entities.Select(l => l.Name).Contains(rule.DestinationLocationName))
            {
                // This problem is held back rather than yielded now, so it comes after every chain
                // location problem.
                invalidDestinationProblem = new Problem(
                                    problemContext,
                                    Severity.Error,
                                    () => ValidatorResources.QUALITY_TARGET_RULE_INVALID_LOCATION_DESTINATION,
                                    rule.DestinationLocationName);
            }
            else
            {
                // A chain end equal to a valid destination needs no second check. For example,
                // with start "A", end "B" and a valid destination "B", only "A" is tested.
                locationNames = locationNames.Where(locationName => locationName != rule.DestinationLocationName).ToArray();
            }

            // {All Dumps} is a valid entity but does not have a lookup entry in the Schedule.
            invalidLocations.AddRange(locationNames.Where(
                l => !l.StartsWith("{") &&
                     !l.EndsWith("}") &&
                     !entities.Select(item => item.Name).Contains(l)));

            // Duplicates are kept. If start and end are the same unknown name, the loop yields two
            // problems.
            foreach (var invalidLocation in invalidLocations)
            {
                yield return new Problem(
                    problemContext,
                    Severity.Error,
                    () => ValidatorResources.QUALITY_TARGET_RULE_INVALID_LOCATION,
                    invalidLocation);
            }

            if (invalidDestinationProblem != null)
            {
                yield return invalidDestinationProblem;
            }
        }
    }
}
