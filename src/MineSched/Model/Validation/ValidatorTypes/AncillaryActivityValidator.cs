/*
 * Checks the quantity settings of active ancillary activities across all mining locations in the
 * schedule. Validate yields nothing for an inactive activity. For an active one it builds one
 * problem context and streams problems lazily from ValidateQuantity, so the checks run only as the
 * caller enumerates them. At each location that holds properties for the activity, a relative
 * expression must be non-empty and parse with an ActivityExpressionChecker, and a fixed number
 * must not be negative. The checker accepts names that are reserved quantity words, material
 * qualities, numeric user parameters or user calculations.
 */
using System;
using System.Collections.Generic;
using MineSched.Exceptions;
using MineSched.Model.Activities;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class AncillaryActivityValidator : Validator<Activity, AncillaryActivityValidator>
    {
        public override IEnumerable<Problem> Validate(Activity activityDefinition)
        {
            // Don't check inactive activities
            if (activityDefinition.Active)
            {
                // Built once and shared by every problem this activity reports, so all of them
                // carry the same summary and context.
                var problemContext = GetProblemContext(this.Schedule, activityDefinition);

                // Check there are valid expressions or values for the quantity for each location activity properties
                foreach (var problem in this.ValidateQuantity(problemContext, activityDefinition))
                {
                    // Validate the quantity
                    yield return problem;
                }
            }
        }

        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, Activity activityDefinition)
        {
            var summary = new FormattedString(() => ValidatorResources.ACTIVITY_SUMMARY, activityDefinition.Name);
            // The collection initializer adds the activity name to the AncillaryActivities
            // collection of the new context instead of assigning a new collection.
            var context = new ScheduleContext {AncillaryActivities = {activityDefinition.Name}};
            return new ProblemContext(context, activityDefinition, summary);
        }

        //check if the quantity is valid for locations with ancillary activities
        private IEnumerable<Problem> ValidateQuantity(ProblemContext problemContext, Activity activityDefinition)
        {
            foreach (var materialLocation in this.Schedule.MiningLocations)
            {
                ActivityLocationProperties activityLocationProperties;

                // skip the location if the current activity is not present in the material location ancillaries
                if (!materialLocation.ActivityProperties.TryGetValue(activityDefinition, out activityLocationProperties))
                {
                    // Locations without properties for this activity are not checked, so an
                    // activity that no location uses yields no problems.
                    continue;
                }

                if (activityLocationProperties.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.RelativeExpression)
                {
                    if (string.IsNullOrEmpty(activityLocationProperties.RelativeExpressionQuantity))
                    {
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.ACTIVITY_EXPRESSION_NOT_DEFINED);
                    }
                    else
                    {
                        // Check if a calculated quantity is a valid expression
                        var expressionChecker = new ActivityExpressionChecker(this.Schedule);

                        // A valid expression moves straight on to the next location without
                        // reporting anything.
                        if (ValidatorHelper.IsValidExpression(activityLocationProperties.RelativeExpressionQuantity, expressionChecker, expressionChecker))
                        {
                            continue;
                        }

                        //invalid expression
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.ACTIVITY_EXPRESSION_INVALID, activityLocationProperties.RelativeExpressionQuantity);
                    }
                }
                else if (activityLocationProperties.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.FixedNumeric)
                {
                    // Check if a fixed quantity is valid
                    if (activityLocationProperties.FixedNumericQuantity < 0)
                    {
                        // Zero is accepted. A value such as -5 is reported, and the value is
                        // passed along for the message.
                        yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.ACTIVITY_FIXED_QUANTITY_BELOW_ZERO, activityLocationProperties.FixedNumericQuantity);
                    }
                }
            }
        }
    }

    public class ActivityExpressionChecker : MineSchedExpressionChecker
    {
        /// <summary>
        /// The invariant-culture ignore-case comparer lets spellings such as "mass" or "Prod_Vol"
        /// match as well.
        /// </summary>
        private readonly HashSet<string> calculationReserveWordList = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            "MASS",
            "PROD_MASS",
            "PRODUCTION_MASS",
            "VOLUME",
            "PROD_VOL",
            "PRODUCTION_VOLUME",
            "LENGTH",
            "PRODUCTION_LENGTH"
        };

        public ActivityExpressionChecker(ScheduleDefinition schedule) : base(schedule)
        {
        }

        public override bool HasQuantity(string name)
        {
            return this.IsValidExpression(name);
        }

        private bool IsValidExpression(string name)
        {
            // The checks are ORed and short-circuit from left to right, so a reserved word is
            // accepted before the material, parameter or calculation lookups run.
            return this.IsReservedWordForUserCalculation(name, this.calculationReserveWordList)
                || this.IsMaterialQuality(name)
                || this.IsNumericUserParameter(name)
                || this.IsUserCalculation(name);
        }
    }
}
