/*
 * Builds a small two-period schedule result in memory and checks what reaches each output: the
 * saved and reloaded results archive, the standard CSV reports, custom CSV and bench reports built
 * from grouped aggregators, and the 3D animation archive. MakeResults is the shared fixture, and
 * MakeResultsWithFill extends it with a fill movement. Each test builds its own copy, so no state
 * passes between tests. WriteStandardReports and Cell turn report files into split rows and look
 * up single numeric cells by header name. The expected volumes, masses and grades are traced from
 * the fixture's numbers through swell, block factor and balances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using MineSched.Maths;
using MineSched.PublishResults;
using MineSched.PublishResults.CustomReports;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.PublishResults.StandardReports;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.IO;
using MineSched.Results.Tables;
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
using MineSched.Results3D;
using MineSched.Results3D.IO;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using Xunit;
using Period = MineSched.Results.Types.Period;

namespace MineSched.Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// Two periods: 125 m3 (300 t at 2 g/t) of ore swollen by 1.25 from the pit to the ROM stockpile,
        /// then 40 m3 (96 t at 2 g/t) of it from the stockpile to the mill. The pit's block factor is 0.5.
        /// </summary>
        private static IScheduleResultsReaderWriter MakeResults()
        {
            // The results object exposes a Writer, used to fill the tables, and a Reader, which
            // the tests query.
            var results = ScheduleResultsFactory.CreateScheduleResults();
            var w = results.Writer;
            var ore = new MaterialClass("Ore");
            w.MaterialTable.AddMaterialClass(ore);
            // Au is averaged with mass weighting, so a grade of 2 on every movement stays 2
            // whatever masses are moved.
            var gold = new Quality("Au", AggregationType.Average, WeightingType.Mass);
            w.MaterialTable.AddQuality(gold);
            var p1 = new Period(1, new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));
            var p2 = new Period(2, new DateTime(2026, 2, 1), new DateTime(2026, 3, 1));
            w.PeriodTable.AddPeriod(p1);
            w.PeriodTable.AddPeriod(p2);
            var pit = new ProductionLocation("Pit", new SpatialLocationDescription { MiningMethod = new BenchesMiningMethod() });
            var bench = new BenchSubset("100", pit, 100, 0, new Polyhedron(new Polygon[0]));
            // The block belongs to the bench, and the bench belongs to the pit; both are added to
            // the location table below before the movement refers to them.
            var block = new MiningBlock(bench, 7, 100, 5, 5, 100, 10, 10, 10);
            var rom = new Stockpile("ROM", 0, 0, 0);
            var mill = new Process("Mill", 0, 0, 0);
            w.LocationTable.AddProductionLocation(pit);
            w.LocationTable.AddBlockSubset(bench);
            w.LocationTable.AddMiningBlock(block);
            w.LocationTable.AddStockpile(rom);
            w.LocationTable.AddProcess(mill);
            var truck = new MiningResource("Truck");
            w.ResourceTable.AddMiningResource(truck);
            // Records the block as mined by the truck in period 1 with fraction 1.
            w.ActivityTable.AddMiningBlockFraction(new MiningBlockFraction(p1, block, truck, 1));
            // The 0.5 factor is set for ore from the pit in period 1 only; the detailed report
            // divides the in-situ 100 m3 by it to get 200.
            w.LocationTable.AddMiningLocationBlockFactor(new MiningLocationBlockFactor(p1, pit, ore, 0.5));
            var route = new HaulageRouteExpression("Pit-ROM");
            w.MaterialMovementTable.AddHaulageRoute(route);
            // The period 1 movement names the source block. With a swell of 1.25, its 125 m3 loose
            // volume is 125 / 1.25 = 100 m3 in situ.
            w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(p1, pit, block, rom, truck, ore,
                Material(125, 300, 2, gold), 1.25, route));
            // The period 2 movement uses the overload without a block. It is a rehandle from the
            // stockpile with swell 1, so its 40 m3 is the same in situ and loose.
            w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(p2, rom, mill, truck, ore,
                Material(40, 96, 2, gold), 1, route));
            return results;
        }

        /// <summary>
        /// Gives volume and mass as plain aggregates, plus the grade carried as an average weighted
        /// by that mass. For example, (125, 300, 2, gold) describes the first movement's 125 m3 and
        /// 300 t at 2 g/t.
        /// </summary>
        private static Quantity[] Material(double volume, double mass, double grade, Quality quality)
        {
            return new[]
            {
                Quantity.FromAggregate(volume, StandardMeasure.Volume),
                Quantity.FromAggregate(mass, StandardMeasure.Mass),
                Quantity.FromAveragedActualValue(grade, mass, quality)
            };
        }

        /// <summary>
        /// This progress sink ignores every callback and is used for loads where progress is not
        /// checked.
        /// </summary>
        private class NoReadingProgress : IReadingProgress
        {
            public void StartReading(Type type, int count) { }
            public void DoneReading(Type type) { }
        }

        [Fact]
        public void SavedResultsLoadWithTheirPeriodsLocationsAndMovements()
        {
            // The archive is kept in memory, and its Files are handed to the reader below, so
            // nothing touches the disk.
            var archive = new MemoryArchiveWriter();
            MakeResults().Writer.Save(archive);

            IScheduleResultsReader loaded;
            // The archive reader is disposed as soon as Load returns, so everything asserted below
            // must already be held by the loaded results.
            using (var reader = new MemoryArchiveReader("schedule.results", archive.Files))
            {
                loaded = ScheduleResultsFactory.Load(reader, new NoReadingProgress());
            }

            // Both periods come back in number order, and the last one is period 2.
            Assert.Equal(new[] { 1, 2 }, loaded.PeriodTable.Periods.Select(p => p.Number));
            Assert.Equal(new DateTime(2026, 2, 1), loaded.PeriodTable.LastPeriod.StartDate);
            Assert.Equal(new[] { "Pit", "ROM", "Mill" }, loaded.LocationTable.Locations.Select(l => l.Name));
            var movements = loaded.MaterialMovementTable.MaterialMovement.ToArray();
            Assert.Equal(2, movements.Length);
            Assert.Equal("Pit", movements[0].SourceLocation.Name);
            // The check is for the same reference, not just the same name: the loaded movement
            // must point at the loaded stockpile object.
            Assert.Same(loaded.LocationTable.Stockpiles.Single(), movements[0].DestinationLocation);
            Assert.Equal("Truck", movements[0].Resource.Name);
            Assert.Equal("Ore", movements[0].MaterialClass.Name);
            // The swell factor is stored as given and is not applied to the stored volume, which
            // stays at 125.
            Assert.Equal(1.25, movements[0].SwellFactor);
            Assert.Equal(125, movements[0].TotalVolume.Value);
            Assert.Equal(96, movements[1].TotalMass.Value);
            // The standard measures of the loaded table are the ones the quantities refer to.
            Assert.Same(StandardMeasure.Volume, movements[0].TotalVolume.Units);
        }

        private static Dictionary<string, string[][]> WriteStandardReports(IScheduleResultsReader results)
        {
            // Each call gets a fresh GUID-named folder, so concurrent runs never see each other's
            // report files.
            var folder = Path.Combine(Path.GetTempPath(), "results-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Writes every standard report up to the last period's number; the empty strings
                // and the no-op feedback are passed through unchanged.
                new StandardReports(results).WriteCSVs(new RelativeFileSystem(folder), results.PeriodTable.LastPeriod.Number,
                    string.Empty, string.Empty, string.Empty, new NoProgressFeedback());
                // ToDictionary and the inner ToArray read every file eagerly, before the finally
                // block deletes the folder. Each line is split on commas, so the first row of each
                // file is its header.
                return Directory.GetFiles(folder).ToDictionary(Path.GetFileName,
                    f => File.ReadAllLines(f).Select(l => l.Split(',')).ToArray());
            }
            finally
            {
                // The recursive delete runs even when writing or reading throws.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Finds the column's index in the header row, then parses that field of the single data
        /// row matching the predicate, using the invariant culture. Single throws when no row or
        /// several rows match. A missing column gives an index of -1, which throws when the field
        /// is read.
        /// </summary>
        private static double Cell(string[][] rows, Func<string[], bool> row, string column)
        {
            int c = Array.IndexOf(rows[0], column);
            return double.Parse(rows.Skip(1).Single(row)[c], CultureInfo.InvariantCulture);
        }

        [Fact]
        public void StandardReportsWriteTheirFilesWithTheMovedTotals()
        {
            var files = WriteStandardReports(MakeResults().Reader);

            // development_progress_detailed.csv is written only for schedules with heading development.
            Assert.Equal(new[]
            {
                "added_material.csv", "development_detailed.csv", "development_detailed_resources.csv",
                "development_progress.csv", "development_summary.csv",
                "development_summary_resources.csv", "material_balances.csv", "material_movement.csv",
                "material_movement_detailed.csv", "material_movement_detailed_resources.csv",
                "production_detailed.csv", "production_detailed_resources.csv", "production_summary.csv",
                "production_summary_resources.csv", "removed_material.csv"
            }, files.Keys.OrderBy(k => k));
            // Mining is reported in situ, before the swell of 1.25.
            Assert.Equal(100, Cell(files["production_summary.csv"], r => r[4] == "Pit", "Volume"));
            // A mass-weighted average of a constant 2 g/t stays 2.
            Assert.Equal(2, Cell(files["production_summary.csv"], r => r[4] == "Pit", "Au"));
            // The detailed report takes the block factor of 0.5 off again; the grade stays.
            Assert.Equal(200, Cell(files["production_detailed.csv"], r => r[4] == "Pit", "Volume"));
            Assert.Equal(2, Cell(files["production_detailed.csv"], r => r[4] == "Pit", "Au"));
            // Added volume is the loose volume at the destination: 125 m3 into ROM in period 1 and
            // 40 m3 into the mill in period 2.
            Assert.Equal(125, Cell(files["added_material.csv"], r => r[0] == "1" && r[1] == "ROM", "Volume"));
            Assert.Equal(40, Cell(files["added_material.csv"], r => r[0] == "2" && r[1] == "Mill", "Volume"));
            // Balances carry on from period to period.
            Assert.Equal(85, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "ROM", "Volume"));
            // ROM mass in period 2 is the 300 t added less the 96 t taken out, giving 204 t;
            // volume works the same way, 125 less 40 giving 85.
            Assert.Equal(204, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "ROM", "Mass"));
            // The mill keeps the 40 m3 it received, as nothing leaves it.
            Assert.Equal(40, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "Mill", "Volume"));
        }
    
        [Fact]
        public void CustomReportWritesMinedAndStockpiledMaterialByPeriod()
        {
            var results = MakeResults().Reader;
            var periods = results.PeriodTable.Periods;
            var allMaterial = new MaterialClassSubset(results.MaterialTable, true);

            // Non-cumulative: each period holds only what was added in it, and the totals column
            // adds the periods up.
            var mined = new NonCumulativeGroupedValueAggregator<Period>(DefaultGroupKeyTransformer<Period>.Default);
            // Only movements out of a production location count, and without swell: 125 / 1.25 =
            // 100 m3 in period 1. The stockpile-to-mill move is ignored, so period 2 stays blank.
            mined.SetFilter((p, m) => m.SourceLocation is ProductionLocation ? HowToIncludeRow.AddNoSwell : HowToIncludeRow.Ignore);
            // Cumulative over all periods: each period carries the running balance, and the total
            // is the final balance rather than a sum.
            var stockpiled = new CumulativeGroupedValueAggregator<Period>(p => periods, DefaultGroupKeyTransformer<Period>.Default);
            // Movements into a stockpile add with swell (125 m3); movements out of one remove
            // without swell (40 m3 at swell 1). That gives 125 in period 1 and 125 - 40 = 85 in
            // period 2.
            stockpiled.SetFilter((p, m) => m.DestinationLocation is Stockpile ? HowToIncludeRow.AddWithSwell
                : m.SourceLocation is Stockpile ? HowToIncludeRow.RemoveNoSwell : HowToIncludeRow.Ignore, s => true);
            // Both aggregators must see every movement before the report reads from them.
            foreach (var movement in results.MaterialMovementTable.MaterialMovement)
            {
                mined.Add(movement.Period, movement);
                stockpiled.Add(movement.Period, movement);
            }

            var data = new ReportData<Period>();
            // The group column keys rows by period number and lists every period, including
            // periods with no values.
            data.GroupColumns.Add(new FixedDataByKey<Period>(p => p.Number, () => "", periods) { Title = new[] { "Period" } });
            data.Columns.Add(new MaterialMovedDataByKey<Period>(mined)
                { Title = new[] { "Mined", "Volume" }, Measure = StandardMeasure.Volume, MaterialClasses = allMaterial });
            data.Columns.Add(new MaterialMovedDataByKey<Period>(stockpiled)
                { Title = new[] { "Stockpiled", "Volume" }, Measure = StandardMeasure.Volume, MaterialClasses = allMaterial });
            var options = new CustomReportOutputParams(true, "Mining", "Line 2", "dd/MM/yyyy", true,
                CSVOrientation.TitlesVertical, 1, 2, 4, 0, 1, 0, true);

            var text = new StringWriter();
            new CSVWriter<Period>(text, data, options).Write();

            // The first two rows are the two title lines, and the fourth row is the period header.
            var rows = text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Select(l => l.Split(',')).ToArray();
            Assert.Equal("Mining", rows[0][0]);
            Assert.Equal("Line 2", rows[1][0]);
            Assert.Equal(new[] { "Period", "", "", "1", "2", "Totals" }, rows[3]);
            // With titles vertical, each data column becomes a row: its two title parts, a blank,
            // the values per period and then the total.
            Assert.Equal(new[] { "Mined", "Volume", "", "100.0000", "", "100.0000" }, rows[4]);
            Assert.Equal(new[] { "Stockpiled", "Volume", "", "125.0000", "85.0000", "85.0000" }, rows[5]);
        }

        [Fact]
        public void ABenchReportsGapBeforeTheTotalsFollowsItsLastPeriod()
        {
            var results = MakeResults().Reader;
            var moved = new NonCumulativeGroupedValueAggregator<Period>(DefaultGroupKeyTransformer<Period>.Default);
            // Every movement counts without swell: 100 m3 in period 1 and 40 m3 in period 2.
            moved.SetFilter((p, m) => HowToIncludeRow.AddNoSwell);
            foreach (var movement in results.MaterialMovementTable.MaterialMovement)
                moved.Add(movement.Period, movement);
            var data = new ReportData<Period>();
            // The key is the period object itself rather than its number.
            data.GroupColumns.Add(new FixedDataByKey<Period>(p => p, () => "", results.PeriodTable.Periods) { Title = new[] { "Period" } });
            data.Columns.Add(new MaterialMovedDataByKey<Period>(moved)
                { Title = new[] { "Moved" }, Measure = StandardMeasure.Volume, MaterialClasses = new MaterialClassSubset(results.MaterialTable, true) });
            var options = new CustomReportOutputParams(false, "", "", "dd/MM/yyyy", true, CSVOrientation.TitlesHorizontal, 1, 1, 1, 0, 0, 1, true);

            var text = new StringWriter();
            // Padded to one group column, as another code group of the report has.
            new BenchCSVWriter<Period>(text, data, options, DefaultGroupKeyTransformer<Period>.Default).Write(1);

            var rows = text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Select(l => l.Split(',')).ToArray();
            // Period 2's row: the padding, period 1, its 40 m3 in period 2, the gap, then its total.
            Assert.Equal(new[] { "", "", "40.0000", "", "40.0000" }, rows[1]);
        }

        [Fact]
        public void CustomReportWithPeriodsInRowsPutsEachTotalUnderItsTitle()
        {
            var results = MakeResults().Reader;
            var periods = results.PeriodTable.Periods;
            var mined = new NonCumulativeGroupedValueAggregator<Period>(DefaultGroupKeyTransformer<Period>.Default);
            mined.SetFilter((p, m) => m.SourceLocation is ProductionLocation ? HowToIncludeRow.AddNoSwell : HowToIncludeRow.Ignore);
            foreach (var movement in results.MaterialMovementTable.MaterialMovement)
                mined.Add(movement.Period, movement);
            var data = new ReportData<Period>();
            data.GroupColumns.Add(new FixedDataByKey<Period>(p => p.Number, () => "", periods) { Title = new[] { "Period" } });
            // A second group column means the totals row needs a blank under Start before the
            // mined total.
            data.GroupColumns.Add(new FixedDataByKey<Period>(p => p.StartDate, () => "", periods) { Title = new[] { "Start" } });
            data.Columns.Add(new MaterialMovedDataByKey<Period>(mined)
                { Title = new[] { "Mined" }, Measure = StandardMeasure.Volume, MaterialClasses = new MaterialClassSubset(results.MaterialTable, true) });
            var options = new CustomReportOutputParams(true, "Mining", "Line 2", "dd/MM/yyyy", true,
                CSVOrientation.TitlesHorizontal, 1, 2, 3, 0, 0, 0, true);

            var text = new StringWriter();
            new CSVWriter<Period>(text, data, options).Write();

            var rows = text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Select(l => l.Split(',')).ToArray();
            Assert.Equal(new[] { "Period", "Start", "Mined" }, rows[2]);
            // Single also shows that exactly one totals row is written.
            Assert.Equal(new[] { "Totals", "", "100.0000" }, rows.Single(r => r[0] == "Totals"));
        }

        /// <summary>
        /// MakeResults with 20 m3 (48 t at 2 g/t) of the ROM stockpile's ore filled into the Dump in period 1.
        /// </summary>
        private static IScheduleResultsReaderWriter MakeResultsWithFill()
        {
            // New objects are added through the Writer, while the existing period, stockpile,
            // truck, ore and gold quality are fetched through the Reader and reused.
            var results = MakeResults();
            var r = results.Reader;
            var dump = new FillLocation("Dump", new SpatialLocationDescription { MiningMethod = new BenchesMiningMethod() });
            var layer = new BenchSubset("50", dump, 50, 0, new Polyhedron(new Polygon[0]));
            var block = new FillBlock(layer, 1, 100, 0, 0, 50, 10, 10, 10);
            results.Writer.LocationTable.AddFillLocation(dump);
            results.Writer.LocationTable.AddBlockSubset(layer);
            results.Writer.LocationTable.AddFillBlock(block);
            var route = new HaulageRouteExpression("ROM-Dump");
            results.Writer.MaterialMovementTable.AddHaulageRoute(route);
            // This movement runs in period 1, from ROM into the dump's fill block, with swell 1,
            // taking 20 m3 and 48 t at 2 g/t.
            results.Writer.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(r.PeriodTable.Periods.First(), r.LocationTable.Stockpiles.Single(), dump, block,
                r.ResourceTable.MiningResources.Single(), r.MaterialTable.MaterialClasses.Single(), Material(20, 48, 2, r.MaterialTable.Qualities.Single()), 1, route));
            return results;
        }

        [Fact]
        public void AFillRowOfTheDetailedReportGivesItsOwnDestination()
        {
            // The fill movement gets its own production_detailed row, with Dump as its location.
            var files = WriteStandardReports(MakeResultsWithFill().Reader);

            // After the pit's row (all to ROM), the dump's row: all to the Dump.
            Assert.Equal(1, Cell(files["production_detailed.csv"], r => r[4] == "Dump", "Dump"));
            // The destination columns read 1 for Dump and 0 for ROM, so the fill row does not take
            // on the pit row's ROM destination.
            Assert.Equal(0, Cell(files["production_detailed.csv"], r => r[4] == "Dump", "ROM"));
        }

        [Fact]
        public void AFillRowOfTheSummaryReportLeavesTheTextParametersBlank()
        {
            var results = MakeResultsWithFill();
            // Adding a text user parameter to the material table gives the summary report a ROCK
            // column.
            results.Writer.MaterialTable.AddTextUserParameter(new TextUserParameter("ROCK", "fresh"));
            var rows = WriteStandardReports(results.Reader)["production_summary.csv"];

            Assert.Equal("fresh", rows.Single(r => r[4] == "Pit")[Array.IndexOf(rows[0], "ROCK")]);
            // The fill row writes an empty field under ROCK, while the pit row carries the
            // parameter's value.
            Assert.Equal("", rows.Single(r => r[4] == "Dump")[Array.IndexOf(rows[0], "ROCK")]);
        }

        [Fact]
        public void AnimationArchiveReadsBackItsPeriodsAndMeshes()
        {
            // One triangle over three points; the C check below reads back the third index, 2.
            var mesh = new TriangleMesh();
            mesh.Points.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(0, 10, 5) });
            mesh.Triangles.Add(new IndexedTriangle(0, 1, 2));
            var archive = new MemoryArchiveWriter();
            // WriteAsync returns a task, which is waited on here so the archive is complete before
            // it is read.
            Results3DWriter.WriteAsync(archive, new AnimationObject[]
            {
                new MineSched.Results3D.Period(1, new DateTime(2026, 1, 1), new DateTime(2026, 2, 1, 8, 30, 0)),
                new MeshForPeriod(1, mesh, AnimationTypeEnum.Mining, new AnimationTag("Pit", "Block 7"), Color.Red)
            }, new NoProgressFeedback()).Wait();

            // ReadAsync yields an observable. ToList gathers every object, and Wait blocks until
            // the stream completes, so the objects keep their written order.
            var objects = Results3DReader.ReadAsync(new MemoryArchiveReader("animation", archive.Files), new NoProgressFeedback())
                .ToList().Wait();

            var period = Assert.IsType<MineSched.Results3D.Period>(objects[0]);
            // The end time includes hours and minutes, so the check covers the time of day as well
            // as the date.
            Assert.Equal(new DateTime(2026, 2, 1, 8, 30, 0), period.EndDate);
            var read = Assert.IsType<MeshForPeriod>(objects[1]);
            Assert.Equal(AnimationTypeEnum.Mining, read.Type);
            Assert.Equal(new[] { "Pit", "Block 7" }, read.Tag.Text);
            // Colours are compared as ARGB because Color equality also compares the name, and a
            // colour read back need not be the named Red.
            Assert.Equal(Color.Red.ToArgb(), read.LocationColour.ToArgb());
            // The points are compared element by element, in order.
            Assert.Equal(mesh.Points, read.Mesh.Points);
            Assert.Equal(2, read.Mesh.Triangles.Single().C);
        }
    }
}
