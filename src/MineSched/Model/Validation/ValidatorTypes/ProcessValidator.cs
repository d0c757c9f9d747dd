/*
 * Checks each active process definition by walking its rate rules and passing every problem found
 * up to the caller as it is found. Validate hands each rule to ValidateProcessRate, which checks
 * the rate value, the production unit, the material filter and the date or event. Two
 * GetProblemContext overloads build the summary and context for the process and for a single rule.
 * Both add the process name as a process location. Because both validation methods are iterators,
 * no check runs until the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class ProcessValidator : Validator<ProcessDefinition, ProcessValidator>
    {
        /// <summary>
        /// An inactive process yields nothing at all. For an active one, problems come out rule by
        /// rule in the order of RateRules.
        /// </summary>
        public override IEnumerable<Problem> Validate(ProcessDefinition processDefinition)
        {
            if (processDefinition.Active)
            {
                var context = GetProblemContext(this.Schedule, processDefinition);

                // Rules
                foreach (ProcessRateRule rule in processDefinition.RateRules)
                {
                    Problem problem = null;
                    foreach (var problemFromRule in this.ValidateProcessRate(processDefinition, rule))
                    {
                        problem = problemFromRule;
                        yield return problem;
                    }
                }
            }
        }

        /// <summary>
        /// A rule that is not active yields no problems. The checks below do not stop one another,
        /// so one rule can report a missing rate, a bad unit, a filter error and date or event
        /// errors together.
        /// </summary>
        public IEnumerable<Problem> ValidateProcessRate(ProcessDefinition processDefinition, ProcessRateRule rule)
        {
            if (rule.Active)
            {
                // Get the context for the Material Movement Rule for the summary
                var context = GetProblemContext(this.Schedule, processDefinition, rule);
                // Rate is a required field
                if (!rule.Rate.HasValue)
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.PROCESS_RATE_NO_VALUE_DEFINED);
                }
                // Mandatory: Supplied Production Unit must be defined in the schedule
                if (!ValidatorHelper.IsValidProductionUnit(this.Schedule, rule.RateUnits))
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.PROCESS_RATE_INVALID_PRODUCTION_UNIT,
                        rule.RateUnits);
                }

                // Validate Materials
                // The filter must match valid material classes
                List<string> invalidMatches;
                // With StrictMatch, the filter is checked against the valid material class names.
                // Any entries that do not match are returned in invalidMatches and joined with
                // commas for the message.
                if (!ValidatorHelper.CheckFilter(
                        rule.MaterialsWildcard,
                        ValidatorHelper.FilterBehaviour.StrictMatch,
                        this.Schedule.GetValidMaterialClassesNames(),
                        out invalidMatches))
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.INVALID_MATERIALS,
                        string.Join(",", invalidMatches));
                }
                else
                {
                    // Determine material classes with no model values
                    var invalidMatClass = this.Schedule.GetInvalidMaterialClassNames().ToArray();
                    // If the filter matches material classes without model values, display error
                    if (invalidMatClass.Any() &&
                        ValidatorHelper.CheckFilter(
                            rule.MaterialsWildcard,
                            ValidatorHelper.FilterBehaviour.StrictMatch,
                            invalidMatClass,
                            out invalidMatches))
                    {
                        // This is reached only when the first filter check passed and the second
                        // check against the classes lacking model values returns true. The message
                        // lists every class in invalidMatClass, not only the ones the filter
                        // names.
                        yield return new Problem(
                            context,
                            Severity.Error,
                            () => ValidatorResources.MATERIALCLASS_NO_MODEL_VALUE,
                            rule.MaterialsWildcard.ToString(),
                            string.Join(",", invalidMatClass));
                    }
                }

                // Validate Date/Event
                foreach (Problem p in ValidatorHelper.CheckDateOrEvent(context, Severity.Error,
                                                                       this.Schedule.SchedulingStartDate,
                                                                       this.Scenario.ScheduleDefinition,
                                                 rule))
                {
                    // Date and event problems always come after the field checks for the same
                    // rule.
                    yield return p;
                }
            }
        }

        /// <summary>
        /// This is the process-level context, so the process definition itself is the subject of
        /// the problem.
        /// </summary>
        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, ProcessDefinition processDefinition)
        {
            var summary = new FormattedString(() => ValidatorResources.PROCESS_SUMMARY, processDefinition.Name);

            var context = new ScheduleContext();
            context.ProcessLocations.Add(processDefinition.Name);

            return new ProblemContext(context, processDefinition, summary);
        }

        /// <summary>
        /// The location is the same as in the process-level overload, but the rule is the subject.
        /// The summary carries rule.Rate, which can be null when the rate is missing.
        /// </summary>
        private static ProblemContext GetProblemContext(
            ScheduleDefinition schedule,
            ProcessDefinition processDefinition,
            ProcessRateRule rule)
        {
            var summary = new FormattedString(() => ValidatorResources.PROCESS_RATE_RULE_SUMMARY,
                                              processDefinition.Name,
                                              rule.Rate);
            var context = new ScheduleContext();
            context.ProcessLocations.Add(processDefinition.Name);
            return new ProblemContext(context, rule, summary);
        }
    }
}
