/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace MineSched.Logic.ScheduleEngineConverter.Exceptions
{
    class InvalidActivityRelativeQuantity : Exception
    {
        public InvalidActivityRelativeQuantity(string msg)
            : base(msg)
        {
            
        }
    }
}
