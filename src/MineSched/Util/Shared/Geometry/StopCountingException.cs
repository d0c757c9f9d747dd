/*
 * Marker exception that StringFileReader rethrows unchanged instead of wrapping it in a
 * GeometryReaderException.
 */
using System;

namespace MineSched.Util.Shared.Geometry
{
    public class StopCountingException : Exception
    {
        public StopCountingException()
        {
        }
    }
}
