/*
 * Declares a MineSchedException subtype with no fields or logic of its own. Each of its four
 * constructors passes its arguments unchanged to the base constructor with the same parameter
 * list. Callers pick an overload by whether they have an inner exception, a ScheduleContext, or
 * both.
 */
using System;
using System.Linq.Expressions;

namespace MineSched.Exceptions
{
    public class LayerConversionException : MineSchedException
    {
        public LayerConversionException(Expression<Func<string>> expression, params object[] arguments) : base(expression, arguments)
        {
        }

        public LayerConversionException(Exception innerException, Expression<Func<string>> expression, params object[] arguments) : 
            base(innerException, expression, arguments)
        {
        }

        public LayerConversionException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) :
            base(context, expression, arguments)
        {
        }

        /// <summary>
        /// The inner exception comes before the context here, in the same order as the base
        /// constructor's parameters.
        /// </summary>
        public LayerConversionException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) :
            base(innerException, context, expression, arguments)
        {
        }
    }
}
