/*
 * Exception whose message is "Invalid property" followed by the property text given to the
 * constructor.
 */
using System;

namespace MineSched.Logic.ScheduleEngineConverter
{
    public class InvalidPrecedencePropertyException : Exception
    {
        public InvalidPrecedencePropertyException(string property)
            : base(string.Format("Invalid property {0}", property))
        {
            
        }
    }
}
