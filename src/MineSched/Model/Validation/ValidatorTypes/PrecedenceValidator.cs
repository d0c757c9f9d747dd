/*
 * Validates a precedence parameter rule's location wildcard, parameter name and value. Inactive
 * rules yield nothing, and for active ones each failed check yields its own problem, so one rule
 * can report several. A name that is not among the plain precedence parameters may instead be an
 * argument-taking parameter followed by a space-separated list of locations.
 * GetLocationsFromParameter splits that list off, and its locations are checked against mining and
 * fill locations. The value check runs last, with the flags of whichever parameter the name
 * resolved to, and problems are produced lazily as the sequence is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Parameters;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class PrecedenceValidator : Validator<ProductionPropertyRule, PrecedenceValidator>
    {
        private static ProblemContext GetProblemContext(ProductionPropertyRule rule)
        {
            var summary = new FormattedString(() => ValidatorResources.PRECEDENCE_PARAMETER_SUMMARY, rule.Property, rule.LocationsWildcard, rule.Value);

            var context = new ScheduleContext();
            context.ProductionLocations.Add(rule.LocationsWildcard.ToString());

            return new ProblemContext(context, rule, summary);
        }

        public override IEnumerable<Problem> Validate(ProductionPropertyRule rule)
        {
            if (rule.Active)
            {
                var problemContext = GetProblemContext(rule);

                // Warn the user if no property is set. This might be the case if the user is still setting up the parameter.
                if (!FilterHelper.Nothing.Equals(rule.LocationsWildcard) && string.IsNullOrEmpty(rule.Property))
                {
                    yield return new Problem(problemContext, Severity.Warning, () => ValidatorResources.PRODUCTION_PARAMETER_NO_LOCATION_DEFINED, rule.Property);
                }

                // Check for location
                if (FilterHelper.Nothing.Equals(rule.LocationsWildcard))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PRODUCTION_PARAMETER_NO_LOCATION_DEFINED, rule.Property);
                }

                // Only mining and fill locations count as valid names, both for the wildcard and
                // for locations written inside the property.
                var locationHolders = Schedule.MaterialHolders.Where(holder => holder.IsMiningLocation() || holder.IsFillLocation()).ToList();

                // Check locations.
                List<string> inValidLocations;
                if (!ValidatorHelper.CheckFilter(rule.LocationsWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, locationHolders, out inValidLocations))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_LOCATIONS, string.Join(", ", inValidLocations));
                }

                // Check if parameter is deprecated.
                var parameterName = rule.Property.Trim();
                if (ParametersManager.DeprecatedParametersList.Contains(parameterName))
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_DEPRECATED, rule.Property);
                }

                // Check if property is valid. Case sensitive search.
                var allParametersNamesExpectingLocationList = ParametersManager.GetParametersOfType(ParametersManager.ParameterFlag.Precedence, true, true);
                // These are the flags of the full name; they are replaced below when the name only
                // matches a parameter by prefix.
                var parameterFlag = ParametersManager.GetParameterFlags(parameterName);

                if (!allParametersNamesExpectingLocationList.Contains(parameterName))
                {
                    // Maybe the property is with locations? Check case-sensitive. If not, it's not a valid parameter.
                    var allPerObjectTypes = ParametersManager.GetParametersOfType(ParametersManager.ParameterFlag.Precedence | ParametersManager.ParameterFlag.CanUseArgs, true, true);
                    // This takes the first parameter, in list order, whose name is a prefix of the
                    // property; for example, a property "K A B" matches key "K".
                    var foundKey = allPerObjectTypes.FirstOrDefault(parameterName.StartsWith);

                    if (foundKey != null)
                    {
                        // For "K A B" this returns "A B". For exactly "K" it returns an empty
                        // string, which yields no invalid locations. For "KX" or "K " it returns
                        // null, and the parameter is reported as unsupported.
                        var locationsInProperty = GetLocationsFromParameter(foundKey, parameterName, ' ');
                        if (locationsInProperty != null)
                        {
                            // Check if locations within the parameter are valid.
                            inValidLocations.Clear();
                            // Empty pieces left by repeated spaces are skipped, and each name must
                            // equal a holder name exactly, case included.
                            inValidLocations.AddRange(locationsInProperty.Split(' ').Where(location => !string.IsNullOrWhiteSpace(location) && locationHolders.Find(p => p.Name == location) == null));
                            if (inValidLocations.Any())
                            {
                                yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PRECEDENCE_PARAMETER_INVALID_LOCATION, string.Join(", ", inValidLocations), rule.Property);
                            }
                        }
                        else
                        {
                            yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_NOT_SUPPORTED, rule.Property);
                        }

                        // The value check below then uses the prefix key's flags rather than those
                        // of the full name.
                        parameterFlag = ParametersManager.GetParameterFlags(foundKey);
                    }
                    else
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_NOT_SUPPORTED, rule.Property);
                    }
                }

                FormattedString invalidParameterValueMessage;
                // This runs even after the name has been reported as unsupported.
                if (!ValidatorHelper.IsParameterValueValid(parameterFlag, rule.Value, out invalidParameterValueMessage))
                {
                    yield return new Problem(problemContext, Severity.Error, invalidParameterValueMessage);
                }
            }

            yield break;
        }

        /// <summary>
        /// Extracts the locations list from the parameter definition. Indicates that no locations are defined if a string.empty value is returned.
        /// </summary>
        private static string GetLocationsFromParameter(string parameterName, string parameterDefinition, char delimiter)
        {
            if (parameterDefinition.StartsWith(parameterName))
            {
                int remainingLength = parameterDefinition.Length - parameterName.Length;
                if (remainingLength > 0)
                {
                    string remainingPart = parameterDefinition.Substring(parameterName.Length, remainingLength);
                    // Null here means the text after the name does not start with the delimiter or
                    // is the delimiter alone; for example, name "K" with "K " or with "KX".
                    if (remainingPart.StartsWith(delimiter.ToString(CultureInfo.InvariantCulture)) && remainingPart.Length > 1) // Check if the delimiter is detected
                        return remainingPart.Remove(0, 1);

                    return null;
                }
                
                return string.Empty;
            }
            
            return null;
        }
    }
}
