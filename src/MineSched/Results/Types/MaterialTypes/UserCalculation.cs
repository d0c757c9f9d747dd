/*
 * Stores a named calculation as an expression string. Nothing here parses or checks the
 * expression, so any text, including null, is kept as given.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class UserCalculation
    {
        public string Name { get; internal set; }

        public string Expression { get; internal set; }

        #region Core

        public UserCalculation(string name, string expression)
        {
            Name = name;
            Expression = expression;
        }

        #endregion
        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal UserCalculation()
        {
        }

        #endregion
    }
}
