/*
 * Declares the converter's exception type, which forwards each constructor form to
 * MineSchedException, and a subclass for calendar conversion errors. Messages are given as a
 * string-producing expression plus arguments, optionally with an inner exception or a
 * ScheduleContext.
 */
using MineSched.Exceptions;
using MineSched.Model;
using System;
using System.Linq.Expressions;

namespace MineSched.Logic.ScheduleEngineConverter
{
    public class ConverterException : MineSchedException
    {
        public ConverterException(Expression<Func<string>> expression, params object[] arguments)
            : base(expression, arguments)
        {
        }

        public ConverterException(Exception innerException, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, expression, arguments)
        {
        }

        public ConverterException(ScheduleContext context, Expression<Func<string>> expression, params object[] arguments)
            : base(context, expression, arguments)
        {
        }

        public ConverterException(Exception innerException, ScheduleContext context, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, context, expression, arguments)
        {
        }
    }

    /// <summary>
    /// Each constructor ORs the Calendars category into ErrorInfo, keeping any categories the base
    /// already set.
    /// </summary>
    public class CalendarConversionException : ConverterException
    {
        /// <summary>
        /// Stays null when a constructor without a calendar argument is used.
        /// </summary>
        public readonly Calendar Calendar;

        public CalendarConversionException(Expression<Func<string>> expression, params object[] arguments)
            : base(expression, arguments)
        {
            ErrorInfo.Categories |= ScheduleContext.Category.Calendars;
        }

        public CalendarConversionException(Exception innerException, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, expression, arguments)
        {
            ErrorInfo.Categories |= ScheduleContext.Category.Calendars;
        }

        /// <summary>
        /// The calendar must not be null, since its Name is read immediately.
        /// </summary>
        public CalendarConversionException(Calendar calendar, Expression<Func<string>> expression, params object[] arguments)
            : base(expression, arguments)
        {
            ErrorInfo.Categories |= ScheduleContext.Category.Calendars;
            // The calendar's name is recorded in ErrorInfo so the error can be related to that
            // calendar.
            ErrorInfo.Calendars.Add(calendar.Name);
            this.Calendar = calendar;
        }

        public CalendarConversionException(Exception innerException, Calendar calendar, Expression<Func<string>> expression, params object[] arguments)
            : base(innerException, expression, arguments)
        {
            ErrorInfo.Categories |= ScheduleContext.Category.Calendars;
            ErrorInfo.Calendars.Add(calendar.Name);
            this.Calendar = calendar;
        }
    }
}
