using System.Collections.Generic;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Performs validation on <see cref="SpatialRelationshipDefinition"/>.
    /// </summary>
    public class SpatialValidator : Validator<SpatialRelationshipDefinition, SpatialValidator>
    {
        /// <summary>
        /// The context names both the primary and secondary filters as production locations, so the
        /// problem is shown against both.
        /// </summary>
        private static ProblemContext GetProblemContext(SpatialRelationshipDefinition rule)
        {
            var summary = new FormattedString(() => ValidatorResources.SPATIAL_RELATIONSHIP_SUMMARY,
                                              rule.Primary,
                                              rule.Secondary);
            ScheduleContext context = new ScheduleContext();
            context.ProductionLocations.Add(rule.Primary);
            context.ProductionLocations.Add(rule.Secondary);
            return new ProblemContext(context, rule, summary);
        }

        /// <summary>
        /// Validates a SpatialRelationshipDefinition
        /// </summary>
        /// <param name="rule">
        /// The SpatialRelationshipDefinition to validate.
        /// </param>
        /// <returns>
        /// A collection of Problem objects describing any problems found.
        /// </returns>
        public override IEnumerable<Problem> Validate(SpatialRelationshipDefinition rule)
        {
            // Both filters are checked against the keys of the location lookup; the helper
            // supplies the formatted error text when either one fails.
            var context = GetProblemContext(rule);
            // Validate that the filters match locations
            if (!ValidatorHelper.IsValidPrimarySecondaryLocation(
                    rule.Primary,
                    rule.Secondary,
                    this.Schedule.LocationsLookup.Keys.ToList(),
                    out FormattedString errorStr))
            {
                // At most one problem is reported, whichever filter fails.
                yield return new Problem(context, Severity.Error, errorStr);
            }
        }
    }
}
