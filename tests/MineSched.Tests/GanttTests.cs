using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.GanttChartConverterImpl;
using MineSched.GanttChartConverter.MicrosoftProjectImpl;
using MineSched.GanttChartConverter.Schedule;
using MSProjectStandIn;
using Xunit;

namespace MineSched.Tests
{
    public class GanttTests
    {
        private static readonly DateTime Jan1 = new DateTime(2026, 1, 1);

        [Fact]
        public void CreatedChartHoldsATaskPerLocationWithItsLinkAndResource()
        {
            var schedule = new TestSchedule(Jan1, 2);
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                var chart = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly)
                    .Create(schedule, factory, new CreateGanttChartOptions(), new Feedback());

                // The application the factory started is the running one.
                var project = ((ProjectApplication)ComRuntime.GetActiveObject("MSProject.Application")).Documents.Single();
                Assert.Equal(new[] { "Mining_P1", "Mining_P2" }, project.TaskRows.Select(t => t.Name));
                Assert.Equal(new[] { Jan1, Jan1.AddDays(2) }, project.TaskRows.Select(t => t.StartDate));
                Assert.Equal(new[] { Jan1.AddDays(2), Jan1.AddDays(4) }, project.TaskRows.Select(t => t.FinishDate));
                var link = project.Links.Single();
                Assert.Equal(new[] { "Mining_P1", "Mining_P2", "0" }, new[] { link.Predecessor.Name, link.Successor.Name, link.LagDays.ToString() });
                Assert.Equal(new[] { "Digger", "Digger" }, project.TaskRows.Select(t => t.AssignmentRows.Single().ResourceRow.Name));
                Assert.Equal("MS_cal_Digger", project.ResourceRows.Single().BaseCalendar);
                Assert.Equal("MineSched_Calendar", chart.DefaultCalendar.Name);
            }
            finally
            {
                factory.Dispose();
            }
        }

        [Fact]
        public void UpdatingTheOpenChartReplacesAssignmentsAndLinks()
        {
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                var converter = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly);
                var chart = converter.Create(new TestSchedule(Jan1, 2), factory, new CreateGanttChartOptions(), new Feedback());
                // P2 now starts a day after P1 ends.
                converter.Update(new TestSchedule(Jan1, 2, 1), chart, new UpdateGanttChartOptions(), new Feedback());

                var tasks = chart.AllTasks;
                Assert.Equal(2, tasks.Length);
                Assert.Equal(Jan1.AddDays(3), tasks[1].StartDate);
                Assert.All(tasks, t => Assert.Single(t.AllResourceAssignments));
                Assert.Equal(TimeSpan.FromDays(1), tasks[1].AllPrecedences.Single().Lag);
                Assert.Empty(tasks[0].AllPrecedences);
            }
            finally
            {
                factory.Dispose();
            }
        }

        [Fact]
        public void ResourceWorkingTimesBecomeDailyShiftsAndHolidays()
        {
            // Day 1 06:00-18:00, nothing on day 2, day 3 06:00 to day 4 06:00, nothing on days 5 and 6.
            var schedule = new TestSchedule(Jan1, 3,
                new DateInterval(Jan1.AddHours(6), Jan1.AddHours(18)),
                new DateInterval(Jan1.AddDays(2).AddHours(6), Jan1.AddDays(3).AddHours(6)));
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                var chart = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly)
                    .Create(schedule, factory, new CreateGanttChartOptions(), new Feedback());

                var calendar = chart.AllCalendars.Single(c => c.Name == "MS_cal_Digger");
                Assert.Equal(new[] { new Shift(TimeSpan.FromHours(6), TimeSpan.FromHours(18)) }, calendar.GetSpecificShifts(Jan1));
                Assert.True(calendar.IsHoliday(Jan1.AddDays(1)));
                Assert.Equal(new[] { new Shift(TimeSpan.FromHours(6), TimeSpan.Zero) }, calendar.GetSpecificShifts(Jan1.AddDays(2)));
                Assert.Equal(new[] { new Shift(TimeSpan.Zero, TimeSpan.FromHours(6)) }, calendar.GetSpecificShifts(Jan1.AddDays(3)));
                Assert.True(calendar.IsHoliday(Jan1.AddDays(5)));
            }
            finally
            {
                factory.Dispose();
            }
        }

        private class Feedback : IGanttChartConverterProgressFeedback
        {
            public void Start() { }
            public void Update(double percentComplete) { }
            public void End() { }
            public void Message(string key, params string[] args) { }
            public void Warning(string key, params string[] args) { }
            public void Error(string key, params string[] args) { throw new InvalidOperationException(string.Format(key, args)); }
            public bool CancelRequested { get { return false; } }
        }

        /// <summary>
        /// Two periods of 'days' days; location P1 is mined in the first and P2, which waits for P1,
        /// in the second ('gap' days later), both by the resource Digger.
        /// </summary>
        private class TestSchedule : ISchedule, IActivityType, IActivityResource, IWorkingTimesCalendar
        {
            private readonly TestPeriod[] periods;
            private readonly TestLocation[] locations;
            private readonly DateInterval[] workingTimes;

            public TestSchedule(DateTime start, int days, params DateInterval[] workingTimes) : this(start, days, 0, workingTimes) { }

            public TestSchedule(DateTime start, int days, int gap, params DateInterval[] workingTimes)
            {
                this.workingTimes = workingTimes;
                periods = new[] { new TestPeriod(1, start, start.AddDays(days)), new TestPeriod(2, start.AddDays(days), start.AddDays(2 * days + gap)) };
                var p1 = new TestLocation(this, "P1", periods[0].StartDate, periods[0].EndDate, null);
                locations = new[] { p1, new TestLocation(this, "P2", periods[1].StartDate.AddDays(gap), periods[1].EndDate, p1) };
            }

            public IEnumerable<IPeriod> Periods { get { return periods; } }
            public IEnumerable<IActivityResource> Resources { get { return new[] { this }; } }
            public IEnumerable<IMaterialMeasure> Measures { get { return new IMaterialMeasure[0]; } }
            public IEnumerable<IMaterialClass> MaterialClasses { get { return new IMaterialClass[0]; } }
            public IActivityType MiningActivityType { get { return this; } }
            public IActivityType FillingActivityType { get { return null; } }
            public IEnumerable<IActivityType> AncillaryActivityTypes { get { return new IActivityType[0]; } }
            public IEnumerable<ILocationActivity> LocationActivities { get { return locations; } }
            public IEnumerable<ISubLocationActivity> SubLocationActivities { get { return new ISubLocationActivity[0]; } }
            public IEnumerable<ILocation> Locations { get { return locations; } }

            string IActivityType.Name { get { return "Mining"; } }
            string IActivityResource.Name { get { return "Digger"; } }
            string IWorkingTimesCalendar.Name { get { return "Digger"; } }
            public IWorkingTimesCalendar WorkingTimesCalendar { get { return workingTimes.Any() ? this : null; } }
            public IEnumerable<DateInterval> WorkingTimes { get { return workingTimes; } }
            public bool Equals(IActivityType other) { return ReferenceEquals(this, other); }
            public bool Equals(IActivityResource other) { return ReferenceEquals(this, other); }
            public bool Equals(IWorkingTimesCalendar other) { return ReferenceEquals(this, other); }
        }

        private class TestPeriod : IPeriod
        {
            public TestPeriod(int number, DateTime start, DateTime end) { Number = number; StartDate = start; EndDate = end; }
            public int Number { get; private set; }
            public DateTime StartDate { get; private set; }
            public DateTime EndDate { get; private set; }
            public bool Equals(IPeriod other) { return ReferenceEquals(this, other); }
        }

        /// <summary>
        /// A location and its one mining activity.
        /// </summary>
        private class TestLocation : ILocation, ILocationActivity
        {
            private readonly TestSchedule schedule;
            private readonly TestLocation predecessor;

            public TestLocation(TestSchedule schedule, string name, DateTime start, DateTime end, TestLocation predecessor)
            {
                this.schedule = schedule;
                this.predecessor = predecessor;
                Name = name;
                StartDate = start;
                EndDate = end;
            }

            public string Name { get; private set; }
            public DateTime StartDate { get; private set; }
            public DateTime EndDate { get; private set; }
            public ILocation Location { get { return this; } }
            public IActivityType Type { get { return schedule.MiningActivityType; } }
            public IEnumerable<IActivityResource> AssignedResources { get { return schedule.Resources; } }
            public IEnumerable<IActivity> PredecessorActivities { get { return predecessor == null ? new IActivity[0] : new IActivity[] { predecessor }; } }
            public string DefaultMeasureName { get { return "MASS"; } }
            public double DefaultWorkQuantity { get { return 0; } }
            public IEnumerable<ISubLocation> SubLocations { get { return new ISubLocation[0]; } }
            public double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses) { return 0; }
            public double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses) { return 0; }
            public bool HasLabel(string labelName) { return false; }
            public string GetLabelValue(string labelName) { return null; }
            public bool Equals(ILocation other) { return ReferenceEquals(this, other); }
            public bool Equals(ILocationActivity other) { return ReferenceEquals(this, other); }
        }
    }
}
