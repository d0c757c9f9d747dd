/*
 * Wraps a haulage route expression string. ToString returns the text itself.
 */
using System;

namespace MineSched.Results.Types.MaterialMovementTypes
{
    [Serializable]
    public class HaulageRouteExpression
    {
        public HaulageRouteExpression(string expression)
        {
            // Null becomes an empty string, so instances built here never hold null. The
            // reflection constructor does no such substitution.
            Expression = expression ?? string.Empty;
        }

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal HaulageRouteExpression()
        {
        }

        #endregion

        public string Expression { get; internal set; }

        public override string ToString()
        {
            return Expression;
        }
    }
}
