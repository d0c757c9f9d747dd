/*
 * A numbered scheduling period with start and end dates. They are stored as passed, with no check
 * that the end follows the start.
 */
using System;

namespace MineSched.Results.Types
{
    [Serializable]
    public class Period
    {
        #region Core properties

        public int Number { get; internal set; }

        public DateTime StartDate { get; internal set; }

        public DateTime EndDate { get; internal set; }

        #endregion

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal Period()
        {
        }

        #endregion
        
        #region Core

        public Period(int number, DateTime startDate, DateTime endDate)
        {
            Number = number;
            StartDate = startDate;
            EndDate = endDate;
        }

        #endregion

        #region Core overrides

        public TimeSpan Duration
        {
            // Computed on every read. An end before the start gives a negative TimeSpan: start on
            // day 10 and end on day 3 give minus 7 days.
            get { return EndDate - StartDate; }
        }
        
        public override string ToString()
        {
            // Shows only the number, e.g. "Period|3", so periods with equal numbers print the same
            // whatever their dates.
            return string.Format("Period|{0}", Number);
        }

        #endregion
    }
}
