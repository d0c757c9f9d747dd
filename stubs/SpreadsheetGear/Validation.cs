// Stand-in for SpreadsheetGear (not served here): data validation rules, kept per worksheet with the blocks
// of cells they cover, as spreadsheet files keep them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SpreadsheetGear
{
    internal sealed class ValidationRule
    {
        public ValidationType Type;
        public ValidationAlertStyle AlertStyle;
        public ValidationOperator Operator;
        public string Formula1 = "";
        public string Formula2 = "";
        public string InputMessage = "";
        public bool InCellDropdown = true;
        public bool ShowError = true;
        public bool IgnoreBlank = true;
        public List<Rect> Areas = new List<Rect>();

        public ValidationRule CloneFor(IEnumerable<Rect> areas)
        {
            var copy = (ValidationRule)MemberwiseClone();
            copy.Areas = areas.ToList();
            return copy;
        }

        /// <summary>The values a list rule offers: from the cells its formula names, or its comma separated items.</summary>
        public List<string> ListItems(Worksheet sheet)
        {
            var items = new List<string>();
            if (Type != ValidationType.List || string.IsNullOrEmpty(Formula1)) return items;
            if (Formula1.StartsWith("="))
            {
                var source = Range.Resolve(sheet, Formula1.Substring(1));
                if (source != null)
                    foreach (var a in source.Areas)
                        foreach (var item in source.Sheet.StoredCells(a))
                        {
                            string text = FormatText.Display(source.Sheet.GetValue(item.Item1, item.Item2), source.Sheet.GetFormat(item.Item1, item.Item2));
                            if (text.Length > 0) items.Add(text);
                        }
                return items;
            }
            items.AddRange(Formula1.Split(',').Select(s => s.Trim()));
            return items;
        }

        /// <summary>Whether a value may stand in a cell under this rule.</summary>
        public bool Accepts(Worksheet sheet, object value)
        {
            if (value == null || (value is string && ((string)value).Length == 0)) return IgnoreBlank;
            switch (Type)
            {
                case ValidationType.List:
                    string text = value is double ? FormatText.EntryText(value) : value.ToString();
                    return ListItems(sheet).Any(i => string.Equals(i, text, StringComparison.CurrentCultureIgnoreCase));
                case ValidationType.WholeNumber:
                case ValidationType.Decimal:
                    if (!(value is double)) return false;
                    double v = (double)value;
                    if (Type == ValidationType.WholeNumber && Math.Floor(v) != v) return false;
                    return Compare(v, Bound(sheet, Formula1), Bound(sheet, Formula2));
                // Only list, whole number and decimal rules are checked in this stub, so every
                // other rule type accepts any value, unlike SpreadsheetGear, which also checks
                // date, time, text length and custom rules.
                default:
                    return true;
            }
        }

        private static double? Bound(Worksheet sheet, string formula)
        {
            if (string.IsNullOrEmpty(formula)) return null;
            double d;
            if (double.TryParse(formula.TrimStart('='), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            object result;
            if (formula.StartsWith("=") && FormulaEvaluator.TryEvaluate(sheet, 0, 0, formula, out result) && result is double) return (double)result;
            return null;
        }

        private bool Compare(double v, double? a, double? b)
        {
            if (a == null) return true;
            switch (Operator)
            {
                case ValidationOperator.Between: return v >= a && (b == null || v <= b);
                case ValidationOperator.NotBetween: return v < a || (b != null && v > b);
                case ValidationOperator.Equal: return v == a;
                case ValidationOperator.NotEqual: return v != a;
                case ValidationOperator.Greater: return v > a;
                case ValidationOperator.Less: return v < a;
                case ValidationOperator.GreaterEqual: return v >= a;
                default: return v <= a;
            }
        }
    }

    internal sealed class RangeValidation : IValidation
    {
        private readonly Range range;

        public RangeValidation(Range range) { this.range = range; }

        private List<ValidationRule> Rules { get { return range.Sheet.Validations; } }

        /// <summary>Gives the range a rule of its own, in place of any rule its cells had.</summary>
        public void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator validationOperator, string formula1, string formula2)
        {
            Delete();
            Rules.Add(new ValidationRule
            {
                Type = type, AlertStyle = alertStyle, Operator = validationOperator,
                Formula1 = formula1 ?? "", Formula2 = formula2 ?? "", Areas = range.Areas.ToList()
            });
            range.Sheet.Version++;
        }

        /// <summary>Takes the range's cells out of every rule.</summary>
        public void Delete()
        {
            foreach (var rule in Rules)
            {
                IEnumerable<Rect> left = rule.Areas;
                foreach (var a in range.Areas) left = left.SelectMany(r => r.Minus(a)).ToList();
                rule.Areas = left.ToList();
            }
            Rules.RemoveAll(r => r.Areas.Count == 0);
            range.Sheet.Version++;
        }

        /// <summary>The rule at the range's top left cell, or null.</summary>
        private ValidationRule Current
        {
            get { return Rules.LastOrDefault(r => r.Areas.Any(a => a.Contains(range.First.R1, range.First.C1))); }
        }

        /// <summary>Changes the rules of the range's cells, splitting off the part of a rule that reaches outside it.</summary>
        private void Change(Action<ValidationRule> change)
        {
            foreach (var rule in Rules.ToList())
            {
                var inside = new List<Rect>();
                IEnumerable<Rect> outside = rule.Areas;
                foreach (var a in range.Areas)
                {
                    foreach (var r in rule.Areas) { var i = r.Intersect(a); if (i != null) inside.Add(i.Value); }
                    outside = outside.SelectMany(r => r.Minus(a)).ToList();
                }
                if (inside.Count == 0) continue;
                var rest = outside.ToList();
                if (rest.Count == 0) { change(rule); continue; }
                rule.Areas = rest;
                var split = rule.CloneFor(inside);
                change(split);
                Rules.Add(split);
            }
        }

        public string InputMessage
        {
            get { var r = Current; return r == null ? "" : r.InputMessage; }
            set { Change(r => r.InputMessage = value ?? ""); }
        }

        public bool InCellDropdown
        {
            get { var r = Current; return r != null && r.InCellDropdown; }
            set { Change(r => r.InCellDropdown = value); }
        }

        public bool ShowError
        {
            get { var r = Current; return r != null && r.ShowError; }
            set { Change(r => r.ShowError = value); }
        }

        public bool IgnoreBlank
        {
            get { var r = Current; return r == null || r.IgnoreBlank; }
            set { Change(r => r.IgnoreBlank = value); }
        }
    }
}
