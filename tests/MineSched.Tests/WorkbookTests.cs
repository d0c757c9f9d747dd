using System;
using System.IO;
using System.Linq;
using MineSched.Logic;
using MineSched.Logic.IO;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.MineSchedTasks;
using Xunit;
using Category = MineSched.Model.AdvancedSettings.Category;

namespace MineSched.Tests
{
    public class WorkbookTests
    {
        private static Scenario NewScenario()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "WorkbookTests.msched"), ScenarioConfigurations.SurfaceAndUnderground, true);
            // As the application does for a scenario it creates.
            scenario.LoadedScenarioVersion = scenario.Version;
            var sd = scenario.ScheduleDefinition;
            sd.Locations.Add(new LocationDefinition { Name = "Pit1", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, Comments = "north wall" });
            sd.MiningResources.Add(new ProductionResource { Name = "Truck1" });
            sd.ResourceCapacityRules.Add(new ResourceCapacityRule
            {
                ResourcesWildcard = FilterHelper.WildcardToFilter("Truck1", FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, sd.MiningResourcesLookup, true),
                Capacity = 1250m, ProductionUnit = "t", UserOrder = 3m, Comments = "fleet"
            });
            sd.ProductionRateRules.Add(new ProductionRateRule
            {
                LocationWildcard = FilterHelper.WildcardToFilter("Pit1", FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, sd.MaterialHoldersLookup, true),
                ResourceWildcard = FilterHelper.WildcardToFilter("Truck1", FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, sd.MiningResourcesLookup, true),
                Parameter = "MAX_RATE", Value = "500", Comments = "pit rate"
            });
            return scenario;
        }

        [Fact]
        public void SettingsWrittenToTheWorkbookAndReadBackKeepTheirValues()
        {
            var scenario = NewScenario();
            var sd = scenario.ScheduleDefinition;
            scenario.AdvancedSettings.AdvancedMode = true;
            foreach (var category in AdvancedSettings.PersistentSheets)
                scenario.AdvancedSettings.SetSpreadsheetDriven(true, category);
            sd.Locations[0].Constraints.Add(new ConstraintReference(new StringConstraint(Path.GetTempPath()) { ExtendDirection = StringConstraint.Directions.X }));

            WorkbookSync.TransferAll(scenario, WorkbookSync.Source.Model);
            sd.ResourceCapacityRules.Clear();
            sd.ProductionRateRules.Clear();
            sd.Locations.Clear();
            WorkbookSync.TransferAll(scenario, WorkbookSync.Source.Workbook);

            var location = Assert.Single(sd.Locations);
            Assert.Equal("north wall", location.Comments);
            Assert.Equal(LocationDefinition.LocationTypeAndConfig.SurfaceMining, location.TypeAndConfiguration);
            Assert.Equal(StringConstraint.Directions.X, ((StringConstraint)Assert.Single(location.Constraints).Constraint).ExtendDirection);
            var capacity = Assert.Single(sd.ResourceCapacityRules);
            Assert.Equal("Truck1", capacity.ResourcesWildcard.ToString());
            Assert.Equal(new[] { "1250", "t", "3", "fleet" }, new[] { capacity.Capacity.ToString(), capacity.ProductionUnit, capacity.UserOrder.ToString(), capacity.Comments });
            var rate = Assert.Single(sd.ProductionRateRules);
            Assert.Equal(new[] { "Pit1", "Truck1", "MAX_RATE", "500", "pit rate" }, new[] { rate.LocationWildcard.ToString(), rate.ResourceWildcard.ToString(), rate.Parameter, rate.Value, rate.Comments });
        }

        [Fact]
        public void SheetsNotDrivingTheModelAreRewrittenFromIt()
        {
            var scenario = NewScenario();
            var sd = scenario.ScheduleDefinition;
            var sheet = WorkbookInfo.GetDefaultSheetInfo(Category.ResourceCapacities).GetSheet(sd.Workbook);

            WorkbookSync.TransferAdvancedSettings(scenario, WorkbookSync.Source.None, Category.ResourceCapacities);
            sheet.Cells["D11"].Value = 99;
            WorkbookSync.TransferAdvancedSettings(scenario, WorkbookSync.Source.Workbook, Category.ResourceCapacities);

            Assert.Equal(1250m, Assert.Single(sd.ResourceCapacityRules).Capacity);
            WorkbookSync.TransferAdvancedSettings(scenario, WorkbookSync.Source.None, Category.ResourceCapacities);
            Assert.Equal("1250", sheet.Cells["D11"].Text);
        }

        [Fact]
        public void TheEnginesLegacyWorkbookReadsBackItsLocations()
        {
            var scenario = NewScenario();
            var sd = scenario.ScheduleDefinition;
            var pit = sd.Locations.Single();
            pit.GeologicalSource = sd.AddBlockModel("pit.mdl");
            pit.BlockSizeY = 30;
            // A dipping location's one legacy geometry column names its solids file.
            pit.MiningMethod = LocationDefinition.MiningMethods.Dipping;
            pit.SolidsGeometrySource = new FileGeometrySource(Path.GetTempPath(), "pit.dtm");
            sd.ProductionRateRules.Single().DateOrEventLag = 3;
            sd.Stockpiles.Add(new StockpileDefinition { Name = "ROM" });
            sd.MaterialMovementRules.Add(new MaterialMovementRule { SourceLocationWildcard = new SpecificItemFilter(pit), DestinationLocation = sd.Stockpiles[0], Comments = "to rom" });
            SchedulingHelper.PrepareParameters(scenario);

            var imported = new Scenario();
            using (var importer = new WorkbookV51Importer(imported, Path.Combine(scenario.EnsureTrashPath(), "Parameters.xls"), new NoProgressFeedback()))
                importer.Import(true, new ImportLogger(true));

            var location = Assert.Single(imported.ScheduleDefinition.Locations);
            Assert.Equal(new[] { "Pit1", "pit", "30" }, new[] { location.Name, location.GeologicalSource?.Name, location.BlockSizeY.ToString() });
            Assert.Equal(Path.Combine(Path.GetTempPath(), "pit.dtm"), location.SolidsGeometrySource?.FinalAddress);
            // The 5.1 production rates keep a priority column before the date and delay.
            Assert.Equal(3m, Assert.Single(imported.ScheduleDefinition.ProductionRateRules).DateOrEventLag);
            // Linked, as the first import option keeps it: the sheets the workbook was copied into drive the model.
            imported.AdvancedSettings.AdvancedMode = true;
            foreach (var category in AdvancedSettings.PersistentSheets)
                imported.AdvancedSettings.SetSpreadsheetDriven(true, category);
            WorkbookSync.TransferAll(imported, WorkbookSync.Source.Workbook);
            Assert.Equal(new[] { "Pit1", "pit", "30" }, new[] { location.Name, location.GeologicalSource?.Name, location.BlockSizeY.ToString() });
            var sheets = imported.ScheduleDefinition;
            Assert.Equal(3m, Assert.Single(sheets.ProductionRateRules).DateOrEventLag);
            Assert.Equal("fleet", Assert.Single(sheets.ResourceCapacityRules).Comments);
            Assert.Equal("to rom", Assert.Single(sheets.MaterialMovementRules).Comments);
        }

        [Fact]
        public void AMonthlyHolidayOnADayTheStartMonthLacksIsImported()
        {
            var scenario = NewScenario();
            scenario.ScheduleDefinition.SchedulingStartDate = new DateTime(2026, 4, 1);
            SchedulingHelper.PrepareParameters(scenario);
            string file = Path.Combine(scenario.EnsureTrashPath(), "Parameters.xls");
            var book = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Open(file);
            // A monthly holiday on the 31st, where April has 30 days.
            book.Worksheets["ms_time"].Cells["C32"].Value = 31;
            book.SaveAs(file, SpreadsheetGear.FileFormat.Excel8);

            var imported = new Scenario();
            using (var importer = new WorkbookV51Importer(imported, file, new NoProgressFeedback()))
                importer.Import(false, new ImportLogger(true));

            Assert.Equal(31, imported.ScheduleDefinition.Calendars.Single(c => c.Global).HolidayCalendar.Holidays.Single().DayForMonthlyHoliday);
        }

        [Fact]
        public void AResourceAnimationsTextOrResourceNameGoesThroughTheEnginesWorkbook()
        {
            var scenario = NewScenario();
            var sd = scenario.ScheduleDefinition;
            sd.ResourceAnimationDefinitions.Add(new ResourceAnimationDefinition { ResourceName = new SpecificItemFilter(sd.MiningResources[0]), DataType = ResourceAnimationDefinition.ResourceDataType.Text, DataDetails = "loading" });
            sd.ResourceAnimationDefinitions.Add(new ResourceAnimationDefinition { ResourceName = new SpecificItemFilter(sd.MiningResources[0]) });
            SchedulingHelper.PrepareParameters(scenario);

            var imported = new Scenario();
            using (var importer = new WorkbookV51Importer(imported, Path.Combine(scenario.EnsureTrashPath(), "Parameters.xls"), new NoProgressFeedback()))
                importer.Import(false, new ImportLogger(true));

            var animations = imported.ScheduleDefinition.ResourceAnimationDefinitions;
            Assert.Equal(ResourceAnimationDefinition.ResourceDataType.Text, animations[0].DataType);
            Assert.Equal("loading", animations[0].DataDetails);
            Assert.Equal(ResourceAnimationDefinition.ResourceDataType.ResourceNameAndLocation, animations[1].DataType);
        }

        [Fact]
        public void AModelColumnOfAnUnknownFormatKeepsItsPlaceForTheAttributeNames()
        {
            var scenario = NewScenario();
            SchedulingHelper.PrepareParameters(scenario);
            string file = Path.Combine(scenario.EnsureTrashPath(), "Parameters.xls");
            var book = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Open(file);
            var sheet = book.Worksheets["ms_blkmdl"];
            sheet.Cells["O20:P21"].Value = new object[,] { { "old", "pit" }, { "old.xyz", "pit.mdl" } };
            sheet.Cells["H30"].Value = "AU";
            sheet.Cells["O30:P30"].Value = new object[,] { { "au_old", "au_pit" } };
            book.SaveAs(file, SpreadsheetGear.FileFormat.Excel8);

            var imported = new Scenario();
            using (var importer = new WorkbookV51Importer(imported, file, new NoProgressFeedback()))
                importer.Import(false, new ImportLogger(true));

            var pit = Assert.Single(imported.ScheduleDefinition.GeologicalModels);
            Assert.Equal("au_pit", imported.ScheduleDefinition.MaterialQualityDefinitions.Single(q => q.Code == "AU").ModelAttributes[pit]);
        }

        [Fact]
        public void AnOlderSheetIsUpgradedToTheCurrentLayoutBeforeItIsRead()
        {
            var scenario = NewScenario();
            var sd = scenario.ScheduleDefinition;
            var sheet = WorkbookInfo.GetDefaultSheetInfo(Category.ResourceCapacities).GetSheet(sd.Workbook);
            // An 8.0.1 resource capacities sheet has no custom order column: comments follow the delay.
            sheet.Cells["B2"].Value = "V8.0.1";
            sheet.Cells["B11:I11"].Value = new object[,] { { "yes", "Truck1", 800, "t", "", "", 0, "old fleet" } };

            scenario.UpdateMineSchedWorkbook();
            Assert.Equal(new[] { "V8.0.2", "Custom Order", "Comments", "old fleet" }, new[] { "B2", "I8", "J8", "J11" }.Select(c => sheet.Cells[c].Text));
            scenario.AdvancedSettings.AdvancedMode = true;
            scenario.AdvancedSettings.SetSpreadsheetDriven(true, Category.ResourceCapacities);
            WorkbookSync.TransferAdvancedSettings(scenario, WorkbookSync.Source.Workbook, Category.ResourceCapacities);

            var capacity = Assert.Single(sd.ResourceCapacityRules);
            Assert.Equal(800m, capacity.Capacity);
            Assert.Null(capacity.UserOrder);
            Assert.Equal("old fleet", capacity.Comments);
        }

        [Fact]
        public void AnOpenedScenarioIsModifiedOnlyOnceItChanges()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario");
            var reference = new ScenarioReference(null, new Workflow());
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(file, null, () => null);

            Assert.False(reference.IsScenarioModified());
            reference.CurrentScenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "Pit2" });
            Assert.True(reference.IsScenarioModified());
        }

        [Fact]
        public void ANewDropDownListGoesBesideTheListsTheWorkbookHolds()
        {
            var sd = NewScenario().ScheduleDefinition;
            var info = WorkbookInfo.GetDefaultSheetInfo(Category.Locations);
            var specs = sd.Workbook.Worksheets[info.Name].Cells[info.TitleRange].Offset(-1, 0);
            specs[0, 0].Value = "#open,closed";
            SchedulingHelper.SetupWorkbookValidation(sd);
            // A column given a list of its own, as the workbook is set up again.
            specs[0, 1].Value = "#north,south";
            SchedulingHelper.SetupWorkbookValidation(sd);

            var lists = sd.Workbook.Worksheets["lists"];
            Assert.Equal(new object[] { "open", "closed", "north", "south" }, new[] { lists.Cells[2, 0].Value, lists.Cells[3, 0].Value, lists.Cells[2, 1].Value, lists.Cells[3, 1].Value });
        }

        [Fact]
        public void ListsOfTheOpenScenarioKeepTheirNamesUnique()
        {
            var reference = new ScenarioReference(null, new Workflow());
            new ScenarioNamesWatcher().ScenarioReference = reference;
            reference.CurrentScenario = NewScenario();
            var classes = reference.CurrentScenario.ScheduleDefinition.MaterialClasses;

            classes.Add(new MaterialClassDefinition { Code = "ore" });
            classes.Add(new MaterialClassDefinition { Code = "ore" });
            classes.Add(new MaterialClassDefinition { Code = "" });

            Assert.Equal(new[] { "ore", "ore_1", "class_1" }, classes.Select(c => c.Code));
        }

        [Fact]
        public void ARejectedSheetNameLeavesTheWorkbooksUnsavedChanges()
        {
            var book = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Add();
            var managed = new ManagedWorkbook { Workbook = book, Changed = true };
            var sheet = new MineSched.UI.Spreadsheet.ManagedWorksheet(managed, book.Worksheets[0], new MineSched.UI.Spreadsheet.MineSchedSpreadsheet());
            var rename = typeof(MineSched.UI.Spreadsheet.ManagedWorksheet).Assembly.GetType("MineSched.UI.Spreadsheet.WorkbookManagerHelper").GetMethod("RenameManagedWorksheet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            Assert.False((bool)rename.Invoke(null, new object[] { sheet, "a/b" }));
            Assert.True(managed.Changed);
        }
    }
}
