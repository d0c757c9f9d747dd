/*
 * Exception whose message, built with string.Format, names the given property as invalid.
 */
using System;

namespace MineSched.Logic.ScheduleEngineConverter
{
    public class UnsupportPropertyException : Exception
    {
        public UnsupportPropertyException(string property)
            : base(string.Format("Invalid property {0}", property))
        { }
    }
}
