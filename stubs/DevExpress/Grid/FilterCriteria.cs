// Stand-in for the DevExpress WinForms grid: the filter of a view's ActiveFilterString, parsed from the criteria
// language the code writes ([Field] = 'text', <>, <, >, LIKE '%x%', AND, OR, NOT, parentheses, Contains(),
// StartsWith(), EndsWith(), IsNullOrEmpty()) and tested against a row's field values; text compares without regard to case.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid;

namespace DevExpress.XtraGrid.Views.Base
{
    internal abstract class FilterCriteria
    {
        /// <summary>True when the row whose field values getValue gives passes the filter.</summary>
        public bool Fit(Func<string, object> getValue)
        {
            return Truth(Evaluate(getValue));
        }

        protected abstract object Evaluate(Func<string, object> getValue);

        private static bool Truth(object value)
        {
            return value is bool && (bool)value;
        }

        public static FilterCriteria Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parser = new Parser(text);
            FilterCriteria result = parser.ParseOr();
            parser.ExpectEnd();
            return result;
        }

        private sealed class Field : FilterCriteria
        {
            public string Name;

            protected override object Evaluate(Func<string, object> getValue) { return getValue(Name); }
        }

        private sealed class Constant : FilterCriteria
        {
            public object Value;

            protected override object Evaluate(Func<string, object> getValue) { return Value; }
        }

        private sealed class Logical : FilterCriteria
        {
            public bool IsAnd;
            public FilterCriteria Left, Right;

            protected override object Evaluate(Func<string, object> getValue)
            {
                bool left = Truth(Left.Evaluate(getValue));
                if (IsAnd ? !left : left)
                    return left;
                return Truth(Right.Evaluate(getValue));
            }
        }

        private sealed class Not : FilterCriteria
        {
            public FilterCriteria Operand;

            protected override object Evaluate(Func<string, object> getValue) { return !Truth(Operand.Evaluate(getValue)); }
        }

        private sealed class Binary : FilterCriteria
        {
            public string Op;
            public FilterCriteria Left, Right;

            protected override object Evaluate(Func<string, object> getValue)
            {
                object a = Left.Evaluate(getValue), b = Right.Evaluate(getValue);
                int c;
                switch (Op)
                {
                    case "=": return Same(a, b);
                    case "<>": return !Same(a, b);
                    case "LIKE": return Like(a, b);
                    case "<": return StyleFormatCondition.TryCompare(a, b, out c) && c < 0;
                    case "<=": return StyleFormatCondition.TryCompare(a, b, out c) && c <= 0;
                    case ">": return StyleFormatCondition.TryCompare(a, b, out c) && c > 0;
                    case ">=": return StyleFormatCondition.TryCompare(a, b, out c) && c >= 0;
                }
                return false;
            }

