using System;
using System.Linq.Expressions;

using MineSched.Exceptions;


namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// A custom-report-specific implementation of the <see cref="MineSchedException"/> class.
    /// </summary>
    public class SystemCustomReportException : MineSchedException
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="SystemCustomReportException"/> class with no inner exception.
        /// </summary>
        /// <param name="expression">Expression that will be displayed in the message property.</param>
        /// <param name="arguments">Optional parameters to be used for message formatting.</param>
        public SystemCustomReportException(Expression<Func<string>> expression, params object[] arguments) : base(expression, arguments) { }

        /// <summary>
        /// Constructs a new instance of the <see cref="SystemCustomReportException"/> class with an inner exception.
        /// </summary>
        /// <param name="innerException">Exception that will become the inner exception of this new instance.</param>
        /// <param name="expression">Expression that will be displayed in the message property.</param>
        /// <param name="arguments">Optional parameters to be used for message formatting.</param>
        public SystemCustomReportException(Exception innerException, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, expression, arguments) { }

        /// <summary>
        /// Constructs a new instance of the <see cref="SystemCustomReportException"/> class with no inner exception.
        /// </summary>
        /// <param name="context">Schedule context associated with the exception.</param>
        /// <param name="expression">Expression that will be displayed in the message property.</param>
        /// <param name="arguments">Optional parameters to be used for message formatting.</param>
        public SystemCustomReportException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) : base(context, expression, arguments) { }

        /// <summary>
        /// Constructs a new instance of the <see cref="SystemCustomReportException"/> class with an inner exception.
        /// </summary>
        /// <param name="innerException">Exception that will become the inner exception of this new instance.</param>
        /// <param name="context">Schedule context associated with the exception.</param>
        /// <param name="expression">Expression that will be displayed in the message property.</param>
        /// <param name="arguments">Optional parameters to be used for message formatting.</param>
        public SystemCustomReportException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, context, expression, arguments) { }
    }
}
