/*
 * An exception whose message is built by String.Format from a message key and arguments,
 * optionally wrapping an inner exception.
 */
using System;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions
{
    public class GanttChartConverterException : Exception
    {
        /// <summary>
        /// A placeholder in messageKey that indexes past args makes String.Format throw
        /// FormatException.
        /// </summary>
        public GanttChartConverterException(Exception innerException, string messageKey, params object[] args) : base(String.Format(messageKey, args), innerException)
        {
        }

        public GanttChartConverterException(string messageKey, params object[] args) : base(String.Format(messageKey, args))
        {
        }
    }
}
