/*
 * Parses a semicolon-separated list of single numbers and "from,to[,step]" ranges into a set of
 * values. The set can test membership, expand to a sorted array and compare by content. Parse
 * splits the text and hands loose values and NumberRange structs to the internal constructor,
 * which also keeps the input text for ToString. Single values sit in a dictionary for direct
 * lookup, while Contains and Expand walk the ranges one by one. Equals and GetHashCode both work
 * on the expanded values, so two differently written texts that expand alike are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.Dratato
{
    public class DratatoRange
    {
        readonly string originalString;
        public static DratatoRange Parse(string range)
        {
            // Null, empty or whitespace input gives a range with no values and no ranges, whose
            // ToString returns an empty string.
            if (string.IsNullOrWhiteSpace(range))
                return new DratatoRange(null, null, string.Empty);

            var numbers = new List<decimal>();
            var ranges = new List<NumberRange>();
            // Empty segments from doubled or trailing semicolons are dropped. A segment with a
            // comma is a range, and anything else is a single value.
            foreach (string s in range.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (s.Contains(','))
                {
                    var items = s.Split(new[] { ',' });
                    decimal step = 1;
                    if (items.Length >= 3)
                        decimal.TryParse(items[2].Trim(), out step);
                    if (step == 0)
                        step = 1;
                    if (items.Length >= 2)
                    {
                        decimal to, from;
                        // TryParse sets its out value to zero on failure, so an unparseable bound
                        // becomes 0. Parsing uses the current culture.
                        decimal.TryParse(items[0].Trim(), out from);
                        decimal.TryParse(items[1].Trim(), out to);
                        ranges.Add(new NumberRange(from, to, step));
                    }
                }
                else
                {
                    decimal r;
                    // A single value that fails to parse is skipped without any error.
                    if (decimal.TryParse(s.Trim(), out r))
                        numbers.Add(r);
                }
            }
            // For "1;3,7,2" this yields the single value 1 and the range 3..7 with step 2, which
            // Expand turns into 1, 3, 5, 7.
            return new DratatoRange(numbers, ranges, range);
        }
    
        Dictionary<decimal, bool> specificItems = new Dictionary<decimal, bool>();
        List<NumberRange> ranges = new List<NumberRange>();

        internal DratatoRange(IEnumerable<decimal> items, IEnumerable<NumberRange> ranges, string textRepresentation)
        {
            this.originalString = textRepresentation;
            if(items != null)
            {
                foreach (decimal item in items)
                    this.specificItems[item] = true;
            }
            if(ranges != null)
            {
                this.ranges.AddRange(ranges);
            }
        }

        public bool IsEmpty
        {
            get 
            { 
                return specificItems.Count == 0 && ranges.Count == 0;
            }
        }

        public bool Contains(decimal i)
        {
            if (specificItems.ContainsKey(i))
                return true;
            foreach (NumberRange range in ranges)
            {
                if (range.Contains(i))
                    return true;
            }
            return false;
        }

        public decimal[] Expand()
        {
            var result = new List<decimal>();
            // A value given both singly and inside a range, as in "3;1,5", appears twice in the
            // result, and Equals counts such repeats.
            result.AddRange(specificItems.Keys);
            foreach (NumberRange range in ranges)
                result.AddRange(range.Expand());
            result.Sort();
            return result.ToArray();
        }

        public bool Contains(string p)
        {
            decimal v;
            if (!decimal.TryParse(p, out v))
                return false;
            
            return this.Contains(v);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            return Expand().SequenceEqual(((DratatoRange)obj).Expand());
        }

        public override int GetHashCode()
        {
            return Expand().Aggregate(0, (a, b) => a ^ b.GetHashCode());
        }

        public override string ToString()
        {
            return this.originalString;
        }

        internal struct NumberRange
        {
            decimal from;
            decimal to;
            decimal step;
            
            public NumberRange(decimal from, decimal to, decimal step)
            {
                this.from = from;
                this.to = to;
                // The step's sign is made to match the direction from from to to, so "10,4,3"
                // becomes 10, 7, 4 with step -3. When from equals to, Math.Sign of zero never
                // matches and the step is negated, which still yields only the value from.
                this.step = step == 0 ? 1 : step;
                if (Math.Sign(this.step) != Math.Sign(to - from))
                    this.step = -this.step;
            }

            public bool Contains(decimal i)
            {
                if (this.step > 0)
                {
                    // A value matches if it lies between the bounds and is a whole number of steps
                    // from from. With from 3 and step 2, 5 matches and 4 does not.
                    return i >= from && i <= this.to && ((i - this.from) % this.step) == 0;
                }
                else
                {
                    // In a descending range from is the upper bound. With from 10 and step -3, (7
                    // - 10) % -3 is 0, so 7 matches.
                    return i <= this.from && i >= this.to && ((i - this.from) % this.step) == 0;
                }
            }

            public IEnumerable<decimal> Expand()
            {
                if (step > 0)
                {
                    for(decimal i = from; i <= to; i += step)
                        yield return i;
                }
                else
                {
                    for(decimal i= from; i >= to; i += step)
                        yield return i;
                }
            }
        }        
    }
    
}
