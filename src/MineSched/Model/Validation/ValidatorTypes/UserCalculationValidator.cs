/*
 * Validates a user calculation definition only when it is active; an inactive one yields nothing.
 * Up to three error problems can result: invalid characters in the name, a name already used by a
 * user parameter or material quality, and an expression that ValidatorHelper rejects when given
 * UserCalculationExpressionChecker. The checks are independent, so one definition can yield all
 * three. Each problem's context lists the calculation's name.
 */
namespace MineSched.Model.Validation.ValidatorTypes
{
    using System.Collections.Generic;

    using MineSched.Exceptions;
    using MineSched.Maths;
    using MineSched.Reflection;
    using MineSched.Util;

    internal class UserCalculationValidator : Validator<UserCalculationDefinition, UserCalculationValidator>
    {
        public override IEnumerable<Problem> Validate(UserCalculationDefinition userCalculationDefinition)
        {
            if (userCalculationDefinition.Active)
            {
                var problemContext = GetProblemContext(userCalculationDefinition);
                var userCalculationName = userCalculationDefinition.Name;

                List<string> invalidCharacters;
                // The helper returns the offending characters through the out list, and any
                // non-empty list rejects the name.
                ValidatorHelper.CheckInvalidCharacters(ScheduleDefinition.InvalidNameCharacters, userCalculationName, out invalidCharacters);
                if (invalidCharacters.Count > 0)
                {
                    yield return new Problem(
                        problemContext,
                        Severity.Error,
                        () => ValidatorResources.USER_CALCULATION_INVALID_NAME,
                        userCalculationName);
                }

                // Only the parameter and quality lookups are searched, and each matches using its
                // own key comparison.
                if (Schedule.UserDefinedParametersLookup.ContainsKey(userCalculationDefinition.Name) || Schedule.MaterialQualityDefinitionsLookup.ContainsKey(userCalculationDefinition.Name))
                {
                    yield return
                        new Problem(
                            problemContext,
                            Severity.Error,
                            () => ValidatorResources.USER_CALCULATION_DUPLICATE_NAME,
                            userCalculationName);
                }

                // A new checker is built for each definition so that it reads the current
                // schedule's lookups.
                var expressionChecker = new UserCalculationExpressionChecker(Schedule);
                // The same checker instance fills both checker arguments of the helper.
                if (!ValidatorHelper.IsValidExpression(userCalculationDefinition.Expression, expressionChecker, expressionChecker))
                {
                    yield return new Problem(
                        problemContext,
                        Severity.Error,
                        () => ValidatorResources.USER_CALCULATION_EXPRESSION_INVALID,
                        userCalculationDefinition.Expression);
                }
            }
        }

        private static ProblemContext GetProblemContext(UserCalculationDefinition userCalculationDefinition)
        {
            var source = new FormattedString(
                () => ValidatorResources.USER_CALCULATIONS_SUMMARY,
                userCalculationDefinition.Name);

            // The context holds only this calculation's name, so the problem is tied to it and to
            // nothing else.
            var exceptionContext = new ScheduleContext { UserCalculations = { userCalculationDefinition.Name } };

            return new ProblemContext(exceptionContext, userCalculationDefinition, source);
        }
    }
}
