/*
 * Decides which names a user calculation expression may use as quantities. A name is accepted when
 * it is a calculation reserved word, a numeric user parameter, another user calculation or a
 * material quality.
 */
using System;
using System.Collections.Generic;
using MineSched.Exceptions;
using MineSched.Maths;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class UserCalculationExpressionChecker : MineSchedExpressionChecker
    {
        /// <summary>
        /// Matching ignores case and uses the invariant culture, so "mass" and "Mass" both match
        /// "MASS".
        /// </summary>
        private readonly HashSet<string> calculationReserveWordList
            = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
              {
                  "MASS",
                  "PROD_MASS",
                  "PRODUCTION_MASS",
                  "VOLUME",
                  "PROD_VOL",
                  "PRODUCTION_VOLUME",
                  "LENGTH",
                  "PRODUCTION_LENGTH",
                  "PROD_LENGTH",
                  "PROD_LEN",
                  "PERIOD_NUMBER",
                  "PERIOD",
                  "PERIOD_NUM",
                  "PERIOD_DAYS",
                  "SCHEDULE_DAYS",
                  "PERIOD_WORK_DAYS"
              };

        public UserCalculationExpressionChecker(ScheduleDefinition schedule) : base(schedule) { }

        /// <summary>
        /// Any name the expression check accepts counts as a quantity.
        /// </summary>
        public override bool HasQuantity(string name)
        {
            return IsValidExpression(name);
        }

        private bool IsValidExpression(string name)
        {
            // The tests short-circuit in this order, so a reserved word is accepted without any
            // schedule lookup.
            return 
                IsReservedWordForUserCalculation(name, this.calculationReserveWordList)
                || IsNumericUserParameter(name)
                || IsUserCalculation(name)                
                || IsMaterialQuality(name);
        }

    }
}
