// Stand-in for a Microsoft Project base calendar (see ProjectApplication.cs): working shifts per weekday and
// per exception day, read back through WeekDays and Years/Months/Days. Shift times go out as text in the
// current culture's short time format, and come in as text or dates; a shift ending at 0:00 ends at midnight.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.MSProject;
using Calendar = Microsoft.Office.Interop.MSProject.Calendar;

namespace MSProjectStandIn
{
    public class BaseCalendar : Calendar
    {
        private readonly ProjectDocument project;

        public readonly Dictionary<PjWeekday, List<WorkShift>> Week = new Dictionary<PjWeekday, List<WorkShift>>();
        public readonly SortedDictionary<DateTime, List<WorkShift>> Exceptions = new SortedDictionary<DateTime, List<WorkShift>>();

        public BaseCalendar(ProjectDocument project, string name)
        {
            this.project = project;
            Name = name;
            Guid = System.Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        /// <summary>
        /// Monday to Friday, 8:00 to 12:00 and 13:00 to 17:00.
        /// </summary>
        internal static BaseCalendar CreateStandard(ProjectDocument project, string name)
        {
            var calendar = new BaseCalendar(project, name);
            foreach (PjWeekday day in Enum.GetValues(typeof(PjWeekday)))
            {
                calendar.Week[day] = day == PjWeekday.pjSaturday || day == PjWeekday.pjSunday
                    ? new List<WorkShift>()
                    : new List<WorkShift> { new WorkShift(TimeSpan.FromHours(8), TimeSpan.FromHours(12)), new WorkShift(TimeSpan.FromHours(13), TimeSpan.FromHours(17)) };
            }
            return calendar;
        }

        internal BaseCalendar Copy(string name)
        {
            var copy = new BaseCalendar(project, name);
            foreach (var day in Week)
                copy.Week[day.Key] = day.Value.ToList();
            foreach (var day in Exceptions)
                copy.Exceptions[day.Key] = day.Value.ToList();
            return copy;
        }

        public string Name { get; set; }
        public string Guid { get; private set; }
        public Application Application { get { return project.Application; } }
        public Years Years { get { return new CalendarYears(this); } }
        public WeekDays WeekDays { get { return new CalendarWeekDays(this); } }

        public void Delete()
        {
            project.RemoveCalendar(this);
        }

        public List<WorkShift> ShiftsOn(DateTime date)
        {
            List<WorkShift> shifts;
            return Exceptions.TryGetValue(date.Date, out shifts) ? shifts : Week[(PjWeekday)((int)date.DayOfWeek + 1)];
        }

        internal void EditWeekDay(PjWeekday day, bool working, List<WorkShift> shifts)
        {
            Week[day] = Edit(Week[day], working, shifts);
        }

        internal void EditDay(DateTime date, bool working, List<WorkShift> shifts)
        {
            Exceptions[date.Date] = Edit(ShiftsOn(date), working, shifts);
        }

        /// <summary>
        /// Working: the given shifts replace the day's (none given keeps them). Non-working: the
        /// given shifts are taken out of the day's working time, or all of it when none is given.
        /// </summary>
        private static List<WorkShift> Edit(List<WorkShift> current, bool working, List<WorkShift> shifts)
        {
            if (working)
            {
                return shifts.Any() ? shifts.OrderBy(s => s.From).ToList() : current.ToList();
            }
            if (!shifts.Any())
            {
                return new List<WorkShift>();
            }
            var remaining = current.ToList();
            foreach (var cut in shifts)
            {
                remaining = remaining.SelectMany(s => s.Without(cut)).ToList();
            }
            return remaining;
        }

        private static string Hours(TimeSpan time)
        {
            return string.Format("{0:00}:{1:00}", (int)time.TotalHours, time.Minutes);
        }

        internal XElement ToXml()
        {
            Func<List<WorkShift>, IEnumerable<XElement>> shifts = list => list.Select(s => new XElement("Shift", new XAttribute("From", Hours(s.From)), new XAttribute("To", Hours(s.To))));
            return new XElement("Calendar", new XAttribute("Name", Name),
                Week.Select(d => new XElement("WeekDay", new XAttribute("Day", d.Key), shifts(d.Value))),
                Exceptions.Select(d => new XElement("Exception", new XAttribute("Date", d.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), shifts(d.Value))));
        }
    }

    /// <summary>
    /// Working time within one day; To is 24:00 for a shift that runs to midnight.
    /// </summary>
    public struct WorkShift
    {
        public readonly TimeSpan From;
        public readonly TimeSpan To;

