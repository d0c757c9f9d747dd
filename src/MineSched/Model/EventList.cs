/*
 * Holds an ordered sequence of scheduling events and builds one from free text. Parse splits the
 * text into tokens and walks them left to right. Each token is read as an explicit "date" phrase,
 * a bare date with an optional time, or a name form that becomes a capacity, period, location,
 * quantity or process event. A date can consume the next token or two, so the loop index is
 * advanced by hand. Text that yields nothing becomes a one-element list holding ScheduleStart,
 * which IsNullOrEmpty treats as empty. Equality and CompareTo depend on order, while the instance
 * hash XORs element hashes and so ignores order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using MineSched.Util;

namespace MineSched.Model
{
    [Serializable]
    public class EventList : IEnumerable<SchedulingEvent>, IComparable, IComparable<EventList>
    {
        /// <summary>
        /// Accepted left-hand names for a period-complete assignment such as "PERIOD=3"; Contains
        /// matches them case-sensitively.
        /// </summary>
        static readonly string[] PERIOD_COMPLETE_NAMES = { "PERIOD", "PERIOD_COMPLETE", "PERIOD_END", "END_OF_PERIOD" };

        /// <summary>
        /// Backing store, kept in the order events were parsed or added; Equals, CompareTo and
        /// ToString all depend on that order.
        /// </summary>
        List<SchedulingEvent> _Events;

        public static bool IsNullOrEmpty(EventList list)
        {
            // A list holding only ScheduleStart counts as empty because Parse returns exactly that
            // for null, blank or unrecognised text.
            return list == null || list.Count == 0 || list.Equals(new EventList(SchedulingEvent.ScheduleStart));
        }

        /// <summary>
        /// Hashes by text form instead of by elements. Every list that IsNullOrEmpty accepts maps
        /// to 0, including null, so a null list and a ScheduleStart-only list hash alike.
        /// </summary>
        public static int GetHashCode(EventList list)
        {
            if (IsNullOrEmpty(list))
            {
                return 0;
            }

            return list.ToString().GetHashCode();
        }

        #region Properties

        public List<SchedulingEvent> Events
        {
            // Returns the backing list itself, not a copy, so adding or removing through it
            // changes this EventList.
            get { return _Events; }
        }

        #endregion

        public EventList()
        {
            _Events = new List<SchedulingEvent>();
        }

        public EventList(IEnumerable<SchedulingEvent> elems)
        {
            _Events = new List<SchedulingEvent>(elems);
        }

        public EventList(params SchedulingEvent[] elems)
        {
            _Events = new List<SchedulingEvent>(elems);
        }

        public void Add(SchedulingEvent e)
        {
            _Events.Add(e);
        }

        public int Count
        {
            get { return _Events.Count; }
        }

        /// <summary>
        /// Uses the current culture's date parser both for the token after the "date" keyword and
        /// for bare date tokens.
        /// </summary>
        public static EventList Parse(string str)
        {
            // Defaults format - use local date formats
            return Parse(str, DateTimeHelper.FromCurrentCulture, DateTimeHelper.FromCurrentCulture);
        }

        /// <summary>
        /// Splits at the first '=' only, so "A=B=C" gives left "A" and right "B=C", and "=5" gives
        /// an empty left. Null, empty, or text without '=' returns false with both outs null.
        /// </summary>
        internal static bool TryParseAssignment(string input, out string left, out string right)
        {
            if (!string.IsNullOrEmpty(input))
            {
                string[] pair = input.Split(new char[] {'='}, 2);
                if (pair.Length == 2)
                {
                    left = pair[0];
                    right = pair[1];
                    return true;
                }
            }
            left = null;
            right = null;
            return false;
        }

        private static TimeSpan? ParseTime(string s)
        {
            // By deafult, assume a multi-day time (such as "12:00") is interperted as "time"
            // ...but assume a bare number (such as "7") is interperted as "hours"
            TimeSpan timeSpan;
            int i;
            // A bare integer counts as hours: "7" gives 7:00:00 and "30" gives one day six hours.
            // Only non-integers such as "12:30" go on to TimeSpan.TryParse.
            if (int.TryParse(s, out i))
            {
                return new TimeSpan(i, 0, 0);
            }
            else if (TimeSpan.TryParse(s, out timeSpan))
            {
                return timeSpan;
            }
            // Null tells callers the token is not a time, so they leave it unconsumed.
            return null;
        }

        /// <summary>
        /// Walks the tokens once, with index as the cursor; each recognised date may swallow the
        /// tokens after it. The two delegates let callers choose date formats: one for the token
        /// after the keyword "date" and one for testing every other token. For "date 01/02/2020 7
        /// PIT1" the first parser reads the date, "7" becomes a 7-hour time, and "PIT1" becomes a
        /// location-completed event.
        /// </summary>
        public static EventList Parse(string str, Func<string, DateTime?> parsePrefixedDate, Func<string, DateTime?> parsePossibleDate)
        {
            if (str == null)
            {
                // The collection initializer works because the class has Add and implements
                // IEnumerable.
                return new EventList() { SchedulingEvent.ScheduleStart };
            }
            str = str.Trim();
            if (str == "")
            {
                return new EventList() { SchedulingEvent.ScheduleStart };
            }

            EventList list = new EventList();
            // Space, ';' and '&' all separate tokens and runs of them collapse, so "A;B & C"
            // yields three tokens.
            string[] tokens = str.Split(new char[] { ' ', ';', '&' }, StringSplitOptions.RemoveEmptyEntries);
            for (int index = 0; index < tokens.Length; index++)
            {
                string part = tokens[index];
                string next = (index + 1 < tokens.Length) ? tokens[index + 1] : null;

                // Compare with {DATE :dd :mm :yyyy [time]}
                if (part == "date")
                {
                    // The keyword is matched case-sensitively in lower case. The token two places
                    // ahead is the candidate time.
                    string nextNext = (index + 2 < tokens.Length) ? tokens[index + 2] : null;
                    if (next != null)
                    {
                        DateTime? date = parsePrefixedDate(next);
                        if (date.HasValue)
                        {
                            TimeSpan? time = (nextNext == null) ? null : ParseTime(nextNext);

                            // See if we can parse a specified time
                            if (time.HasValue)
                            {
                                list.Add(SchedulingEvent.FromDateAndTime(date.Value, time.Value));
                                // Skips the time token; the increment below then skips the date
                                // token.
                                ++index;
                            }
                            else
                            {
                                list.Add(SchedulingEvent.FromDate(date.Value));
                            }
                        }
                        // The token after "date" is consumed even when it fails to parse as a
                        // date, so it is never tried as a name. A trailing "date" with nothing
                        // after it is simply ignored.
                        ++index;
                    }
                    continue;
                }

                // Compare with {Datestring}
                {
                    DateTime? date = parsePossibleDate(part);
                    if (date.HasValue)
                    {
                        // Any next token that parses as an integer or a time is taken as this
                        // date's time. So a process named "7" right after a date would not become
                        // its own event.
                        TimeSpan? time = (next == null) ? null : ParseTime(next);

                        // See if we can parse a specified time
                        if (time.HasValue)
                        {
                            list.Add(SchedulingEvent.FromDateAndTime(date.Value, time.Value));
                            ++index;
                        }
                        else
                        {
                            list.Add(SchedulingEvent.FromDate(date.Value));
                        }
                        continue;
                    }
                }

                // See if there is a name:name
                string name1 = null;
                string name2 = null;

                bool activeFlag = false;
                // The suffix is matched without regard to case and removed before the colon split.
                // So "PIT1:ACTIVATED" becomes an activated event for "PIT1" instead of a name
                // pair.
                if (part.EndsWith(":ACTIVATED", StringComparison.InvariantCultureIgnoreCase))
                {
                    activeFlag = true;
                    part = part.Substring(0, part.Length - ":ACTIVATED".Length);
                }


                // Splits at the first colon only. Split always returns at least one element, so
                // name2 is never null below, though it is empty for input like "A:".
                string[] parts = part.Split(new char[] { ':' }, 2);
                if (parts.Length == 2)
                {
                    name1 = parts[0];
                    name2 = parts[1];
                }
                else if (parts.Length == 1)
                {
                    name2 = parts[0];
                }

                SchedulingEvent se = null;
                if (!string.IsNullOrEmpty(name2) || !string.IsNullOrEmpty(name1))
                {
                    // Capacity markers are compared case-sensitively. They take the stockpile name
                    // from before the colon, which is null when the token had no colon.
                    if (se == null && name2 == "MAX_CAPACITY")
                    {
                        se = SchedulingEvent.StockpileMaxCapacity(name1);
                    }
                    if (se == null && name2 == "MIN_CAPACITY")
                    {
                        se = SchedulingEvent.StockpileMinCapacity(name1);
                    }
                    // The assignment forms are tried in a fixed order, and the first whose parser
                    // accepts left and right wins.
                    if (se == null && TryParseAssignment(name2, out string left, out string right))
                    {
                        // Name pattern: "P:N = <value>"
                        if (PERIOD_COMPLETE_NAMES.Contains(left))
                        {
                            if (!int.TryParse(right, out int i))
                            {
                                // A missing or non-integer period number, as in "PERIOD=x", falls
                                // back to period 1.
                                i = 1;
                            }
                            se = SchedulingEvent.PeriodCompleted(i);
                        }
                        else if (SchedulingEvent.TryParseLocationEvent(left, right, out SchedulingEventElementEnum sel, out decimal db))
                        {
                            // The ":ACTIVATED" suffix decides between activated and completed in
                            // both location forms.
                            if (activeFlag)
                            {
                                se = SchedulingEvent.LocationActivated(name1, sel, db);
                            }
                            else
                            {
                                se = SchedulingEvent.LocationCompleted(name1, sel, db);
                            }
                        }
                        else if (SchedulingEvent.TryParseQuantityPercentageComplete(left, right, out string materialClass, out decimal dec))
                        {
                            se = SchedulingEvent.QuantityPercentageComplete(name1, materialClass, dec);
                        }
                        else if (SchedulingEvent.TryParseQuantityReached(left, right, out materialClass, out decimal decm))
                        {
                            se = SchedulingEvent.QuantityReached(name1, materialClass, decm);
                        }
                    }
                    // Name pattern: "<process name>"
                    if (se == null)
                    {
                        // Fallback for unrecognised text: anything after '=' is dropped and only
                        // name2 is used. So in "A:B=1" the part "A" is not used here and the event
                        // is for "B".
                        if (name2.Contains('='))
                        {
                            name2 = name2.Substring(0, name2.IndexOf('='));
                        }
                        // A token that is reduced to nothing, such as "=5", adds no event.
                        if (!string.IsNullOrEmpty(name2))
                        {
                            if (activeFlag)
                            {
                                se = SchedulingEvent.LocationActivated(name2);
                            }
                            else
                            {
                                se = SchedulingEvent.LocationCompleted(name2);
                            }
                        }
                    }

                    if (se != null)
                    {
                        list.Add(se);
                    }
                }
            }
            // Guarantees a non-empty result: input with no recognised token is read as the
            // schedule start.
            if (!list.Any())
            {
                list.Add(SchedulingEvent.ScheduleStart);
            }
            return list;
        }

        public override int GetHashCode()
        {
            // Because XOR is used, two lists holding the same events in a different order get the
            // same hash.
            IEnumerable<int> hashes = _Events.Select(e => e.GetHashCode());
            // The Count check is needed because Aggregate without a seed throws on an empty
            // sequence.
            return hashes.Count() <= 0 ? 0 : hashes.Aggregate((a, b) => a ^ b);
        }

        public override bool Equals(object obj)
        {
            if (obj is EventList)
            {
                var list = (EventList)obj;
                // Compares element by element in order, using each event's Equals. Lists of
                // different lengths are unequal.
                return _Events.SequenceEqual(list._Events);
            }

            return false;
        }

        public override string ToString()
        {
            return ToString(SchedulingEvent.StringFormats.Default);
        }

        /// <summary>
        /// Returns a string representation of the Scheduling Event.
        /// </summary>
        /// <remarks>
        /// The <see paramref="format"> argument is ignored for dates and other data types.
        /// Valid values for this argument are defined in the <see cref="MineSched.Model.SchedulingEvent.StringFormats"/> enumeration.
        /// </remarks>
        /// <param name="format">A value from the <see cref="MineSched.Model.SchedulingEvent.StringFormats"/> enumeration specifying the expected text output.</param>
        /// <returns>Returns the string representation of this <see cref="MineSched.Model.SchedulingEvent"/>.</returns>
        public string ToString(SchedulingEvent.StringFormats format)
        {
            var str = new StringBuilder();
            foreach (SchedulingEvent e in this)
            {
                // Events are joined with single spaces, which is one of the separators Parse
                // splits on.
                if (str.Length > 0)
                {
                    str.Append(" ");
                }
                str.Append(e.ToString(format));
            }
            return str.ToString();
        }

        public EventList Clone()
        {
            // Builds a new backing list from each event's Clone, so the copy's list is separate
            // from this one.
            return new EventList(this.Select(v => v.Clone()));
        }

        #region IEnumerable<SchedulingEvent> Members

        public IEnumerator<SchedulingEvent> GetEnumerator()
        {
            return _Events.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Events.GetEnumerator();
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A non-EventList argument becomes null through the cast, so it compares as greater,
            // the same as a null list.
            return CompareTo(obj as EventList);
        }

        #endregion

        #region IComparable<EventList> Members

        public int CompareTo(EventList other)
        {
            if (other == null)
            {
                return 1;
            }
                       
            // Ordering is delegated to SequenceCompare over the two event lists.
            return this.Events.SequenceCompare(other.Events);            
        }
        #endregion
    }
}
