using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validator for material movement rules
    /// </summary>
    public class MaterialMovementRuleValidator : Validator<MaterialMovementRule, MaterialMovementRuleValidator>
    {
        // <summary>
        /// Provides the problem context for a given problem and Material Movement Rule
        /// </summary>
        private static ProblemContext GetProblemContext(MaterialMovementRule rule)
        {
            // A rule whose destination did not resolve still gets a summary, using a variant that
            // omits the destination name.
            var formattedString = rule.DestinationLocation != null
                ? new FormattedString(() => ValidatorResources.MATERIAL_MOVEMENT_RULE_SUMMARY, rule.SourceLocationWildcard, rule.MaterialClassesWildcard, rule.DestinationLocation.Name)
                : new FormattedString(() => ValidatorResources.MATERIAL_MOVEMENT_RULE_SUMMARY_INVALID_DESTINATION, rule.SourceLocationWildcard, rule.MaterialClassesWildcard);
            
            var scheduleContext = new MineSched.Exceptions.ScheduleContext();
            scheduleContext.Categories = scheduleContext.Categories | MineSched.Exceptions.ScheduleContext.Category.LocationCategory;
            scheduleContext.ProductionLocations.Add(rule.SourceLocationWildcard.ToString());
            scheduleContext.MaterialClasses.Add(rule.MaterialClassesWildcard.ToString());
            // The destination location is added even when null, so the context always records
            // whatever destination the rule holds.
            scheduleContext.AddLocation(rule.DestinationLocation);

            return new ProblemContext(scheduleContext, rule, formattedString);
        }
        
        /// <inheritdoc />
        public override IEnumerable<Problem> Validate(MaterialMovementRule rule)
        {
            ProblemContext context = MaterialMovementRuleValidator.GetProblemContext(rule);

            // The rule holds one destination; a rule whose destination is gone from the
            // schedule is reported.
            string destination = rule.DestinationLocation == null ? null : rule.DestinationLocation.Name;
            if (!string.IsNullOrWhiteSpace(destination)
                && !this.Schedule.MaterialHoldersLookup.ContainsKey(destination))
            {
                yield return new Problem(
                                    context,
                                    Severity.Error,
                                    () => ValidatorResources.MATERIAL_MOVEMENT_RULE_DESTINATION_NOT_FOUND,
                                    destination);
            }

            List<IMaterialHolder> sources = new List<IMaterialHolder>();

            if (!string.IsNullOrWhiteSpace(rule.SourceLocationWildcard.ToString()))
            {
                // Mining locations, mining location collections and development definitions are
                // excluded, so a wildcard matching only those yields no source and is reported as
                // invalid.
                sources.AddRange(this.Schedule.MaterialHolders.Filter(rule.SourceLocationWildcard)
                        .Where(m => !MaterialMovementHelper.IsMiningLocation(m)
                            && !MaterialMovementHelper.IsMiningLocationsCollection(m)
                            && !MaterialMovementHelper.IsDevelopmentDefinition(m)));

                if (!sources.Any())
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.MATERIAL_MOVEMENT_RULE_SOURCE_LOCATION_INVALID,
                        rule.SourceLocationWildcard);
                }
            }
        }
    }
}
