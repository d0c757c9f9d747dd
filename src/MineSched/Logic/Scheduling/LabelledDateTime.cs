/*
 * Pairs a DateTime with a text label. Every comparison and equality operator, and Equals and
 * GetHashCode, look only at the DateTime, so values with different labels but the same time are
 * equal. Labelled builds a copy with extra text put in front of the label, and MaxValue is a
 * sentinel at the latest possible time.
 */
using System;

namespace MineSched.Logic.Scheduling
{
    public struct LabelledDateTime
    {
        public DateTime DateTime;
        public string Label;
        public LabelledDateTime(DateTime datetime, string label)
        {
            this.DateTime = datetime;
            this.Label = label;
        }

        public static bool operator <(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime < y.DateTime;
        }
        public static bool operator <=(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime <= y.DateTime;
        }
        public static bool operator >(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime > y.DateTime;
        }
        public static bool operator >=(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime >= y.DateTime;
        }

        public static bool operator !=(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime != y.DateTime;
        }

        public static bool operator ==(LabelledDateTime x, LabelledDateTime y)
        {
            return x.DateTime == y.DateTime;
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so a boxed DateTime never equals a LabelledDateTime
            // even when the times match.
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            LabelledDateTime ldt = (LabelledDateTime)obj;
            return DateTime.Equals(ldt.DateTime);
        }

        /// <summary>
        /// Hashes the DateTime alone, which keeps the hash consistent with Equals, since labels are
        /// ignored there too.
        /// </summary>
        public override int GetHashCode()
        {
            return DateTime.GetHashCode();
        }

        internal LabelledDateTime Labelled(string label)
        {
            // The new text goes first: Labelled("Start") on a value labelled "period 3" yields
            // "Start period 3" at the same time.
            return new LabelledDateTime(DateTime, label + " " + Label);
        }

        /// <summary>
        /// No value compares greater than this one, so it works as an upper bound.
        /// </summary>
        public static LabelledDateTime MaxValue = new LabelledDateTime(DateTime.MaxValue, "End of time"); // Used as a guard value.
    }
}
