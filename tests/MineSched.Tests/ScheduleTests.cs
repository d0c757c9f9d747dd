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
using MineSched.Model.Constraints;
using MineSched.Model.IO;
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
        internal class Host : IScriptedTaskHost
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
        /// As Scenario > Save, then the saved file opened again.
        /// </summary>
        private static Scenario SaveAndReopen(Scenario scenario)
        {
            ScenarioWriter.Write(scenario.Filename, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current, null);
            return SchedulingHelper.ReadMineSchedScenario(scenario.Filename, new NoProgressFeedback(), () => null);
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
            scenario = SaveAndReopen(scenario);

            Assert.True(ScheduleValidator.ValidateScenario(scenario, ValidationClasses.ScheduleCreationValidationElements));
            Assert.True(Run(scenario));

            // 240 t a day, all from PitB, the pit added first, to the stockpile.
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
            Assert.Equal(new[] { 0.0, 0, 0 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
            Assert.All(scenario.ResultsReader.MaterialMovementTable.MaterialMovement, m => Assert.Equal("Stockpile1", m.DestinationLocation.Name));
            var report = File.ReadAllLines(scenario.EnsureResultsPath("production_summary.csv"));
            Assert.Contains(report, l => l.Contains("PitB") && l.Contains("240"));
            Assert.True(File.Exists(scenario.EnsureResultsPath("schedule.results")));
            // The run's results come back with the scenario when it is opened again.
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(SaveAndReopen(scenario), "PitB"), new ToleranceComparer());
            // The InSite budget forecast zips the run's results and the locations it set up.
            Assert.True(OutputsHelper.GenerateInSiteBudgetForecastContent(Path.Combine(folder, "forecast.zip"), scenario));
            Assert.Contains("PitA,Production,", File.ReadAllText(scenario.EnsureResultsPath(Path.Combine("Setup", "locations_mining.csv"))));

            // Results > Standard reports > CSV: the run's tables, with the prefix, into the report folder;
            // a surface scenario's without the development reports.
            Directory.CreateDirectory(Path.Combine(folder, "Reports"));
            scenario.StandardReportsSettings.CSVOutputFolder = "Reports";
            scenario.StandardReportsSettings.CSVPrefix = "Pits";
            OutputsHelper.CreateScript_ExportStandardReportsToCSV(scenario, new Host());
            Assert.Equal(report, File.ReadAllLines(Path.Combine(folder, "Reports", "Pits_production_summary.csv")));
            Assert.True(File.Exists(Path.Combine(folder, "Reports", "Pits_material_balances.csv")));
            Assert.False(File.Exists(Path.Combine(folder, "Reports", "Pits_development_summary.csv")));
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
            scenario = SaveAndReopen(scenario);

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
        public void AGroupConstraintLimitsItsLocationsTonnesAPeriod()
        {
            var scenario = MakeScenario(false);
            scenario.ScheduleDefinition.GroupLocationConstraints.Add(new GroupLocationConstraintRule { Locations = new WildcardFilter("PitB"), Value = 100 });
            scenario = SaveAndReopen(scenario);

            Assert.True(Run(scenario));

            // PitB at most 100 t a day; the shovel's other 140 t from PitA.
            Assert.Equal(new[] { 100.0, 100, 100 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
            Assert.Equal(new[] { 140.0, 140, 140 }, Tonnes(scenario, "PitA"), new ToleranceComparer());
        }

        [Fact]
        public void RunScheduleGoesOnWhileAManualBlockPrecedenceFileIsMissing()
        {
            var scenario = MakeScenario(false);
            scenario.ScheduleDefinition.ManualBlockPrecedences.Add(new ManualBlockPrecedenceDefinition { StringFile = new FileReference("missing.str") });

            Assert.True(Run(scenario));
        }

        [Fact]
        public void RescheduleStartsAtTheEarliestChangedDatedRuleWhateverTheirListOrder()
        {
            // The 20 January rule listed before the 5 January one; both edited since the last run.
            Func<string, ScheduleDefinition> rules = value =>
            {
                var schedule = MakeScenario(false).ScheduleDefinition;
                foreach (var day in new[] { 20, 5 })
                    schedule.ProductionProperties.Add(new ProductionPropertyRule { LocationsWildcard = new WildcardFilter("PitA"), Property = "MAX_RATE", Value = value + day, DateOrEvent = new EventList(SchedulingEvent.FromDate(2026, 1, day)) });
                return schedule;
            };
            var find = typeof(ReschedulingHelper).GetMethod("FindEarliestChange", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                null, new[] { typeof(ScheduleDefinition), typeof(ScheduleDefinition) }, null);

            var change = (LabelledDateTime)find.Invoke(null, new object[] { rules("1"), rules("2") });

            Assert.Equal(new DateTime(2026, 1, 5), change.DateTime);
        }

        [Fact]
        public void AnActivityQuantityCSVsPatternTakesALocationThatAnotherCSVNamesExactly()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "exact.csv"), "ACTIVITY,LOCATION,QUANTITY,GROUP\nDrill,Pit1,5.5,\n");
            File.WriteAllText(Path.Combine(folder, "pattern.csv"), "ACTIVITY,LOCATION,QUANTITY,GROUP\nDrill,Pit*,7,\n");
            var cacheType = typeof(Scenario).Assembly.GetType("MineSched.Logic.ScheduleEngineConverter.CSVActivityQuantityCache");
            var cache = Activator.CreateInstance(cacheType, folder);
            Func<string, object> quantity = file => cacheType.GetProperty("Item").GetValue(cache, new object[] { file, "Drill", "Pit1", null });

            // Under a comma-decimal culture the file's 5.5 is still 5.5, not 55.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(5.5, quantity("exact.csv"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(7.0, quantity("pattern.csv"));
        }

        [Fact]
        public void AMonthlyHolidayPastTheMonthsEndFallsOnItsLastDay()
        {
            var scenario = MakeScenario(false);
            scenario.ScheduleDefinition.SchedulingStartDate = new DateTime(2026, 2, 27);
            var monthEnd = new MineSched.Model.Calendar { Name = "MonthEnd" };
            monthEnd.HolidayCalendar.Holidays.Add(new HolidayItem { FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Month, DayForMonthlyHoliday = 31 });
            scenario.ScheduleDefinition.Calendars.Add(monthEnd);
            scenario.ScheduleDefinition.MiningResources[0].Calendars.Add(monthEnd);

            Assert.True(Run(scenario));

            // The 31st of February is its 28th: the shovel stands that day.
            Assert.Equal(new[] { 240.0, 0, 240 }, Tonnes(scenario, "PitB"), new ToleranceComparer());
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

        [Fact]
        public void APolygonModelWithoutHeightAndVolumeAdjustmentFieldsIsSummedAtAHeightOfOne()
        {
            Directory.CreateDirectory(folder);
            var schedule = new Scenario { WorkingDirectory = new DirectoryReference(folder) }.ScheduleDefinition;
            // One closed triangle of ORE, 50 m2 in plan.
            File.WriteAllText(Path.Combine(folder, "poly.str"), "MINESCHED-GEOMETRY\t1\nSTRING\t1\nSEGMENT\n" +
                "POINT\t0\t0\t0\tORE\nPOINT\t10\t0\t0\tORE\nPOINT\t10\t10\t0\tORE\nPOINT\t0\t0\t0\tORE\n");
            var model = (StringPolygonModelSource)Logic.GeoData.StringModelHelper.CreateInstance(schedule, (FileReference)Path.Combine(folder, "poly.str"));
            model.MaterialDField = "D1";
            model.Density = 2;

            new Logic.DataPresentation.GeoData.PolygonModelSummaryDataProvider(model).RefreshData(new Host());

            Assert.Equal("50 100", Values(model.GetSummaryData(), "ORE"));
        }

        /// <summary>
        /// A block model of four 10 m blocks in two benches (class values 1 and 2, FE, density SG) under
        /// Pit1 (benches 10 m from 95 m) and heading H1 along its upper bench, 20 m of a 4 m square
        /// profile at 2 t/m3.
        /// </summary>
        private Scenario MakeBlockModelScenario()
        {
            var scenario = MakeScenario(false);
            var schedule = scenario.ScheduleDefinition;
            File.WriteAllText(Path.Combine(folder, "pit.mdl"), "X,Y,Z,DX,DY,DZ,MAT,FE,SG\n5,5,95,10,10,10,1,60,2.5\n15,5,95,10,10,10,1,50,2.5\n5,5,85,10,10,10,2,20,2.0\n15,5,85,10,10,10,1,40,3.0\n");
            var model = Logic.ScheduleDefinitionHelpers.GeologicalSourceHelper.AddBlockModel(schedule, "pit.mdl");
            model.MaterialAttribute = "MAT";
            model.DensityType = BlockModelSource.DensityTypeEnum.DensityAttribute;
            model.DensityAttribute = "SG";
            Logic.ScheduleDefinitionHelpers.GeologicalSourceHelper.AddMaterialClassesFromValues(schedule, new[] { "1", "2" });
            var fe = new MaterialQualityDefinition { Code = "FE" };
            fe.ModelAttributes[model] = "FE";
            schedule.MaterialQualityDefinitions.Add(fe);
            schedule.Locations.Clear();
            schedule.Locations.Add(new LocationDefinition { Name = "Pit1", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = model, BenchHeight = "10", FirstBenchElevation = "95" });
            var profile = new MineSched.Model.Development.Profile { Name = "4x4", Type = MineSched.Model.Development.ProfileType.Rectangle, RectangleWidth = 4, RectangleHeight = 4, Width = 4, Height = 4, MaximumChunkLength = 10 };
            var heading = new MineSched.Model.Development.Heading { Name = "H1", Centreline = new MineSched.Model.Development.Centreline(new[] { new Maths.Vector3(0, 5, 95), new Maths.Vector3(20, 5, 95) }) };
            heading.InitialParameters.Profile = profile;
            heading.InitialParameters.Model = model;
            heading.InitialParameters.Density = 2;
            schedule.DevelopmentSetup.Design.Profiles.Add(profile);
            schedule.DevelopmentSetup.Design.Headings = new[] { heading };
            return scenario;
        }

        private static string Values(System.Collections.Generic.IDictionary<string, SummaryData> data, string key)
        {
            var d = data[key];
            return string.Join(" ", new[] { d.Volume, d.Mass }.Concat(d.Qualities.Select(q => d[q].Value)).Select(v => v.ToString("0.###", CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void ABlockModelPitIsPreparedByItsClassesAndScheduled()
        {
            var scenario = MakeBlockModelScenario();

            Assert.True(Run(scenario));

            // Value 1 is Class_1: three blocks, 3000 m3 and 2500 + 2500 + 3000 t at FE 60, 50, 40 by mass.
            var summary = File.ReadAllLines(scenario.EnsureResultsPath("Model", "material_summary_Pit1.csv"));
            Assert.Contains("Class_1,MASS,8000.0", summary);
            Assert.Contains("Class_1,FE,49.375", summary);
            Assert.Contains("Class_2,VOLUME,1000.0", summary);
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(scenario, "Pit1"), new ToleranceComparer());
            // The attributes report gives MAT (whole values) as integer: a material attribute the .mdl format takes.
            var model = scenario.ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>().Single();
            Logic.GeoData.BlockModelHelper.UpdateAttributes(model, new Host());
            Assert.True(new UI.DX.BMMaterialAttributeValidationRule(() => model, "").Validate(null, "MAT"));
        }

        [Fact]
        public void ABlockModelsSummaryUnderACommaDecimalCultureReadsTheReportsDecimalPoints()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var scenario = MakeBlockModelScenario();
                var model = scenario.ScheduleDefinition.GeologicalModels.OfType<BlockModelSource>().Single();
                SchedulingHelper.PrepareParameters(scenario);

                new Logic.DataPresentation.GeoData.BlockModelSummaryDataProvider(model).RefreshData(new Host());

                // The report's 8000.0 t is 8000 t, not 80000 with the point read as a thousands separator.
                Assert.Equal("3000 8000 49.375", Values(model.GetSummaryData(), "Class_1"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void APitsBlockConstraintKeepsOnlyTheBlocksThatMeetIt()
        {
            var scenario = MakeBlockModelScenario();
            scenario.ScheduleDefinition.Locations[0].Constraints.Add(new ConstraintReference(
                new BlockConstraint { AttributeName = "FE", Operator = BlockConstraint.Operators.GreaterOrEqual, Value = "45" }));

            Assert.True(new PrepareModelManager(scenario).PrepareModel(new Host()));

            // FE >= 45 keeps the upper bench's two Class_1 blocks: 2000 m3, 5000 t at FE 60 and 50.
            Assert.Equal(new[] { "MATERIAL CLASS,PROPERTY,VALUE", "Class_1,VOLUME,2000.0", "Class_1,MASS,5000.0", "Class_1,FE,55.0" },
                File.ReadAllLines(scenario.EnsureResultsPath("Model", "material_summary_Pit1.csv")));
        }

        [Fact]
        public void APitsZPlaneConstraintKeepsOnlyTheBlocksOnItsSide()
        {
            var scenario = MakeBlockModelScenario();
            scenario.ScheduleDefinition.Locations[0].Constraints.Add(new ConstraintReference(new ZPlaneConstraint { Value = 90, Above = false }));

            Assert.True(new PrepareModelManager(scenario).PrepareModel(new Host()));

            // Not above 90 m keeps the lower bench: 1000 m3 of Class_2 at 2 t/m3, FE 20, and 1000 m3 of Class_1 at 3 t/m3, FE 40.
            Assert.Equal(new[] { "MATERIAL CLASS,PROPERTY,VALUE", "Class_2,VOLUME,1000.0", "Class_2,MASS,2000.0", "Class_2,FE,20.0", "Class_1,VOLUME,1000.0", "Class_1,MASS,3000.0", "Class_1,FE,40.0" },
                File.ReadAllLines(scenario.EnsureResultsPath("Model", "material_summary_Pit1.csv")));
        }

        [Fact]
        public void APitsBlocksKeepTheirPlacesInTheResults()
        {
            var scenario = MakeBlockModelScenario();
            // 3000 t a day.
            scenario.ScheduleDefinition.ResourceCapacityRules[0].Capacity = 125;

            Assert.True(Run(scenario));

            // Each block of the model at its place, of its size; mined one after the other: the upper bench's
            // (2500 t each) by periods 1 and 2, the lower's (2000 t, 3000 t) by period 3.
            var blocks = scenario.ResultsReader.LocationTable.MiningBlocks.OrderBy(b => b.Number).ToArray();
            Assert.Equal(new[] { "5 5 95 10", "15 5 95 10", "5 5 85 10", "15 5 85 10" },
                blocks.Select(b => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", b.XCentre, b.YCentre, b.ZCentre, b.XSize)));
            Assert.Equal(new[] { 1, 2, 3, 3 }, blocks.Select(b => scenario.ResultsReader.ActivityTable.MiningBlockFractions.Where(f => f.MiningBlock == b).Max(f => f.Period.Number)));
        }

        [Fact]
        public void AHeadingIsDevelopedByTheRigMeasuredInLengthNotByTheShovel()
        {
            var scenario = MakeBlockModelScenario();
            // The shovel at 1000 t an hour is done with the pit's 10000 t after 10 hours; the rig makes 1 m an hour.
            scenario.ScheduleDefinition.ResourceCapacityRules[0].Capacity = 1000;
            Logic.ScheduleDefinitionHelpers.MiningResourceHelper.CreateDevelopmentResource(scenario.ScheduleDefinition, "Rig").Value.Capacity = 1;
            // As Create schedule: the headings' model prepared, then the run.
            new PrepareModelManager(scenario).PrepareModelDevelopment(new Host());

            Assert.True(Run(scenario));

            // H1's 20 m all by the rig, done 20 hours in.
            var activity = scenario.ResultsReader.ActivityTable;
            Assert.Equal(new[] { "Rig" }, activity.MiningBlockFractions.Where(f => f.MiningBlock.MiningLocation.Name == "H1").Select(f => f.Resource.Name).Distinct());
            Assert.Equal(new DateTime(2026, 1, 1, 20, 0, 0), activity.HeadingDevelopment.Max(d => d.When));
        }

        [Fact]
        public void ARigMeasuredInLengthLeavesThePitToTheShovel()
        {
            var scenario = MakeBlockModelScenario();
            Logic.ScheduleDefinitionHelpers.MiningResourceHelper.CreateDevelopmentResource(scenario.ScheduleDefinition, "Rig").Value.Capacity = 1;

            Assert.True(Run(scenario));

            // The pit's blocks have no length: the shovel's 240 t a day, none at once by the rig.
            Assert.Equal(new[] { 240.0, 240, 240 }, Tonnes(scenario, "Pit1"), new ToleranceComparer());
        }

        [Fact]
        public void EachBenchOfAPitIsABlockSubsetAtItsElevationInTheResults()
        {
            var scenario = MakeBlockModelScenario();

            Assert.True(Run(scenario));

            // The elevation the bench plans and GEMS outputs read for a block's subset is the block's own bench.
            Assert.Equal(new[] { 95.0, 95, 85, 85 }, scenario.ResultsReader.LocationTable.MiningBlocks.OrderBy(b => b.Number)
                .Select(b => Logic.Outputs.CreateGeometry.BlockSubsetExtensions.GetElevation(b.Subset)));
        }

        [Fact]
        public void AConsolidatedLocationShowsWhatEachPeriodMinedOfItsBench()
        {
            var scenario = MakeBlockModelScenario();
            scenario.ScheduleDefinition.Locations[0].ConsolidateBlocks = true;

            Assert.True(Run(scenario));

            // As the animation takes its meshes: a slice of the upper bench (5000 t) a period, 240 t each, in periods 1 to 3.
            var generator = new Logic.Outputs.CreateGeometry.GeometryGeneration.BlockSubsetMeshInPeriodGenerator(scenario.ResultsReader, new NoProgressFeedback(), SchedulingHelper.EnsureTrashPath(scenario, "meshes"));
            var periods = new System.Collections.Generic.List<int>();
            generator.Subscribe(m => periods.Add(m.Period.Number));
            generator.Generate();
            Assert.Equal(new[] { 1, 2, 3 }, periods);
        }

        [Fact]
        public void PrepareModelForHeadingsGivesEachChunkTheClassOfTheBlockAtItsCentre()
        {
            var scenario = MakeBlockModelScenario();
            // A quality of no model of the headings: their report gives it no value.
            scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "ASH" });
            var headings = scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings;
            new PrepareModelManager(scenario).PrepareModelDevelopment(new Host());
            var provider = (Logic.DataPresentation.Location.HeadingsDataProvider)Logic.DataPresentation.DataPresentationHelper.GetHeadingsDataProvider(scenario, headings);

            Assert.True(Logic.DataPresentation.DataPresentationHelper.UpdateHeadingsDetailData(scenario, provider));

            // Two 10 m chunks of 160 m3, 320 t, in the FE 60 and FE 50 blocks of Class_1.
            Assert.Equal("320 640 55", Values(provider.DataValues, "H1:Class_1"));
            var report = new Logic.DataPresentation.Location.HeadingsDetailReportDefinition(headings);
            Logic.Development.DevelopmentHelper.UpdateHeadingsDetailReportData(scenario, provider, report);
            Assert.Equal(new object[] { "H1", "Class_1", 20.0, 320.0, 640.0, 55.0, 0.0 }, report.DataTable.Rows[0].ItemArray);
        }

        [Fact]
        public void EvaluateUpdateReportsThePitByBenchGroupAndClass()
        {
            var scenario = MakeBlockModelScenario();
            var provider = new Logic.DataPresentation.Location.LocationDataProvider(scenario, scenario.ScheduleDefinition.Locations);
            SchedulingHelper.PrepareParameters(scenario);

            Logic.DataPresentation.DataPresentationHelper.UpdateDetailDataFromLocationReports(scenario, provider, new Host());

            // Bench 1 at 95 m holds the two upper blocks; bench 2 the FE 40 block of Class_1 and the Class_2 block.
            Assert.Equal(new[] { "Pit1:1:1:Class_1", "Pit1:2:1:Class_1", "Pit1:2:1:Class_2" }, provider.DataValues.Keys.OrderBy(k => k));
            Assert.Equal("2000 5000 55", Values(provider.DataValues, "Pit1:1:1:Class_1"));
            Assert.Equal("1000 2000 20", Values(provider.DataValues, "Pit1:2:1:Class_2"));
        }

        [Fact]
        public void EvaluateUpdateUnderACommaDecimalCultureReadsTheReportsDecimalPoints()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var scenario = MakeBlockModelScenario();
                var provider = new Logic.DataPresentation.Location.LocationDataProvider(scenario, scenario.ScheduleDefinition.Locations);
                SchedulingHelper.PrepareParameters(scenario);

                Logic.DataPresentation.DataPresentationHelper.UpdateDetailDataFromLocationReports(scenario, provider, new Host());

                // The report's 5000.0 t is 5000 t, not 50000 with the point read as a thousands separator.
                Assert.Equal("2000 5000 55", Values(provider.DataValues, "Pit1:1:1:Class_1"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UserParameterValuesAndQualitiesReachTheReportsByTheirOwnWeighting()
        {
            var scenario = MakeScenario(false);
            var schedule = scenario.ScheduleDefinition;
            // 2400 t a day: both pits in the first period.
            schedule.ResourceCapacityRules[0].Capacity = 100;
            var fe = new MaterialQualityDefinition { Code = "FE", WeightBy = ValueWeighting.Volume };
            foreach (var model in schedule.GeologicalModels)
                fe.ModelAttributes[model] = "FE";
            schedule.MaterialQualityDefinitions.Add(fe);
            var dens = new UserDefinedParameterDefinition { Code = "DENS", BackgroundNumber = 2.5m };
            var rock = new UserDefinedParameterDefinition { Code = "ROCK", Type = UserDefinedParameterType.Text, BackgroundText = "fresh" };
            var hard = new UserDefinedParameterDefinition { Code = "HARD", BackgroundNumber = 7m, WeightBy = ValueWeighting.Length };
            schedule.UserDefinedParameters.Add(dens);
            schedule.UserDefinedParameters.Add(hard);
            schedule.UserDefinedParameters.Add(rock);
            var pitB = schedule.Locations.Single(l => l.Name == "PitB");
            pitB.UserParameters[dens] = 4.5m;
            pitB.UserParameters[rock] = "oxide";

            Assert.True(Run(scenario));

            // PitB's own DENS and ROCK, PitA the backgrounds; FE each pit's, by volume; HARD, by
            // length in material with none, the background.
            var report = File.ReadAllLines(scenario.EnsureResultsPath("production_summary.csv")).Select(l => l.Split(',')).ToArray();
            Func<string, string, string> cell = (pit, column) => report.Single(r => r.Contains(pit))[Array.IndexOf(report[0], column)];
            Assert.Equal(new[] { "4.5", "40", "oxide" }, new[] { "DENS", "FE", "ROCK" }.Select(c => cell("PitB", c)));
            Assert.Equal(new[] { "2.5", "60", "fresh", "7" }, new[] { "DENS", "FE", "ROCK", "HARD" }.Select(c => cell("PitA", c)));
        }

        [Fact]
        public void ARunCancelledAtThePrepareModelPromptStartsNoEngine()
        {
            var scenario = SaveAndReopen(MakeScenario(false));
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var step = new UI.Production.ScheduleDashboard.ScheduleStep { ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } })
            using (var run = new SchedulingRun(scenario))
            {
                var events = new System.Collections.Generic.List<SchedulingRunningEventType>();
                run.Subscribe(e => events.Add(e.Type));
                // Cancel on the prepare-model prompt clears runSchedule; the run-schedule task follows.
                step.GetType().GetField("runSchedule", flags).SetValue(step, false);
                step.GetType().GetMethod("DoRunSchedule", flags).Invoke(step, new object[] { new Host(), run, 1 });
                Assert.Empty(events);
            }
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-6;
            public int GetHashCode(double obj) => 0;
        }
    }
}
