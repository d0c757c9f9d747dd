/*
 * Gives the schedule's start and end, the end date of a numbered period, and engine precedences
 * for the start and for any date.
 */
namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IScheduleView
    {
        System.DateTime Start { get; }
        System.DateTime End { get; }
        System.DateTime GetPeriodEndDate(int period);
        ScheduleEngine.Public.Scheduling.Precedence AtStart { get; }
        ScheduleEngine.Public.Scheduling.Precedence AtDate(System.DateTime date);
    }
}
