/*
 * Exception that keeps the name of the file being read alongside its message, which goes unchanged
 * to the base Exception.
 */
using System;

namespace MineSched.Util
{
    public sealed class GeometryReaderException : Exception
    {
        public GeometryReaderException(string fileName, string message)
            : base(message)
        {
            Filename = fileName;
        }

        public string Filename { get; private set; }
    }
}
