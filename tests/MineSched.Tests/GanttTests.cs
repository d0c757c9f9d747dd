/*
 * Runs the Gantt chart converter end to end against a COM project application. Each test builds
 * schedule results in memory, converts them through a project chart factory, and reads back the
 * tasks, links, resources and calendars from the running application or from the returned chart.
 * MakeSchedule supplies the shared two-pit schedule, in which the second pit waits for the first;
 * the gap between periods and the resource's working times are chosen per test. Feedback turns any
 * error the converter reports into an exception, so a reported error fails the test. Each factory
 * is disposed in a finally block, so it is released even when an assertion throws.
 */
using System;
using System.Linq;
using MineSched.GanttChartConverter;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.GanttChartConverterImpl;
using MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions;
using MineSched.GanttChartConverter.MicrosoftProjectImpl;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.PrecedenceTypes;
using MineSched.Results.Types.ResourceTypes;
using MSProjectStandIn;
using Xunit;
using Period = MineSched.Results.Types.Period;

namespace MineSched.Tests
{
    public class GanttTests
    {
        /// <summary>
        /// Start of the first period; every expected date is an offset from it.
        /// </summary>
        private static readonly DateTime Jan1 = new DateTime(2026, 1, 1);

        [Fact]
        public void CreatedChartHoldsATaskPerLocationWithItsLinkAndResource()
        {
            var schedule = MakeSchedule(2, 0);
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                // LocationsOnly gives one task per production location, named from the activity
                // and the location.
                var chart = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly)
                    .Create(schedule, factory, new CreateGanttChartOptions(), new Feedback());

