/*
 * Parses command-line arguments into upload settings: the first argument is the source directory,
 * and later ones turn on silent mode, add kept-file patterns or allow files without the archive
 * attribute. Validity is decided once, in the constructor, and every property is read-only
 * afterwards.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.IO;

#endregion Usings

namespace Zalsalor.SharedComponents.Utilities.Logging
{
    public class Options
    {
        public string SourceDirectory { get; private set; }

        public IList<string> Exclusions { get; private set; }

        public bool SilentMode { get; private set; }

        public bool OptionsValid { get; private set; }

        public bool IncludeNonArchived { get; private set; }

        #region Constructor

        public Options(IList<string> args)
        {
            Exclusions = new List<string>();
            if (null != args)
            {
                // Null or empty args leave OptionsValid at its default of false.
                OptionsValid = 0 < args.Count;
                if (OptionsValid)
                {
                    // A first argument starting with a dash is not taken as a directory, so
                    // SourceDirectory stays null and the checks below mark the options invalid.
                    // The loop starts at 1 either way, so that switch is never applied.
                    if (!args[0].StartsWith("-", StringComparison.OrdinalIgnoreCase)) SourceDirectory = args[0];
                    for (int i = 1; i < args.Count; i++)
                    {
                        String arg = args[i];
                        if (String.Equals(arg, "-silent", StringComparison.OrdinalIgnoreCase)) SilentMode = true;
                        // A bare "-keep=" adds nothing. Patterns keep their case, since a file
                        // system may tell case; the full paths they find are compared upper-cased.
                        if (arg.StartsWith("-keep=", StringComparison.OrdinalIgnoreCase) && 6 < arg.Length) Exclusions.Add(arg.Substring(6));
                        if (String.Equals(arg, "-ignoreAttribute", StringComparison.OrdinalIgnoreCase)) IncludeNonArchived = true;
                    }

                    if (String.IsNullOrEmpty(SourceDirectory)) OptionsValid = false;
                    if (!Directory.Exists(SourceDirectory)) OptionsValid = false;
                }
            }
        }

        #endregion Constructor
    }
}
