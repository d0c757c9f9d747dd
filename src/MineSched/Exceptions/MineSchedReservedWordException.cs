/*
 * Adds a distinct MineSchedException type that catch blocks can target separately. It holds no
 * state and changes no behaviour. Its four constructors forward every argument unchanged to the
 * matching base overload.
 */
using System;
using System.Linq.Expressions;

namespace MineSched.Exceptions
{
    public class MineSchedReservedWordException : MineSchedException
    {
        /// <summary>
        /// The message arrives as an expression returning a string, and its arguments as a params
        /// array. Both are handed to the base constructor as is.
        /// </summary>
        public MineSchedReservedWordException(Expression<Func<string>> expression, params object[] arguments) : base(expression, arguments)
        {
        }

        public MineSchedReservedWordException(Exception innerException, Expression<Func<string>> expression, params object[] arguments) : 
            base(innerException, expression, arguments)
        {
        }

        public MineSchedReservedWordException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) :
            base(context, expression, arguments)
        {
        }

        /// <summary>
        /// This overload takes both an inner exception and a ScheduleContext, in the base
        /// constructor's order.
        /// </summary>
        public MineSchedReservedWordException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) :
            base(innerException, context, expression, arguments)
        {
        }
    }
}
