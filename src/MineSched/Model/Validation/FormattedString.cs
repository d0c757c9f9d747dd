/*
 * Pairs a lambda that yields a format string with the arguments for it. The text is produced
 * later, either through Localizer.Format or by compiling the lambda and calling string.Format. The
 * implicit conversion lets a bare lambda be used wherever one is expected, with no arguments.
 */
using System;
using System.Linq.Expressions;
using MineSched.Util.Localization;

namespace MineSched.Model.Validation
{
    public class FormattedString : IComparable<FormattedString>
    {
        public readonly Expression<Func<string>> Expression;
        public readonly object[] Arguments;

        public static FormattedString Empty
        {
            get { return new FormattedString(() => string.Empty); }
        }

        public FormattedString(Expression<Func<string>> expression, params object[] arguments)
        {
            Expression = expression;
            Arguments = arguments;
        }

        public static implicit operator FormattedString(Expression<Func<string>> expression)
        {
            return new FormattedString(expression);
        }

        public string AsLocalizedString()
        {
            return Localizer.Format(Expression, Arguments);
        }

        public string AsString()
        {
            var formatString = Expression.Compile()();
            return string.Format(formatString, Arguments);
        }

        /// <summary>
        /// Compares the formatted texts with the culture-sensitive string.CompareTo; a null other
        /// throws.
        /// </summary>
        public int CompareTo(FormattedString other)
        {
            return AsString().CompareTo(other.AsString());
        }

        public override string ToString()
        {
            return AsString();
        }
    }
}
