using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.Scheduling;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Model.GeoData;
using MineSched.Model.Haulage;
using MineSched.Model.IO;
using MineSched.UI.DX.Editors;
using MineSched.UI.Development;
using MineSched.UI.Development.Sections;
using MineSched.UI.Production.DataSetup;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.SetupSchedule.Haulage;
using MineSched.Util;
using MineSched.Util.Localization;
using Xunit;

namespace MineSched.Tests
{
    public class SetupTests
    {
        [Fact]
        public void HoldersOnOneSpotWhoseRulesNameNoPartnerAreStillMovedApart()
        {
            var schedule = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "clutter.msx"), ScenarioConfigurations.Surface, true).ScheduleDefinition;
            var mill = new ProcessDefinition { Name = "Mill" };
            var rom = new StockpileDefinition { Name = "ROM" };
            schedule.Processes.Add(mill);
            schedule.Stockpiles.Add(rom);
            schedule.Stockpiles.Add(new StockpileDefinition { Name = "Waste", CanvasLocation = new Diagram.PointD(500, 0) });
            // The Mill takes from a wildcard that matches no holder; ROM sends to no destination.
            schedule.MaterialMovementRules.Add(new MaterialMovementRule { SourceLocationWildcard = new WildcardFilter("Pit*"), DestinationLocation = mill });
            schedule.MaterialMovementRules.Add(new MaterialMovementRule { SourceLocationWildcard = new WildcardFilter("ROM") });
            using (var diagram = new Diagram.GDI.GDIDiagram())
            {
                var organizer = Activator.CreateInstance(typeof(DevelopmentCanvas).Assembly.GetType("MineSched.UI.Canvas2D.ClutterOrganizer"), schedule, diagram, diagram);
                organizer.GetType().GetMethod("OrganizeClutteredElements").Invoke(organizer, null);
            }