        public WorkShift(TimeSpan from, TimeSpan to)
        {
            From = from;
            To = to;
        }

        internal static WorkShift Parse(object from, object to)
        {
            var end = TimeOfDay(to);
            return new WorkShift(TimeOfDay(from), end == TimeSpan.Zero ? TimeSpan.FromDays(1) : end);
        }

        private static TimeSpan TimeOfDay(object time)
        {
            return (time is string ? DateTime.Parse((string)time, CultureInfo.CurrentCulture) : Convert.ToDateTime(time)).TimeOfDay;
        }

        internal static string Format(TimeSpan time)
        {
            return DateTime.Today.Add(time).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
        }

        internal IEnumerable<WorkShift> Without(WorkShift cut)
        {
            if (From < cut.From)
                yield return new WorkShift(From, cut.From < To ? cut.From : To);
            if (To > cut.To)
                yield return new WorkShift(cut.To > From ? cut.To : From, To);
        }
    }

    /// <summary>
    /// The shifts of a weekday or of a date; Shift1 to Shift5 read the first five, and an unused
    /// slot reads as null.
    /// </summary>
    public class ShiftDay : Day, WeekDay
    {
        private readonly List<WorkShift> shifts;

        public ShiftDay(List<WorkShift> shifts)
        {
            this.shifts = shifts;
        }

        public Shift Shift1 { get { return new ShiftSlot(shifts, 0); } }
        public Shift Shift2 { get { return new ShiftSlot(shifts, 1); } }
        public Shift Shift3 { get { return new ShiftSlot(shifts, 2); } }
        public Shift Shift4 { get { return new ShiftSlot(shifts, 3); } }
        public Shift Shift5 { get { return new ShiftSlot(shifts, 4); } }
    }

    public class ShiftSlot : Shift
    {
        private readonly List<WorkShift> shifts;
        private readonly int index;

        public ShiftSlot(List<WorkShift> shifts, int index)
        {
            this.shifts = shifts;
            this.index = index;
        }

        public dynamic Start
        {
            get { return index < shifts.Count ? WorkShift.Format(shifts[index].From) : null; }
            // Setting the start time always throws in this stub, unlike Microsoft Project, where
            // Shift.Start can be read and written and setting it changes the shift's start.
            set { throw new NotSupportedException(); }
        }

        public dynamic Finish
        {
            get { return index < shifts.Count ? WorkShift.Format(shifts[index].To) : null; }
            // Setting the finish time always throws in this stub, unlike Microsoft Project, where
            // Shift.Finish can be read and written and setting it changes the shift's finish.
            set { throw new NotSupportedException(); }
        }
    }

    public class CalendarWeekDays : WeekDays
    {
        private readonly BaseCalendar calendar;

        public CalendarWeekDays(BaseCalendar calendar)
        {
            this.calendar = calendar;
        }

        public WeekDay this[object Index]
        {
            get { return new ShiftDay(calendar.Week[(PjWeekday)Convert.ToInt32(Index)]); }
        }

        public IEnumerator GetEnumerator()
        {
            return calendar.Week.Values.Select(shifts => new ShiftDay(shifts)).GetEnumerator();
        }
    }

    public class CalendarYears : Years
    {
        private readonly BaseCalendar calendar;

        public CalendarYears(BaseCalendar calendar)
        {
            this.calendar = calendar;
        }

        public Year this[object Index]
        {
            get { return new CalendarYear(calendar, Convert.ToInt32(Index)); }
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }
    }

    public class CalendarYear : Year, Months
    {
        private readonly BaseCalendar calendar;
        private readonly int year;

        public CalendarYear(BaseCalendar calendar, int year)
        {
            this.calendar = calendar;
            this.year = year;
        }

        public Months Months { get { return this; } }

        public Month this[object Index]
        {
            get { return new CalendarMonth(calendar, year, Convert.ToInt32(Index)); }
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(1, 12).Select(m => this[m]).GetEnumerator();
        }
    }

    public class CalendarMonth : Month, Days
    {
        private readonly BaseCalendar calendar;
        private readonly int year, month;

        public CalendarMonth(BaseCalendar calendar, int year, int month)
        {
            this.calendar = calendar;
            this.year = year;
            this.month = month;
        }

        public Days Days { get { return this; } }

        public Day this[object Index]
        {
            get { return new ShiftDay(calendar.ShiftsOn(new DateTime(year, month, Convert.ToInt32(Index)))); }
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(1, DateTime.DaysInMonth(year, month)).Select(d => this[d]).GetEnumerator();
        }
    }
}
