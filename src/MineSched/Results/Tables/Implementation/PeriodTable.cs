/*
 * Keeps periods in insertion order and serves them as an array. The array is built on first read
 * and cached until the next AddPeriod.
 */
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Results.Tables.Implementation
{
    [System.Serializable]
    internal class PeriodTable :
        IPeriodTableReader,
        IPeriodTableWriter
    {
        internal List<Period> periods = new List<Period>();
        internal Period[] periodsArray;

        /// <summary>
        /// Builds the array on the first read after a change. With three periods added, FirstPeriod
        /// is element 0 and LastPeriod is element 2; both return null when no period has been
        /// added. The returned array is the cached instance, so writing into it changes what later
        /// reads see until the next AddPeriod.
        /// </summary>
        public Period[] Periods => periodsArray ?? (periodsArray = periods.ToArray());
        public Period FirstPeriod
        {
            get
            {
                var allPeriods = Periods;
                return (allPeriods.Length > 0) ? allPeriods[0] : null;
            }
        }
        public Period LastPeriod
        {
            get
            {
                var allPeriods = Periods;
                return (allPeriods.Length > 0) ? allPeriods[Periods.Length - 1] : null;
            }
        }

        public void AddPeriod(Period value)
        {
            periods.Add(value);
            // Clears the cache so that the next read of Periods includes the new period.
            periodsArray = null;
        }
    }
}
