using System;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectUnableToConnectException : MSProjectException
    {
        /// <summary>
        /// Keeps the caught error that stopped the connection as the inner exception.
        /// </summary>
        public MSProjectUnableToConnectException(Exception innerException) : base(innerException, "Unable to connect to Microsoft Project")
        {
        }
    }
}
