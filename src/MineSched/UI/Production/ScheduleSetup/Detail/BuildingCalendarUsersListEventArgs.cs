using System;
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// Collects the objects that calendars can be assigned to. Handlers of
    /// CalendarAssigning.BuildingCalendarUsersList add them to CalendarUsers.
    /// </summary>
    public class BuildingCalendarUsersListEventArgs : EventArgs
    {
        private readonly List<IHasCalendars> calendarUsers = new List<IHasCalendars>();

        public List<IHasCalendars> CalendarUsers
        {
            get { return calendarUsers; }
        }
    }
}
