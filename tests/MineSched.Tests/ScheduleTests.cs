using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MineSched.Logic.ScheduleEngineConverter;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using Xunit;

namespace MineSched.Tests
{
    /// <summary>
    /// Simulate > Run schedule: a scenario converted for the engine, scheduled, and its results and
    /// standard reports written.
    /// </summary>
    public class ScheduleTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "minesched-schedule-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private class Host : IScriptedTaskHost
        {
            public IProgressFeedback Progress { get; } = new NoProgressFeedback();
            public IScriptRunner Scripts { get; } = new NoTcl();
            public void RunOnUI(Action action) => action();
            public T RunOnUI<T>(Func<T> action) => action();
            public void Cancel() { }
        }

        /// <summary>
        /// The Tcl scripts of the engine are not here: the block precedence step does nothing.
        /// </summary>
        private class NoTcl : IScriptRunner
        {
            public string RunScript(string tcl) => string.Empty;
            public void Dispose() { }
        }

        /// <summary>
        /// Three daily periods; one shovel at 10 t an hour; two pits of ore on one CSV model, 600 t and
        /// 1000 t as the Tcl prepare-model step summarises them in the results folder.
        /// </summary>
        private Scenario MakeScenario(bool secondAfterFirst)
        {
            var scenario = new Scenario();
            var schedule = scenario.ScheduleDefinition;
            scenario.Filename = Path.Combine(folder, "Pits" + FileTools.MineSchedExtension);
            scenario.WorkingDirectory = new DirectoryReference(folder);
            File.WriteAllText(scenario.EnsureResultsPath("Model", "material_summary_PitA.csv"), "MATERIAL CLASS,PROPERTY,VALUE\nORE,VOLUME,240\nORE,MASS,600\n");
            File.WriteAllText(scenario.EnsureResultsPath("Model", "material_summary_PitB.csv"), "MATERIAL CLASS,PROPERTY,VALUE\nORE,VOLUME,400\nORE,MASS,1000\n");
            schedule.SchedulingStartDate = new DateTime(2026, 1, 1);
            schedule.PeriodDefinitions.Clear();
            schedule.PeriodDefinitions.Add(new SchedulingPeriodDefinition(3, SchedulingPeriodDefinition.TimeUnitType.Days, 1));
            schedule.MaterialClasses.Add(new MaterialClassDefinition { Code = "ORE" });
            var model = new CSVModelSource(schedule) { Name = "Model" };
            schedule.GeologicalModels.Add(model);
            var pitA = new LocationDefinition { Name = "PitA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = model };
            var pitB = new LocationDefinition { Name = "PitB", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = model };
            schedule.Locations.Add(pitB);
            schedule.Locations.Add(pitA);
            var shovel = new ProductionResource { Name = "Shovel" };
            schedule.MiningResources.Add(shovel);
            schedule.ResourceCapacityRules.Add(new ResourceCapacityRule { ResourcesWildcard = new WildcardFilter("Shovel"), Capacity = 10, ProductionUnit = "mass" });
            if (secondAfterFirst)
            {
                schedule.LocationPrecedences.Add(new LocationPrecedence { Predecessor = pitA, Successor = pitB });
            }
            return scenario;
        }

        private static double[] Tonnes(Scenario scenario, string location)
        {
            return scenario.ResultsReader.PeriodTable.Periods
                .Select(p => scenario.ResultsReader.MaterialMovementTable.MaterialMovement
                    .Where(m => m.Period == p && m.SourceLocation.Name == location)
                    .Sum(m => m.Quantities.Where(q => q.Units == StandardMeasure.Mass).Sum(q => q.Value)))
                .ToArray();
        }

        [Fact]
        public void RunScheduleMinesAtTheResourceRateAndWritesTheReports()
        {
            var scenario = MakeScenario(false);

            Assert.True(NewSchedulingHelper.RunSchedule(scenario, new Host()));

            // 240 t a day, all from PitB, the pit added first.
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
            Assert.Equal(new[] { 0.0, 0, 0 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
            var report = File.ReadAllLines(scenario.EnsureResultsPath("production_summary.csv"));
            Assert.Contains(report, l => l.Contains("PitB") && l.Contains("240"));
            Assert.True(File.Exists(scenario.EnsureResultsPath("schedule.results")));
        }

        [Fact]
        public void LocationPrecedenceDelaysTheSecondPitUntilTheFirstIsMined()
        {
            var scenario = MakeScenario(true);

            NewSchedulingHelper.RunSchedule(scenario, new Host());

            Assert.Equal(new[] { 240.0, 240, 120 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
            Assert.Equal(new[] { 0.0, 0, 120 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-6;
            public int GetHashCode(double obj) => 0;
        }
    }
}
