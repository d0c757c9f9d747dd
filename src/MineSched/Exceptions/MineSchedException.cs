using System;
using System.Linq.Expressions;

namespace MineSched.Exceptions
{
    /// <summary>
    /// Base of the program's own errors. The message is the text of the expression, formatted with
    /// the arguments; ErrorInfo names the parts of the schedule the error concerns.
    /// </summary>
    public class MineSchedException : Exception
    {
        private readonly ScheduleContext errorInfo;

        public MineSchedException(Expression<Func<string>> expression, params object[] arguments)
            : this(null, null, expression, arguments)
        {
        }

        public MineSchedException(Exception innerException, Expression<Func<string>> expression, params object[] arguments)
            : this(innerException, null, expression, arguments)
        {
        }

        public MineSchedException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments)
            : this(null, context, expression, arguments)
        {
        }

        /// <summary>
        /// With no context given the error starts with an empty one, which subclasses fill in.
        /// </summary>
        public MineSchedException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments)
            : base(FormatMessage(expression, arguments), innerException)
        {
            errorInfo = context ?? new ScheduleContext();
        }

        public ScheduleContext ErrorInfo
        {
            get { return errorInfo; }
        }

        private static string FormatMessage(Expression<Func<string>> expression, object[] arguments)
        {
            string text = expression.Compile()();
            return arguments == null || arguments.Length == 0 ? text : string.Format(text, arguments);
        }
    }
}
