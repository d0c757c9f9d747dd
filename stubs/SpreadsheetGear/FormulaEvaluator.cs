// Stand-in for SpreadsheetGear (not served here): works out cell formulas. It knows the operators, cell and
// area references (also on other sheets and open workbooks), defined names and a small set of common
// functions; a formula it can't work out keeps the value last stored for it (for instance read from a file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SpreadsheetGear
{
    internal static class FormulaEvaluator
    {
        private static readonly Regex ReferencePattern = new Regex(
            @"\G(?:(?:'(?:[^']|'')+'|\[[^\]]+\][A-Za-z0-9_\. ]*|[A-Za-z_][A-Za-z0-9_\.]*)!)?" +
            @"(?:\$?[A-Za-z]{1,3}\$?\d+(?::\$?[A-Za-z]{1,3}\$?\d+)?|\$?[A-Za-z]{1,3}:\$?[A-Za-z]{1,3}|\$?\d+:\$?\d+)(?![A-Za-z0-9_\(!])",
            RegexOptions.Compiled);

        private static readonly Regex RelativeReference = new Regex(
            @"(?<![A-Za-z0-9_\.\$])(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?![A-Za-z0-9_\(!])", RegexOptions.Compiled);

        [ThreadStatic]
        private static HashSet<Tuple<Worksheet, int, int>> evaluating;

        /// <summary>Thrown inside the evaluator to make the formula's result a cell error.</summary>
        private sealed class ErrorResult : Exception
        {
            public ErrorResult(CellError error) { Error = error; }
            public CellError Error { get; private set; }
        }

        public static bool TryEvaluate(Worksheet sheet, int row, int column, string formula, out object result)
        {
            result = null;
            if (evaluating == null) evaluating = new HashSet<Tuple<Worksheet, int, int>>();
            var key = Tuple.Create(sheet, row, column);
            if (!evaluating.Add(key)) return false;
            try
            {
                var parser = new Parser(sheet, formula.StartsWith("=") ? formula.Substring(1) : formula);
                var node = parser.Parse();
                try
                {
                    result = Scalar(node());
                    if (result is string && ((string)result).Length == 0) result = "";
                }
                catch (ErrorResult e)
                {
                    result = e.Error;
                }
                catch (DivideByZeroException)
                {
                    result = CellError.Div0;
                }
                return true;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            finally
            {
                evaluating.Remove(key);
            }
        }

        /// <summary>Moves the relative references of a formula copied <paramref name="rows"/> down and <paramref name="columns"/> right.</summary>
        public static string Shift(string formula, int rows, int columns)
        {
            if (rows == 0 && columns == 0) return formula;
            return OutsideText(formula, part => RelativeReference.Replace(part, m =>
            {
                int c = A1.ColumnIndex(m.Groups[2].Value), r = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) - 1;
                if (m.Groups[1].Value.Length == 0) c += columns;
                if (m.Groups[3].Value.Length == 0) r += rows;
                if (c < 0 || r < 0) return "#REF!";
                return m.Groups[1].Value + A1.ColumnName(c) + m.Groups[3].Value + (r + 1);
            }));
        }

        private static readonly Regex AnyReference = new Regex(
            @"(?<![A-Za-z0-9_\.\$])((?:'(?:[^']|'')+'|[A-Za-z_][A-Za-z0-9_\.]*)!)?(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?::(\$?)([A-Za-z]{1,3})(\$?)(\d+))?(?![A-Za-z0-9_\(!])",
            RegexOptions.Compiled);

        /// <summary>
        /// Rewrites the references of a formula on <paramref name="formulaSheet"/> after whole columns (or rows) of
        /// <paramref name="changed"/> were inserted or deleted; a reference to a deleted cell becomes #REF!.
        /// </summary>
        public static string AdjustForInsertDelete(string formula, Worksheet formulaSheet, Worksheet changed, bool columns, int start, int count, bool insert)
        {
            // Only single cells and A1:B2 style areas are matched, so whole-column or whole-row
            // references such as A:A or 1:3 stay as written here, while SpreadsheetGear moves them
            // too when columns or rows are inserted or deleted.
            return OutsideText(formula, part => AnyReference.Replace(part, m =>
            {
                string prefix = m.Groups[1].Value;
                Worksheet target = formulaSheet;
                if (prefix.Length > 0)
                {
                    string sheetName = prefix.Substring(0, prefix.Length - 1);
                    if (sheetName.StartsWith("'")) sheetName = sheetName.Substring(1, sheetName.Length - 2).Replace("''", "'");
                    target = formulaSheet.Book.FindSheet(sheetName);
                }
                if (target != changed) return m.Value;
                bool area = m.Groups[7].Success;
                int a = columns ? A1.ColumnIndex(m.Groups[3].Value) : int.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture) - 1;
                int b = area ? (columns ? A1.ColumnIndex(m.Groups[7].Value) : int.Parse(m.Groups[9].Value, CultureInfo.InvariantCulture) - 1) : a;
                int last = start + count - 1;
                if (insert)
                {
                    if (a >= start) a += count;
                    if (b >= start) b += count;
                }
                else
                {
                    int na = a < start ? a : (a > last ? a - count : start), nb = b < start ? b : (b > last ? b - count : start - 1);
                    if (nb < na) return prefix + "#REF!";
                    a = na; b = nb;
                }
                Func<int, string, string, string, string, string> cell = (index, colAbs, col, rowAbs, row) => columns
                    ? colAbs + A1.ColumnName(index) + rowAbs + row
                    : colAbs + col + rowAbs + (index + 1);
                string first = cell(a, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value);
                if (!area) return prefix + first;
                return prefix + first + ":" + cell(b, m.Groups[6].Value, m.Groups[7].Value, m.Groups[8].Value, m.Groups[9].Value);
            }));
        }

        /// <summary>Applies a rewrite to the parts of a formula outside its quoted text.</summary>
        private static string OutsideText(string formula, Func<string, string> rewrite)
        {
            var sb = new StringBuilder();
            int start = 0;
            bool quoted = false;
            for (int i = 0; i <= formula.Length; i++)
            {
                if (i == formula.Length || formula[i] == '"')
                {
                    string part = formula.Substring(start, i - start);
                    sb.Append(quoted ? part : rewrite(part));
                    if (i < formula.Length) sb.Append('"');
                    quoted = !quoted;
                    start = i + 1;
                }
            }
            return sb.ToString();
        }

        #region Values

        private static object Scalar(object value)
        {
            var range = value as Range;
            if (range == null) return value;
            // A multi-cell range used where one value is wanted gives its top-left cell here,
            // while SpreadsheetGear takes the cell in the formula's own row or column (implicit
            // intersection) and gives #VALUE! when there is none.
            return range.Sheet.GetValue(range.First.R1, range.First.C1);
        }

        private static void ThrowIfError(object value)
        {
            if (value is CellError) throw new ErrorResult((CellError)value);
        }

        private static double Number(object value)
        {
            value = Scalar(value);
            ThrowIfError(value);
            if (value == null) return 0;
            if (value is double) return (double)value;
            if (value is bool) return (bool)value ? 1 : 0;
            double d;
            if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
            throw new ErrorResult(CellError.Value);
        }

        private static string Text(object value)
        {
            value = Scalar(value);
            ThrowIfError(value);
            if (value == null) return "";
            // A number turns into text here through the General display, at most ten significant
            // digits, so =1/3&"" gives 0.3333333333, while SpreadsheetGear converts with up to
            // fifteen significant digits and gives 0.333333333333333.
            if (value is double) return FormatText.General((double)value);
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            return (string)value;
        }

        private static bool Logical(object value)
        {
            value = Scalar(value);
            ThrowIfError(value);
            if (value == null) return false;
            if (value is bool) return (bool)value;
            if (value is double) return (double)value != 0;
            if (string.Equals((string)value, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals((string)value, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            throw new ErrorResult(CellError.Value);
        }

        /// <summary>Every value an argument stands for: a range's stored cells, or the argument itself.</summary>
        private static IEnumerable<object> Values(object value, out bool fromRange)
        {
            var range = value as Range;
            fromRange = range != null;
            if (range == null) return new[] { value };
            return range.Areas.SelectMany(a => range.Sheet.StoredCells(a)).Select(t => range.Sheet.GetValue(t.Item1, t.Item2)).ToList();
        }

        private static List<double> Numbers(IEnumerable<Func<object>> args)
        {
            var numbers = new List<double>();
            foreach (var arg in args)
            {
                bool fromRange;
                foreach (var v in Values(arg(), out fromRange))
                {
                    ThrowIfError(v);
                    if (v is double) numbers.Add((double)v);
                    else if (!fromRange && v != null) numbers.Add(Number(v));
                }
            }
            return numbers;
        }

        private static int Compare(object a, object b)
        {
            a = Scalar(a); b = Scalar(b);
            ThrowIfError(a); ThrowIfError(b);
            if (a == null) a = b is string ? (object)"" : b is bool ? (object)false : 0.0;
            if (b == null) b = a is string ? (object)"" : a is bool ? (object)false : 0.0;
            Func<object, int> rank = v => v is double ? 0 : v is string ? 1 : 2;
            if (rank(a) != rank(b)) return rank(a).CompareTo(rank(b));
            if (a is double) return ((double)a).CompareTo((double)b);
            if (a is bool) return ((bool)a).CompareTo((bool)b);
            return string.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion

        #region Parser

        /// <summary>Reads a formula into a tree of closures, each giving its value when called.</summary>
        private sealed class Parser
        {
            private readonly Worksheet sheet;
            private readonly string text;
            private int pos;

            public Parser(Worksheet sheet, string text)
            {
                this.sheet = sheet;
                this.text = text;
            }

            public Func<object> Parse()
            {
                var node = Comparison();
                SkipSpaces();
                if (pos != text.Length) throw new NotSupportedException("Unexpected text in formula: " + text.Substring(pos));
                return node;
            }

            private void SkipSpaces()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
            }

            private bool Accept(string token)
            {
                SkipSpaces();
                if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0) return false;
                pos += token.Length;
                return true;
            }

            private Func<object> Comparison()
            {
                var left = Concatenation();
                while (true)
                {
                    string op = new[] { "<>", "<=", ">=", "=", "<", ">" }.FirstOrDefault(Accept);
                    if (op == null) return left;
                    var l = left;
                    var r = Concatenation();
                    left = () =>
                    {
                        int c = Compare(l(), r());
                        switch (op)
                        {
                            case "=": return c == 0;
                            case "<>": return c != 0;
                            case "<": return c < 0;
                            case ">": return c > 0;
                            case "<=": return c <= 0;
                            default: return c >= 0;
                        }
                    };
                }
            }

            private Func<object> Concatenation()
            {
                var left = Additive();
                while (Accept("&"))
                {
                    var l = left;
                    var r = Additive();
                    left = () => Text(l()) + Text(r());
                }
                return left;
            }

            private Func<object> Additive()
            {
                var left = Multiplicative();
                while (true)
                {
                    if (Accept("+")) { var l = left; var r = Multiplicative(); left = () => Number(l()) + Number(r()); }
                    else if (Accept("-")) { var l = left; var r = Multiplicative(); left = () => Number(l()) - Number(r()); }
                    else return left;
                }
            }

            private Func<object> Multiplicative()
            {
                var left = Power();
                while (true)
                {
                    if (Accept("*")) { var l = left; var r = Power(); left = () => Number(l()) * Number(r()); }
                    else if (Accept("/"))
                    {
                        var l = left; var r = Power();
                        left = () =>
                        {
                            double d = Number(r());
                            double n = Number(l());
                            if (d == 0) throw new ErrorResult(CellError.Div0);
                            return n / d;
                        };
                    }
                    else return left;
                }
            }

            private Func<object> Power()
            {
                var left = Unary();
                while (Accept("^"))
                {
                    var l = left; var r = Unary();
                    // Math.Pow gives 1 for 0^0, NaN for a negative base raised to a fractional
                    // power and infinity on overflow, and these stay numbers here, while
                    // SpreadsheetGear gives the #NUM! error in those cases.
                    left = () => Math.Pow(Number(l()), Number(r()));
                }
                return left;
            }

            private Func<object> Unary()
            {
                if (Accept("-")) { var operand = Unary(); return () => -Number(operand()); }
                if (Accept("+")) return Unary();
                var node = Primary();
                while (Accept("%")) { var n = node; node = () => Number(n()) / 100; }
                return node;
            }

            private Func<object> Primary()
            {
                SkipSpaces();
                if (pos >= text.Length) throw new NotSupportedException("Formula ends too soon.");
                char ch = text[pos];
                if (ch == '(')
                {
                    pos++;
                    var inner = Comparison();
                    if (!Accept(")")) throw new NotSupportedException("Missing ')'.");
                    return inner;
                }
                if (ch == '"')
                {
                    var sb = new StringBuilder();
                    pos++;
                    while (true)
                    {
                        if (pos >= text.Length) throw new NotSupportedException("Unclosed text in formula.");
                        if (text[pos] == '"')
                        {
                            if (pos + 1 < text.Length && text[pos + 1] == '"') { sb.Append('"'); pos += 2; continue; }
                            pos++;
                            break;
                        }
                        sb.Append(text[pos++]);
                    }
                    string literal = sb.ToString();
                    return () => literal;
                }
                if (ch == '#')
                {
                    var m = Regex.Match(text.Substring(pos), @"^#(DIV/0!|N/A|NAME\?|NULL!|NUM!|REF!|VALUE!)");
                    if (!m.Success) throw new NotSupportedException("Unknown error value.");
                    pos += m.Length;
                    var error = CellError.FromText(m.Value);
                    return () => error;
                }
                var reference = ReferencePattern.Match(text, pos);
                if (reference.Success)
                {
                    pos += reference.Length;
                    string address = reference.Value;
                    var context = sheet;
                    return () =>
                    {
                        var range = Range.Resolve(context, address);
                        if (range == null) throw new ErrorResult(CellError.Ref);
                        return range;
                    };
                }
                if (char.IsDigit(ch) || ch == '.')
                {
                    var m = Regex.Match(text.Substring(pos), @"^\d*\.?\d+(?:[eE][+-]?\d+)?|^\d+\.");
                    pos += m.Length;
                    double number = double.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
                    return () => number;
                }
                if (char.IsLetter(ch) || ch == '_')
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.')) pos++;
                    string word = text.Substring(start, pos - start);
                    if (Accept("("))
                    {
                        var args = new List<Func<object>>();
                        if (!Accept(")"))
                        {
                            do args.Add(Comparison()); while (Accept(","));
                            if (!Accept(")")) throw new NotSupportedException("Missing ')' after arguments.");
                        }
                        return Function(word.ToUpperInvariant(), args);
                    }
                    if (string.Equals(word, "TRUE", StringComparison.OrdinalIgnoreCase)) return () => true;
                    if (string.Equals(word, "FALSE", StringComparison.OrdinalIgnoreCase)) return () => false;
                    var context = sheet;
                    return () =>
                    {
                        var name = Names.Find(context.Book, context, word);
                        if (name == null) throw new ErrorResult(CellError.Name);
                        var range = name.RefersToRangeInternal;
                        if (range != null) return range;
                        object value;
                        if (name.RefersTo.StartsWith("=") && TryEvaluate(context, -1, -1, name.RefersTo, out value)) return value;
                        throw new ErrorResult(CellError.Name);
                    };
                }
                throw new NotSupportedException("Unexpected '" + ch + "' in formula.");
            }

            private static Func<object> Function(string name, List<Func<object>> a)
            {
                Func<int, object> arg = i => i < a.Count ? a[i]() : null;
                switch (name)
                {
                    case "IF":
                        return () => Logical(a[0]()) ? (a.Count > 1 ? a[1]() : true) : (a.Count > 2 ? a[2]() : false);
                    case "IFERROR":
                        return () =>
                        {
                            try { var v = Scalar(a[0]()); ThrowIfError(v); return v; }
                            catch (ErrorResult) { return a[1](); }
                        };
                    case "CONCATENATE":
                        return () => string.Concat(a.Select(x => Text(x())).ToArray());
                    case "SUM": return () => Numbers(a).Sum();
                    case "MIN": return () => { var n = Numbers(a); return n.Count == 0 ? 0 : n.Min(); };
                    case "MAX": return () => { var n = Numbers(a); return n.Count == 0 ? 0 : n.Max(); };
                    case "AVERAGE":
                        return () => { var n = Numbers(a); if (n.Count == 0) throw new ErrorResult(CellError.Div0); return n.Average(); };
                    // Through Numbers, a text argument typed straight in that does not parse as a
                    // number raises #VALUE!, and an error value inside a range stops the count,
                    // while SpreadsheetGear's COUNT skips both and counts only the numbers.
                    case "COUNT": return () => (double)Numbers(a).Count;
                    case "COUNTA":
                        return () =>
                        {
                            bool fromRange;
                            return (double)a.Sum(x => Values(x(), out fromRange).Count(v => v != null));
                        };
                    case "AND": return () => a.All(x => Logical(x()));
                    case "OR": return () => a.Any(x => Logical(x()));
                    case "NOT": return () => !Logical(arg(0));
                    case "ABS": return () => Math.Abs(Number(arg(0)));
                    case "ROUND":
                        return () =>
                        {
                            double v = Number(arg(0));
                            int digits = (int)Number(arg(1));
                            double scale = Math.Pow(10, digits);
                            return Math.Round(v * scale, MidpointRounding.AwayFromZero) / scale;
                        };
                    case "LEN": return () => (double)Text(arg(0)).Length;
                    // A negative count gives empty text here, while SpreadsheetGear gives #VALUE!
                    // for it.
                    case "LEFT": return () => { var s = Text(arg(0)); int n = a.Count > 1 ? (int)Number(arg(1)) : 1; return s.Substring(0, Math.Min(Math.Max(0, n), s.Length)); };
                    // As with LEFT, a negative count gives empty text here instead of
                    // SpreadsheetGear's #VALUE!.
                    case "RIGHT": return () => { var s = Text(arg(0)); int n = Math.Min(Math.Max(0, a.Count > 1 ? (int)Number(arg(1)) : 1), s.Length); return s.Substring(s.Length - n); };
                    case "MID":
                        return () =>
                        {
                            var s = Text(arg(0));
                            int start = (int)Number(arg(1)) - 1, n = (int)Number(arg(2));
                            if (start < 0 || n < 0) throw new ErrorResult(CellError.Value);
                            return start >= s.Length ? "" : s.Substring(start, Math.Min(n, s.Length - start));
                        };
                    case "UPPER": return () => Text(arg(0)).ToUpper(CultureInfo.CurrentCulture);
                    case "LOWER": return () => Text(arg(0)).ToLower(CultureInfo.CurrentCulture);
                    // string.Trim strips every kind of white space at the ends, tabs and line
                    // breaks too, while SpreadsheetGear's TRIM removes only the space character.
                    case "TRIM": return () => Regex.Replace(Text(arg(0)).Trim(), " +", " ");
                    case "ISBLANK": return () => Scalar(arg(0)) == null;
                    case "ISERROR": return () => { try { return Scalar(arg(0)) is CellError; } catch (ErrorResult) { return true; } };
                    case "ISNUMBER": return () => Scalar(arg(0)) is double;
                    // A function missing from this list makes the whole formula unsupported, so
                    // TryEvaluate returns false and the cell keeps its stored value, while
                    // SpreadsheetGear knows far more functions and gives #NAME? for a name it does
                    // not know.
                    default:
                        throw new NotSupportedException("Function not known here: " + name);
                }
            }
        }

        #endregion
    }
}
