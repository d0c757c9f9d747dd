using System;
using MineSched.Logic.Spreadsheet;
using SpreadsheetGear;

namespace MineSched.Logic.IO
{
    /// <summary>
    /// Provides a detailed description for an import error.
    /// </summary>
    public class ImportErrorDescription
    {
        /// <summary>
        /// Creates a detailed error to prove more information about cells that caused Import errors.
        /// </summary>
        /// <param name="text">the error message</param>
        /// <param name="errorLevel">differentiate between info, warning and error</param>
        /// <param name="range">excel range where this error was found</param>
        public ImportErrorDescription(string text, ErrorLevel errorLevel, string range)
        {
            // A null range is stored as an empty string, so readers never need a null check.
            this.ErrorLevel = errorLevel;
            Text = text;
            Range = range ?? string.Empty;
        }

        /// <summary>
        /// Separates information, warnings and errors for the same text.
        /// </summary>
        public ErrorLevel ErrorLevel { get; set; }
        public string Text { get; set; }
        public string Range { get; set; }
    }
}
