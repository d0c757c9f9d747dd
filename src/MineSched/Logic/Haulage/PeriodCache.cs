/*
 * Keeps one haulage Period per period number, built from the first results period seen with that
 * number. Later requests with the same number reuse it, even if their dates differ.
 */
using System.Collections.Generic;
using MineSched.Results.Types;
namespace MineSched.Logic.Haulage
{
    internal class PeriodCache
    {
        private readonly Dictionary<int, Period> periods = new Dictionary<int, Period>();

        internal Period GetPeriod(MineSched.Results.Types.Period period)
        {
            var periodNumber = period.Number;
            Period cachedPeriod;
            if(!periods.TryGetValue(periodNumber , out cachedPeriod ) )
            {
                cachedPeriod = new Period(periodNumber, period.StartDate, period.EndDate);
                periods[periodNumber] = cachedPeriod;
            }
            return cachedPeriod;
        }
    }
}
