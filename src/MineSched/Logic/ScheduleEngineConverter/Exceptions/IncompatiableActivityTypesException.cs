/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace MineSched.Logic.ScheduleEngineConverter.Exceptions
{
    class IncompatiableActivityTypesException : Exception
    {
        public IncompatiableActivityTypesException(string msg)
            : base(msg)
        {
            
        }
    }
}
