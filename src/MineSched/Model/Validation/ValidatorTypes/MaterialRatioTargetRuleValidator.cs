using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Util;

using ValidationHelper = MineSched.Model.Validation.ValidatorTypes.ValidatorHelper;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validates <see cref="MaterialRatioTargetRule"/>.
    /// </summary>
    public class MaterialRatioTargetRuleValidator : Validator<MaterialRatioTargetRule, MaterialRatioTargetRuleValidator>
    {
        /// <summary>
        /// Validates the specified <see cref="MaterialRatioTargetRule"/>.
        /// </summary>
        /// <param name="rule">
        /// The rule to validate.
        /// </param>
        /// <returns>
        /// A collection of <see cref="Problem"/> objects that describe the validation problems found with the
        /// <see cref="MaterialRatioTargetRule"/>, if any.
        /// </returns>
        public override IEnumerable<Problem> Validate(MaterialRatioTargetRule rule)
        {
            // Get the context for the Material Movement Rule for the summary
            var context = GetProblemContext(this.Schedule, rule);

            // Not used in this method; the quality check uses its own output list.
            List<string> invalidMatches;

            // Materials are not validated here, because referring to a material that does not exist-in-schedule is a
            // legitimate use case for defining the material at a later stage in generalized scenarios.
            // Otherwise, there is no way to refer to a material that does not exist-in-schedule.

            // Validate RatioFrom/To filters
            // TargetValue is implicitly validated

            // The filter system checks against @ as well, so the filters must be split by location if we disallow
            // @ material holders.
            var ratioFromLocationsWildcard = rule.RatioFromLocationsWildcard;
            // With no from-filter, the from-side check is skipped entirely.
            if (ratioFromLocationsWildcard != null)
            {
                // Select the holders that match the filters:
                var holders = this.Schedule.FindMatchedHolders(ratioFromLocationsWildcard).Cast<IMaterialHolder>();
                // Select expression includes a cast to avoid type errors due to covariance.
                // Filter out material wildcards
                holders = holders.Where(MaterialMovementHelper.IsMaterialDestination).Select(p => (IMaterialHolder)p);

                // If no locations matched filters, give an error
                if (!holders.Any())
                {
                    // Reported when the from-filter matches no destination holder.
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.NO_FROM_LOCATIONS_MATCH_FILTER,
                        ratioFromLocationsWildcard.ToString());
                }
            }

            // Validate to filters and implicit material qualities
            // Get all holders that are destinations
            var toHolders = from r in this.Schedule.MaterialMovementRules
                            where r.Active
                            select r.DestinationLocation;
            // Select the holders that correspond to the 'to locations' filter holders:
            var ratioToLocationsWildcard = rule.RatioToLocationsWildcard;
            // With no to-filter, none of the to-side checks run; only date and event problems
            // remain.
            if (ratioToLocationsWildcard != null)
            {
                // Check that the specified destination locations match at least one valid (moveable)
                // destination locations

                // The locations, filtered by the to location filter ...
                var regexLocations = this.Schedule.FindMatchedHolders(ratioToLocationsWildcard).Cast<IMaterialHolder>();
                // This query is deferred, so it runs again each time matches is enumerated below.
                regexLocations = regexLocations.Where(MaterialMovementHelper.IsMaterialDestination).Select(p => (IMaterialHolder)p);

                // ... intersected with holders that have movements defined for them.
                var matches =
                    toHolders.Select(p => p).Intersect(regexLocations);

                // If locations that matched regex, but not the set of locations with movements, we need to know what they were:
                var allMatches =
                    from p in this.Schedule.LocationsAndStockpiles
                    where ratioToLocationsWildcard.AcceptItem(p)
                    select p.Name;

                // If no locations matched the regex, give an error
                if (!allMatches.Any())
                {
                    // The order matters: "no match at all" is tested before "matched but has no
                    // movements", so only one of the two errors is given.
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.NO_PROCESS_MATERIAL_QUALITIES,
                        ratioToLocationsWildcard.ToString());
                }
                // Filter out regex mismatches
                else if (!matches.Any())
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.NO_TO_LOCATIONS_MATCH_FILTER,
                        ratioToLocationsWildcard.ToString());
                }
                else
                {
                    // Ensure at least one shared quality
                    var matchClasses = matches.SelectMany(p => this.Schedule.GetDefinedMaterialFilters(p));

                    // PropertyTracking is not used to validate material qualities
                    // > Quality aggregation by name is reported in ValidatorResources.MATERIAL_QUALITIES_ARE_INVALID

                    // Filter namesIgnoringAggregation for the material class/quality combinations that the ratio references
                    string materialClassWildcard = rule.FromMaterialClassesWildcard.ToString();
                    // Keeps only the material filters that match the from-side material class.
                    matchClasses = matchClasses.Where(p => ValidationHelper.MaterialClassesOrQualitiesMatch(materialClassWildcard, p));
                    if (!matchClasses.Any())
                    {
                        // One error is given for each matched destination, since none of them
                        // define the referenced material class.
                        foreach (var holder in matches)
                        {
                            yield return new Problem(context,
                                                     Severity.Error,
                                                     () => ValidatorResources.MATERIAL_RATIO_INCOMPATIBLE,
                                                     materialClassWildcard,
                                                     holder.Name);
                        }
                    }

                    // Exclude material classes that are aggregated
                    var qualityNames = (from p in this.Schedule.MaterialQualityDefinitions
                                        where p.ReportBy == ValueAggregation.Name
                                        select p.Name);

                    // Actually apply the filters:
                    List<string> invalidQualityTargets;
                    // Qualities are checked only when some class matched, against qualities
                    // reported by name; wildcards are allowed.
                    if (matchClasses.Any() && !ValidatorHelper.CheckFilter(
                            matchClasses,
                            ValidatorHelper.FilterBehaviour.StrictMatchAllowWildcard,
                            qualityNames,
                            out invalidQualityTargets))
                    {
                        yield return new Problem(context,
                                                 Severity.Warning,
                                                 () => ValidatorResources.MATERIAL_QUALITIES_ARE_INVALID,
                                                 string.Join(",", invalidQualityTargets));
                    }
                }
            }

            // Validate Date/Event
            var eventErrors = ValidatorHelper.CheckDateOrEvent(
                context,
                Severity.Error,
                this.Schedule.SchedulingStartDate,
                this.Scenario.ScheduleDefinition,
                rule);

            foreach (var eventError in eventErrors)
            {
                yield return eventError;
            }
        }

        /// <summary>
        /// Builds the context for the rule. No locations are added, so problems for this rule carry
        /// no location tags.
        /// </summary>
        private static ProblemContext GetProblemContext(
            ScheduleDefinition schedule,
            MaterialRatioTargetRule rule)
        {
            if (schedule == null)
            {
                // Fails early because the validator needs the schedule.
                throw new ArgumentNullException(nameof(schedule));
            }

            var summary = new FormattedString(
                () => ValidatorResources.MATERIAL_RATIO_TARGET_RULE_SUMMARY,
                rule.RatioFromLocationsWildcard,
                rule.RatioToLocationsWildcard,
                rule.TargetValue);

            var context = new ScheduleContext();
            return new ProblemContext(context, rule, summary);
        }
    }
}
