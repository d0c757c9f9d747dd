/*
 * Writes scenario files and reads them back, checking that they come back as written. One test
 * opens a bundled minimal scenario. Another builds a scenario covering periods, locations,
 * calendars, resources, activities, headings, trucks, parameters, settings, an embedded workbook
 * and a CSV geological model, then writes it with an extra string that the reader's callback must
 * supply. The remaining tests check that a cutoff's effective date survives saving and that a file
 * claiming a newer version is refused with the localized message. Each test uses its own temp file
 * and deletes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.IO;
using MineSched.Util.Localization;
using Xunit;

namespace MineSched.Tests
{
    public class ScenarioIOTests
    {
        private static string TempFile()
        {
            // A GUID name keeps each test's file apart; the CSV model's file sits beside it, with
            // the extension changed.
            return Path.Combine(Path.GetTempPath(), "ScenarioIOTests_" + Guid.NewGuid().ToString("N") + ".msched");
        }

        [Fact]
        public void OpensTheMinimalScenario()
        {
            // The minimal scenario is read from the Data folder next to the test binaries, so it
            // must be copied to the output.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario");

            // The callback gives no string for this file.
            var sd = ScenarioReader.ReadScenario(file, () => null).ScheduleDefinition;

            // The version is read from the file by a separate call.
            Assert.Equal(ScenarioVersion.V90, ScenarioReader.ReadScenarioVersion(file));
            Assert.Equal(new DateTime(2024, 1, 1), sd.SchedulingStartDate);
            var period = Assert.Single(sd.PeriodDefinitions);
            Assert.Equal(12, period.PeriodCount);
            Assert.Equal(SchedulingPeriodDefinition.TimeUnitType.Months, period.TimeUnit);
        }

        [Fact]
        public void SavedScenarioOpensAgainWithTheSameContent()
        {
            var scenario = new Scenario { Configuration = ScenarioConfigurations.SurfaceAndUnderground };
            var sd = scenario.ScheduleDefinition;
            sd.SchedulingStartDate = new DateTime(2025, 3, 1);
            // The default period definitions are cleared so that only the two added below are
            // compared.
            sd.PeriodDefinitions.Clear();
            // The arguments are read back in the order period count, time unit and unit count, as
            // "4 Weeks 1".
            sd.PeriodDefinitions.Add(new SchedulingPeriodDefinition(4, SchedulingPeriodDefinition.TimeUnitType.Weeks, 1));
            sd.PeriodDefinitions.Add(new SchedulingPeriodDefinition(6, SchedulingPeriodDefinition.TimeUnitType.Months, 2));
            // Pit1 sets no mining method or group range; it reads back as Benches with an empty
            // range.
            sd.Locations.Add(new LocationDefinition { Name = "Pit1", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining });
            sd.Locations.Add(new LocationDefinition { Name = "Pit2", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining, MiningMethod = LocationDefinition.MiningMethods.UG });
            sd.Locations.Add(new LocationDefinition { Name = "Pillar", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining, MiningMethod = LocationDefinition.MiningMethods.PillarBench, GroupRange = "11,10", BenchElevation = LocationDefinition.BenchElevations.Top, FirstBenchElevation = "-40", LastBenchElevation = "-50" });
            sd.Stockpiles.Add(new StockpileDefinition { Name = "ROM" });
            // The truck shares this calendar by reference, and the read resource must point at the
            // same read calendar object.
            var shutdown = new Calendar { Name = "Shutdown", Type = Calendar.CalendarType.Holiday };
            shutdown.HolidayCalendar.Holidays.Add(new HolidayItem { FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Week, DayForWeeklyHoliday = DayOfWeek.Thursday, DurationInDays = 1 });
            sd.Calendars.Add(shutdown);
            var truck = new ProductionResource { Name = "Truck1" };
            truck.Calendars.Add(shutdown);
            sd.MiningResources.Add(truck);
            sd.ActivitySetup.Activities.Add(new Activity { Type = ActivityType.Drilling, CustomName = "Drill" });
            var heading = new Heading { Name = "Drive", Direction = LineDirection.Backwards, Centreline = new Centreline("c", "d", new[] { new Vector3(10, 0, 0), new Vector3(10, 20, -5) }) };
            sd.DevelopmentSetup.Design.Headings = new[] { heading };
            // The parameter refers to the heading object; after reading, it must refer to the read
            // heading, not to a copy.
            sd.DevelopmentSetup.Design.Parameters.Add(new HeadingParameter { Heading = heading, LengthAlong = 5, Density = 2.65m });
            sd.TruckDefinitions.Add(new TruckDefinition { Name = "CAT", MassPerLoad = 220 });
            sd.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "FE", WeightBy = ValueWeighting.Length });
            sd.UserDefinedParameters.Add(new UserDefinedParameterDefinition { Code = "DENS", WeightBy = ValueWeighting.None });
            scenario.DefaultSettings.GraphicalOutputDateTimeFormat = "yyyy-MM";
            scenario.DefaultSettings.AnimationSettings.ProductionColourMode = AnimationSettings.ProductionColourModeEnum.Elevation;
            // The workbook is created from the schedule's own workbook set, and its value in B2 is
            // checked after reading.
            sd.Workbook = sd.WorkbookSet.Workbooks.Add();
            sd.Workbook.Worksheets[0].Cells["B2"].Value = 42.5;
            var file = TempFile();
            var csv = Path.ChangeExtension(file, ".csv");
            try
            {
                // A CSV model's summary as Geological validate refreshes it (a CSV model has no length).
                File.WriteAllText(csv, "MAT,VOL,MASS\nORE,100,250\n");
                // The column names match the header of the CSV written above.
                var model = new CSVModelSource(sd) { Name = "pit", MaterialColumn = "MAT", VolumeColumn = "VOL", MassColumn = "MASS" };
                model.Model.File = csv;
                sd.GeologicalModels.Add(model);
                // A grid model: the data step adds its seam parameters (LowerSeam, UpperSeam) to the headings' parameters.
                MineSched.Logic.ScheduleDefinitionHelpers.GeologicalSourceHelper.AddGridModel(sd, "seams.b35");
                // Adds the grid's LowerSeam and UpperSeam user parameters; the heading parameter
                // storage is then adjusted to the grown parameter list.
                MineSched.Logic.ScheduleDefinitionHelpers.GeologicalSourceHelper.EnsureGridSeamUserParamsExist(sd);
                sd.DevelopmentSetup.Design.AdjustParameterStorage(sd.UserDefinedParameters);
                // Attributes are updated before the summary is refreshed, and both happen before
                // writing, so the stored summary holds ORE with 250 t and 100 m3.
                MineSched.Logic.GeoData.GeologicalModelHelper.UpdateAttributes(model, null);
                new MineSched.Logic.DataPresentation.GeoData.CSVModelSummaryDataProvider(model).RefreshData(new ScheduleTests.Host());
                // Written as the current version, together with the string that the read callback
                // below returns.
                ScenarioWriter.Write(file, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current, "secret");

                var read = ScenarioReader.ReadScenario(file, () => "secret");

                var rsd = read.ScheduleDefinition;
                Assert.Equal(ScenarioConfigurations.SurfaceAndUnderground, read.Configuration);
                Assert.Equal(sd.SchedulingStartDate, rsd.SchedulingStartDate);
                Assert.Equal(new[] { "4 Weeks 1", "6 Months 2" }, rsd.PeriodDefinitions.Select(p => p.PeriodCount + " " + p.TimeUnit + " " + p.TimeUnitCount));
                // Material holder names come back in the order they were written.
                Assert.Equal(sd.MaterialHolders.Select(h => h.Name), rsd.MaterialHolders.Select(h => h.Name));
                Assert.Equal(new[] { "SurfaceMining", "UndergroundMining", "UndergroundMining" }, rsd.Locations.Select(l => l.TypeAndConfiguration.ToString()));
                Assert.Equal(new[] { "Benches ", "UG ", "PillarBench 11,10" }, rsd.Locations.Select(l => l.MiningMethod + " " + l.GroupRange));
                Assert.Equal("Top -40 -50", rsd.Locations[2].BenchElevation + " " + rsd.Locations[2].FirstBenchElevation + " " + rsd.Locations[2].LastBenchElevation);
                var calendar = Assert.Single(rsd.Calendars);
                Assert.Equal(DayOfWeek.Thursday, Assert.Single(calendar.HolidayCalendar.Holidays).DayForWeeklyHoliday);
                var resource = Assert.Single(rsd.MiningResources);
                Assert.IsType<ProductionResource>(resource);
                Assert.Same(calendar, Assert.Single(resource.Calendars));
                // A new scenario already holds a Mining activity, so Drill comes second.
                Assert.Equal(new[] { "Mining", "Drill" }, rsd.ActivitySetup.Activities.Select(a => a.Name));
                var readHeading = Assert.Single(rsd.DevelopmentSetup.Design.Headings);
                Assert.Equal(LineDirection.Backwards, readHeading.Direction);
                Assert.Equal(new Vector3(10, 20, -5), readHeading.Points[1]);
                var parameter = Assert.Single(rsd.DevelopmentSetup.Design.Parameters);
                Assert.Same(readHeading, parameter.Heading);
                Assert.Equal(2.65m, parameter.Density);
                Assert.Equal(220m, Assert.Single(rsd.TruckDefinitions).MassPerLoad);
                Assert.Equal("yyyy-MM", read.DefaultSettings.GraphicalOutputDateTimeFormat);
                Assert.Equal(AnimationSettings.ProductionColourModeEnum.Elevation, read.DefaultSettings.AnimationSettings.ProductionColourMode);
                Assert.Equal(42.5, rsd.Workbook.Worksheets[0].Cells["B2"].Value);
                // DENS keeps None, and the two seam parameters added by the grid step are weighted
                // by Mass.
                Assert.Equal(new[] { "DENS None", "LowerSeam Mass", "UpperSeam Mass" }, rsd.UserDefinedParameters.Select(p => p.Name + " " + p.WeightBy));
                Assert.Equal(ValueWeighting.Length, Assert.Single(rsd.MaterialQualityDefinitions).WeightBy);
                var summary = rsd.GeologicalModels[0].GetSummaryData()["ORE"];
                Assert.Equal(new[] { 250.0, 100, 0 }, new[] { summary.Mass, summary.Volume, summary.Length });
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this cleanup also works when
                // writing failed before either file existed.
                File.Delete(file);
                File.Delete(csv);
            }
        }

        [Fact]
        public void CutoffKeepsItsEffectiveDateWhenOpenedAgain()
        {
            var scenario = new Scenario();
            // Only the material class and the effective date are set; everything else keeps its
            // default.
            scenario.ScheduleDefinition.CutoffDefinitions.Add(new CutoffDefinition { MaterialClass = "ORE", EffectiveDateValue = new DateTime(2025, 12, 15) });
            var file = TempFile();
            try
            {
                // This overload takes no extra string, and the read callback below returns null.
                ScenarioWriter.Write(file, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current);

                var cutoff = Assert.Single(ScenarioReader.ReadScenario(file, () => null).ScheduleDefinition.CutoffDefinitions);
                Assert.Equal(new DateTime(2025, 12, 15), cutoff.EffectiveDateValue);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void NewerScenarioIsRefused()
        {
            var file = TempFile();
            try
            {
                using (var archive = new ZipArchiveWriter(file))
                {
                    // Minimal scenario XML whose version, 99.0, is newer than the reader supports.
                    archive.WriteFile("scenario.xml", "<scenario version=\"99.0\"><schedule/></scenario>");
                }

                // The outer exception is MineSchedIOException, and the version message is on its
                // inner exception.
                var e = Assert.Throws<MineSchedIOException>(() => ScenarioReader.ReadScenario(file, () => null));

                // The expected text is formatted from the same resource, so the check holds in any
                // UI language.
                var expected = Localizer.Format(() => MineSched.Model.Properties.Resources.OpenScenarioFailed_NewerVersion_Format, new ScenarioVersion("99.0"));
                Assert.Equal(expected, e.InnerException.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
