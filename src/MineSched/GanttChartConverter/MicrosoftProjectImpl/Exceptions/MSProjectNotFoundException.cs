/*
 * Signals that Microsoft Project is not installed or cannot be found, keeping the underlying
 * failure as the inner exception.
 */
using System;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectNotFoundException : MSProjectException
    {
        public MSProjectNotFoundException(Exception innerException) : base(innerException, "Microsoft Project is not installed or can not be found")
        {
        }
    }
}
