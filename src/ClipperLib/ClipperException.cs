/*
 * Exception type that carries only a message and is visible only inside ClipperLib.
 */
using System;

namespace ClipperLib
{
    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
