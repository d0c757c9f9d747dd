/*
 * Generic base for validators that turn items of one type into Problem reports. Its type parameter
 * names the concrete validator itself. That lets the static Validate create one instance, give it
 * the Scenario and stream its Problems for every item in turn. CheckForInvalidLocation is a shared
 * check of a production property rule's location filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Parameters;
using MineSched.Model.Validation.ValidatorTypes;
using MineSched.Util.Localization;
using LocationTypes = MineSched.Model.Validation.ValidatorTypes.LocationTypes;

namespace MineSched.Model.Validation
{
    public abstract class Validator<TValidationType, TValidatorType> where TValidatorType : Validator<TValidationType, TValidatorType>, new()
    {
        /// <summary>
        /// An iterator: nothing is created or checked until the result is enumerated, and
        /// enumerating it again creates a new validator and repeats the work.
        /// </summary>
        public static IEnumerable<Problem> Validate(Scenario scenario, IEnumerable<TValidationType> items)
        {
            var validator = new TValidatorType { Scenario = scenario };
            foreach (var item in items)
            {
                foreach (var problem in validator.Validate(item))
                {
                    yield return problem;
                }
            }
        }

        public Scenario Scenario { get; set; }

        public ScheduleDefinition Schedule
        {
            get
            {
                if (Scenario == null)
                {
                    return null;
                }
                else
                {
                    return Scenario.ScheduleDefinition;
                }
            }
        }

        /// <summary>
        /// The filter is first matched against all given holders. Only if that passes are the
        /// global or flag-specific location rules applied. The last branch can yield two problems
        /// for STANDARD_STOCKPILE.
        /// </summary>
        internal virtual IEnumerable<Problem> CheckForInvalidLocation(ProductionPropertyRule rule, IEnumerable<IMaterialHolder> locationHolders, ProblemContext problemContext, ParametersManager.ParameterFlag parameterFlags)
        {
            // With the Global flag set and any property but MAX_ACTIVE_LOCATIONS, only a blank
            // filter or exactly "*" passes; a filter of "A*" yields
            // GLOBAL_PARAMETERS_INVALID_LOCATIONS.
            var defaultAllowed = (parameterFlags & ParametersManager.ParameterFlag.Global) == ParametersManager.ParameterFlag.Global;

            List<string> invalidLocations;
            if (!ValidatorHelper.CheckFilter(rule.LocationsWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, locationHolders, out invalidLocations))
            {
                yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_LOCATIONS, string.Join(", ", invalidLocations));
            }
            else if (defaultAllowed && rule.Property.Trim() != "MAX_ACTIVE_LOCATIONS")
            {
                var filter = rule.LocationsWildcard.ToString();
                if (!String.IsNullOrWhiteSpace(filter) && String.Compare(filter, "*", StringComparison.Ordinal) != 0)
                {
                    yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.GLOBAL_PARAMETERS_INVALID_LOCATIONS, rule.Property);
                }
            }
            else
            {
                IEnumerable<INamedObject> validLocations;
                // Schedule is dereferenced here, so Scenario must be set before this branch runs.
                Schedule.GetValidLocationsForParameter(parameterFlags, out validLocations);
                var validLocationList = validLocations.ToList();

                // A wildcard on STANDARD_STOCKPILE is an error if it matches any stockpile outside
                // the valid list. A SpecificItemFilter skips this step and is judged only by the
                // strict check below.
                if (rule.Property.Equals("STANDARD_STOCKPILE") && !(rule.LocationsWildcard is SpecificItemFilter))
                {
                    var allStockPiles = Schedule.GetLocations(LocationTypes.Stockpiles, rule.LocationsWildcard, true);
                    var stockpilesThatAreNotValidList = allStockPiles.Except(validLocationList).Select(p => p.Name).ToList();

                    if (stockpilesThatAreNotValidList.Any())
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_INVALID_LOCATIONWILDCARD_WITH_VALID_LIST, rule.LocationsWildcard, String.Join(", ", validLocationList.Select(p => p.Name)), rule.Property);
                    }
                }

                if (!ValidatorHelper.CheckFilter(rule.LocationsWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, validLocationList, out invalidLocations))
                {
                    if (rule.Property.Equals("STANDARD_STOCKPILE"))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_INVALID_LOCATION_WITH_VALID_LIST, string.Join(", ", invalidLocations), String.Join(", ", validLocationList.Select(p => p.Name)), rule.Property);
                    }
                    else
                    {
                        // The second list here is the given holders outside the valid locations,
                        // not the valid locations themselves.
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PARAMETER_INVALID_LOCATION, string.Join(", ", invalidLocations), String.Join(", ", locationHolders.Except(validLocationList).Select(p => p.Name)), rule.Property);
                    }
                }
            }
        }

        public abstract IEnumerable<Problem> Validate(TValidationType somethingToValidate);
    }
}
