/*
 * Turns names and formula text into functions that map a CombinedQuantity to a nullable double.
 * GetFunctionForQuality resolves a name against standard measures, qualities, user parameters,
 * period names and user calculations, and caches the result per name. User calculation text is
 * parsed once through MaterialExpressionFactory and cached per text. Evaluating a formula attaches
 * a fresh context that reads each identifier back through GetFunctionForQuality, so calculations
 * can use other calculations. The currentParameters field carries the outermost calculation's
 * schedule parameters down through such nested reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Util;

namespace MineSched.Expression
{
	/// <summary>
	/// Also acts as the checker the factory consults, so a formula is accepted only when each of
	/// its identifiers resolves here.
	/// </summary>
	public class ExpressionEvaluator : IMaterialExpressionChecker
    {
        #region Private fields
        private IDictionary<string, Measure> standardMeasuresMap;
        private IDictionary<string, Measure> qualitiesMap;
        private IDictionary<string, Measure> userParametersMap;
        private IDictionary<string, UserCalculation> userCalculationsMap;
        /// <summary>
        /// Parsed formulas keyed by text; a null entry stays cached for text the factory rejected,
        /// so that text is not parsed again.
        /// </summary>
        private Dictionary<string, IMaterialExpression> expressions = new Dictionary<string, IMaterialExpression>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// Resolved function per name, filled on first lookup; an unknown name caches NullEvaluator
        /// as well.
        /// </summary>
        private Dictionary<string, Func<CombinedQuantity, double?>> functionCache = 
            new Dictionary<string, Func<CombinedQuantity, double?>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Parameters of the outermost user calculation being evaluated; nested calculations use them.
        /// </summary>
        private ScheduleParameters currentParameters;
        #endregion

        public ExpressionEvaluator(IMaterialTableReader materialTable)
            : this(materialTable.Qualities, materialTable.NumericUserParameters, materialTable.UserCalculations)
        {
        }

        /// <summary>
        /// Builds the lookup maps once, with names matched ignoring case; nothing in this class
        /// changes them afterwards.
        /// </summary>
        public ExpressionEvaluator(
            IEnumerable<Quality> qualities, 
            IEnumerable<NumericUserParameter> numericUserParameters,
            IEnumerable<UserCalculation> userCalculations)
        {
            standardMeasuresMap = InitStandardMeasuresMap();
            qualitiesMap = qualities
                .OfType<Measure>()
                .SafeToDictionary(q => q.Name, StringComparer.InvariantCultureIgnoreCase);
            userParametersMap = numericUserParameters
                .OfType<Measure>()
                .SafeToDictionary(up => up.Name, StringComparer.InvariantCultureIgnoreCase);
            userCalculationsMap = userCalculations
                .SafeToDictionary(uc => uc.Name, StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Marker function for names and formulas that cannot be evaluated; HasQuantity compares
        /// against it.
        /// </summary>
        public static double? NullEvaluator(CombinedQuantity quantity)
        {
            return null;
        }

        /// <summary>
        /// Several aliases map to each standard measure; for example, PROD_VOL and VOLUME both read
        /// StandardMeasure.Volume.
        /// </summary>
        private IDictionary<string, Measure> InitStandardMeasuresMap()
        {
            Dictionary<string, Measure> result = new Dictionary<string, Measure>(StringComparer.InvariantCultureIgnoreCase);

            foreach (string name in new[] { "MASS", "PROD_MASS", "PRODUCTION_MASS" })
            {
                result[name] = StandardMeasure.Mass;
            }

            foreach (string name in new[] { "VOLUME", "PRODUCTION_VOLUME", "PROD_VOL", "PROD_VOLUME" })
            {
                result[name] = StandardMeasure.Volume;
            }

            foreach (string name in new[] { "LENGTH", "PROD_LENGTH", "PROD_LEN", "PRODUCTION_LENGTH" })
            {
                result[name] = StandardMeasure.Length;
            }

            return result;
        }
        #region IMaterialExpressionChecker Members
        public bool HasQuantity(string qualityName)
        {
            // A new delegate over the same static method compares equal to NullEvaluator. So a
            // name that fell through to the last branch gives false, and so does a user
            // calculation whose formula failed to parse.
            return !string.IsNullOrEmpty(qualityName)
                && GetFunctionForQuality(qualityName, new ScheduleParameters()) != NullEvaluator;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Branches are tried in order, so earlier maps shadow later ones: a quality named MASS
        /// would still read StandardMeasure.Mass.
        /// </summary>
        private Func<CombinedQuantity, double?> GetFunctionForQuality(string qualityName, ScheduleParameters parameters)
        {
            if (string.IsNullOrEmpty(qualityName))
            {
                return NullEvaluator;
            }

            Func<CombinedQuantity, double?> function;
            if (!functionCache.TryGetValue(qualityName, out function))
            {
                if (string.IsNullOrEmpty(qualityName))
                {
                    function = NullEvaluator;
                }
                else if (standardMeasuresMap.ContainsKey(qualityName))
                {
                    Measure measure = standardMeasuresMap[qualityName];
                    function = quantity => quantity[measure].Value;
                }
                else if (qualitiesMap.ContainsKey(qualityName))
                {
                    // The closure looks the measure up again at call time and yields null if it is
                    // not found.
                    function = quantity =>
                    {
                        Measure measure;
                        return qualitiesMap.TryGetValue(qualityName, out measure) ? quantity[measure].Value : (double?)null;
                    };
                }
                else if (userParametersMap.ContainsKey(qualityName))
                {
                    function = quantity =>
                    {
                        Measure measure;
                        return userParametersMap.TryGetValue(qualityName, out measure) ? quantity[measure].Value : (double?)null;
                    };
                }
                else if (qualityName.OneOf("PERIOD_NUM", "PERIOD", "PERIOD_NUMBER"))
                {
                    // The period closures read the parameters object passed to this lookup.
                    function = block => parameters.PeriodNumber;
                }
                else if (qualityName.OneOf("PERIOD_DAYS"))
                {
                    function = block => parameters.PeriodDays;
                }
                else if (qualityName.OneOf("SCHEDULE_DAYS"))
                {
                    function = block => parameters.ScheduleDays;
                }
                else if (userCalculationsMap.ContainsKey(qualityName))
                {
                    function = GetFunctionForUserCalc(userCalculationsMap.ContainsKey(qualityName) ? userCalculationsMap[qualityName] : null, parameters);
                }
                else
                {
                    function = NullEvaluator;
                }

                functionCache[qualityName] = function;
            }

            return function;
        }

        private Func<CombinedQuantity, double?> GetFunctionForUserCalc(UserCalculation usercalc, ScheduleParameters parameters)
        {
            return GetFunctionForUserCalc(usercalc.Expression, parameters);
        }

        /// <summary>
        /// Parsing happens now, through GetExpression, not inside the returned closure. A null or
        /// erroneous expression gives NullEvaluator, so callers get null instead of a calculation.
        /// </summary>
        private Func<CombinedQuantity, double?> GetFunctionForUserCalc(string userCalcExpression, ScheduleParameters parameters)
        {
            Func<CombinedQuantity, double?> function;

            IMaterialExpression expr = GetExpression(userCalcExpression);
            if (expr != null && !expr.HasErrors())
            {
                function = quantity =>
                {
                    // Outer parameters win. If calculation A, evaluated for period 3, reads
                    // calculation B through the context, B's closure finds A's parameters here and
                    // fills its period names with 3 instead of its own default zeros.
                    var outer = currentParameters;
                    currentParameters = outer ?? parameters;
                    try
                    {
                        SetUpBuiltInParameters(expr, currentParameters);
                        return Calculate(expr, quantity);
                    }
                    finally
                    {
                        // Restoring in finally keeps an evaluation that throws from leaving
                        // parameters set for the next top-level call.
                        currentParameters = outer;
                    }
                };
            }
            else
            {
                function = NullEvaluator;
            }
            
            return function;
        }

        /// <summary>
        /// Each call builds a new closure, but the parsed formula comes from the per-text cache.
        /// </summary>
        public double? Evaluate(UserCalculation userCalc, CombinedQuantity quantity, ScheduleParameters parameters)
        {
            var function = GetFunctionForUserCalc(userCalc, parameters);
            return function(quantity);
        }

        public double? Evaluate(string expression, CombinedQuantity quantity, ScheduleParameters parameters)
        {
            var function = GetFunctionForUserCalc(expression, parameters);
            return function(quantity);
        }

        /// <summary>
        /// Keys compare ignoring case under the current culture, so texts that differ only in
        /// letter case share one parsed object. The text must not be null, because Dictionary
        /// rejects null keys.
        /// </summary>
        private IMaterialExpression GetExpression(string expression)
        {
            IMaterialExpression result;
            if (!expressions.TryGetValue(expression, out result))
            {
                result = MaterialExpressionFactory.Create(expression, this);

                expressions[expression] = result;
            }

            return result;
        }

        private double? Calculate(IMaterialExpression expr, CombinedQuantity quantity)
        {
            // A fresh context per call limits the memo of identifier values to this one
            // evaluation.
            expr.CurrentContainer = new ExpressionEvaluatorContext(this, quantity);
            object result = expr.Evaluate();
            expr.CurrentContainer = null;
            // Only int, double and decimal results count as numbers; a bool from a formula such as
            // CU > 1 gives null.
            if (result.GetType() == typeof(int))
            {
                return (int)result;
            }
            else if (result.GetType() == typeof(double))
            {
                return (double)result;
            }
            else if (result.GetType() == typeof(decimal))
            {
                return (double)(decimal)result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes every period alias, replacing the placeholder values set when the formula was
        /// created. With null parameters nothing is written, and the shared expression keeps
        /// whatever values it last held.
        /// </summary>
        private void SetUpBuiltInParameters(IMaterialExpression expr, ScheduleParameters parameters)
        {
            if (parameters != null)
            {
                expr.Parameters["PERIOD_NUM"] = parameters.PeriodNumber;
                expr.Parameters["PERIOD_NUMBER"] = parameters.PeriodNumber;
                expr.Parameters["PERIOD"] = parameters.PeriodNumber;
                expr.Parameters["PERIOD_DAYS"] = parameters.PeriodDays;
                expr.Parameters["SCHEDULE_DAYS"] = parameters.ScheduleDays;
            }
        }
        #endregion

        #region Inner classes
        /// <summary>
        /// Feeds identifier values to one evaluation and caches each name, so repeated uses read
        /// the quantity only once: in MASS * CU + MASS, MASS is resolved a single time.
        /// </summary>
        private class ExpressionEvaluatorContext : IMaterialExpressionContext
        {
            private ExpressionEvaluator calculator;
            private CombinedQuantity quantity;
            private Dictionary<string, double?> alreadyEvaluated = new Dictionary<string, double?>(StringComparer.CurrentCultureIgnoreCase);

            public ExpressionEvaluatorContext(ExpressionEvaluator calculator, CombinedQuantity quantity)
            {
                this.calculator = calculator;
                this.quantity = quantity;
            }

            #region IMaterialExpressionContext Members
            public double? GetQuantity(string name)
            {
                double? value;
                if (!alreadyEvaluated.TryGetValue(name, out value))
                {
                    // Names are resolved with default parameters, so period names read through the
                    // container give zero; a user calculation read here takes the parameters of
                    // the outermost calculation being evaluated.
                    var function = calculator.GetFunctionForQuality(name, new ScheduleParameters());
                    value = function(quantity);
                    alreadyEvaluated[name] = value;
                }

                return value;
            }
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Schedule context for period names in formulas; the default constructor gives zero for all
    /// three values.
    /// </summary>
    public class ScheduleParameters
    {
        public ScheduleParameters()
        {
            PeriodNumber = 0;
            PeriodDays = 0;
            ScheduleDays = 0;
        }

        /// <summary>
        /// The period number is one-based, so period 2 reads periods[1]. With consecutive 30-day
        /// periods, period 2 gives PeriodDays 30 and ScheduleDays 60, measured from the first
        /// period's start to this period's end. An out-of-range period still sets PeriodNumber but
        /// leaves both day counts at zero.
        /// </summary>
        public ScheduleParameters(IPeriodTableReader periodsTable, int period)
            : this()
        {
            var periods = periodsTable.Periods;
            var nIndex = period - 1;

            PeriodNumber = period;

            if (periods != null && nIndex >= 0 && nIndex < periods.Length)
            {
                PeriodDays = periods[nIndex].Duration.TotalDays;
                ScheduleDays = (periods[nIndex].EndDate - periods[0].StartDate).TotalDays;
            }
        }

        public int PeriodNumber { get; private set; }

        public double PeriodDays { get; private set; }

        public double ScheduleDays { get; private set; }
    }
}
