/*
 * Wraps a caught exception with a message, keeping it as InnerException.
 */
using System;

namespace MineSched.InSite
{
    public class InSiteException : Exception
    {
        public InSiteException(String message, Exception e)
            : base(message, e)
        { }
    }
}
