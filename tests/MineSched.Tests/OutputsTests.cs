using System;
using System.IO;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Logic.IO;
using MineSched.Logic.Outputs;
using MineSched.Logic.Outputs.CreateGeometry.GEMS;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.GraphicalOutput;
using MineSched.Model.Haulage;
using MineSched.Model.IO;
using MineSched.Results;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Util.Geometry;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.MineSchedTasks;
using Xunit;
using MiningResource = MineSched.Results.Types.ResourceTypes.MiningResource;
using Period = MineSched.Results.Types.Period;

namespace MineSched.Tests
{
    /// <summary>
    /// Outputs over a scheduled movement: haulage reports, dashboard series, custom reports and their
    /// Excel template; model files of an upgraded scenario.
    /// </summary>
    public class OutputsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "minesched-outputs-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// 1000 t of ore from a pit block at (0, 0, 100) to a mill at (2000, 0, 150) on route "Main": a ramp
        /// rising 50 m over 1000 m, then 1000 m flat; loaded at 20 km/h, back empty at 40 km/h; a truck
        /// that waits a minute at each end.
        /// </summary>
        private Scenario MakeScenario(int periods = 1)
        {
            var scenario = new Scenario();
            scenario.WorkingDirectory = new DirectoryReference(folder);
            var schedule = scenario.ScheduleDefinition;
            schedule.Locations.Add(new LocationDefinition { Name = "Pit", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining });
            schedule.Processes.Add(new ProcessDefinition { Name = "Mill" });
            schedule.MaterialClasses.Add(new MaterialClassDefinition { Code = "Ore" });
            var ramp = new HaulLine { Name = "Ramp", Length = Math.Sqrt(1000 * 1000 + 50 * 50) };
            ramp.Points.Add(new Point3(0, 0, 100));
            ramp.Points.Add(new Point3(1000, 0, 150));
            var road = new HaulLine { Name = "Road", Length = 1000 };
            road.Points.Add(new Point3(1000, 0, 150));
            road.Points.Add(new Point3(2000, 0, 150));
            schedule.HaulLines.Add(ramp);
            schedule.HaulLines.Add(road);
            var truck = new TruckDefinition { Name = "Truck", MassPerLoad = 100, DelayAtStartOfHaul = TimeSpan.FromMinutes(1), DelayAtEndOfHaul = TimeSpan.FromMinutes(1) };
            schedule.TruckDefinitions.Add(truck);
            var route = new HaulRoute { Name = "Main", TruckDefinition = truck };
            route.FullHaulLines.Add(ramp);
            route.FullHaulLines.Add(road);
            route.EmptyHaulLines.Add(road);
            route.EmptyHaulLines.Add(ramp);
            route.FullVelocities.Add(new HaulRouteVelocity { HaulLine = ramp, Distance = 0, Velocity = 20 });
            route.EmptyVelocities.Add(new HaulRouteVelocity { HaulLine = road, Distance = 0, Velocity = 40 });
            schedule.HaulRoutes.Add(route);

            var results = ScheduleResultsFactory.CreateScheduleResults();
            var w = results.Writer;
            var ore = new MaterialClass("Ore");
            w.MaterialTable.AddMaterialClass(ore);
            var period = new Period(1, new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));
            w.PeriodTable.AddPeriod(period);
            var pit = new ProductionLocation("Pit", new SpatialLocationDescription { MiningMethod = new BenchesMiningMethod() });
            var bench = new BenchSubset("100", pit, 100, 0, new Polyhedron(new Polygon[0]));
            var block = new MiningBlock(bench, 1, 400, 0, 0, 100, 10, 10, 10);
            var mill = new Process("Mill", 2000, 0, 150);
            w.LocationTable.AddProductionLocation(pit);
            w.LocationTable.AddBlockSubset(bench);
            w.LocationTable.AddMiningBlock(block);
            w.LocationTable.AddProcess(mill);
            var shovel = new MiningResource("Shovel");
            w.ResourceTable.AddMiningResource(shovel);
            var expression = new HaulageRouteExpression("Main");
            w.MaterialMovementTable.AddHaulageRoute(expression);
            w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(period, pit, block, mill, shovel, ore,
                new[] { Quantity.FromAggregate(400, StandardMeasure.Volume), Quantity.FromAggregate(1000, StandardMeasure.Mass) }, 1, expression));
            w.ActivityTable.AddMiningBlockFraction(new MiningBlockFraction(period, block, shovel, 1));
            // Each further period moves another 1000 t of the block to the mill.
            for (int n = 2; n <= periods; n++)
            {
                var later = new Period(n, new DateTime(2026, n, 1), new DateTime(2026, n + 1, 1));
                w.PeriodTable.AddPeriod(later);
                w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(later, pit, block, mill, shovel, ore,
                    new[] { Quantity.FromAggregate(400, StandardMeasure.Volume), Quantity.FromAggregate(1000, StandardMeasure.Mass) }, 1, expression));
            }
            scenario.ResultsReader = results.Reader;
            return scenario;
        }

        [Fact]
        public void HaulageReportsGiveTheRouteLengthCycleTimeAndTkm()
        {
            var scenario = MakeScenario();
            Directory.CreateDirectory(Path.Combine(folder, "haulage"));

            HaulageHelper.CreateAllHaulageReports(scenario, "haulage", new NoProgressFeedback());

            var rows = CSVTools.LoadCSVAsArray(Path.Combine(folder, "haulage", "haulage_detailed.csv"), System.Text.Encoding.UTF8);
            var header = rows[0].ToList();
            Func<string, double> cell = name => double.Parse(rows[1][header.IndexOf(name)], System.Globalization.CultureInfo.InvariantCulture);
            double loaded = Math.Sqrt(1000 * 1000 + 50 * 50) + 1000;
            Assert.Equal(2, rows.Length);
            Assert.Equal(loaded, cell("Total Length"), 3);
            Assert.Equal(loaded / 1000 * 1000, cell("TKM"), 3);
            // loaded at 20 km/h, empty at 40 km/h, plus the two minutes of waiting
            Assert.Equal(loaded / (20 / 3.6) + loaded / (40 / 3.6) + 120, cell("Seconds Per Haul"), 1);
        }

        [Fact]
        public void DashboardSeriesGiveThePeriodsMinedMassAndTkm()
        {
            var scenario = MakeScenario();
            var mass = new SeriesDefinition();
            var tkm = new SeriesDefinition { ChartedQuality = "TKM" };
            var cache = new System.Collections.Generic.Dictionary<CachedReportingColumn, string[]>();

            new DotNetSeriesValuesCollector(scenario, new[] { mass, tkm }, new ResultsAggregator(scenario, 1, 1)).GetValues(cache);

            Assert.Equal(1000.0, double.Parse(cache[new CachedReportingColumn(mass)][1]));
            Assert.Equal(Math.Sqrt(1000 * 1000 + 50 * 50) + 1000, double.Parse(cache[new CachedReportingColumn(tkm)][1]), 3);
        }

        [Fact]
        public void AnEmptyClipboardOffersNothingToPasteOnTheDashboard()
        {
            // Mono gives no data object for an empty clipboard.
            Assert.Empty(MineSched.UI.ImportExport.ClipboardHelper.GetCharts(null, new Scenario().ScheduleDefinition));
        }

        [Fact]
        public void DashboardReportPartIsSavedByItsIndexInTheDashboardReports()
        {
            var reference = new MineSched.Logic.ScenarioReference(null, new MineSched.Logic.Workflow());
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario"), null, () => null);
            var report = new DashboardReport();
            reference.CurrentScenario.DashboardSettings.Reports.Add(new DashboardReport());
            reference.CurrentScenario.DashboardSettings.Reports.Add(report);

            var part = new MineSched.UI.Production.ScheduleDashboard.Parts.CustomReportPart { ScenarioReference = reference, Report = report };

            // As the dashboard's layout loader reads it: customreport,<index into the dashboard's reports>.
            Assert.Equal("customreport,1", part.PersistString);
        }

        [Fact]
        public void CustomSummaryReportWritesTheMassMinedByPeriod()
        {
            var scenario = MakeScenario();
            var report = new CustomReportDefinition { CSVFilename = (FileReference)"mined.csv", ReportType = CustomReportType.Summary };
            var group = new CustomReportCodeGroup();
            group.Columns.Add(new CustomReportColumnDefinition { Code = ChartableQuality.Measure("MASS") });
            report.CodeGroups.Add(group);
            scenario.ScheduleDefinition.CustomReports.Add(report);

            scenario.CreateCustomReports("reports", "Mining", "Line 2", "DD/MM/YYYY", null);

            var lines = File.ReadAllLines(Path.Combine(folder, "reports", "mined.csv"));
            Assert.Equal(new[] { "Mining", "Line 2", "", "Period Start,Tonnes of all materials removed from *", "" }, lines.Take(5));
            Assert.Equal("01/01/2026,\"1,000.0000\"", lines[5]);
        }

        [Fact]
        public void CustomReportColumnFactorGivesAValueUnderTenWithoutALeadingZero()
        {
            var scenario = MakeScenario();
            var report = new CustomReportDefinition { CSVFilename = (FileReference)"kt.csv", ReportType = CustomReportType.Summary };
            var group = new CustomReportCodeGroup();
            group.Columns.Add(new CustomReportColumnDefinition { Code = ChartableQuality.Measure("MASS"), Factor = 0.005m });
            report.CodeGroups.Add(group);
            scenario.ScheduleDefinition.CustomReports.Add(report);

            scenario.CreateCustomReports("reports", "Mining", "Line 2", "DD/MM/YYYY", null);

            // 1,000 t mined in period 1, times 0.005.
            Assert.Equal("01/01/2026,5.0000", File.ReadAllLines(Path.Combine(folder, "reports", "kt.csv"))[5]);
        }

        private string[] WriteCustomReport(CustomReportType type, CustomReportMaterialMovement movement, params string[] moreCodes)
        {
            var scenario = MakeScenario();
            var report = new CustomReportDefinition { CSVFilename = (FileReference)"report.csv", ReportType = type };
            var group = new CustomReportCodeGroup();
            foreach (var code in new[] { "MASS" }.Concat(moreCodes))
                group.Columns.Add(new CustomReportColumnDefinition { Code = ChartableQuality.Measure(code), MaterialMovement = movement });
            report.CodeGroups.Add(group);
            scenario.ScheduleDefinition.CustomReports.Add(report);
            scenario.CreateCustomReports("reports", "Mining", "Line 2", "DD/MM/YYYY", null);
            return File.ReadAllLines(Path.Combine(folder, "reports", "report.csv")).Skip(4).Where(l => l != "").ToArray();
        }

        [Fact]
        public void LocationReportsCountRemovedMaterialAtTheSourceAndAddedAtTheDestination()
        {
            Assert.Equal(new[] { "01/01/2026,\"1,000.0000\",Pit" }, WriteCustomReport(CustomReportType.Location, CustomReportMaterialMovement.Removed, "LOCATION"));
            Assert.Equal(new[] { "01/01/2026,\"1,000.0000\",Mill" }, WriteCustomReport(CustomReportType.Location, CustomReportMaterialMovement.Added, "LOCATION"));
        }

        [Fact]
        public void BenchReportsGroupByLocationGroupElevationAndMaterial()
        {
            var lines = WriteCustomReport(CustomReportType.Bench, CustomReportMaterialMovement.Removed);

            Assert.Equal("Pit,1,100,Ore,,\"1,000.0000\",\"1,000.0000\"", lines[0]);
        }

        [Fact]
        public void BenchReportBalancesRunOnFromTheEarlierPeriods()
        {
            var scenario = MakeScenario(2);
            var report = new CustomReportDefinition { CSVFilename = (FileReference)"balance.csv", ReportType = CustomReportType.Bench };
            var group = new CustomReportCodeGroup();
            group.Columns.Add(new CustomReportColumnDefinition { Code = ChartableQuality.Measure("MASS"), MaterialMovement = CustomReportMaterialMovement.Delta, ProductionStockpileAndFillLocationFilter = new WildcardFilter("Pit") });
            report.CodeGroups.Add(group);
            scenario.ScheduleDefinition.CustomReports.Add(report);

            scenario.CreateCustomReports("reports", "Mining", "Line 2", "DD/MM/YYYY", null);

            // 1000 t leave the bench in each period: the balance is -1000 after the first, -2000 after the second.
            Assert.StartsWith("Pit,1,100,Ore,,\"-1,000.0000\",\"-2,000.0000\"", File.ReadAllLines(Path.Combine(folder, "reports", "balance.csv")).Skip(4).First(l => l != ""));
        }

        [Fact]
        public void ACustomReportThatCannotBeCreatedIsLoggedAsAnError()
        {
            var scenario = MakeScenario();
            // A bench report with no code groups yet has nothing to lay its columns out by.
            scenario.ScheduleDefinition.CustomReports.Add(new CustomReportDefinition { CSVFilename = (FileReference)"benches.csv", ReportType = CustomReportType.Bench });
            var errors = new System.Collections.Generic.List<string>();
            Action<MineSched.Util.MSLog.Msg, int> logged = (m, indent) => { if (m.Level == MineSched.Util.MSLog.LevelError) errors.Add(m.Summary); };
            MineSched.Util.MSLog.MessageLogged += logged;
            try { scenario.CreateCustomReports("reports", "Mining", "Line 2", "DD/MM/YYYY", null); }
            finally { MineSched.Util.MSLog.MessageLogged -= logged; }

            Assert.Contains(errors, e => e.Contains("benches.csv"));
        }

        [Fact]
        public void GemsBlocksCarryTheMappedPeriodDatesAndLocationIntoTheWorkspaceTable()
        {
            var scenario = MakeScenario();
            Directory.CreateDirectory(Path.Combine(folder, "Mine.gemsdb", "workspaces"));
            File.WriteAllText(Path.Combine(folder, "Mine.gpr"), "");
            string workspace = Path.Combine(folder, "Mine.gemsdb", "workspaces", "Blocks.ws");
            File.WriteAllText(workspace, "MINESCHED-GEOMETRY\t1\nWORKSPACE\tBlocks\t8\t-1\t\nTABLEDEF\tHEADER\tHEAD\n" +
                string.Concat("VARIANT VARIANTEX COLOUR MESHCOLOUR".Split(' ').Select(c => "COLUMNDEF\t" + c + "\tInt32TypeT\n")) +
                string.Concat("NAME1 NAME2 NAME3".Split(' ').Select(c => "COLUMNDEF\t" + c + "\tStringTypeT\n")) +
                "COLUMNDEF\tTRANSPRNT\tBoolTypeT\nTABLEDEF\tCHILD\tSCHEDULE\nCOLUMNDEF\tPERIOD\tInt32TypeT\n" +
                "COLUMNDEF\tSTART\tDateTimeTypeT\nCOLUMNDEF\tEND\tDateTimeTypeT\nCOLUMNDEF\tPIT\tStringTypeT\n");
            var blocks = scenario.DefaultSettings.GraphicalOutputGemsBlocks;
            blocks.Active = true;
            blocks.GeometrySource = GemsGeometrySource.FromGemsURI(GemsGeometrySource.Prefix + Path.Combine(folder, "Mine.gpr") + "#Blocks");
            blocks.FieldMappings = new[]
            {
                new GemsFieldMapping(GemsBlocksFieldMappingEnum.PeriodNumber, "SCHEDULE", "PERIOD", typeof(int)),
                new GemsFieldMapping(GemsBlocksFieldMappingEnum.PeriodStartDate, "SCHEDULE", "START", typeof(DateTime)),
                new GemsFieldMapping(GemsBlocksFieldMappingEnum.PeriodEndDate, "SCHEDULE", "END", typeof(DateTime)),
                new GemsFieldMapping(GemsBlocksFieldMappingEnum.LocationName, "SCHEDULE", "PIT", typeof(string)),
            }.ToList();

            new CreateBlockGeometryForGEMS().Process(scenario, new NoProgressFeedback());

            var records = new SADM.GeometryDataSet();
            SADM.GeometryFile.Read(workspace, records);
            var table = records.Triobjects.Single().Trisolations[0].Tags.Find("SCHEDULE");
            Assert.Equal(new object[] { 1, new DateTime(2026, 1, 1).ToUniversalTime(), new DateTime(2026, 2, 1).ToUniversalTime(), "Pit" },
                new[] { "PERIOD", "START", "END", "PIT" }.Select(c => table.Rows[0][table.ColumnIndex(c)]));
        }

        [Fact]
        public void UpgradedScenarioModelSummariesGetAZeroLengthAfterEachMass()
        {
            var oldModels = Path.Combine(folder, "Results_Old", "Production", "Model");
            Directory.CreateDirectory(oldModels);
            File.WriteAllText(Path.Combine(oldModels, "material_summary_Pit.csv"), "MATERIAL CLASS,PROPERTY,VALUE\nORE,MASS,600\nORE,VOLUME,240\n");

            string newScenario = Path.Combine(folder, "New.msched");

            ModelFileConverter.ConvertModelFiles(Path.Combine(folder, "Old.msched"), ScenarioVersion.V61, newScenario, ScenarioVersion.Current);

            var rows = CSVTools.LoadCSVAsArray(SchedulingHelper.EnsureResultsPath(newScenario, "Model", "material_summary_Pit.csv"), System.Text.Encoding.Default);
            Assert.Equal(new[] { "PROPERTY", "MASS", "LENGTH", "VOLUME" }, rows.Select(r => r[1]));
            Assert.Equal(new[] { "ORE", "LENGTH", "0" }, rows[2]);
        }

        [Fact]
        public void ExcelTemplateMirrorsEachCellOfTheCustomReport()
        {
            Directory.CreateDirectory(folder);
            string csv = Path.Combine(folder, "mined.csv");
            // blank lines as the report writer puts them: the data starts on line 5
            File.WriteAllText(csv, "Mining\n\nPeriod Start,Tonnes\n\n01/01/2026,1000\n");
            string template = Path.Combine(folder, "mined_template.xls");

            OutputsHelper.CreateExcelTemplate(csv, template, "DD/MM/YYYY", 4);

            var book = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Open(template);
            var sheet = book.Worksheets["mined"];
            Assert.Equal("=IF([mined.csv]mined!$A$1<>\"\",[mined.csv]mined!$A$1,\"\")", sheet.Cells[0, 0].Formula);
            Assert.Equal("=IF([mined.csv]mined!$B$5<>\"\",[mined.csv]mined!$B$5,\"\")", sheet.Cells[4, 1].Formula);
            // only the date cells take the report's date format
            Assert.Equal("dd/MM/yyyy", sheet.Cells[4, 0].NumberFormat);
            Assert.Equal("General", sheet.Cells[2, 0].NumberFormat);
            Assert.Equal("General", sheet.Cells[4, 1].NumberFormat);
        }
    
        [Fact]
        public void ImportedHaulLinesTakeUniqueNamesTheirPointsAndLengths()
        {
            var scenario = MakeScenario();
            scenario.ScheduleDefinition.HaulLines.Add(new HaulLine { Name = "Ramps_3_1" });
            var layer = new Layer();
            var group = new PolylineGroup();
            var first = new Polyline();
            first.AddPoint(0, 0, 100);
            first.AddPoint(30, 40, 100);
            first.AddPoint(30, 40, 112);
            var second = new Polyline();
            second.AddPoint(30, 40, 112);
            second.AddPoint(60, 40, 112);
            group.Polylines.Add(first);
            group.Polylines.Add(new Polyline());
            group.Polylines.Add(second);
            layer.PolylineGroups[3] = group;
            var collection = new HaulLineCollection("Ramps", HaulLineCollection.Types.Ramp);

            var lines = new HaulageImporter(new FileTools(), new StringFileReader(), new GeometrySourceProvider())
                .ImportHaulLines(scenario, layer, collection, Path.Combine(folder, "ramps.str"));

            Assert.Equal(new[] { "Ramps_3_2", "Ramps_3_3" }, lines.Select(l => l.Name));
            Assert.Equal(new[] { 62.0, 30 }, lines.Select(l => l.Length));
            Assert.Equal(12, lines[0].DeltaZ);
            Assert.Equal(new Point3(30, 40, 112), lines[0].Points[2]);
        }
    
        [Fact]
        public void LegacyHaulageDefinitionsBecomeRoutesWithTheStringsVelocities()
        {
            var scenario = MakeScenario();
            Directory.CreateDirectory(folder);
            var line = new Polyline();
            line.AddPoint(0, 0, 100).SetAttributes(new[] { "D1", "D2" }, new[] { "20", "40" });
            line.AddPoint(1000, 0, 150).SetAttributes(new[] { "D1", "D2" }, new[] { "30", "50" });
            line.AddPoint(2000, 0, 150);
            var layer = new Layer();
            layer.PolylineGroups[1] = new PolylineGroup();
            layer.PolylineGroups[1].Polylines.Add(line);
            StringFileWriter.Save(layer, Path.Combine(folder, "haul.str"));
            scenario.ScheduleDefinition.LegacyHaulageConfiguration.LegacyHaulageRouteDefinitions.Add(new LegacyHaulageRouteDefinition
                { Name = "Old", StringFile = (FileReference)"haul.str", RampStringId = "1", FullVelocityDField = "D1", EmptyVelocityDField = "D2" });

            Assert.True(new HaulageImporter(new FileTools(), new StringFileReader(), new GeometrySourceProvider()).ImportLegacyHaulageRoutes(scenario));

            var route = scenario.ScheduleDefinition.HaulRoutes.Single(r => r.Name == "Old");
            Assert.Equal(Math.Sqrt(1000 * 1000 + 50 * 50) + 1000, route.FullHaulLines.Single().Length, 6);
            Assert.Equal(new[] { "0@20", "1001.249@30" }, route.FullVelocities.Select(v => v.Distance.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + "@" + v.Velocity));
            // the empty trip runs the line backwards; its start takes the speed that follows it
            Assert.Equal(new[] { "0@0", "1000@50", "2001.249@40" }, route.EmptyVelocities.Select(v => v.Distance.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + "@" + v.Velocity));
        }
    
        [Fact]
        public void PillarBenchPolygonsGetTheirBenchesFromTheFirstElevationDown()
        {
            var scenario = new Scenario();
            Directory.CreateDirectory(folder);
            var outline = new Polyline();
            foreach (var corner in new[] { new[] { 0, 0 }, new[] { 10, 0 }, new[] { 10, 10 }, new[] { 0, 0 } })
                outline.AddPoint(corner[0], corner[1], 130);
            var layer = new Layer();
            layer.PolylineGroups[4] = new PolylineGroup();
            layer.PolylineGroups[4].Polylines.Add(outline);
            StringFileWriter.Save(layer, Path.Combine(folder, "stope.str"));
            var stope = new LocationDefinition
            {
                Name = "Stope", MiningMethod = LocationDefinition.MiningMethods.PillarBench, BenchHeight = "5;10",
                BenchElevation = LocationDefinition.BenchElevations.Bottom, FirstBenchElevation = "130", LastBenchElevation = "100",
                StringGeometrySource = new FileGeometrySource(folder, Path.Combine(folder, "stope.str")),
            };

            scenario.RebuildLocationPolygonsFromStringFile(stope);

            var benches = ((SequencedPolygon)scenario.ScheduleDefinition.SequencedObjects.Single()).Benches;
            // from the floor at 130 down: each bench sits on the floor of the one above
            Assert.Equal(new[] { 130m, 125, 115, 110, 100 }, benches.Select(b => b.BottomElevation));
            Assert.Equal(new[] { 10m, 5, 10, 5, 10 }, benches.Select(b => b.BenchHeight));
        }

        [Fact]
        public void StockpileBalancesChartNamesEachStockpilesBalance()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "balances.msx"), ScenarioConfigurations.Surface, true);
            scenario.ScheduleDefinition.Stockpiles.Add(new StockpileDefinition { Name = "ROM" });
            var series = OutputsHelper.CreateStockpileBalancesChart(scenario.ScheduleDefinition).Series;
            Assert.NotEmpty(series);
            Assert.All(series, s => Assert.Equal(CustomReportMaterialMovement.Balance, s.Movement));
            Assert.All(series, s => Assert.NotEmpty(s.GetFriendlyName(scenario.Configuration)));
        }
    }
}
