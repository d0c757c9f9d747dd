/*
 * A parsed formula as the evaluator sees it: a context supplies identifier values, and Parameters
 * hold period values.
 */
using System.Collections.Generic;

namespace MineSched.Expression
{
    public interface IMaterialExpression
    {
        string Error { get; }
        IMaterialExpressionContext CurrentContainer { get; set; }
        Dictionary<string, object> Parameters { get; set; }
        object Evaluate();
        bool HasErrors();
    }
}
