/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace MineSched.Logic.ScheduleEngineConverter.Exceptions
{
    class UnknownActivityQuantityException : Exception
    {
        public UnknownActivityQuantityException(string msg)
            : base(msg)
        {
            
        }
    }
}
