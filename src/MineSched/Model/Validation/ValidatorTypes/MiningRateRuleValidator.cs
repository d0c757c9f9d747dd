/*
 * Checks a mining or activity rate rule against the loaded schedule and yields any problems
 * lazily, so nothing runs until the caller enumerates the result. Validate first reduces the raw
 * parameter to a known name through ParseParameter. It then branches on whether the rule counts as
 * mining and checks locations, parameter names, material filters, resources, the value, the
 * priority and the dates. The stockpile check maps each stockpile to a process that a movement
 * rule feeds from it, then matches those stockpile names against the rule's location wildcard.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Logic.Parameters;
using MineSched.Maths;
using MineSched.Model.Activities;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validator that can be run "offline" to determine if a <see cref="MiningRateRule"/> is valid
    /// according to the business rules.
    /// </summary>
    public class MiningRateRuleValidator 
        : Validator<MiningRateRule, MiningRateRuleValidator>
    {
        /// <summary>
        /// PRODFACT_ATTRIBUTES begins with PRODFACT, so prefix tests on PRODFACT must exclude it
        /// explicitly, as Validate does.
        /// </summary>
        const string ProdfactAttributes = "PRODFACT_ATTRIBUTES";
        const string Prodfact = "PRODFACT";

        /// <summary>
        /// Parameter names accepted for mining rules. ParseParameter also tries them in this order
        /// and stops at the first match.
        /// </summary>
        readonly static string[] ValidProductionRateParameters =
                {
                    "MAX_RATE",
                    "CAPFACT",
                    "NOMAVAIL",
                    Prodfact,
                    ProdfactAttributes,
                };

        /// <summary>
        /// Only these parameters have their resource wildcard checked against the mining resources.
        /// </summary>
        readonly static string[] ResourceSpecificParameters =
                {
                    "CAPFACT",
                    "NOMAVAIL",
                    "MAX_RATE",
                };

        /// <summary>
        /// Parses the raw <see cref="MiningRateRule.Parameter"/> into more detailed information that is used later in the validation methods.
        /// </summary>
        public string ParseParameter(MiningRateRule rule, out List<string> materialClassNames)
        {
            // The first name that parses as a material-specific parameter, split on semicolon,
            // space or comma, is returned together with its material class names.
            foreach (string item in ValidProductionRateParameters)
                if (ValidatorHelper.ParseMaterialSpecificParameter(rule.Parameter, item, new[] { ';', ' ', ',' }, out materialClassNames))
                    return item;

            // With no recognised name, the raw parameter comes back unchanged with an empty list,
            // so the name checks in Validate reject it.
            materialClassNames = new List<string>();
            return rule.Parameter;
        }
        
        /// <summary>
        /// Validates the given <paramref name="rule"/> to ensure that it is valid.
        /// </summary>
        /// <remarks>
        /// Returns any <see cref="Problem">Problems</see> found in the given <paramref name="rule"/>.
        /// </remarks>
        public override IEnumerable<Problem> Validate(MiningRateRule rule)
        {
            // Inactive rules produce no problems at all.
            if (!rule.Active)
                yield break;

            // A rule with no activity counts as mining, which guarantees that GetProblemContext
            // only reads rule.Activity when it is non-null.
            isMining = rule.Activity == null || rule.Activity.Type == ActivityType.Mining;

            ProblemContext context = GetProblemContext(rule, isMining);

            List<string> materialClassNames;
            string parameter = ParseParameter(rule, out materialClassNames);

            // A location wildcard with an empty parsed parameter only raises a warning, and
            // validation continues.
            if (rule.LocationWildcard.ToString() != string.Empty && parameter == string.Empty)
                yield return new Problem(context, Severity.Warning, () => ValidatorResources.MINING_RATE_RULE_NO_LOCATION_DEFINED);

            // The location must strictly match plain locations, development headings or
            // stockpiles, and any unmatched parts are listed.
            if (!ValidatorHelper.CheckFilter(rule.LocationWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, Schedule.Locations.Concat<INamedObject>(Schedule.DevelopmentSetup.Design.Headings).Concat(Schedule.Stockpiles), out List<string> locations))
                yield return new Problem(context, Severity.Error, () => ValidatorResources.INVALID_LOCATIONS, string.Join(",", locations));

            // Do a bunch of checks for production specific stuff.
            if (isMining)
            {
                if (!ValidProductionRateParameters.Contains(parameter))
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.MINING_RATE_RULE_PARAMETER_INVALID, rule.Parameter, string.Join(",", ValidProductionRateParameters));

                // Covers PRODFACT and its filtered forms but not PRODFACT_ATTRIBUTES, which shares
                // the prefix.
                if (rule.Parameter.StartsWith(Prodfact) && !rule.Parameter.StartsWith(ProdfactAttributes))
                {
                    ItemFilter ruleQualityDimensionFilter;
                    if (rule.Parameter.Equals(Prodfact))
                    {
                        // A bare parameter gets a trailing wildcard, so "PRODFACT" becomes
                        // "PRODFACT *" and the filter spans every material class.
                        ruleQualityDimensionFilter = ValidatorHelper.GetItemFilterFromParameterArguments(Prodfact, string.Format("{0} *", rule.Parameter), ' ', Schedule.MaterialClassesLookup, false);
                    }
                    else
                    {
                        ruleQualityDimensionFilter = ValidatorHelper.GetItemFilterFromParameterArguments(Prodfact, rule.Parameter, ' ', Schedule.MaterialClassesLookup, false);
                    }

                    // A null filter is reported as unsupported, but the checks below still run.
                    if (ruleQualityDimensionFilter == null)
                    {
                        yield return new Problem(context, Severity.Error, () => ValidatorResources.PARAMETER_NOT_SUPPORTED, rule.Parameter);
                    }

                    List<string> invalidFilters;
                    // Bare PRODFACT skips the strict match because its filter is the wildcard. Any
                    // other filter parts that match no valid material class are listed, separated
                    // by spaces.
                    if (!rule.Parameter.Equals(Prodfact) && !ValidatorHelper.CheckFilter(ruleQualityDimensionFilter, ValidatorHelper.FilterBehaviour.StrictMatch, Schedule.GetValidMaterialClassesNames(), out invalidFilters))
                    {
                        yield return new Problem(context, Severity.Error, () => ValidatorResources.PRODUCTION_PARAMETER_FILTER_DOESNOT_MATCH_ANYVALID_MATERIAL_CLASS, string.Join(" ", invalidFilters), rule.Parameter);
                    }
                    else
                    {
                        // This runs when the strict match passes or the parameter is bare. If the
                        // filter also reaches invalid material classes, every invalid class name
                        // is reported.
                        string[] invalidMaterialClassNames = Schedule.GetInvalidMaterialClassNames().ToArray();
                        if (invalidMaterialClassNames.Any() && ValidatorHelper.CheckFilter(ruleQualityDimensionFilter, ValidatorHelper.FilterBehaviour.StrictMatch, invalidMaterialClassNames, out invalidFilters))
                            yield return new Problem(context, Severity.Error, () => ValidatorResources.PRODUCTION_PARAMETER_FILTER_DOESNOT_MATCH_ANYVALID_MATERIAL_CLASS, string.Join(",", invalidMaterialClassNames), rule.Parameter);
                    }
                }

                // Resources are checked only for the resource-specific parameters, against the
                // mining resources.
                if (ResourceSpecificParameters.Contains(parameter) && !ValidatorHelper.CheckFilter(rule.ResourceWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, Schedule.MiningResources, out List<string> resources))
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.INVALID_RESOURCES, string.Join(",", resources));

                // Mining rules whose locations name stockpiles that feed processes are rejected,
                // with one problem per stockpile.
                foreach (Tuple<StockpileDefinition, ProcessDefinition> stockpileAndProcess in GetStockpilesFeedingProcessesThatMatchRule(rule))
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.MINING_RATE_RULE_CAN_NOT_BE_APPLIED_TO_STOCKPILES_FEEDING_PROCESSES, stockpileAndProcess.Item1.Name, stockpileAndProcess.Item2.Name);
            }
            else // Activity Driven params
            {
                // For activity rules, the valid parameter names are whatever parameters carry the
                // ActivityRate flag.
                var param = ParametersManager.GetParametersOfType(ParametersManager.ParameterFlag.ActivityRate);
                // Activity rules accept any parameter that carries the ActivityRate flag.
                if (!param.Contains(parameter))
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.ACTIVITY_RATE_RULE_PARAMETER_INVALID, rule.Parameter, string.Join(",", param));

                // Activity resources come from the activity setup rather than from the mining
                // resources.
                if (!ValidatorHelper.CheckFilter(rule.ResourceWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, Schedule.ActivitySetup.Resources, out List<string> resources))
                    yield return new Problem(context, Severity.Error, () => ValidatorResources.INVALID_RESOURCES, string.Join(",", resources));
            }

            // Do a bunch of checks for parameter specific stuff.
            if (parameter == ProdfactAttributes)
            {
                // For PRODFACT_ATTRIBUTES the value is a wildcard over quality and user parameter
                // names rather than a number.
                foreach (MaterialQualityDefinition q in FilterHelper.Filter(Schedule.MaterialQualityDefinitions, new WildcardFilter(rule.Value)))
                {
                    // Qualities reported as sums are rejected here, and in the next loop user
                    // parameters reported as sums are rejected.
                    if (q.ReportBy == ValueAggregation.Aggregate)
                        yield return new Problem(context, Severity.Error, () => ValidatorResources.PRODFACT_ATTRIBUTES_AGGREGATE_QUALITIES_NOT_ALLOWED, q.Name);
                }
                foreach (UserDefinedParameterDefinition q in FilterHelper.Filter(Schedule.UserDefinedParameters, new WildcardFilter(rule.Value)))
                {
                    if (q.ReportBy == ValueAggregation.Aggregate)
                        yield return new Problem(context, Severity.Error, () => ValidatorResources.PRODFACT_ATTRIBUTES_AGGREGATE_USER_PARAMETERS_NOT_ALLOWED, q.Name);
                }
            }
            else
            {
                // Every other parameter needs a numeric value of zero or more.
                foreach (Problem problem in ValidatorHelper.EnsureNumericValue(context, Severity.Error, rule.Value, DoubleRange.GreaterThanOrEqual(0)))
                    yield return problem;
            }

            // Priority and date or event checks apply to mining and activity rules alike.
            foreach (Problem problem in ValidatorHelper.CheckPriority(context, Severity.Error, rule.Priority))
                yield return problem;

            // Dates are judged against the scheduling start date and the scenario's schedule
            // definition.
            foreach (Problem problem in ValidatorHelper.CheckDateOrEvent(context, Severity.Error, Schedule.SchedulingStartDate, Scenario.ScheduleDefinition, rule))
                yield return problem;

            // This runs for both mining and activity rules.
            foreach (Tuple<StockpileDefinition, ProcessDefinition> stockpileAndProcess in GetStockpilesFeedingProcessesThatMatchRule(rule))
                yield return new Problem(context, Severity.Error, () => ValidatorResources.MINING_RATE_RULE_CAN_NOT_BE_APPLIED_TO_STOCKPILES_FEEDING_PROCESSES, stockpileAndProcess.Item1.Name, stockpileAndProcess.Item2.Name);
        }

        /// <summary>
        /// Returns stockpile and process pairs whose stockpile names match the rule's location
        /// wildcard. The list is empty for development rate rules and for a location wildcard equal
        /// to All.
        /// </summary>
        IEnumerable<Tuple<StockpileDefinition, ProcessDefinition>> GetStockpilesFeedingProcessesThatMatchRule(MiningRateRule rule)
        {
            List<Tuple<StockpileDefinition, ProcessDefinition>> stockpilesAndProcess = new List<Tuple<StockpileDefinition, ProcessDefinition>>();

            if (!(rule is DevelopmentRateRule) && !FilterHelper.All.Equals(rule.LocationWildcard))
            {
                Dictionary<StockpileDefinition, ProcessDefinition> stockpileToFeedingProcessLookup = GetProcessesFedByStockpiles();
                IDictionary<string, StockpileDefinition> stockpilesByName = stockpileToFeedingProcessLookup.Keys.SafeToDictionary(i => i.Name);
                IEnumerable<StockpileDefinition> affectedStockpiles = FilterHelper.Filter(stockpilesByName, rule.LocationWildcard);
                // Indexing the lookup cannot miss, because the filtered stockpiles come from its
                // own keys.
                stockpilesAndProcess.AddRange(affectedStockpiles.Select(s => Tuple.Create(s, stockpileToFeedingProcessLookup[s])));
            }

            return stockpilesAndProcess;
        }

        /// <summary>
        /// Maps each stockpile to a process that a movement rule sends its material to. When
        /// several processes qualify, the last matching rule wins through indexer assignment.
        /// Stockpiles that feed no process are left out.
        /// </summary>
        Dictionary<StockpileDefinition, ProcessDefinition> GetProcessesFedByStockpiles()
        {
            Dictionary<StockpileDefinition, ProcessDefinition> stockpilesAndProcess = new Dictionary<StockpileDefinition, ProcessDefinition>();

            foreach (var stockpile in Schedule.Stockpiles)
            {
                IEnumerable<MaterialMovementRule> movements = GetMovementForSource(stockpile);
                foreach (MaterialMovementRule movement in movements)
                {
                    // Only process destinations count, so movements into other stockpiles or
                    // locations are ignored.
                    if (movement.DestinationLocation is ProcessDefinition process)
                        stockpilesAndProcess[stockpile] = process;
                }
            }

            return stockpilesAndProcess;
        }

        /// <summary>
        /// Set at the start of each Validate run and read only there.
        /// </summary>
        bool isMining;

        /// <summary>
        /// Builds the problem context, with a summary and categories for either the production or
        /// the activity side.
        /// </summary>
        private static ProblemContext GetProblemContext(MiningRateRule rule, bool isMining)
        {
            FormattedString fs;
            ScheduleContext context = new ScheduleContext();

            if (isMining)
            {
                // Mining rules record their location and resource wildcards so that problems can
                // be found by production location and resource.
                fs = new FormattedString(() => ValidatorResources.MINING_RATE_RULE_SUMMARY, rule.Parameter, rule.LocationWildcard, rule.ResourceWildcard, rule.Value);
                context.Categories |= ScheduleContext.Category.Production;
                context.ProductionLocations.Add(rule.LocationWildcard.ToString());
                context.Resources.Add(rule.ResourceWildcard.ToString());                
            }
            else
            {
                // Activity rules record only the activity type, and this branch depends on
                // rule.Activity being non-null.
                fs = new FormattedString(() => ValidatorResources.ACTIVITY_RATE_RULE_SUMMARY, rule.Parameter, rule.LocationWildcard, rule.ResourceWildcard, rule.Value);
                context.Categories |= ScheduleContext.Category.Activities;
                context.AncillaryActivities.Add(rule.Activity.Type.ToString());
            }

            return new ProblemContext(context, rule, fs);
        }

        /// <summary>
        /// Yields each movement rule, in schedule order, whose source wildcard accepts the given
        /// holder.
        /// </summary>
        private IEnumerable<MaterialMovementRule> GetMovementForSource(IMaterialHolder namedObject)
        {
            foreach (MaterialMovementRule rule in Schedule.MaterialMovementRules)
                if (rule.SourceLocationWildcard.AcceptItem(namedObject))
                    yield return rule;
        }
    }
}