            Assert.False(double.IsNaN(mill.CanvasLocation.X) || double.IsNaN(rom.CanvasLocation.X));
            Assert.NotEqual(mill.CanvasLocation, rom.CanvasLocation);
        }

        [Fact]
        public void HaulLineNamesStayUniqueButALineKeepsItsOwnName()
        {
            var scenario = new Scenario();
            var first = new HaulLine { Name = "ramp_1" };
            var second = new HaulLine { Name = "ramp_2" };
            scenario.ScheduleDefinition.HaulLines.Add(first);
            scenario.ScheduleDefinition.HaulLines.Add(second);
            var model = new HaulageGeometryViewModel(scenario, null);

            Assert.Equal("ramp_1", model.EnsureUniqueName("ramp_1", first));
            Assert.Equal("ramp_3", model.EnsureUniqueName("ramp_2"));
            Assert.Equal("line_1", model.EnsureUniqueName(" "));
        }

        /// <summary>
        /// Delete in the haul route list, with one route selected and another focused, confirms and deletes the selected one.
        /// </summary>
        [Fact]
        public void DeleteInTheHaulRouteListRemovesTheSelectedRoute()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "routes.msx"), ScenarioConfigurations.Surface, true);
            var first = new HaulRoute { Name = "R1" };
            var second = new HaulRoute { Name = "R2" };
            scenario.ScheduleDefinition.HaulRoutes.Add(first);
            scenario.ScheduleDefinition.HaulRoutes.Add(second);
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var form = new Form())
            using (var answer = new Timer { Interval = 100 })
            {
                var view = new HaulageView { Dock = DockStyle.Fill, ScenarioReference = reference, Canvas = canvas };
                form.Controls.Add(view);
                form.Show();
                view.SetInitialized();
                IdleActionQueue.Flush();
                var routes = (HaulRouteView)typeof(HaulageView).GetField("haulRouteView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(HaulRouteView).GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(routes);
                // R1 focused, then unselected with Ctrl+click on it after R2 was Ctrl+clicked.
                grid.FocusedRowHandle = 0;
                grid.SelectRow(1);
                grid.UnselectRow(0);
                // The confirmation, titled as Program.Main titles dialogs, is answered Yes.
                MineSched.UI.DX.VistaDialog.SetDefaultTitle("MineSched");
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                answer.Start();
                typeof(HaulRouteView).GetMethod("ListControls_ActionRemove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(routes, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { first }, scenario.ScheduleDefinition.HaulRoutes);
            }
        }

        /// <summary>
        /// The import dialog switched to haul routes for a string file, then given a file that is no string file,
        /// imports haul lines into a new collection again; that file unreadable or gone before the import, the collection is not left behind.
        /// </summary>
        [Fact]
        public void ImportOfAFileThatIsNoStringFileAsksForNoHaulRoutes()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "import.msx"), ScenarioConfigurations.Surface, true);
            using (var form = new Form())
            {
                var control = new ImportGeometryUserControl { Dock = DockStyle.Fill, ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } };
                form.Controls.Add(control);
                form.Show();
                control.SetSelectedGeometrySourcePath(Path.Combine(Path.GetTempPath(), "ramps.str"));
                ((DevExpress.XtraEditors.RadioGroup)typeof(ImportGeometryUserControl).GetField("radioImportContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).SelectedIndex = 1;
                Assert.True(control.IsHaulageRouteImportRequired);
                var dxf = Path.Combine(Path.GetTempPath(), "ramps.dxf");
                File.WriteAllText(dxf, "no geometry");
                control.SetSelectedGeometrySourcePath(dxf);
                Assert.False(control.IsHaulageRouteImportRequired);
                MineSched.UI.DX.VistaDialog.SetDefaultTitle("MineSched");
                var collections = scenario.ScheduleDefinition.HaulLineCollections.ToArray();
                Assert.Throws<MineSched.Util.GeometryReaderException>(() => control.ImportHaulageGeometryFromStringFile());
                Assert.Equal(collections, scenario.ScheduleDefinition.HaulLineCollections);
                File.Delete(dxf);
                using (var answer = new Timer { Interval = 100, Enabled = true })
                {
                    answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                    Assert.Null(control.ImportHaulageGeometryFromStringFile());
                }
                Assert.Equal(collections, scenario.ScheduleDefinition.HaulLineCollections);
            }
        }

        /// <summary>
        /// Precedences 3D, connected to the development canvas of an underground scenario with a stope,
        /// turns on the locations and precedences that the location and precedence drawers read.
        /// </summary>
        [Fact]
        public void PrecedencesSectionShowsLocationsAndPrecedences()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "sequences.msx"), ScenarioConfigurations.Underground, true);
            scenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "StopeA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining });
            var reference = new ScenarioReference(null, new Workflow());
            using (var form = new Form())
            {
                var canvas = new DevelopmentCanvas { Dock = DockStyle.Fill, ScenarioReference = reference };
                var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
                reference.CurrentScenario = scenario;
                canvas.FilteredScheduleSetup = model.FilteredScheduleSetup;
                canvas.Selection = model.FilteredSelection;
                form.Controls.Add(canvas);
                form.Show();
                typeof(DevelopmentCanvas).GetMethod("DoCreateGraphics", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(canvas, null);
                var section = (DevelopmentSection)Activator.CreateInstance(typeof(DevelopmentSection).Assembly.GetType("MineSched.UI.SetupSchedule.SequencesSection"), true);
                section.Canvas = canvas;
                canvas.ScenarioReference = null;
            }

            var options = scenario.ScheduleDefinition.DevelopmentSetup.DisplayOptions;
            Assert.True(options[DisplayOptions.Option.Locations]);
            Assert.True(options[DisplayOptions.Option.Precedences]);
        }

        /// <summary>
        /// A precedence row reset as a whole, which names no property, queues the loop and duplicate recheck.
        /// </summary>
        [Fact]
        public void PrecedenceRowResetAsAWholeIsRechecked()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "manualprecedences.msx"), ScenarioConfigurations.Underground, true);
            var precedences = scenario.ScheduleDefinition.DevelopmentSetup.ManualPrecedences;
            precedences.Add(new Model.Development.ManualPrecedence());
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var list = new ManualSequenceList { Canvas = canvas, ScenarioReference = reference })
            {
                precedences[0].IsDuplicate = true;
                precedences.ResetItem(0);
                IdleActionQueue.Flush();
                Assert.False(precedences[0].IsDuplicate);
            }
        }

        /// <summary>
        /// A name typed into a precedence end is looked up among the connected scenario's underground locations,
        /// also after another scenario is connected.
        /// </summary>
        [Fact]
        public void PrecedenceEndsLookUpTheScenariosUndergroundLocations()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "lookup.msx"), ScenarioConfigurations.Underground, true);
            scenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "StopeA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining });
            var other = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "lookup2.msx"), ScenarioConfigurations.Underground, true);
            other.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "StopeB", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining });
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var list = new ManualSequenceList { Canvas = canvas, ScenarioReference = reference })
            {
                Assert.Equal(new[] { "StopeA" }, list.LocationDefinitionsLookup.Keys);
                reference.CurrentScenario = other;
                Assert.Equal(new[] { "StopeB" }, list.LocationDefinitionsLookup.Keys);
            }
        }

        /// <summary>
        /// A production rate for one underground stope is listed in the underground rates grid.
        /// </summary>
        [Fact]
        public void UndergroundRateForOneStopeIsListed()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "rates.msx"), ScenarioConfigurations.Underground, true);
            var stope = new LocationDefinition { Name = "StopeA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining };
            scenario.ScheduleDefinition.Locations.Add(stope);
            scenario.ScheduleDefinition.ProductionRateRules.Add(new ProductionRateRule { LocationWildcard = new SpecificItemFilter(stope) });
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var summary = new UndergroundRatesSummary { Canvas = canvas, ScenarioReference = reference })
            {
                summary.SetInitialized();
                IdleActionQueue.Flush();
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(BaseMiningRatesSummary).GetProperty("GridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
                Assert.Equal(1, view.RowCount);
            }
        }

        /// <summary>
        /// Once a material class makes charts possible, the review step shows the focused model's charts, not those
        /// built before.
        /// </summary>
        [Fact]
        public void ReviewChartsAreRebuiltWhenTheyBecomePossible()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "review.msx"), ScenarioConfigurations.Surface, true);
            var model = new CSVModelSource(scenario.ScheduleDefinition) { Name = "A" };
            scenario.ScheduleDefinition.GeologicalModels.Add(model);
            scenario.ScheduleDefinition.GeologicalModels.Add(new CSVModelSource(scenario.ScheduleDefinition) { Name = "B" });
            using (var form = new Form())
            {
                var step = new DataResultsReviewStep { Dock = DockStyle.Fill, ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } };
                form.Controls.Add(step);
                form.Show();
                var fe = new MaterialQualityDefinition { Code = "FE" };
                fe.ModelAttributes[model] = "FE";
                scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(fe);
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(DataResultsReviewStep).GetField("gridViewDataSources", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(step);
                grid.FocusedRowHandle = 1;
                scenario.ScheduleDefinition.MaterialClasses.Add(new MaterialClassDefinition { Code = "ORE" });
                grid.FocusedRowHandle = 0;
                var view = typeof(DataResultsReviewStep).GetField("chartDefinitionView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(step);
                Assert.Equal(3, ((Array)view.GetType().GetField("lastDefinitions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Length);
            }
        }

        [Fact]
        public void LocationSelectedInTheViewLeavesTheViewTheFocus()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "locations3d.msx"), ScenarioConfigurations.Underground, true);
            var stope = new LocationDefinition { Name = "stope1.dtm", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining };
            scenario.ScheduleDefinition.Locations.Add(stope);
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var form = new Form())
            {
                // The Locations 3D panel beside a view that has the focus, as the 3-D view clicked.
                var view = new TextBox();
                form.Controls.Add(view);
                form.Controls.Add(new LocationsPanel { Dock = DockStyle.Right, Canvas = canvas, ScenarioReference = reference });
                form.Show();
                view.Focus();
                // Its tabs switch from the labels to the location's properties; the view keeps the focus for Delete.
                model.FilteredSelection.SetSelectionSingle(stope, SelectionAction.Set);
                Assert.True(view.Focused);
            }
        }

        class RowSelectionSyncronizer : GridSelectionSyncronizer
        {
            public RowSelectionSyncronizer(DevExpress.XtraGrid.Views.Grid.GridView grid) : base(grid) { AddSelectedRowsToGridSelection = true; }
            public void Select(params int[] rows) { SetRowHighlights(rows, null); }
            protected override void HighlightObjectsForRow(int hoverRowHandleHandle, int[] selectedRowHandleHandles) { }
            protected override void UpdateFocusedRows() { }
            protected override void UpdateSelectedRows(bool updateFromSource) { }
        }

        /// <summary>
        /// A row already selected in the grid stays selected when the highlighted objects' rows, which hold it, are added.
        /// </summary>
        [Fact]
        public void HighlightedRowsAlreadySelectedInTheGridStaySelected()
        {
            using (var form = new Form())
            {
                var grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
                var view = new DevExpress.XtraGrid.Views.Grid.GridView(grid) { OptionsSelection = { MultiSelect = true } };
                grid.MainView = view;
                form.Controls.Add(grid);
                grid.DataSource = new BindingList<UiCoreTests.Row> { new UiCoreTests.Row { Name = "A" }, new UiCoreTests.Row { Name = "B" }, new UiCoreTests.Row { Name = "C" } };
                form.Show();
                var syncronizer = new RowSelectionSyncronizer(view);
                syncronizer.Select(0);
                syncronizer.Select(0, 1);
                Assert.Equal(new[] { 0, 1 }, view.GetSelectedRows());
            }
        }

        [Fact]
        public void EscapeInAnActivitysNameBoxPutsTheNameBack()
        {
            var activity = new Model.Activities.Activity { Type = Model.Activities.ActivityType.Drilling, CustomName = "Drill1" };
            using (var form = new Form())
            {
                var editor = new MineSched.UI.SetupSchedule.Activities.ActivityEditor { DataSource = activity };
                form.Controls.Add(editor);
                form.Show();
                var name = (NameEdit)typeof(MineSched.UI.SetupSchedule.Activities.ActivityEditor).GetField("editName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                name.Focus();
                name.MaskBox.Text = "Drill1XY";
                Assert.Equal("Drill1XY", activity.Name);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(name.MaskBox, new object[] { new KeyEventArgs(Keys.Escape) });
                Assert.Equal("Drill1", activity.Name);
            }
        }

        [Fact]
        public void ClosingTheWindowLeavesTheMiningActivitysShownDefaultNameUnset()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "actclose.msx"), ScenarioConfigurations.Surface, true);
            var mining = scenario.ScheduleDefinition.ActivitySetup.MiningActivity;
            using (var form = new DevExpress.XtraEditors.XtraForm())
            {
                var reference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario };
                form.Controls.Add(new MineSched.UI.SetupSchedule.Activities.ActivityEditor { ScenarioReference = reference, DataSource = mining });
                form.Show();
                form.Close();
                Assert.Null(mining.CustomName);
            }
        }

        [Fact]
        public void GeologicalModelPickedForALocationReachesTheLocation()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "locmodel.msx"), ScenarioConfigurations.Underground, true);
            var model = new BlockModelSource(scenario.ScheduleDefinition) { Name = "sa" };
            scenario.ScheduleDefinition.GeologicalModels.Add(model);
            var stope = new LocationDefinition { Name = "StopeA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining };
            var reference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario };
            using (var form = new Form())
            {
                var editor = new LocationOverallEditor { Dock = DockStyle.Fill, ScenarioReference = reference };
                form.Controls.Add(editor);
                form.Show();
                editor.DataSource = new MultipleLocations(new[] { stope });
                // Picked in the lookup, which keeps the focus; the editor's update then runs at idle.
                var lookup = (Control)typeof(LocationOverallEditor).GetField("GridLookUpEditGeologicalSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                lookup.Focus();
                ((DevExpress.XtraEditors.BaseEdit)lookup).EditValue = model;
                IdleActionQueue.Flush();
                Assert.Same(model, stope.GeologicalSource);
            }
        }

        [Fact]
        public void ALetterTypedInAModelsDensityConstantLeavesTheNumber()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "density.msx"), ScenarioConfigurations.Surface, true);
            var model = new BlockModelSource(scenario.ScheduleDefinition) { Name = "pit", DensityType = BlockModelSource.DensityTypeEnum.DensityValue };
            using (var form = new Form())
            {
                var editor = new BlockModelSourceEditor { Dock = DockStyle.Fill, ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } };
                form.Controls.Add(editor);
                form.Show();
                editor.DataSource = model;
                var box = ((DevExpress.XtraEditors.TextEdit)typeof(BlockModelSourceEditor).GetField("sgConstantButtonEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor)).MaskBox;
                box.Focus();
                box.Text = "2";
                box.Text = "2a";
                Assert.Equal(2m, model.Density);
            }
        }

        [Fact]
        public void LocationParameterColumnsEachKeepTheirOwnParameter()
        {
            var schedule = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "locparams.msx"), ScenarioConfigurations.Underground, true).ScheduleDefinition;
            var dens = new UserDefinedParameterDefinition { Code = "DENS" };
            var rock = new UserDefinedParameterDefinition { Code = "ROCK", Type = UserDefinedParameterType.Text };
            schedule.UserDefinedParameters.Add(dens);
            schedule.UserDefinedParameters.Add(rock);
            schedule.Locations.Add(new LocationDefinition { Name = "StopeA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining });
            var design = schedule.DevelopmentSetup.Design;
            design.UpdateLocationParametersFromSchedule(schedule);
            var row = design.LocationParameters[0];
            row[dens] = 3m;
            // A grid column finds its descriptor by the field name the user-parameter columns are given.
            ((ITypedList)design.LocationParameters).GetItemProperties(null).Find(design.LocationParameters.GetDescriptor(rock).Name, false).SetValue(row, "oxide");
            Assert.Equal(3m, row[dens]);
            Assert.Equal("oxide", row[rock]);
        }

        /// <summary>
        /// The Weight by lists hold only weightings a scenario is saved with: the user parameters' list those of
        /// a user parameter (a new one's Mass among them), the qualities' list every one (OpEx is a chart caption);
        /// the user parameters' Type list likewise only the types saved, Numeric and Text.
        /// </summary>
        [Fact]
        public void WeightByAndTypeListsHoldOnlySavedValues()
        {
            Func<Control, string, object[]> weightings = (panel, field) => ((System.Collections.Generic.IEnumerable<EnumValue>)((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)panel.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel)).DataSource).Select(v => v.DataValue).ToArray();

            Assert.Equal(new object[] { ValueWeighting.Volume, ValueWeighting.Mass, ValueWeighting.Length }, weightings(new UserParametersPanel(), "repositoryItemLookUpWeightBy"));
            Assert.Equal(new object[] { UserDefinedParameterType.Numeric, UserDefinedParameterType.Text }, weightings(new UserParametersPanel(), "repositoryItemLookupType"));
            Assert.Equal(new object[] { ValueWeighting.None, ValueWeighting.Volume, ValueWeighting.Mass, ValueWeighting.Length }, weightings(new MaterialQualitiesDefinitionPanel(), "itemLookUpWeightBy"));
        }

        /// <summary>
        /// Each direction the location editor's Direction list offers, and each Report by of the Qualities list,
        /// is saved and read back.
        /// </summary>
        [Fact]
        public void DirectionAndReportByListsOfferWhatAScenarioKeeps()
        {
            Func<object, object[]> values = lookup => ((System.Collections.Generic.IEnumerable<EnumValue>)((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)lookup).DataSource).Select(v => v.DataValue).ToArray();
            var directions = values(((DevExpress.XtraEditors.LookUpEdit)typeof(LocationEditor).GetField("lookUpEditDirection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new LocationEditor())).Properties);
            var reportBys = values(typeof(MaterialQualitiesDefinitionPanel).GetField("itemLookUpReportBy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new MaterialQualitiesDefinitionPanel()));
            var scenario = new Scenario();
            foreach (LocationDefinition.Directions direction in directions)
                scenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "Pit" + direction, TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, Direction = direction });
            foreach (ValueAggregation reportBy in reportBys)
                scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "Q" + reportBy, ReportBy = reportBy });
            var file = Path.Combine(Path.GetTempPath(), "lists.msched");
            ScenarioWriter.Write(file, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current, "secret");

            var read = ScenarioReader.ReadScenario(file, () => "secret").ScheduleDefinition;
            Assert.Equal(directions, read.Locations.Select(l => (object)l.Direction));
            Assert.Equal(reportBys, read.MaterialQualityDefinitions.Select(q => (object)q.ReportBy));
        }

        /// <summary>
        /// A location mined along an Azimuth shows the editor's azimuth box (its direction number).
        /// </summary>
        [Fact]
        public void AzimuthDirectionShowsItsAzimuthBox()
        {
            var location = new LocationDefinition { Name = "Pit1", Direction = LocationDefinition.Directions.Azimuth };
            Assert.True(LocationHelper.GetLocationAttributeEnabledStatus(new MultipleLocations(new[] { location }))[LocationHelper.LocationSchedulingAttributes.DirectionNumber]);
        }

        /// <summary>
        /// The Qualities grid's column of a block model, opened on a quality as the grid opens it, drops down
        /// the model's numeric attributes, on the next quality again.
        /// </summary>
        [Fact]
        public void QualityModelColumnListsTheModelsAttributes()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "qualities.msx"), ScenarioConfigurations.Surface, true);
            var model = new BlockModelSource(scenario.ScheduleDefinition) { Name = "pit" };
            model.Model.SetAttributes(new[] { new GeologicalModelAttribute("MAT", "integer", ""), new GeologicalModelAttribute("FE", "float", "") }, null);
            scenario.ScheduleDefinition.GeologicalModels.Add(model);
            scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "CU" });
            scenario.ScheduleDefinition.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "AU" });
            var reference = new ScenarioReference(null, new Workflow());
            using (var form = new Form())
            {
                var panel = new MaterialQualitiesDefinitionPanel { Dock = DockStyle.Fill, ScenarioReference = reference };
                form.Controls.Add(panel);
                form.Show();
                reference.CurrentScenario = scenario;
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)panel.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                view.FocusedColumn = view.Columns.Single(c => c.Tag == model);
                for (int row = 0; row < 2; row++)
                {
                    view.FocusedRowHandle = row;
                    view.ShowEditor();
                    var edit = (AttributeLookupEdit)view.ActiveEditor;
                    edit.ShowPopup();
                    Assert.Equal(new[] { "FE" }, Enumerable.Range(0, edit.Properties.View.RowCount).Select(i => ((GeologicalModelAttribute)edit.Properties.View.GetRow(i)).Name));
                    view.HideEditor();
                }
            }
        }
        /// <summary>
        /// A model's attribute box (Geological models: material, density) drops down on the row of its attribute,
        /// not on the first row.
        /// </summary>
        [Fact]
        public void AttributeBoxDropsDownOnItsAttribute()
        {
            using (var form = new Form())
            {
                var edit = new AttributeLookupEdit();
                form.Controls.Add(edit);
                form.Show();
                edit.Properties.DataSource = new[] { "DX", "FE", "MAT", "SG" }.Select(n => new GeologicalModelAttribute(n, "integer", "")).ToList();
                edit.EditValue = "MAT";
                edit.ShowPopup();
                Assert.Equal("MAT", ((GeologicalModelAttribute)edit.Properties.View.GetFocusedRow()).Name);
            }
        }
        /// <summary>
        /// The Material classes toolbar's Show partials button, which has no caption and a blank glyph, shows the
        /// text of its tip, so there is something to click.
        /// </summary>
        [Fact]
        public void ShowPartialsButtonShowsOnTheMaterialClassesToolbar()
        {
            using (var form = new Form())
            {
                var panel = new MaterialClassDefinitionPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                var item = (DevExpress.XtraBars.BarItem)panel.GetType().GetField("_ShowPartialAttributes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                var button = all(panel).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.ToolTipText == item.SuperTip.ToString());
                Assert.Equal(item.SuperTip.ToString(), button.Text);
            }
        }

        static LocationEditor LocationEditorOn(Scenario scenario, LocationDefinition location)
        {
            var reference = new ScenarioReference(null, new Workflow());
            var editor = new LocationEditor { ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            editor.DataSource = new MultipleLocations(new[] { location });
            return editor;
        }

        /// <summary>
        /// A location's constraints toolbar (Add, Remove) stands above the constraints grid, not under it.
        /// </summary>
        [Fact]
        public void LocationConstraintsToolbarStandsAboveItsGrid()
        {
            using (var editor = new LocationEditor())
            {
                Func<string, Control> field = name => (Control)typeof(LocationEditor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                Assert.True(field("constraintBarDockControl").Height > 0);
                Assert.True(field("constraintGridControl").Top >= field("constraintBarDockControl").Bottom);
            }
        }

        /// <summary>
        /// The constraints grid lists the location's own constraints, one row each.
        /// </summary>
        [Fact]
        public void LocationConstraintsGridListsTheLocationsConstraints()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "constraints.msx"), ScenarioConfigurations.Surface, true);
            var location = new LocationDefinition { Name = "Pit1" };
            var constraint = new ConstraintReference(new BlockConstraint { AttributeName = "FE" });
            location.Constraints.Add(constraint);
            scenario.ScheduleDefinition.Locations.Add(location);
            using (var editor = LocationEditorOn(scenario, location))
            {
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)typeof(LocationEditor).GetField("constraintGridControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor)).MainView;
                Assert.Equal(1, view.RowCount);
                Assert.Same(constraint, view.GetRow(0));
            }
        }

        static ConstraintEditorForm ConstraintDialogOn(LocationConstraint constraint)
        {
            var form = new ConstraintEditorForm();
            form.ConstraintEditor.EditValue = constraint;
            form.Show();
            return form;
        }

        static T[] ConstraintFields<T>(ConstraintEditorForm form)
        {
            var editor = (Control)form.ConstraintEditor.GetType().GetField("_Editor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.ConstraintEditor);
            return editor.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<T>().ToArray();
        }

        /// <summary>
        /// The constraint dialog, handed a string constraint as the location editor hands it one, shows its
        /// direction and side, and the direction picked is the constraint's.
        /// </summary>
        [Fact]
        public void ConstraintDialogShowsAndKeepsAStringConstraintsFields()
        {
            var constraint = new StringConstraint(Path.GetTempPath()) { ExtendDirection = StringConstraint.Directions.Y, Inside = false };
            using (var form = ConstraintDialogOn(constraint))
            {
                var direction = ConstraintFields<DevExpress.XtraEditors.LookUpEdit>(form).Single();
                Assert.Equal(StringConstraint.Directions.Y, direction.EditValue);
                Assert.False(ConstraintFields<DevExpress.XtraEditors.CheckEdit>(form).Single().Checked);
                direction.EditValue = StringConstraint.Directions.X;
                Assert.Equal(StringConstraint.Directions.X, constraint.ExtendDirection);
            }
        }

        /// <summary>
        /// A string constraint's upper bound left empty in the constraint dialog stays unset when the user leaves it.
        /// </summary>
        [Fact]
        public void ConstraintDialogLeavesAnEmptyBoundUnset()
        {
            var constraint = new StringConstraint(Path.GetTempPath());
            using (var form = ConstraintDialogOn(constraint))
            {
                ConstraintFields<DevExpress.XtraEditors.SpinEdit>(form).Last().DoValidate();
                Assert.Null(constraint.UpperBound);
            }
        }

        /// <summary>
        /// The constraint dialog's type list, dropped down before, drops down usable in the dialog opened again.
        /// </summary>
        [Fact]
        public void ConstraintTypeListDropsDownUsableInTheDialogOpenedAgain()
        {
            using (var form = new ConstraintEditorForm())
            {
                var types = (DevExpress.XtraEditors.LookUpEdit)form.ConstraintEditor.GetType().GetField("LookUpEditConstraintType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.ConstraintEditor);
                bool usable = false;
                for (int i = 0; i < 2; i++)
                    using (var timer = new Timer { Interval = 100, Enabled = true })
                    {
                        timer.Tick += (s, e) =>
                        {
                            timer.Stop();
                            types.ShowPopup();
                            usable = types.PopupForm.Enabled;
                            types.ClosePopup();
                            form.Close();
                        };
                        form.ShowDialog();
                    }
                Assert.True(usable);
            }
        }

        /// <summary>
        /// The location editor's scroll bar, hidden while the editor is tall enough, comes back at its right edge
        /// after the editor was narrowed.
        /// </summary>
        [Fact]
        public void LocationEditorScrollBarComesBackAtItsRightEdge()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "scroll.msx"), ScenarioConfigurations.Surface, true);
            var location = new LocationDefinition { Name = "Pit1" };
            scenario.ScheduleDefinition.Locations.Add(location);
            using (var form = new Form())
            using (var editor = LocationEditorOn(scenario, location))
            {
                form.Controls.Add(editor);
                form.Show();
                var layout = (Control)typeof(LocationEditor).GetField("layoutControl3", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                var bar = layout.Controls.OfType<DevExpress.XtraEditors.VScrollBar>().Single();
                foreach (var size in new[] { new System.Drawing.Size(446, 600), new System.Drawing.Size(446, 3000), new System.Drawing.Size(352, 600) })
                {
                    editor.Size = size;
                    Application.DoEvents();
                }
                Assert.True(bar.Visible);
                Assert.Equal(layout.ClientSize.Width, bar.Right);
            }
        }

        /// <summary>
        /// The location editor's Method list, sized by the program to hold every mining method, drops down on the
        /// screen: each method scrolled to in it stands on the screen to be clicked, and one reached with the keys is
        /// picked with Enter.
        /// </summary>
        [Fact]
        public void EveryMiningMethodCanBeReachedInTheMethodList()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "methods.msx"), ScenarioConfigurations.Underground, true);
            var location = new LocationDefinition { Name = "Stope1", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining };
            scenario.ScheduleDefinition.Locations.Add(location);
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.WorkingArea })
            using (var editor = LocationEditorOn(scenario, location))
            {
                editor.Dock = DockStyle.Fill;
                form.Controls.Add(editor);
                form.Show();
                var method = (DevExpress.XtraEditors.LookUpEdit)typeof(LocationEditor).GetField("lookUpEditMethod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                method.ShowPopup();
                var list = method.PopupForm.Controls.OfType<ListView>().Single();
                Assert.True(list.Items.Count > 40);
                foreach (ListViewItem item in list.Items)
                {
                    item.EnsureVisible();
                    Assert.True(Screen.PrimaryScreen.WorkingArea.Contains(list.RectangleToScreen(item.Bounds)), item.Text);
                }
                // Each key as the message loop hands it on.
                foreach (Keys key in new[] { Keys.End, Keys.Enter })
                {
                    var down = Message.Create(list.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                    if (!list.PreProcessMessage(ref down))
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { down });
                }
                Assert.False(method.IsPopupOpen);
                Assert.Equal(Enum.GetValues(typeof(LocationDefinition.MiningMethods)).Cast<LocationDefinition.MiningMethods>().Last(), method.EditValue);
            }
        }

        /// <summary>
        /// In filter mode the material ratio targets show the rules whose source or destination takes the holder
        /// selected on the diagram, and no others.
        /// </summary>
        [Fact]
        public void MaterialRatioTargetsFilteredBySelectedHolderShowItsRulesOnly()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "ratios.msx"), ScenarioConfigurations.Surface, true);
            var rom = new StockpileDefinition { Name = "ROM" };
            var waste = new StockpileDefinition { Name = "Waste" };
            scenario.ScheduleDefinition.Stockpiles.Add(rom);
            scenario.ScheduleDefinition.Stockpiles.Add(waste);
            var romRule = new MaterialRatioTargetRule { RatioFromLocationsWildcard = new SpecificItemFilter(rom) };
            scenario.ScheduleDefinition.MaterialRatioTargetRules.Add(romRule);
            scenario.ScheduleDefinition.MaterialRatioTargetRules.Add(new MaterialRatioTargetRule { RatioToLocationsWildcard = new SpecificItemFilter(waste) });
            var reference = new ScenarioReference(null, new Workflow());
            using (var summary = new MaterialRatioTargetsSummary { ScenarioReference = reference })
            {
                reference.CurrentScenario = scenario;
                var filter = (MineSched.UI.DX.Grids.GridFilterModeController<MaterialRatioTargetRule>)typeof(MaterialRatioTargetsSummary).GetField("modeController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
                filter.ButtonItem.PerformClick();
                filter.FilteredObjects = new object[] { rom };
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(MaterialRatioTargetsSummary).GetField("bandedGridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
                Assert.Equal(new[] { romRule }, Enumerable.Range(0, view.RowCount).Select(view.GetRow));
            }
        }

        /// <summary>
        /// Reset to default on a resource's image gives it the generated image, even where the stockpile default
        /// says to use custom images.
        /// </summary>
        [Fact]
        public void ResourceImageResetToDefaultIsNoLongerCustom()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "resources.msx"), ScenarioConfigurations.Surface, true);
            var truck = new ProductionResource { Name = "Truck" };
            truck.SetImage(new System.Drawing.Bitmap(16, 16), true);
            scenario.ScheduleDefinition.MiningResources.Add(truck);
            scenario.DefaultSettings.Stockpile.UseCustomImage = true;
            var reference = new ScenarioReference(null, new Workflow());
            using (var list = new ResourceList { ScenarioReference = reference })
            {
                reference.CurrentScenario = scenario;
                ((DevExpress.XtraBars.BarButtonItem)typeof(ResourceList).GetField("itemImageResetToDefault", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).PerformClick();
                Assert.False(truck.UseCustomImage);
            }
        }

        /// <summary>
        /// Randomise colours gives a location with no colour of its own, as one read in from the workbook, a colour.
        /// </summary>
        [Fact]
        public void RandomisedColoursReachALocationWithoutItsOwnColour()
        {
            var location = new LocationDefinition { Name = "Pit" };
            LocationEditorHelper.RandomiseLocationsColor(new IHasImage[] { location }, new SchemaItemDefault());
            Assert.NotNull(location.ImageColor);
        }

        /// <summary>
        /// A file dropped on the locations diagram while a create tool is chosen is ignored, as any other drop
        /// that names no item.
        /// </summary>
        [Fact]
        public void AFileDroppedWhileACreateToolIsChosenIsIgnored()
        {
            using (var step = new MineSched.UI.Production.ScheduleSetup.LocationSetupStep())
            {
                Func<string, object> field = name => typeof(MineSched.UI.Production.ScheduleSetup.LocationSetupStep).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(step);
                ((LocationToolBox)field("locationToolBox1")).SelectedTool = LocationToolBox.ToolEnum.Stockpile;
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "pit.str" }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field("panelBasicContent"), new object[] { drop });
            }
        }

        /// <summary>
        /// The 3-D steps' filter box (its list holds the filters entered before) opens no empty drop-down.
        /// </summary>
        [Fact]
        public void TheFilterBoxOpensNoDropDownBeforeAFilterWasEntered()
        {
            using (var form = new Form())
            using (var step = new DevelopmentSetupStep { Dock = DockStyle.Fill })
            {
                form.Controls.Add(step);
                form.Show();
                var item = (DevExpress.XtraBars.BarEditItem)typeof(DevelopmentSetupStep).GetField("itemFilterQuickAdd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(step);
                var box = (DevExpress.XtraEditors.MRUEdit)((DevExpress.XtraBars.BarEditItemLink)item.Links[0]).ActiveEditor;
                box.ShowPopup();
                Assert.False(box.IsPopupOpen);
            }
        }

        [Fact]
        public void PrioritiesWrittenToTheSheetStartUnderTheCaptionRow()
        {
            var schedule = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "priorities.msx"), ScenarioConfigurations.Surface, true).ScheduleDefinition;
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var list = new InitialSurfacePrioritiesEditList())
            {
                typeof(BasePrioritiesEditList).GetProperty("PriorityDefinitions", flags).SetValue(list, new FixedBindingList<PriorityDefinition>
                {
                    new PriorityDefinition(schedule.PriorityColumns) { Priority = 7 },
                    new PriorityDefinition(schedule.PriorityColumns) { Priority = 8 }
                });
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(BasePrioritiesEditList).GetProperty("PriorityDefinitionsGridView", flags).GetValue(list);
                var writer = (MineSched.UI.DX.Grids.XtraGridSheetReadWriter)Activator.CreateInstance(
                    typeof(BasePrioritiesEditList).GetNestedType("PriorityDefinitionsReadWriter", BindingFlags.NonPublic), view, schedule.DevelopmentSetup, schedule, list);
                // As the sheet editing controller hands them: the visible columns in their order.
                writer.columns = view.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().OrderBy(c => c.VisibleIndex).ToArray();
                var range = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Add().Worksheets.Add().Cells;
                writer.WriteRows(range, new DevelopmentTests.TaskHost());
                int priority = Array.FindIndex(writer.columns, c => c.FieldName == "Priority");
                Assert.Equal(new[] { 7.0, 8.0 }, new[] { 1, 2 }.Select(row => Convert.ToDouble(range[row, priority].Value)));
            }
        }

        /// <summary>
        /// A priority level renamed in the levels dialog to another level's name gets a unique one when the edit is posted.
        /// </summary>
        [Fact]
        public void APriorityLevelRenamedToAnotherLevelsNameIsMadeUnique()
        {
            using (var form = new PriorityLevelsForm { PriorityColumns = new PriorityColumns { Names = new[] { "A", "B" } } })
            {
                form.Show();
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(PriorityLevelsForm).GetField("mineSchedGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                view.FocusedRowHandle = 1;
                view.FocusedColumn = view.Columns["Name"];
                view.ShowEditor();
                // Opening the cell is no rename yet: levels can still be added.
                Assert.True(((MineSched.UI.DX.CommonListControls)typeof(PriorityLevelsForm).GetField("commonListControls", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).AllowEnableAdd);
                view.ActiveEditor.EditValue = "A";
                view.PostEditor();
                Assert.Equal(new[] { "A", "A_1" }, form.PriorityLevelNames);
            }
        }
    }
}
