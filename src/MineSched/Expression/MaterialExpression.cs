/*
 * Extends NCalc's expression with the functions material formulas may call and with a hook that
 * reads identifiers from a supplied context. Static, case-insensitive tables hold one-argument,
 * two-argument and variadic functions. The constructor wires NCalc's parameter and function events
 * to CurrentContainer and to those tables. The factory asks HasFunction while vetting formulas,
 * and the evaluator sets CurrentContainer around each Evaluate call.
 */
using System;
using System.Collections.Generic;
using NCalc;

namespace MineSched.Expression
{    
	public class MaterialExpression : NCalc.Expression, IMaterialExpression
	{
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; names match ignoring
        /// case, so ABS and abs find the same entry.
        /// </summary>
        private static Dictionary<string, Func<double, double>> oneArgFunctions = new Dictionary<string, Func<double, double>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Func<double, double, double>> twoArgFunctions = new Dictionary<string, Func<double, double, double>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Func<object[], double>> otherFunctions = new Dictionary<string, Func<object[], double>>(StringComparer.InvariantCultureIgnoreCase);

        static MaterialExpression()
        {
            oneArgFunctions["abs"] = Math.Abs;
            oneArgFunctions["ceil"] = Math.Ceiling;
            oneArgFunctions["floor"] = Math.Floor;
            // Math.Round on a double rounds halves to even: nint(2.5) is 2 and nint(3.5) is 4.
            oneArgFunctions["nint"] = Math.Round;
            // Truncation goes toward zero, so int(-2.7) is -2, where floor gives -3.
            oneArgFunctions["int"] = Math.Truncate; 
            oneArgFunctions["integer"] = Math.Truncate;
            // Fractional part, negative for negative values.
            oneArgFunctions["frac"] = (value) => value - Math.Truncate(value);
            // Natural logarithm; log10 is the base-10 one.
            oneArgFunctions["log"] = Math.Log;
            oneArgFunctions["log10"] = Math.Log10;
            oneArgFunctions["exp"] = Math.Exp;
            oneArgFunctions["sqrt"] = Math.Sqrt;

            twoArgFunctions["pow"] = Math.Pow;

            // iif receives its arguments as evaluated objects, so its condition can be a bool.
            otherFunctions["iif"] = IIF;    
        }

        internal MaterialExpression(string expr)
            : base(expr, EvaluateOptions.IgnoreCase)
        {
            // When no context is attached, or the context returns null, HasResult stays false and
            // this handler supplies no value for the name.
            EvaluateParameter += delegate(string name, ParameterArgs args)
                                     {
                                         if (CurrentContainer != null)
                                         {
                                             double? value = CurrentContainer.GetQuantity(name);
                                             if (value.HasValue)
                                             {
                                                 args.Result = value.Value;
                                                 args.HasResult = true;
                                             }
                                         }
                                     };

            EvaluateFunction += delegate(string name, FunctionArgs args)
                                     {
                                         Func<double, double> oneArgFunc;
                                         Func<double, double, double> twoArgFunc;
                                         Func<object[], double> otherFunc;

                                         if (GetFunction(name, out oneArgFunc))
                                         {
                                             args.Result =
                                                 oneArgFunc(Convert.ToDouble(args.Parameters[0].Evaluate()));
                                             args.HasResult = true;
                                         }
                                         else if (GetFunction(name, out twoArgFunc))
                                         {
                                             args.Result =
                                                 twoArgFunc(Convert.ToDouble(args.Parameters[0].Evaluate()),
                                                            Convert.ToDouble(args.Parameters[1].Evaluate()));
                                             args.HasResult = true;
                                         }
                                         else if (GetFunction(name, out otherFunc))
                                         {
                                             // Every argument is evaluated before the function
                                             // runs, so iif computes both branches and only then
                                             // picks one.
                                             object[] parameters = new object[args.Parameters.Length];
                                             for (int i = 0; i < args.Parameters.Length; i++)
                                                 parameters[i] = args.Parameters[i].Evaluate();

                                             args.Result = otherFunc(parameters);
                                             args.HasResult = true;
                                         }
                                     };
        }

