using MineSched.Model;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// One card of CalendarAssigning: an object that can have calendars, with the working and
    /// holiday calendars that apply to it when the card list was built.
    /// </summary>
    public class UsesCalendarItem
    {
        public UsesCalendarItem(IHasCalendars source, Calendar[] workingCalendars, Calendar[] holidayCalendars)
        {
            Source = source;
            WorkingCalendars = workingCalendars;
            HolidayCalendars = holidayCalendars;
        }

        public IHasCalendars Source { get; private set; }

        public string Name
        {
            get { return Source.Name; }
        }

        public Calendar[] WorkingCalendars { get; private set; }

        public Calendar[] HolidayCalendars { get; private set; }
    }
}