                // The application the factory started is the running one.
                var project = ((ProjectApplication)ComRuntime.GetActiveObject("MSProject.Application")).Documents.Single();
                // MakeSchedule(2, 0) gives two-day periods with no gap, so P1 runs from Jan1 to
                // day 2 and P2 from day 2 to day 4.
                Assert.Equal(new[] { "Mining_P1", "Mining_P2" }, project.TaskRows.Select(t => t.Name));
                Assert.Equal(new[] { Jan1, Jan1.AddDays(2) }, project.TaskRows.Select(t => t.StartDate));
                Assert.Equal(new[] { Jan1.AddDays(2), Jan1.AddDays(4) }, project.TaskRows.Select(t => t.FinishDate));
                var link = project.Links.Single();
                // The precedence from P1 to P2 becomes a single link with zero lag, because P2
                // starts exactly when P1 ends.
                Assert.Equal(new[] { "Mining_P1", "Mining_P2", "0" }, new[] { link.Predecessor.Name, link.Successor.Name, link.LagDays.ToString() });
                // Both tasks are assigned the one mining resource, and that resource's base
                // calendar name is a fixed prefix plus the resource name.
                Assert.Equal(new[] { "Digger", "Digger" }, project.TaskRows.Select(t => t.AssignmentRows.Single().ResourceRow.Name));
                Assert.Equal("MS_cal_Digger", project.ResourceRows.Single().BaseCalendar);
                // The chart's default calendar is separate from the per-resource calendar checked
                // above.
                Assert.Equal("MineSched_Calendar", chart.DefaultCalendar.Name);
            }
            finally
            {
                // Runs even when an assertion above throws, so the factory is always released.
                factory.Dispose();
            }
        }

        [Fact]
        public void BenchesBecomeSubtasksOfTheirLocationSummary()
        {
            // One pit mined by benches: bench 100 in the first period, then bench 90, which waits for it.
            var results = ScheduleResultsFactory.CreateScheduleResults();
            var w = results.Writer;
            var ore = new MaterialClass("Ore");
            w.MaterialTable.AddMaterialClass(ore);
            var mining = new ActivityType("Mining", true);
            w.ActivityTable.AddActivityType(mining);
            // The benches mining method gives the pit sub-locations, one per bench elevation.
            var pit = new ProductionLocation("Pit", new SpatialLocationDescription { MiningMethod = new BenchesMiningMethod() });
            w.LocationTable.AddProductionLocation(pit);
            var rom = new Stockpile("ROM", 0, 0, 0);
            w.LocationTable.AddStockpile(rom);
            var digger = new MiningResource("Digger");
            w.ResourceTable.AddMiningResource(digger);
            var route = new HaulageRouteExpression("Pit-ROM");
            w.MaterialMovementTable.AddHaulageRoute(route);
            for (int i = 0; i < 2; i++)
            {
                // Bench elevations are 100 and then 90, one for each two-day period.
                double z = 100 - 10 * i;
                var period = new Period(i + 1, Jan1.AddDays(2 * i), Jan1.AddDays(2 * i + 2));
                w.PeriodTable.AddPeriod(period);
                // The bench subset is named after its elevation's string form.
                var bench = new BenchSubset(z.ToString(), pit, z, 0, new Polyhedron(new Polygon[0]));
                w.LocationTable.AddBlockSubset(bench);
                var block = new MiningBlock(bench, i, 100, 5, 5, z, 10, 10, 10);
                w.LocationTable.AddMiningBlock(block);
                // The date range is keyed by activity, pit and elevation, which ties each bench's
                // dates to its own subtask.
                w.ActivityTable.AddActivityDateRange(new BenchActivityDateRange(mining, pit, z, period.StartDate, period.EndDate));
                w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(period, pit, block, rom, digger, ore,
                    new[] { Quantity.FromAggregate(100, StandardMeasure.Mass) }, 1, route));
            }
            // Bench 90 waits for bench 100 of the same pit and activity; the converter turns this
            // into the link between the two subtasks.
            w.PrecedenceTable.AddActivityPrecedence(new ActivityPrecedence(mining, pit, 100.0, mining, pit, 90.0));
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                // SubLocationsWithSummaries puts a summary task for the pit above one subtask per
                // bench.
                new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.SubLocationsWithSummaries)
                    .Create(new GanttChartConverter.ResultsImpl.Schedule(results.Reader, new GanttChartConverter.ResultsImpl.ActivityUnitNames()),
                        factory, new CreateGanttChartOptions(), new Feedback());

                var project = ((ProjectApplication)ComRuntime.GetActiveObject("MSProject.Application")).Documents.Single();
                var tasks = project.TaskRows;
                // Subtask names append the elevation in three-decimal fixed-point form. The
                // expected strings use the same format, so they match whatever decimal sign the
                // current culture uses.
                Assert.Equal(new[] { "Mining_Pit", "Mining_Pit_" + 100.0.ToString("f3"), "Mining_Pit_" + 90.0.ToString("f3") }, tasks.Select(t => t.Name));
                // The summary sits at outline level 1 and the benches beneath it at level 2.
                Assert.Equal(new short[] { 1, 2, 2 }, tasks.Select(t => t.OutlineLevel));
                // The summary spans both benches: from the first period's start to the second
                // period's end, four days later.
                Assert.Equal(new[] { Jan1, Jan1.AddDays(4) }, new[] { tasks[0].StartDate, tasks[0].FinishDate });
                var link = project.Links.Single();
                // The link joins the subtasks, not the summary, and keeps bench order: 100 comes
                // before 90.
                Assert.Same(tasks[1], link.Predecessor);
                Assert.Same(tasks[2], link.Successor);
            }
            finally
            {
                factory.Dispose();
            }
        }

        [Fact]
        public void AGroupWithSeveralAncillaryActivitiesIsOneSubLocation()
        {
            var results = ScheduleResultsFactory.CreateScheduleResults();
            var pit = new ProductionLocation("Pit", new SpatialLocationDescription());
            results.Writer.LocationTable.AddProductionLocation(pit);
            // Drill and Blast share the group North in the same pit, so they should collapse into
            // a single sub-location named after the group.
            foreach (var activity in new[] { "Drill", "Blast" })
            {
                results.Writer.ActivityTable.AddGroupAncillaryActivity(
                    new GroupAncillaryActivity(new ActivityType(activity, false), pit, "North", Quantity.FromAggregate(10, StandardMeasure.Length)));
            }

            // Reads the pit through the converter's location wrapper directly, without building a
            // chart.
            var location = new GanttChartConverter.ResultsImpl.LocationTypes.ProductionLocationBySolids(results.Reader, pit);
            Assert.Equal(new[] { "North" }, location.SubLocations.Select(s => s.Name));
        }

        [Fact]
        public void UpdatingTheOpenChartReplacesAssignmentsAndLinks()
        {
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                var converter = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly);
                // The chart is created from a schedule where P2 starts right as P1 ends, then
                // updated in place from one where P2's mining begins a day into a later-ending
                // period.
                var chart = converter.Create(MakeSchedule(2, 0), factory, new CreateGanttChartOptions(), new Feedback());
                // P2 now starts a day after P1 ends.
                converter.Update(MakeSchedule(2, 1), chart, new UpdateGanttChartOptions(), new Feedback());

                var tasks = chart.AllTasks;
                Assert.Equal(2, tasks.Length);
                // P2 now starts on day 3: two days of P1 plus the one-day gap.
                Assert.Equal(Jan1.AddDays(3), tasks[1].StartDate);
                // Each task still has exactly one resource assignment, so the update replaced the
                // earlier assignments rather than adding to them.
                Assert.All(tasks, t => Assert.Single(t.AllResourceAssignments));
                // The link now carries the one-day gap as its lag. It belongs to the successor, so
                // P1 has none.
                Assert.Equal(TimeSpan.FromDays(1), tasks[1].AllPrecedences.Single().Lag);
                Assert.Empty(tasks[0].AllPrecedences);
            }
            finally
            {
                factory.Dispose();
            }
        }

        [Fact]
        public void ASuccessorStartingBeforeItsPredecessorEndsStopsTheExport()
        {
            // With gap -1, P2's mining begins at day 1 while P1 runs to day 2. Create rejects this
            // overlap with a specific exception instead of writing a link.
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                // P2 starts a day before P1 ends.
                Assert.Throws<IncompatibleDatesForPrecedenceException>(() =>
                    new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly)
                        .Create(MakeSchedule(2, -1), factory, new CreateGanttChartOptions(), new Feedback()));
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
            var schedule = MakeSchedule(3, 0,
                new DateInterval(Jan1.AddHours(6), Jan1.AddHours(18)),
                new DateInterval(Jan1.AddDays(2).AddHours(6), Jan1.AddDays(3).AddHours(6)));
            var factory = new MSProjectGanttChartFactory(false);
            try
            {
                var chart = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(true, LevelOfDetail.LocationsOnly)
                    .Create(schedule, factory, new CreateGanttChartOptions(), new Feedback());

                // The resource gets its own calendar, and its working times become day-by-day
                // exceptions on it.
                var calendar = chart.AllCalendars.Single(c => c.Name == "MS_cal_Digger");
                // A working time that lies within one day becomes a single shift on that day.
                Assert.Equal(new[] { new Shift(TimeSpan.FromHours(6), TimeSpan.FromHours(18)) }, calendar.GetSpecificShifts(Jan1));
                // A day inside the schedule with no working time is marked as a holiday.
                Assert.True(calendar.IsHoliday(Jan1.AddDays(1)));
                // A working time crossing midnight is split. The third day gets 06:00 to the end
                // of the day, written as an end of zero, and the next day gets midnight to 06:00.
                Assert.Equal(new[] { new Shift(TimeSpan.FromHours(6), TimeSpan.Zero) }, calendar.GetSpecificShifts(Jan1.AddDays(2)));
                Assert.Equal(new[] { new Shift(TimeSpan.Zero, TimeSpan.FromHours(6)) }, calendar.GetSpecificShifts(Jan1.AddDays(3)));
                // Days after the last working time, up to the schedule's end six days in, are
                // holidays too.
                Assert.True(calendar.IsHoliday(Jan1.AddDays(5)));
            }
            finally
            {
                factory.Dispose();
            }
        }

        /// <summary>
        /// Ignores progress, messages and warnings, but throws on an error, using the key as the
        /// format string for its arguments. A reported error therefore fails the test instead of
        /// passing silently.
        /// </summary>
        private class Feedback : IGanttChartConverterProgressFeedback
        {
            public void Start() { }
            public void Update(double percentComplete) { }
            public void End() { }
            public void Message(string key, params string[] args) { }
            public void Warning(string key, params string[] args) { }
            public void Error(string key, params string[] args) { throw new InvalidOperationException(string.Format(key, args)); }
            /// <summary>
            /// Never asks for cancellation, so every conversion runs to its end.
            /// </summary>
            public bool CancelRequested { get { return false; } }
        }

        /// <summary>
        /// Two periods of 'days' days: pit P1 is mined in the first and P2, which waits for P1, in the
        /// second ('gap' days later), both by the resource Digger working the given times.
        /// </summary>
        private static GanttChartConverter.ResultsImpl.Schedule MakeSchedule(int days, int gap, params DateInterval[] diggerWorkingTimes)
        {
            var results = ScheduleResultsFactory.CreateScheduleResults();
            var w = results.Writer;
            var ore = new MaterialClass("Ore");
            w.MaterialTable.AddMaterialClass(ore);
            // Period 1 covers days 0 to 'days'; period 2 starts where period 1 ends and lasts
            // 'days' plus 'gap'. For example, days 2 and gap 1 give periods of 0-2 and 2-5.
            var periods = new[] { new Period(1, Jan1, Jan1.AddDays(days)), new Period(2, Jan1.AddDays(days), Jan1.AddDays(2 * days + gap)) };
            var mining = new ActivityType("Mining", true);
            w.ActivityTable.AddActivityType(mining);
            var rom = new Stockpile("ROM", 0, 0, 0);
            w.LocationTable.AddStockpile(rom);
            var digger = new MiningResource("Digger");
            w.ResourceTable.AddMiningResource(digger);
            // Each given interval becomes a working time of Digger; with none given, Digger has no
            // working times.
            foreach (var time in diggerWorkingTimes)
            {
                w.ResourceTable.AddResourceWorkingTime(new ResourceWorkingTime { Resource = digger, Start = time.StartDate, End = time.EndDate });
            }
            var route = new HaulageRouteExpression("Pit-ROM");
            w.MaterialMovementTable.AddHaulageRoute(route);
            var pits = new[] { new ProductionLocation("P1", new SpatialLocationDescription()), new ProductionLocation("P2", new SpatialLocationDescription()) };
            for (int i = 0; i < 2; i++)
            {
                w.LocationTable.AddProductionLocation(pits[i]);
                // For the second pit (i is 1), mining begins 'gap' days into its period, so a
                // negative gap makes it start before the first pit ends. The first pit's start
                // never moves.
                w.ActivityTable.AddActivityDateRange(new LocationActivityDateRange(mining, pits[i], periods[i].StartDate.AddDays(i * gap), periods[i].EndDate));
                w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(periods[i], pits[i], rom, digger, ore,
                    new[] { Quantity.FromAggregate(100, StandardMeasure.Mass) }, 1, route));
                w.PeriodTable.AddPeriod(periods[i]);
            }
            // Without elevations, this precedence joins the two whole locations: P2's mining waits
            // for P1's.
            w.PrecedenceTable.AddActivityPrecedence(new ActivityPrecedence(mining, pits[0], mining, pits[1]));
            // Wraps the results' reader as the schedule the converter consumes.
            return new GanttChartConverter.ResultsImpl.Schedule(results.Reader, new GanttChartConverter.ResultsImpl.ActivityUnitNames());
        }
    }
}
