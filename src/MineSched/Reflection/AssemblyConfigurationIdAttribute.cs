/*
 * Assembly-level attribute that parses a string into a non-negative configuration number, or
 * stores null when the text is blank, not an integer or negative.
 */
using System;
namespace MineSched.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyConfigurationIdAttribute : Attribute
    {
        #region Public Properties
        public int? ConfigurationId { get; private set; }
        #endregion

        #region Constructors
        public AssemblyConfigurationIdAttribute(string configurationId)
        {
            int configuration = -1;
            // For example "12" gives 12, while "-3", "abc" and whitespace all give null.
            if (!string.IsNullOrWhiteSpace(configurationId) && int.TryParse(configurationId, out configuration) && configuration >= 0)
            {
                ConfigurationId = configuration;
            }
            else
            {
                ConfigurationId = null;
            }
        }
        #endregion
    }
}
