/*
 * Turns a value holding either a date or an event into an engine precedence, given a default
 * location object.
 */
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IEventConverterView
    {
        Precedence GetEvent(HasDateOrEvent dateOrEvent, INamedObject defaultLocation);
    }
}
