/*
 * Turns a quality name into a delegate that computes a nullable number from one period's block of
 * material, trying in turn built-in mass, volume and length, haulage figures, schedule material
 * qualities, user parameters, period numbers and day counts, and finally user calculations.
 * Delegates are cached per name and parsed expressions per expression text, so the lookup chain
 * runs once per name. User calculations are evaluated through a private context that calls back
 * into the same name lookup for each quantity the expression references. The calculator passes
 * itself to the expression factory as the checker for new expressions.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Results.Material;
using MineSched.Results.Types;
using MineSched.Expression;
using MineSched.Util;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Haulage;
using Period = MineSched.Results.Types.Period;

namespace MineSched.Logic.Outputs
{
    public class ResultsValueCalculator : IMaterialExpressionChecker
    {
        private readonly ScheduleDefinition schedule;
        private readonly Period[] periods;
        /// <summary>
        /// Parsed expressions keyed by expression text, ignoring case; calculations with the same
        /// text share one parsed object, so its parameters and container are overwritten on each
        /// evaluation.
        /// </summary>
        private Dictionary<string, IMaterialExpression> expressions = 
            new Dictionary<string, IMaterialExpression>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// One delegate per quality name, ignoring case; unknown names are stored as NullEvaluator
        /// too, so a failed lookup is not repeated.
        /// </summary>
        private Dictionary<string, Func<MaterialByPeriod, double?>> functionCache = 
            new Dictionary<string, Func<MaterialByPeriod, double?>>(StringComparer.InvariantCultureIgnoreCase);
        private TKMCalculator tkmCalculator;

        /// <summary>
        /// Created on first use from the schedule's scenario, so schedules without haulage
        /// qualities never build one.
        /// </summary>
        public TKMCalculator TkmCalculator
        {
            get
            {
                if (this.tkmCalculator == null)
                    this.tkmCalculator = new TKMCalculator(schedule.Scenario);
                return this.tkmCalculator;
            }
        }

        private ScheduleDefinition Schedule {
            get {
                return schedule;
            }
        }

        #region // Constructors

        public ResultsValueCalculator(ScheduleDefinition schedule, Period[] periods) 
        {
            this.schedule     = schedule;
            this.periods      = periods;
        }

        #endregion // Constructors

        #region // Find function

        /// <summary>
        /// Marker evaluator for names that resolve to nothing; HasQuantity recognises it by
        /// delegate equality.
        /// </summary>
        public static double? NullEvaluator(MaterialByPeriod block)
        {
            return null;
        }
        
        public bool HasQuantity(string qualityName)
        {
            // Two delegates for the same static method with no target compare equal, so this is
            // false for unknown names and for user calculations that fall back to NullEvaluator
            // because their expression is empty or has errors.
            return !string.IsNullOrEmpty(qualityName) && GetFunctionForQuality(qualityName) != new Func<MaterialByPeriod, Double?>(NullEvaluator);
        }

        public Func<MaterialByPeriod, Double?> GetFunctionForQuality(string qualityName)
        {
            if (string.IsNullOrEmpty(qualityName))
                return NullEvaluator;

            Func<MaterialByPeriod, Double?> f;
            // On a miss the checks below run in order and the first match wins, so a built-in name
            // such as MASS shadows a schedule quality of the same name.
            if (!functionCache.TryGetValue(qualityName, out f))
            {
                f = null;
                string   haulageQuality;
                double   gradientFrom, gradientTo;
                
                if (qualityName.OneOf("MASS", "PROD_MASS", "PRODUCTION_MASS"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        // Zero or negative mass yields null rather than 0, so such blocks carry no
                        // value at all.
                        return (block.Mass > 0.0) ? (double?)block.Mass : null;
                    };
                }
                else if (qualityName.OneOf("VOLUME", "PRODUCTION_VOLUME", "PROD_VOL", "PROD_VOLUME"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        return (block.Volume > 0.0) ? (double?)block.Volume : null;
                    };
                }
                else if (qualityName.OneOf("LENGTH", "PROD_LENGTH", "PROD_LEN", "PRODUCTION_LENGTH"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        // Unlike mass and volume, a zero length is kept as a value; only negative
                        // lengths give null.
                        return (block.Length >= 0.0) ? (double?)block.Length : null;
                    };
                }
                else if (IsHaulageQuality(qualityName, out haulageQuality, out gradientFrom, out gradientTo))
                {
                    // Read once here so the delegate captures the calculator instead of going
                    // through the property on every call.
                    TKMCalculator tkmcalc = this.TkmCalculator;
                    f = delegate(MaterialByPeriod block)
                    {
                        // Only hauled blocks carry hauls; any other block, or an unmatched haulage
                        // name, gives 0.0 rather than null.
                        ResultsAggregator.HauledMaterialByPeriod haulBlock = block as ResultsAggregator.HauledMaterialByPeriod;
                        if (haulBlock != null)
                        {
                            // These are all calculated upon the fly.
                            if (haulageQuality == "TKM")
                                return tkmcalc.CalculateTKM(haulBlock.Hauls, gradientFrom, gradientTo);

                            if (haulageQuality == "TRUCKS")
                                return tkmcalc.CalculateTrucks(haulBlock.Hauls);

                            if (haulageQuality == "TRUCK_HOURS")
                                return tkmcalc.CalculateTruckHours(haulBlock.Hauls);
                        }
                        return 0.0;
                    };
                }
                else if (Schedule.MaterialQualityDefinitionsLookup.ContainsKey(qualityName))
                {
                    // The quality definition is resolved once; its value is read from the block
                    // only when the block has positive mass.
                    IGenericValue quality = (IGenericValue)Schedule.MaterialQualityDefinitionsLookup[qualityName];
                    f = delegate(MaterialByPeriod block)
                    {
                        return (block.Mass > 0.0) ? (double?)block[quality].Value : null;
                    };
                }
                else if (Schedule.UserDefinedParametersLookup.ContainsKey(qualityName))
                {
                    IGenericValue quality = (IGenericValue)Schedule.UserDefinedParametersLookup[qualityName];
                    f = delegate(MaterialByPeriod block)
                    {
                        return (block.Mass > 0.0) ? (double?)block[quality].Value : null;
                    };
                }
                else if (qualityName.OneOf("PERIOD_NUM", "PERIOD", "PERIOD_NUMBER"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        // Period-based names return a value even for blocks with no mass.
                        return (double)block.Period;
                    };
                }
                else if (qualityName.OneOf("PERIOD_DAYS"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        return GetPeriodDurationInDays(block.Period);
                    };
                }
                else if (qualityName.OneOf("SCHEDULE_DAYS"))
                {
                    f = delegate(MaterialByPeriod block)
                    {
                        return GetTotalDaysToEndOfPeriod(block.Period);
                    };
                }
                else if (Schedule.UserCalculationsLookup.ContainsKey(qualityName))
                {
                    // User calculations come after every other source, so a calculation named like
                    // a quality or parameter is never reached.
                    f = GetFunctionForUserCalc((UserCalculationDefinition)Schedule.UserCalculationsLookup[qualityName]); 
                }
                else
                {
                    f = NullEvaluator;
                }

                // Stored even when it is NullEvaluator, caching the negative result.
                functionCache[qualityName] = f;
            }

            return f;
        }

        public bool IsHaulageQuality(string quality)
        {
            string qualityName;
            double gradientFrom, gradientTo;
            return IsHaulageQuality(quality, out qualityName, out gradientFrom, out gradientTo);
        }

        /// <summary>
        /// Accepts TKM, TRUCKS, TRUCK_HOURS, or TKM with a gradient range; for example "TKM:-5;10"
        /// splits into "TKM" and "-5;10", then into -5 and 10, giving gradientFrom -5 and
        /// gradientTo 10.
        /// </summary>
        private bool IsHaulageQuality(string quality, out string qualityName, out double gradientFrom, out double gradientTo)
        {
            qualityName = string.Empty;
            gradientFrom = 0;
            gradientTo = 0;
            if (quality.OneOf("TKM", "TRUCKS", "TRUCK_HOURS"))
            {
                qualityName = quality;
                return true;
            }
            // A null name gives no parts and so returns false.
            string[] parts = quality == null ? new string[0] : quality.Split(':');
            if (parts.Length == 2)
            {
                if (parts[0] == "TKM")
                {
                    string[] gradientparts = parts[1].Split(';');
                    if (gradientparts.Length == 2)
                    {
                        // Both bounds must parse with double.TryParse under the current culture;
                        // "TKM:1;2;3" or "TKM:a;2" fails and returns false.
                        if (double.TryParse(gradientparts[0], out gradientFrom) && double.TryParse(gradientparts[1], out gradientTo))
                        {
                            qualityName = "TKM";
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        public Func<MaterialByPeriod, Double?> GetFunctionForUserCalc(UserCalculationDefinition usercalc)
        {
            string expression = usercalc.Expression;
            
            // An empty expression, or one with errors, makes the whole calculation evaluate to
            // NullEvaluator, which HasQuantity reports as absent.
            IMaterialExpression expr = string.IsNullOrEmpty(expression) ? null : GetExpression(expression);
            if (expr != null && !expr.HasErrors())
            {
                return delegate(MaterialByPeriod block)
                {
                    if (block.Mass > 0.0)
                    {
                        // The built-in parameters are set on every call because the parsed
                        // expression is shared and the previous block's values would otherwise
                        // remain.
                        SetUpBuiltInParameters(expr, block);
                        return Calculate(expr, block);
                    }
                    return null;
                };
            }
            return NullEvaluator;
        }

        private IMaterialExpression GetExpression(string expression)
        {
            IMaterialExpression expr;
            if (!expressions.TryGetValue(expression, out expr))
            {
                expr = MaterialExpressionFactory.Create(expression, this);
                expressions[expression] = expr;
            }
            return expr;
        }
        #endregion // Find function

        private double? Calculate(IMaterialExpression expr, MaterialByPeriod block)
        {
            // Stricter than the delegate's own mass check: a block with mass but no positive
            // volume also gives null.
            if (block.Mass > 0 && block.Volume > 0)
            {
                // A fresh context per evaluation keeps memoised quantities from one block out of
                // the next; the container is cleared again after evaluating.
                expr.CurrentContainer = new AggregatorExpressionContext(this, block);
                object result = expr.Evaluate();
                expr.CurrentContainer = null;

                // Only int, double and decimal results are converted; any other result type gives
                // null.
                if (result.GetType() == typeof(int))
                {
                    return (double)(int)result;
                }
                else if (result.GetType() == typeof(double))
                {
                    return (double)result;
                }
                else if (result.GetType() == typeof(decimal))
                {
                    return (double)(decimal)result;
                }
            }

            return null;
        }

        /// <summary>
        /// Exposes the same period values the period-based names return, under every one of their
        /// aliases.
        /// </summary>
        private void SetUpBuiltInParameters(IMaterialExpression expr, MaterialByPeriod block)
        {
            expr.Parameters["PERIOD_NUM"] = block.Period;
            expr.Parameters["PERIOD_NUMBER"] = block.Period;
            expr.Parameters["PERIOD"] = block.Period;

            expr.Parameters["PERIOD_DAYS"] = GetPeriodDurationInDays(block.Period);
            expr.Parameters["SCHEDULE_DAYS"] = GetTotalDaysToEndOfPeriod(block.Period);
        }

        private double GetPeriodDurationInDays(int period)
        {
            // Period 1 maps to index 0; period 0, negative periods or periods beyond the array
            // return 0 days.
            int periodIndex = period - 1; // periods start at 1
            if (this.periods == null || periodIndex < 0 || periodIndex >= this.periods.Length )
                return 0;

            return this.periods[periodIndex].Duration.TotalDays;
        }

        private double GetTotalDaysToEndOfPeriod(int period)
        {
            // Days from the start of period 1 to the end of the given period; if period 1 starts
            // on day 0 and period 3 ends on day 90, period 3 gives 90.
            return (PeriodsHelper.GetPeriodEnd(this.Schedule, period) - PeriodsHelper.GetPeriodStart(this.Schedule, 1)).TotalDays;
        }

        /// <summary>
        /// Supplies quantity values to one expression evaluation for one block, resolving each name
        /// through the calculator's function lookup.
        /// </summary>
        private class AggregatorExpressionContext : IMaterialExpressionContext
        {
            private ResultsValueCalculator calculator;
            private MaterialByPeriod block;
            private Dictionary<String, double?> alreadyEvaluated = new Dictionary<string, double?>(StringComparer.CurrentCultureIgnoreCase);

            public AggregatorExpressionContext(ResultsValueCalculator calculator, MaterialByPeriod block)
            {
                this.calculator = calculator;
                this.block = block;
            }

            #region IMaterialExpressionContext Members

            public double? GetQuantity(string name)
            {
                double? value;
                // Each name is computed at most once per evaluation, however often the expression
                // references it, and null results are memoised too.
                if (!alreadyEvaluated.TryGetValue(name, out value))
                {
                    Func<MaterialByPeriod, Double?> func = calculator.GetFunctionForQuality(name);
                    value = func(block);
                    alreadyEvaluated[name] = value;
                }
                return value;
            }

            #endregion
        }
    }
}
