using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MineSched.Logic;
using MineSched.Logic.Outputs;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Logic.PrepareModel;
using MineSched.Logic.ScheduleEngineConverter;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.Validation;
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

        /// <summary>
        /// Runs the scripts in the engine stand-in's Tcl, found in Engine/tcl beside the tests.
        /// </summary>
        private class Host : IScriptedTaskHost
        {
            public IProgressFeedback Progress { get; } = new NoProgressFeedback();
            public IScriptRunner Scripts { get; } = new MineSchedScriptRunner(AppDomain.CurrentDomain.BaseDirectory, ScriptExecutionMode.UnitTesting);
            public void RunOnUI(Action action) => action();
            public T RunOnUI<T>(Func<T> action) => action();
            public void Cancel() { }
        }

        /// <summary>
        /// Three daily periods; one shovel at 10 t an hour; two pits of ore, each on its CSV model
        /// (500 t in two rows at 60 FE, 1000 t at 40 FE).
        /// </summary>
        private Scenario MakeScenario(bool secondAfterFirst)
        {
            var scenario = new Scenario();
            var schedule = scenario.ScheduleDefinition;
            scenario.Filename = Path.Combine(folder, "Pits" + FileTools.MineSchedExtension);
            scenario.WorkingDirectory = new DirectoryReference(folder);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.csv"), "MAT,VOL,MASS,FE\nORE,100,250,60\nORE,100,250,60\n");
            File.WriteAllText(Path.Combine(folder, "b.csv"), "MAT,VOL,MASS,FE\nORE,400,1000,40\n");
            schedule.SchedulingStartDate = new DateTime(2026, 1, 1);
            schedule.PeriodDefinitions.Clear();
            schedule.PeriodDefinitions.Add(new SchedulingPeriodDefinition(3, SchedulingPeriodDefinition.TimeUnitType.Days, 1));
            schedule.MaterialClasses.Add(new MaterialClassDefinition { Code = "ORE", ModelValue = "ORE" });
            var pitB = new LocationDefinition { Name = "PitB", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = Model(schedule, "b.csv") };
            var pitA = new LocationDefinition { Name = "PitA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = Model(schedule, "a.csv") };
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

        private static CSVModelSource Model(ScheduleDefinition schedule, string file)
        {
            var model = new CSVModelSource(schedule) { Name = file, MaterialColumn = "MAT", VolumeColumn = "VOL", MassColumn = "MASS" };
            model.Model.File = file;
            schedule.GeologicalModels.Add(model);
            return model;
        }

        /// <summary>
        /// As Simulate > Run schedule: the model prepared, then scheduled.
        /// </summary>
        private static bool Run(Scenario scenario)
        {
            var host = new Host();
            return new PrepareModelManager(scenario).PrepareModel(host) && NewSchedulingHelper.RunSchedule(scenario, host);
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
            // PitB -> Stockpile1 as the Material movement step's link tool makes it.
            var stockpile = new StockpileDefinition { Name = "Stockpile1" };
            scenario.ScheduleDefinition.Stockpiles.Add(stockpile);
            Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.CreateMaterialMovement(scenario, scenario.ScheduleDefinition.Locations[0], stockpile);

            Assert.True(ScheduleValidator.ValidateScenario(scenario, ValidationClasses.ScheduleCreationValidationElements));
            Assert.True(Run(scenario));

            // 240 t a day, all from PitB, the pit added first, to the stockpile.
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
            Assert.Equal(new[] { 0.0, 0, 0 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
            Assert.All(scenario.ResultsReader.MaterialMovementTable.MaterialMovement, m => Assert.Equal("Stockpile1", m.DestinationLocation.Name));
            var report = File.ReadAllLines(scenario.EnsureResultsPath("production_summary.csv"));
            Assert.Contains(report, l => l.Contains("PitB") && l.Contains("240"));
            Assert.True(File.Exists(scenario.EnsureResultsPath("schedule.results")));
        }

        [Fact]
        public void LocationPrecedenceDelaysTheSecondPitUntilTheFirstIsMined()
        {
            var scenario = MakeScenario(true);
            var fe = new MaterialQualityDefinition { Code = "FE" };
            foreach (var model in scenario.ScheduleDefinition.GeologicalModels)
                fe.ModelAttributes[model] = "FE";
            scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(fe);
            // The data setup's summary of PitA's model (two 250 t rows at 60 FE) holds its grade.
            var modelA = scenario.ScheduleDefinition.Locations.Single(l => l.Name == "PitA").GeologicalSource;
            Logic.GeoData.GeologicalModelHelper.UpdateAttributes(modelA, null);
            new Logic.DataPresentation.GeoData.CSVModelSummaryDataProvider((CSVModelSource)modelA).RefreshData(new Host());
            Assert.Equal(60, modelA.GetSummaryData()["ORE"][fe].Value, 6);

            Run(scenario);

            Assert.Equal(new[] { 240.0, 240, 20 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
            Assert.Equal(new[] { 0.0, 0, 220 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
            // The dashboard's grade of the last period is the mass-weighted average of both pits'.
            var grade = new SeriesDefinition { ChartedQuality = "FE" };
            var series = new System.Collections.Generic.Dictionary<CachedReportingColumn, string[]>();
            new DotNetSeriesValuesCollector(scenario, new[] { grade }, new ResultsAggregator(scenario, 1, 3)).GetValues(series);
            Assert.Equal((20 * 60 + 220 * 40) / 240.0, double.Parse(series[new CachedReportingColumn(grade)][3], CultureInfo.InvariantCulture), 3);
            // The results hold the precedence the schedule used, PitA before PitB.
            var precedence = scenario.ResultsReader.PrecedenceTable.ActivityPrecedences.Single();
            Assert.Equal(new[] { "PitA", "PitB" }, new[] { precedence.PrimaryLocation.Name, precedence.SecondaryLocation.Name });
        }

        [Fact]
        public void CheckInputPassesACleanScenarioAndHandsAMissingModelBackAsItsMessage()
        {
            var scenario = MakeScenario(false);
            var host = new Host();
            var results = scenario.EnsureResultsPath(CheckInputHelper.CreateResultsFilename("Setup_Schedule"));
            var status = CheckInputHelper.CheckInputStatus.Unknown;
            int errors = -1;
            Action check = () =>
            {
                SchedulingHelper.PrepareParameters(scenario);
                CheckInputHelper.CreateScript_CheckInput(scenario, results, "Setup_Schedule", (s, e, w, m) => { status = s; errors = e; }, host);
            };

            check();
            Assert.Equal(CheckInputHelper.CheckInputStatus.Passed, status);
            Assert.Equal(0, errors);

            File.Delete(Path.Combine(folder, "b.csv"));
            check();
            Assert.Equal(CheckInputHelper.CheckInputStatus.Failed, status);
            Assert.Equal(1, errors);
            Assert.Contains("Error #1: Model \"b_csv\": the file " + Path.Combine(folder, "b.csv") + " does not exist", ((MineSchedScriptRunner)host.Scripts).LastMessages);
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-6;
            public int GetHashCode(double obj) => 0;
        }
    }
}
