/*
 * Gives read access to the calendars that apply to the whole schedule.
 */
using System.Collections.Generic;
using MineSched.Model;


namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface ICalendarsView
    {
        IEnumerable<Calendar> GlobalCalendars { get; }
    }
}
