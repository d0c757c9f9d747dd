/*
 * Checks an active production priority rule. Both wildcards must be set, the location wildcard
 * must strictly match mining locations or stockpiles, and the resource wildcard must strictly
 * match mining resources. Its date or event is checked by the shared helper. Each failure yields
 * its own error, and inactive rules yield nothing.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
	public class ProductionPriorityDefinitionValidator : Validator<PriorityDefinition, ProductionPriorityDefinitionValidator>
	{
		public override IEnumerable<Problem> Validate(PriorityDefinition rule)
		{
			if (rule.Active)
			{
				var problemContext = GetProblemContext(rule);

				if (FilterHelper.Nothing.Equals(rule.LocationWildcard) || FilterHelper.Nothing.Equals(rule.ResourceWildcard))
				{
					yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_EMPTY_LOCATION_RESOURCE);
				}

				// Mining locations and stockpiles are combined as named objects, so one filter
				// check covers both kinds.
				var allLocations = Schedule.MiningLocations.Concat<INamedObject>(Schedule.Stockpiles);

				List<string> invalidLocations;
				if (!ValidatorHelper.CheckFilter(rule.LocationWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, allLocations, out invalidLocations))
				{
					// Invalid names are joined with a comma and no space.
					yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_LOCATION, string.Join(",", invalidLocations));
				}

				var allResources = Schedule.MiningResources;
				List<string> invalidResources;
				if (!ValidatorHelper.CheckFilter(rule.ResourceWildcard, ValidatorHelper.FilterBehaviour.StrictMatch, allResources, out invalidResources))
				{
					yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.PRIORITY_CHANGES_RESOURCES, string.Join(",", invalidResources));
				}

				// Problems from the date or event check are passed through one at a time, so this
				// method stays a single lazy sequence.
				foreach (var problem in ValidatorHelper.CheckDateOrEvent(problemContext, Severity.Error, Schedule.SchedulingStartDate, Scenario.ScheduleDefinition, rule))
				{
					yield return problem;
				}
			}
		}

		private static ProblemContext GetProblemContext(PriorityDefinition rule)
		{
			var summary = new FormattedString(() => ValidatorResources.PRODUCTION_PRIORITY_CHANGES, rule.LocationWildcard, rule.ResourceWildcard);

			var context = new ScheduleContext();
			context.Resources.Add(rule.LocationWildcard.ToString());

			return new ProblemContext(context, rule, summary);
		}
	}
}