        /// <summary>
        /// Set by the evaluator only for the span of one Evaluate call and cleared afterwards; it
        /// is null outside that span.
        /// </summary>
        public IMaterialExpressionContext CurrentContainer { get; set; }

        /// <summary>
        /// Used by the factory's visitor: a formula that calls a name outside the three tables is
        /// rejected.
        /// </summary>
        public static bool HasFunction(string name)
        {
            return oneArgFunctions.ContainsKey(name)
                || twoArgFunctions.ContainsKey(name)
                || otherFunctions.ContainsKey(name);
        }

        private static bool GetFunction(string name, out Func<double, double> oneArgFunc)
        {
            return oneArgFunctions.TryGetValue(name, out oneArgFunc);
        }

        private static bool GetFunction(string name, out Func<double, double, double> twoArgFunc)
        {
            return twoArgFunctions.TryGetValue(name, out twoArgFunc);
        }

        private static bool GetFunction(string name, out Func<object[], double> otherFunc)
        {
            return otherFunctions.TryGetValue(name, out otherFunc);
        }

        /// <summary>
        /// Errors throw instead of returning a value. iif(CU &gt; 1, 2) fails the count check, and
        /// iif(1.5, 2, 3) fails because a double is not a valid condition.
        /// </summary>
        private static double IIF(object[] args)
        {
            if (args.Length != 3)
                throw new ArgumentException("Invalid iif syntax. Should be: iif(condition, resultIfTrue, resultIfFalse)");

            bool condition;
            double ifTrue;
            double ifFalse;

            if (!TryParseBool(args[0], out condition)
                || !TryParseNumber(args[1], out ifTrue)
                || !TryParseNumber(args[2], out ifFalse))
            {
                throw new InvalidCastException("Invalid argument types for iif. Should be: iif(bool, number, number)");
            }

            return condition ? ifTrue : ifFalse;
        }

        /// <summary>
        /// Accepts double, int, float, decimal and numeric strings parsed under the current
        /// culture; any other type, such as long, fails with result 0.
        /// </summary>
        private static bool TryParseNumber(object value, out double result)
        {
            if (value is double)
            {
                result = (double)value;
                return true;
            }

            if (value is int)
            {
                result = (int)value;
                return true;
            }

            if (value is float)
            {
                result = (float)value;
                return true;
            }

            if (value is decimal)
            {
                result = decimal.ToDouble((decimal)value);
                return true;
            }

            if (value is string)
            {
                if (double.TryParse((string)value, out result))
                    return true;

                return false;
            }

            result = 0;
            return false;
        }

        /// <summary>
        /// Nonzero ints are true, and the strings true, yes, false and no match ignoring case;
        /// doubles and other types fail.
        /// </summary>
        private static bool TryParseBool(object value, out bool result)
        {
            if (value is bool)
            {
                result = (bool)value;
                return true;
            }

            if (value is int)
            {
                int number = (int)value;
                result = number != 0;
                return true;
            }

            if (value is string)
            {
                string text = (string)value;
                if (text.Equals("true", StringComparison.InvariantCultureIgnoreCase)
                 || text.Equals("yes", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = true;
                    return true;
                }

                if (text.Equals("false", StringComparison.InvariantCultureIgnoreCase)
                 || text.Equals("no", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = false;
                    return true;
                }

                result = false;
                return false;
            }

            result = false;
            return false;
        }
        #region IMaterialExpression Members

        /// <summary>
        /// These explicit implementations expose NCalc's own members through IMaterialExpression
        /// without changing them.
        /// </summary>
        string IMaterialExpression.Error
        {
            get { return base.Error; }
        }

        bool IMaterialExpression.HasErrors()
        {
            return base.HasErrors();
        }

        /// <summary>
        /// Returns the same dictionary NCalc reads, so values written through the interface, such
        /// as period numbers, reach the evaluation.
        /// </summary>
        Dictionary<string, object> IMaterialExpression.Parameters
        {
            get { return base.Parameters; }
            set { base.Parameters = value; }
        }

        object IMaterialExpression.Evaluate()
        {
            return base.Evaluate();
        }
        #endregion
    }
}
