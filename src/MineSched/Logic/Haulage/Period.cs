/*
 * Immutable record of a schedule period's number and its start and end dates, copied from the
 * results.
 */
using System;

namespace MineSched.Logic.Haulage
{
    internal class Period
    {
        public readonly int Number;
        public readonly DateTime StartDate;
        public readonly DateTime EndDate;

        public Period(int number, DateTime startDate, DateTime endDate)
        {
            Number = number;
            EndDate = endDate;
            StartDate = startDate;
        }
    }
}