            private static bool Same(object a, object b)
            {
                if (a == null || a is DBNull)
                    return b == null || b is DBNull;
                if (a is string && b is string)
                    return string.Equals((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
                return StyleFormatCondition.ValuesEqual(a, b);
            }

            private static bool Like(object value, object pattern)
            {
                if (value == null || pattern == null)
                    return false;
                var regex = new StringBuilder("^");
                foreach (char ch in pattern.ToString())
                {
                    if (ch == '%')
                        regex.Append(".*");
                    else if (ch == '_')
                        regex.Append('.');
                    else
                        regex.Append(Regex.Escape(ch.ToString()));
                }
                regex.Append('$');
                return Regex.IsMatch(Convert.ToString(value, CultureInfo.CurrentCulture), regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
        }

        private sealed class Function : FilterCriteria
        {
            public string Name;
            public List<FilterCriteria> Arguments = new List<FilterCriteria>();

            protected override object Evaluate(Func<string, object> getValue)
            {
                string first = Arguments.Count > 0 ? Convert.ToString(Arguments[0].Evaluate(getValue), CultureInfo.CurrentCulture) : string.Empty;
                string second = Arguments.Count > 1 ? Convert.ToString(Arguments[1].Evaluate(getValue), CultureInfo.CurrentCulture) : string.Empty;
                switch (Name.ToUpperInvariant())
                {
                    case "CONTAINS": return first.IndexOf(second, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    case "STARTSWITH": return first.StartsWith(second, StringComparison.CurrentCultureIgnoreCase);
                    case "ENDSWITH": return first.EndsWith(second, StringComparison.CurrentCultureIgnoreCase);
                    case "ISNULLOREMPTY": return first.Length == 0;
                    case "LEN": return first.Length;
                    case "UPPER": return first.ToUpper(CultureInfo.CurrentCulture);
                    case "LOWER": return first.ToLower(CultureInfo.CurrentCulture);
                }
                // Only these seven functions are known to this stub, and an unknown name throws
                // when a row is tested, not when the filter is parsed. The DevExpress criteria
                // language has many more functions, such as Trim, Substring and Iif.
                throw new FormatException("Unknown filter function " + Name);
            }
        }

        private sealed class Parser
        {
            private readonly string text;
            private int pos;

            public Parser(string text)
            {
                this.text = text;
            }

            public FilterCriteria ParseOr()
            {
                FilterCriteria left = ParseAnd();
                while (TakeWord("OR") || Take("||"))
                    left = new Logical { IsAnd = false, Left = left, Right = ParseAnd() };
                return left;
            }

            private FilterCriteria ParseAnd()
            {
                FilterCriteria left = ParseNot();
                while (TakeWord("AND") || Take("&&"))
                    left = new Logical { IsAnd = true, Left = left, Right = ParseNot() };
                return left;
            }

            private FilterCriteria ParseNot()
            {
                if (TakeWord("NOT") || Take("!"))
                    return new Not { Operand = ParseNot() };
                return ParseComparison();
            }

            private FilterCriteria ParseComparison()
            {
                FilterCriteria left = ParseOperand();
                foreach (string op in new[] { "<>", "!=", "<=", ">=", "==", "=", "<", ">" })
                    if (Take(op))
                        return new Binary { Op = op == "!=" ? "<>" : op == "==" ? "=" : op, Left = left, Right = ParseOperand() };
                if (TakeWord("LIKE"))
                    return new Binary { Op = "LIKE", Left = left, Right = ParseOperand() };
                if (TakeWord("IS"))
                {
                    bool negate = TakeWord("NOT");
                    if (!TakeWord("NULL"))
                        throw new FormatException("NULL expected in filter: " + text);
                    // IS NULL and IS NOT NULL become IsNullOrEmpty in this stub. An empty string
                    // therefore also counts as null, since Convert.ToString gives empty text for
                    // null and DBNull. In DevExpress, IS NULL matches only null values, and
                    // IsNullOrEmpty is a separate function.
                    var isNull = new Function { Name = "IsNullOrEmpty" };
                    isNull.Arguments.Add(left);
                    return negate ? (FilterCriteria)new Not { Operand = isNull } : isNull;
                }
                return left;
            }

            private FilterCriteria ParseOperand()
            {
                SkipSpace();
                if (pos >= text.Length)
                    throw new FormatException("Unexpected end of filter: " + text);
                char ch = text[pos];
                if (ch == '(')
                {
                    pos++;
                    FilterCriteria inner = ParseOr();
                    Expect(")");
                    return inner;
                }
                if (ch == '[')
                {
                    int end = text.IndexOf(']', pos);
                    if (end < 0)
                        throw new FormatException("] expected in filter: " + text);
                    string name = text.Substring(pos + 1, end - pos - 1);
                    pos = end + 1;
                    return new Field { Name = name };
                }
                if (ch == '\'' || ch == '"')
                {
                    var value = new StringBuilder();
                    pos++;
                    while (true)
                    {
                        if (pos >= text.Length)
                            throw new FormatException("Unclosed string in filter: " + text);
                        if (text[pos] == ch)
                        {
                            if (pos + 1 < text.Length && text[pos + 1] == ch)
                            {
                                value.Append(ch);
                                pos += 2;
                                continue;
                            }
                            pos++;
                            break;
                        }
                        value.Append(text[pos++]);
                    }
                    return new Constant { Value = value.ToString() };
                }
                if (char.IsDigit(ch) || ch == '-' || ch == '.')
                {
                    int start = pos++;
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                        pos++;
                    string number = text.Substring(start, pos - start);
                    if (pos < text.Length && (text[pos] == 'm' || text[pos] == 'M'))
                        pos++;
                    decimal d;
                    if (!decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                        throw new FormatException("Bad number in filter: " + text);
                    return new Constant { Value = number.Contains(".") ? (object)d : (object)(int)d };
                }
                if (char.IsLetter(ch))
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                        pos++;
                    string word = text.Substring(start, pos - start);
                    if (string.Equals(word, "true", StringComparison.OrdinalIgnoreCase))
                        return new Constant { Value = true };
                    if (string.Equals(word, "false", StringComparison.OrdinalIgnoreCase))
                        return new Constant { Value = false };
                    if (string.Equals(word, "null", StringComparison.OrdinalIgnoreCase))
                        return new Constant { Value = null };
                    var function = new Function { Name = word };
                    Expect("(");
                    if (!Take(")"))
                    {
                        do
                            function.Arguments.Add(ParseOr());
                        while (Take(","));
                        Expect(")");
                    }
                    return function;
                }
                // Any other first character throws here, so this stub cannot read a DevExpress
                // date literal written between # signs, although DevExpress reads it.
                throw new FormatException("Unexpected '" + ch + "' in filter: " + text);
            }

            private void SkipSpace()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
            }

            private bool Take(string token)
            {
                SkipSpace();
                if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0)
                    return false;
                pos += token.Length;
                return true;
            }

            private bool TakeWord(string word)
            {
                SkipSpace();
                if (pos + word.Length > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
                    return false;
                if (pos + word.Length < text.Length && char.IsLetterOrDigit(text[pos + word.Length]))
                    return false;
                pos += word.Length;
                return true;
            }

            private void Expect(string token)
            {
                if (!Take(token))
                    throw new FormatException("'" + token + "' expected in filter: " + text);
            }

            public void ExpectEnd()
            {
                SkipSpace();
                if (pos < text.Length)
                    throw new FormatException("Unexpected text in filter: " + text);
            }
        }
    }
}
