/*
 * Gives callers a MineSchedException subtype that they can catch on its own. It has no members
 * beyond four pass-through constructors, each of which hands its arguments to the base overload
 * with the same signature.
 */
using System;
using System.Linq.Expressions;

namespace MineSched.Exceptions
{
    public class UserHandleableException : MineSchedException
    {
        public UserHandleableException(Expression<Func<string>> expression, params object[] arguments) : base(expression, arguments)
        {
        }
        
        public UserHandleableException(Exception innerException, Expression<Func<string>> expression, params object[] arguments) : 
            base(innerException, expression, arguments)
        {
        }

        /// <summary>
        /// Use this overload when a ScheduleContext is at hand but there is no underlying exception
        /// to wrap.
        /// </summary>
        public UserHandleableException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) : 
            base(context, expression, arguments)
        {
        }

        /// <summary>
        /// This overload takes both an inner exception and a context, passed in the same order the
        /// base constructor expects.
        /// </summary>
        public UserHandleableException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments) : 
            base(innerException, context, expression, arguments)
        {
        }
    }
}
