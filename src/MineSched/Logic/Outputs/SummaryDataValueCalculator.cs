/*
 * Exposes the base results value calculator under its own type, built from a schedule and its
 * periods, adding no behaviour.
 */
#region

using MineSched.Model;
using MineSched.Results.Types;

#endregion

namespace MineSched.Logic.Outputs
{
    public class SummaryDataValueCalculator : ResultsValueCalculator
    {
        public SummaryDataValueCalculator(ScheduleDefinition schedule, Period[] periods) : base(schedule, periods)
        {
        }
    }
}
