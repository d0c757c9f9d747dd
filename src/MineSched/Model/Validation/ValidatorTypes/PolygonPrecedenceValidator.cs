/*
 * Checks a polygon precedence rule's primary and secondary names against the keys of the
 * schedule's location lookup, yielding at most one error whose context lists both names as
 * production locations.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;

namespace MineSched.Model.Validation.ValidatorTypes
{
	public class PolygonPrecedenceValidator : Validator<PolygonPrecedenceDefinition, PolygonPrecedenceValidator>
	{
		private static ProblemContext GetProblemContext(PolygonPrecedenceDefinition rule)
		{
			var summary = new FormattedString(() => ValidatorResources.POLYGON_PRECEDENCE_SUMMARY, rule.Primary, rule.Secondary);

			var context = new ScheduleContext();
			context.ProductionLocations.Add(rule.Primary);
			context.ProductionLocations.Add(rule.Secondary);

			return new ProblemContext(context, rule, summary);
		}
		public override IEnumerable<Problem> Validate(PolygonPrecedenceDefinition rule)
		{
			var problemContext = GetProblemContext(rule);

			FormattedString message;
			// The lookup's keys are copied into a new list on each call to Validate.
			if (!ValidatorHelper.IsValidPrimarySecondaryLocation(rule.Primary, rule.Secondary, Schedule.LocationsLookup.Keys.ToList(), out message))
			{
				yield return new Problem(problemContext, Severity.Error, message);
			}
		}
	}
}
