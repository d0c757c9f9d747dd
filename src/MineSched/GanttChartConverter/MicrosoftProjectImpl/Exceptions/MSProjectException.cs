/*
 * Exception whose message comes from formatting messageKey with args through string.Format, with
 * or without a wrapped inner exception.
 */
using System;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectException : Exception
    {
        /// <summary>
        /// messageKey serves directly as the format string, so its placeholders must fit the args
        /// given.
        /// </summary>
        public MSProjectException(Exception innerException, string messageKey, params object[] args) : base(string.Format(messageKey, args), innerException) { }
        public MSProjectException(string messageKey, params object[] args) : base(string.Format(messageKey, args)) { }
    }

}
