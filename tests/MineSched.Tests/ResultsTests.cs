using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MineSched.PublishResults;
using MineSched.PublishResults.StandardReports;
using MineSched.Results;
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
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using Xunit;
using Quantity = MineSched.Results.Helpers.Material.Quantity;

namespace MineSched.Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// Two periods: 125 m3 (300 t at 2 g/t) of ore swollen by 1.25 from the pit to the ROM stockpile,
        /// then 40 m3 (96 t at 2 g/t) of it from the stockpile to the mill.
        /// </summary>
        private static IScheduleResultsReaderWriter MakeResults()
        {
            var results = ScheduleResultsFactory.CreateScheduleResults();
            var w = results.Writer;
            var ore = new MaterialClass("Ore");
            w.MaterialTable.AddMaterialClass(ore);
            var gold = new Quality("Au", AggregationType.Average, WeightingType.Mass);
            w.MaterialTable.AddQuality(gold);
            var p1 = new Period(1, new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));
            var p2 = new Period(2, new DateTime(2026, 2, 1), new DateTime(2026, 3, 1));
            w.PeriodTable.AddPeriod(p1);
            w.PeriodTable.AddPeriod(p2);
            var pit = new ProductionLocation("Pit", new SpatialLocationDescription { MiningMethod = new BenchesMiningMethod() });
            var bench = new BenchSubset("100", pit, 100, 0, new Polyhedron(new Polygon[0]));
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
            w.ActivityTable.AddMiningBlockFraction(new MiningBlockFraction(p1, block, truck, 1));
            var route = new HaulageRouteExpression("Pit-ROM");
            w.MaterialMovementTable.AddHaulageRoute(route);
            w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(p1, pit, block, rom, truck, ore,
                Material(125, 300, 2, gold), 1.25, route));
            w.MaterialMovementTable.AddMaterialMovement(new MaterialMovement(p2, rom, mill, truck, ore,
                Material(40, 96, 2, gold), 1, route));
            return results;
        }

        private static Quantity[] Material(double volume, double mass, double grade, Quality quality)
        {
            return new[]
            {
                Quantity.FromAggregate(volume, StandardMeasure.Volume),
                Quantity.FromAggregate(mass, StandardMeasure.Mass),
                Quantity.FromAveragedActualValue(grade, mass, quality)
            };
        }

        private class NoReadingProgress : IReadingProgress
        {
            public void StartReading(Type type, int count) { }
            public void DoneReading(Type type) { }
        }

        [Fact]
        public void SavedResultsLoadWithTheirPeriodsLocationsAndMovements()
        {
            var archive = new MemoryArchiveWriter();
            MakeResults().Writer.Save(archive);

            IScheduleResultsReader loaded;
            using (var reader = new MemoryArchiveReader("schedule.results", archive.Files))
            {
                loaded = ScheduleResultsFactory.Load(reader, new NoReadingProgress());
            }

            Assert.Equal(new[] { 1, 2 }, loaded.PeriodTable.Periods.Select(p => p.Number));
            Assert.Equal(new DateTime(2026, 2, 1), loaded.PeriodTable.LastPeriod.StartDate);
            Assert.Equal(new[] { "Pit", "ROM", "Mill" }, loaded.LocationTable.Locations.Select(l => l.Name));
            var movements = loaded.MaterialMovementTable.MaterialMovement.ToArray();
            Assert.Equal(2, movements.Length);
            Assert.Equal("Pit", movements[0].SourceLocation.Name);
            Assert.Same(loaded.LocationTable.Stockpiles.Single(), movements[0].DestinationLocation);
            Assert.Equal("Truck", movements[0].Resource.Name);
            Assert.Equal("Ore", movements[0].MaterialClass.Name);
            Assert.Equal(1.25, movements[0].SwellFactor);
            Assert.Equal(125, movements[0].TotalVolume.Value);
            Assert.Equal(96, movements[1].TotalMass.Value);
            // The standard measures of the loaded table are the ones the quantities refer to.
            Assert.Same(StandardMeasure.Volume, movements[0].TotalVolume.Units);
        }

        private static Dictionary<string, string[][]> WriteStandardReports(IScheduleResultsReader results)
        {
            var folder = Path.Combine(Path.GetTempPath(), "results-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                new StandardReports(results).WriteCSVs(new RelativeFileSystem(folder), results.PeriodTable.LastPeriod.Number,
                    string.Empty, string.Empty, string.Empty, new NoProgressFeedback());
                return Directory.GetFiles(folder).ToDictionary(Path.GetFileName,
                    f => File.ReadAllLines(f).Select(l => l.Split(',')).ToArray());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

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
            Assert.Equal(2, Cell(files["production_summary.csv"], r => r[4] == "Pit", "Au"));
            Assert.Equal(125, Cell(files["added_material.csv"], r => r[0] == "1" && r[1] == "ROM", "Volume"));
            Assert.Equal(40, Cell(files["added_material.csv"], r => r[0] == "2" && r[1] == "Mill", "Volume"));
            // Balances carry on from period to period.
            Assert.Equal(85, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "ROM", "Volume"));
            Assert.Equal(204, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "ROM", "Mass"));
            Assert.Equal(40, Cell(files["material_balances.csv"], r => r[0] == "2" && r[3] == "Mill", "Volume"));
        }
    }
}
