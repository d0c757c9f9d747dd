/*
 * Checks a cutoff definition and lazily yields a Problem for each fault found. A blank material
 * class is an error. So is a location wildcard that matches no production location. Otherwise
 * there is one error for each matched location whose block model marks its material attribute as
 * calculated. Every problem shares the single context built by GetProblemContext, and no check
 * runs until the result is enumerated.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Model.GeoData;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class CutOffDefinationValidator : Validator<CutoffDefinition, CutOffDefinationValidator>
    {

        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Skip the null check here, cause it is checked in the extension method 'Filter'.")]
        public override IEnumerable<Problem> Validate(CutoffDefinition cutoffDefinition)
        {
            var productContext = GetProblemContext(cutoffDefinition);

            if (string.IsNullOrWhiteSpace(cutoffDefinition.MaterialClass))
            {
                yield return new Problem(productContext, Severity.Error, () => ValidatorResources.CUTOFF_DEFINITION_INVALID_MATERIAL);
            }

            // A wildcard equal to FilterHelper.Nothing is widened to All, so an empty wildcard
            // checks every production location instead of reporting that none was found.
            var filter = FilterHelper.Nothing.Equals(cutoffDefinition.LocationsWildcard) ? FilterHelper.All : cutoffDefinition.LocationsWildcard;
            var locations = Schedule.GetProductionLocations(filter);

            if (!locations.Any())
            {
                yield return new Problem(productContext, Severity.Error, () => ValidatorResources.CUTOFF_DEFINTION_INVALID_LOCATION);
            }
            else
            {

                foreach (var holder in locations)
                {
                    // The as cast leaves sources that are not block models null, and the condition
                    // below then skips them without a problem.
                    var modelsource = holder.GeologicalSource as BlockModelSource;
                    bool incorrectness = false;

                    if (modelsource != null && modelsource.MaterialAttribute != null && modelsource.Model.Attributes[modelsource.MaterialAttribute] != null)
                    {
                        // The attribute type is compared ignoring case under the current culture,
                        // so "Calculated" and "CALCULATED" both count.
                        if (modelsource.Model.Attributes[modelsource.MaterialAttribute].Type.Equals("calculated", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            incorrectness = true;
                        }
                    }

                    if (incorrectness)
                    {
                        // The message names the model's geometry source and the offending
                        // attribute, so each bad location yields its own error.
                        yield return new Problem(productContext, Severity.Error, () => ValidatorResources.CUTOFF_DEFINTION_CALCULATED_ATTRIBUTE_ERROR, modelsource.Model.GeometrySource.DisplayName, modelsource.MaterialAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// The header comes from the cutoff summary resource, and the schedule context is left
        /// empty.
        /// </summary>
        private static ProblemContext GetProblemContext(CutoffDefinition cutoffDefinition)
        {
            var header = new FormattedString(() => ValidatorResources.CUTOFF_DEFINITION_SUMMARY);
            var scheduleContext = new ScheduleContext();

            return new ProblemContext(scheduleContext, cutoffDefinition, header);
        }
    }
}
