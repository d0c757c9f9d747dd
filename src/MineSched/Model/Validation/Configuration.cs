using System;
using System.Configuration;
using System.Linq;

namespace MineSched.Model.Validation
{
    /// <summary>
    /// Experimental features, switched on by name in the "Experimental" application setting
    /// (names separated by semicolons).
    /// </summary>
    public static class Configuration
    {
        public static bool Experimental(string feature)
        {
            var features = ConfigurationManager.AppSettings["Experimental"] ?? string.Empty;
            return features.Split(';').Any(f => string.Equals(f.Trim(), feature, StringComparison.OrdinalIgnoreCase));
        }
    }
}
