/*
 * Signals that Microsoft Project is not responding, with a fixed message and an optional
 * underlying cause.
 */
using System;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectNotRespondingException : MSProjectException
    {
        /// <summary>
        /// Used when there is no underlying exception to attach.
        /// </summary>
        public MSProjectNotRespondingException() : base("Microsoft Project is not responding")
        {
            
        }

        public MSProjectNotRespondingException(Exception innerException) : base(innerException, "Microsoft Project is not responding")
        {

        }
    }
}
