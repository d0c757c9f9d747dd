/*
 * A named text parameter with a string background value. Unlike NumericUserParameter it is not a
 * Measure, and values for it are plain strings.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class TextUserParameter
    {
        public string Name { get; internal set; }

        public string BackgroundValue { get; internal set; }

        #region Core

        public TextUserParameter(string name, string backgroundValue)
        {
            Name = name;
            BackgroundValue = backgroundValue;
        }

        #endregion
        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal TextUserParameter()
        {
        }

        #endregion

        #region Core overrides

        public override string ToString()
        {
            // Uses the runtime type name, so a derived class shows its own name. For example, name
            // Zone gives "TextUserParameter|Zone".
            return string.Format("{0}|{1}", GetType().Name, Name);
        }

        #endregion Core overrides
    }
}
