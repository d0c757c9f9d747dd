/*
 * Reports an active manual precedence rule as an error when its predecessor and successor names
 * fail the helper's check against the schedule's known heading and location names. Inactive rules,
 * and rules with neither side set, yield nothing.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Model.Development;

namespace MineSched.Model.Validation.ValidatorTypes
{
	public class ManualPrecedenceValidator : Validator<ManualPrecedence, ManualPrecedenceValidator>
	{
		public override IEnumerable<Problem> Validate(ManualPrecedence rule)
		{
			if(rule.Active && (rule.Primary != null || rule.Secondary != null))
			{
				// A missing side becomes an empty string, so a rule with only one side set is
				// still checked, and the helper sees a blank name for the other side.
				string predecessor = rule.Primary == null ? string.Empty : rule.Primary.Name;
				string successor = rule.Secondary == null ? string.Empty : rule.Secondary.Name;

				var problemContext = GetProblemContext(rule, predecessor, successor);

				var validHeadingNames = Schedule.DevelopmentSetup.Design.HeadingsSortedByName.Select(p => p.Name);
				var validLocationNames = Schedule.LocationsSortedByName.Select(p => p.Name);
				// Headings and locations share one set, so a name is accepted if it matches either
				// kind, and duplicates between them collapse.
				var validNames = new HashSet<string>(validHeadingNames.Concat(validLocationNames));

				FormattedString message;
				if (!ValidatorHelper.IsValidPrecedenceLocations(predecessor, successor, validNames, out message))
				{
					yield return new Problem(problemContext, Severity.Error, message);
				}
			}
		}

		private static ProblemContext GetProblemContext(ManualPrecedence rule, string predecessor, string successor)
		{
			var message = new FormattedString(() => ValidatorResources.MANUAL_PRECEDENCE_DEFINITION, predecessor, successor);
			var context = new ScheduleContext();

			return new ProblemContext(context, rule, message);
		}
	}
}
