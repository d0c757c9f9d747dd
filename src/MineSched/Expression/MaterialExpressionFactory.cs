/*
 * Builds a MaterialExpression from formula text and returns null for text that cannot be
 * evaluated. A substring test first rejects unsupported operators, and then NCalc parses the text.
 * A visitor then walks the parse tree, checking every identifier against the supplied checker and
 * every function name against MaterialExpression's tables.
 */
using System.Collections.Generic;
using System.Linq;
using NCalc.Domain;
using System;

namespace MineSched.Expression
{
    public static class MaterialExpressionFactory
    {
        /// <summary>
        /// This is a plain substring test on the raw text: 2 ^ 3 is rejected, while pow(2, 3)
        /// passes.
        /// </summary>
        public static readonly List<string> OperatorsNotSupported =
            new List<string>
                {
                    "**", "^", "#"
                };

        public static IMaterialExpression Create(string expression, IMaterialExpressionChecker quantityChecker)
        {
            MaterialExpression materialExpression = null;

            if (!string.IsNullOrEmpty(expression) && DoInitialCheck(expression))
            {
                materialExpression = new MaterialExpression(expression);
                // Placeholder values for period names; the evaluator overwrites all of them except
                // PERIOD_WORK_DAYS before each calculation.
                materialExpression.Parameters["PERIOD_NUM"] = 1.0;
                materialExpression.Parameters["PERIOD_NUMBER"] = 1.0;
                materialExpression.Parameters["PERIOD"] = 1.0;
                materialExpression.Parameters["PERIOD_DAYS"] = 1.0;
                materialExpression.Parameters["PERIOD_WORK_DAYS"] = 1.0;

                try
                {
                    // Text with syntax errors is returned as it is, not as null, so callers must
                    // check HasErrors, as the evaluator does. An ArgumentException during the
                    // check yields null.
                    if (!materialExpression.HasErrors())
                    {
                        IdentifierCheckerVisitor visitor = new IdentifierCheckerVisitor(quantityChecker);
                        materialExpression.ParsedExpression.Accept(visitor);
                        if (!visitor.IsOK)
                            materialExpression = null;
                    }
                }
                catch (ArgumentException)
                {
                    materialExpression = null;
                }
            }

            return materialExpression;
        }

        private static bool DoInitialCheck(string expression)
        {
            return !OperatorsNotSupported.Any(expression.Contains);
        }

        /// <summary>
        /// The flag starts true and stays false after the first miss, and the &amp;&amp; skips
        /// further HasQuantity calls once it is false. Constant values carry no names, so they need
        /// no check.
        /// </summary>
        private class IdentifierCheckerVisitor : LogicalExpressionVisitor
        {
            private readonly IMaterialExpressionChecker aggregator;
            private bool ok = true;

            public IdentifierCheckerVisitor(IMaterialExpressionChecker aggregator)
            {
                this.aggregator = aggregator;
            }

            public bool IsOK
            {
                get { return ok; }
            }

            public override void Visit(Identifier identifier)
            {
                ok = ok && aggregator.HasQuantity(identifier.Name); 
            }

            /// <summary>
            /// Arguments are visited too, so names nested inside function calls are checked as
            /// well.
            /// </summary>
            public override void Visit(Function function)
            {
                ok = ok && MaterialExpression.HasFunction(function.Identifier.Name);
                foreach (LogicalExpression argument in function.Expressions)
                    argument.Accept(this);
            }

            public override void Visit(ValueExpression expression)
            {
            }

            public override void Visit(UnaryExpression expression)
            {
                expression.Expression.Accept(this);
            }

            public override void Visit(BinaryExpression expression)
            {
                expression.LeftExpression.Accept(this);
                expression.RightExpression.Accept(this);
            }

            public override void Visit(TernaryExpression expression)
            {
                expression.LeftExpression.Accept(this);
                expression.MiddleExpression.Accept(this);
                expression.RightExpression.Accept(this);
            }

            public override void Visit(LogicalExpression expression)
            {
            }
        }
    }
}
