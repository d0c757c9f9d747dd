/*
 * Wraps a results-model period behind IPeriod. It passes the number and the start and end dates
 * straight through, and compares by the identity of the wrapped period.
 */
using System;
using MineSched.GanttChartConverter.Schedule;
using ResultsPeriod = MineSched.Results.Types.Period;

namespace MineSched.GanttChartConverter.ResultsImpl
{
    public class Period : IPeriod
    {
        readonly ResultsPeriod resultsPeriod;
        public Period(ResultsPeriod resultsPeriod)
        {
            this.resultsPeriod = resultsPeriod;
        }
        #region IPeriod Members

        public int Number { get { return resultsPeriod.Number; } }

        public DateTime StartDate { get { return resultsPeriod.StartDate; } }

        public DateTime EndDate { get { return resultsPeriod.EndDate; } }

        #endregion

        #region IEquatable<IPeriod> Members

        public bool Equals(IPeriod other)
        {
            var implementation = other as Period;
            // Wrappers of two different period instances are unequal even when their number and
            // dates match. Null gives false.
            return implementation != null && ReferenceEquals(implementation.resultsPeriod, resultsPeriod);
        }

        #endregion

        public override string ToString()
        {
            // Period number 3, for example, formats as "Period 3".
            return string.Format("Period {0}", Number);
        }
    }
}
