/*
 * Stores date intervals as signed counts at their boundary dates and derives merged intervals,
 * gaps, union, difference and intersection from them. Each interval adds +1 at its earlier date
 * and -1 at its later one, and Ranges sweeps the sorted dates with a running sum. Add and
 * UnionWith change this instance, while Exclude, Clone and the static operators build new
 * timelines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter
{
    class TimeLine
    {
        /// <summary>
        /// Maps each date to a net change in count. A date whose changes cancel stays in the list
        /// at 0 and has no effect on the sweep.
        /// </summary>
        SortedList<DateTime, int> dates = new SortedList<DateTime, int>();

        static DateTime Min(DateTime a, DateTime b)
        {
            return a <= b ? a : b;
        }

        static DateTime Max(DateTime a, DateTime b)
        {
            return a > b ? a : b;
        }

        public TimeLine()
        { }

        private TimeLine(IEnumerable<Pair<DateTime, DateTime>> pairs)
        {
            this.AddRange(pairs, 1);
        }

        private void AddRange(IEnumerable<Pair<DateTime, DateTime>> pairs, int offset)
        {
            foreach (var pair in pairs)
            {
                this.Add(Min(pair.First, pair.Second), offset);
                this.Add(Max(pair.First, pair.Second), -offset);
            }
        }

        public void Add(DateTime start, DateTime end)
        {
            Add(Min(start, end), +1);
            Add(Max(start, end), -1);
        }

        /// <summary>
        /// TryGetValue leaves value at 0 for a missing date, so the first offset creates the entry
        /// and later offsets accumulate.
        /// </summary>
        private void Add(DateTime date, int offset)
        {
            int value;
            dates.TryGetValue(date, out value);
            dates[date] = value + offset;
        }

        public TimeLine Exclude(TimeLine other)
        {
            TimeLine result = new TimeLine();
            result.AddRange(Ranges, +1);
            // Other's ranges weigh -2, so wherever they overlap this timeline's +1 the sum drops
            // to -1. For example, [1,5] minus [3,8] gives 1:+1, 3:-2, 5:-1, 8:+2, which yields
            // [1,3].
            result.AddRange(other.Ranges, -2);
            return new TimeLine(result.Ranges);
        }

        public IEnumerable<Pair<DateTime, DateTime>> Ranges
        {
            get
            {
                int count = 0;
                DateTime start = DateTime.MaxValue;
                DateTime end = DateTime.MaxValue;

                foreach (var kvp in this.dates)
                {
                    // A range opens when the sum rises from zero or below to above zero, and
                    // closes when it falls back. Touching ranges [1,3] and [3,5] net 0 at 3, so
                    // they come out as [1,5].
                    if (count <= 0 && kvp.Value + count > 0)
                    {
                        start = kvp.Key;
                    }
                    else if (count > 0 && kvp.Value + count <= 0)
                    {
                        end = kvp.Key;
                        yield return Pair.Make(start, end);
                    }
                    count += kvp.Value;
                }
            }
        }

        public IEnumerable<Pair<DateTime, DateTime>> EmptyRanges
        {
            get
            {
                // Starts at DateTime.MinValue and ends with a gap up to MaxValue, so an empty
                // timeline yields one pair that covers everything.
                DateTime start = DateTime.MinValue;
                foreach (var range in Ranges)
                {
                    yield return Pair.Make(start, range.First);
                    start = range.Second;
                }
                yield return Pair.Make(start, DateTime.MaxValue);
            }
        }

        public bool IsEmpty
        {
            get { return !Ranges.Any(); }
        }

        public TimeLine Clone()
        {
            return new TimeLine(Ranges);
        }

        public void UnionWith(TimeLine other)
        {
            foreach (Pair<DateTime, DateTime> range in other.Ranges)
                this.Add(range.First, range.Second);
        }

        public static TimeLine Union(TimeLine a, TimeLine b)
        {
            TimeLine result = a.Clone();
            result.UnionWith(b);
            return result;
        }

        public static TimeLine Intersect(TimeLine a, TimeLine b)
        {
            // The union minus the symmetric difference leaves only the dates covered by both
            // timelines.
            return Subtract(Union(a, b), Union(Subtract(a, b), Subtract(b, a)));
        }

        public static TimeLine Subtract(TimeLine a, TimeLine b)
        {
            return a.Exclude(b);
        }
    }
}
