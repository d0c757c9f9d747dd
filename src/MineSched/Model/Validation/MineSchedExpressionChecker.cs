/*
 * Base for expression checkers that answer quantity lookups from a schedule's definitions.
 * GetQuantity returns null for any name the subclass's HasQuantity rejects. Otherwise it returns
 * the BackgroundNumber of a matching numeric user parameter, and for any other accepted name a
 * random whole number from 1 to 99. The protected helpers let subclasses build HasQuantity from
 * the schedule's lookups.
 */
using System;
using System.Collections.Generic;
using MineSched.Expression;
using MineSched.Model.Validation.ValidatorTypes;

namespace MineSched.Model.Validation
{
    public abstract class MineSchedExpressionChecker : IMaterialExpressionChecker, IMaterialExpressionContext
    {
        private readonly ScheduleDefinition schedule;

        protected MineSchedExpressionChecker(ScheduleDefinition schedule)
        {
            this.schedule = schedule;
        }

        public double? GetQuantity(string name)
        {
            double? returnValue = null;
            if (HasQuantity(name))
            {
                INamedObject foundObject;
                // Both tests must pass: the name must count as a numeric user parameter and the
                // lookup must hold it. If the found object is not a
                // UserDefinedParameterDefinition, the random value below is used instead.
                if (IsNumericUserParameter(name) && schedule.UserDefinedParametersLookup.TryGetValue(name, out foundObject))
                {
                    var userParameter = foundObject as UserDefinedParameterDefinition;
                    if (userParameter != null)
                    {
                        return (double?)userParameter.BackgroundNumber;
                    }
                }

                var random = new Random();
                returnValue = (double)random.Next(1, 100);
            }
            return returnValue;
        }

        protected bool IsReservedWordForUserCalculation(string name, HashSet<string> calculationReserveWordList)
        {
            return calculationReserveWordList.Contains(name);
        }

        protected bool IsMaterialQuality(string name)
        {
            return schedule.MaterialQualityDefinitionsLookup.ContainsKey(name);
        }

        protected bool IsNumericUserParameter(string name)
        {
            return schedule.ContainsNumericUserParameter(name);
        }

        protected bool IsUserCalculation(string name)
        {
            return schedule.UserCalculationsLookup.ContainsKey(name);
        }

        public abstract bool HasQuantity(string name);
    }
}
