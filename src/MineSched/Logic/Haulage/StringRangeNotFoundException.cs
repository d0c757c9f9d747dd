using System;
using MineSched.Model;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Thrown when the strings a haul route import asks for are not in its string file: none of
    /// the range is there, or only part of it.
    /// </summary>
    public class StringRangeNotFoundException : Exception
    {
        public enum ErrorType
        {
            /// <summary>
            /// No string of the range is in the file.
            /// </summary>
            NoRangeFound,
            /// <summary>
            /// Some strings of the range are missing from the file.
            /// </summary>
            MissingOneOrMoreStrings
        }

        public StringRangeNotFoundException(FileReference stringFile, ErrorType errorType)
            : base(string.Format("String range not found in {0}: {1}", stringFile, errorType))
        {
            StringFile = stringFile;
            StringRangeErrorType = errorType;
        }

        public FileReference StringFile { get; private set; }

        public ErrorType StringRangeErrorType { get; private set; }
    }
}
