/*
 * Exercises underground development logic: cutting headings into chunks along bent centrelines and
 * profile changes, finding precedences and precedence loops, box filtering, prepare-model runs
 * that send scripts only when headings need them, centreline import with replace and merge, and
 * the evaluate and profile panels. Each test builds its Scenario or DevelopmentSetup in memory,
 * with short straight centrelines along x so that distances along a heading equal x coordinates
 * and the expected numbers are easy to trace. Scripts are captured by a recording host instead of
 * being run, so tests count and read their text. Tests that write files share a temporary folder
 * that Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MineSched.Logic;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.Development;
using MineSched.Logic.IO;
using MineSched.Logic.PrepareModel;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Development;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;
using MineSched.Util.Shared.Geometry;
using Xunit;

namespace MineSched.Tests
{
    /// <summary>
    /// Underground development: headings chunked for prepare model, precedence loops, and which
    /// headings prepare model for headings runs again.
    /// </summary>
    public class DevelopmentTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance, and xUnit makes one instance per test, so each test gets a
        /// folder of its own; it only exists once a test or the code under test creates it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "minesched-development-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Tests that never write a file leave no folder, hence the check before the recursive
            // delete.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Builds a heading running straight from the origin along x for the given length, so a
        /// distance along it is its x coordinate; the profile and optional model go into its
        /// initial parameters, which apply from its start (0 m).
        /// </summary>
        private static Heading MakeHeading(string name, double length, Profile profile, GeologicalModelSource model = null)
        {
            var heading = new Heading { Name = name, Centreline = new Centreline(new[] { new Vector3(0, 0, 0), new Vector3(length, 0, 0) }) };
            heading.InitialParameters.Profile = profile;
            heading.InitialParameters.Model = model;
            return heading;
        }

        [Fact]
        public void HeadingIsCutIntoChunksNoLongerThanItsProfileAllowsWithSquareEnds()
        {
            var scenario = new Scenario();
            var profile = new Profile { Name = "4x4", Type = ProfileType.Rectangle, Width = 4, Height = 4, MaximumChunkLength = 10 };
            var heading = MakeHeading("H1", 25, profile);
            // Replaces the straight line with a bent one: 25 m east, then 10 m north, 35 m in all.
            heading.Centreline = new Centreline(new[] { new Vector3(0, 0, 0), new Vector3(25, 0, 0), new Vector3(25, 10, 0) });
            var design = scenario.ScheduleDefinition.DevelopmentSetup.Design;
            design.Headings = new[] { heading };

            using (var cache = new CentrelineCache())
            {
                // UseProfileSize takes the 10 m limit from the profile's MaximumChunkLength, and
                // HeadingShortenMethod.None keeps the full 35 m of centreline.
                var chunks = Chunking.CreateChunks(design.Headings, design.Parameters, ChunkSizing.UseProfileSize, HeadingShortenMethod.None, cache).ToArray();

                // 35 m at no more than 10 m: four pieces of 8.75 m, the third ending at the bend
                // 1.25 m short, within half the profile's width.
                Assert.Equal(new[] { 1, 2, 3, 4 }, chunks.Select(c => c.SegmentID));
                // The last piece runs from the bend at 25 m to the end at 35 m, exactly 10 m and
                // so within the limit. Each start is the sum of the lengths before it: 0, 8.75,
                // 17.5, 25.
                Assert.Equal(new[] { 8.75, 8.75, 7.5, 10 }, chunks.Select(c => c.Length), new RoundedComparer());
                Assert.Equal(new[] { 0, 8.75, 17.5, 25 }, chunks.Select(c => c.StartDistanceAlongHeading), new RoundedComparer());
                // All four pieces come from the one centreline string, numbered 1.
                Assert.All(chunks, c => Assert.Equal(1, c.StringID));
                // A cut on the straight stands square to it: the second chunk's walls are a 4 m wide
                // rectangle from 8.75 m to 17.5 m.
                var wall = WallGeneration.CreateWall(scenario, chunks[1]);
                Assert.All(wall, p => Assert.True(Math.Abs(p.X - 8.75) < 1e-6 || Math.Abs(p.X - 17.5) < 1e-6, p.X.ToString()));
                // The 4 m wide profile puts the walls 2 m either side of the centreline, which
                // lies on y = 0, so every wall point has y = ±2 to six decimal places.
                Assert.All(wall, p => Assert.Equal(2, Math.Abs(p.Y), 6));
            }
        }

        [Fact]
        public void APieceAfterAFoldBackStartsWithTheProfileInForceThere()
        {
            var design = new DevelopmentSetup().Design;
            var heading = MakeHeading("H1", 20, new Profile { Name = "A", Width = 4, Height = 4 });
            // 20 m east, then folding back west: the second piece starts 20 m along.
            heading.Centreline = new Centreline(new[] { new Vector3(0, 0, 0), new Vector3(20, 0, 0), new Vector3(10, 0.5, 0) });
            design.Headings = new[] { heading };
            // Parameters are keyed by distance along the heading: B from 10 m, and C from 25 m,
            // which lies 5 m into the westward piece that starts at the fold at 20 m.
            design.Parameters.Add(new HeadingParameter { Heading = heading, LengthAlong = 10, Profile = new Profile { Name = "B", Width = 5, Height = 4 } });
            design.Parameters.Add(new HeadingParameter { Heading = heading, LengthAlong = 25, Profile = new Profile { Name = "C", Width = 6, Height = 4 } });

            using (var cache = new CentrelineCache())
            {
                // B, from 10 m, holds at the fold and up to C at 25 m.
                Assert.Equal(new[] { "A 0", "B 10", "B 20", "C 25" },
                    ChunkingUncut.CreateUncutChunks(heading, design.Parameters, cache).Select(c => c.Profile.Name + " " + c.StartDistanceAlongHeading));
            }
        }

        [Fact]
        public void HeadingStartingOnAnotherWaitsForItUpToTheJoin()
        {
            var setup = new DevelopmentSetup();
            var profile = new Profile { Name = "4x4" };
            var drive = MakeHeading("Drive", 20, profile);
            // The crosscut starts 0.05 m off the drive's line at x = 8 and runs north, away from
            // the drive.
            var crosscut = new Heading { Name = "Crosscut", Centreline = new Centreline(new[] { new Vector3(8, 0.05, 0), new Vector3(8, 10, 0) }) };
            setup.Design.Headings = new[] { drive, crosscut };

            // Works out automatic precedences from the geometry; the results land on each
            // heading's AutoPredecessors and on the setup's AutomaticConnections, which are read
            // below.
            DevelopmentHelper.CalculatePrecedences(setup, false, new NoProgressFeedback());

            // The crosscut starts 8 m along the drive, within the 0.1 m tolerance; the drive starts on nothing.
            var predecessor = Assert.Single(crosscut.AutoPredecessors);
            Assert.Same(drive, predecessor.First);
            // Second holds the distance along the drive where the crosscut joins, 8 m, checked to
            // three decimal places.
            Assert.Equal(8, predecessor.Second, 3);
            Assert.Empty(drive.AutoPredecessors);
            Assert.Same(crosscut, Assert.Single(setup.AutomaticConnections).Secondary);
        }

        [Fact]
        public void PrecedenceLoopIsReportedOnlyOnceItCloses()
        {
            var setup = new DevelopmentSetup();
            var profile = new Profile { Name = "4x4" };
            var a = MakeHeading("A", 10, profile);
            var b = MakeHeading("B", 10, profile);
            var c = MakeHeading("C", 10, profile);
            setup.Design.Headings = new[] { a, b, c };
            setup.ManualPrecedences.Add(new ManualPrecedence { Active = true, Primary = a, Secondary = b });
            setup.ManualPrecedences.Add(new ManualPrecedence { Active = true, Primary = b, Secondary = c });

            // An open chain A>B>C holds no loop, so nothing is reported yet.
            Assert.Empty(PrecedenceLoopDetector.CheckForPrecedencesLoop(setup));

            // C>A closes the cycle A>B>C>A.
            setup.ManualPrecedences.Add(new ManualPrecedence { Active = true, Primary = c, Secondary = a });

            var loop = PrecedenceLoopDetector.CheckForPrecedencesLoop(setup);
            // The reported precedences are sorted before comparing, so the check does not depend
            // on the order the detector finds them in.
            Assert.Equal(new[] { "A>B", "B>C", "C>A" }, loop.Select(s => s.Primary.Name + ">" + s.Secondary.Name).OrderBy(k => k));
        }

        [Fact]
        public void AStraightHeadingWhollyInsideABoxIsPickedByIt()
        {
            // Two sides of a box, x and y at least 0, in crossing mode as the select and filter by
            // box tools use them.
            var box = new PlaneFilter(new[] { new Plane(new Vector3(1, 0, 0), new Vector3(0, 0, 0)), new Plane(new Vector3(0, 1, 0), new Vector3(0, 0, 0)) });
            var heading = new Heading { Name = "H1", Centreline = new Centreline(new[] { new Vector3(1, 1, 0), new Vector3(9, 1, 0) }) };

            // Both ends, (1,1) and (9,1), lie on the positive side of both planes, so the whole
            // heading is inside and is accepted.
            Assert.True(box.AcceptItem(heading));
        }

        /// <summary>
        /// Takes the place of the scripting engine: it keeps the text of every script it is given
        /// and answers with an empty string, so prepare-model runs can be counted and read without
        /// running anything.
        /// </summary>
        private class RecordingScripts : IScriptRunner
        {
            public readonly List<string> Scripts = new List<string>();
            public string RunScript(string tcl)
            {
                Scripts.Add(tcl);
                return string.Empty;
            }
            public void Dispose() { }
        }

        /// <summary>
        /// Host for scripted tasks that runs UI work inline on the test thread, never cancels and
        /// hands out the recording runner, so the tasks run synchronously inside the test.
        /// </summary>
        private class Host : IScriptedTaskHost
        {
            public readonly RecordingScripts Recorder = new RecordingScripts();
            public IProgressFeedback Progress { get; } = new NoProgressFeedback();
            public IScriptRunner Scripts => Recorder;
            public void RunOnUI(Action action) => action();
            public T RunOnUI<T>(Func<T> action) => action();
            public void Cancel() { }
        }

        [Fact]
        public void PrepareModelForHeadingsRunsAgainOnlyForHeadingsWhoseProfileChanged()
        {
            var scenario = new Scenario { WorkingDirectory = new DirectoryReference(folder) };
            var schedule = scenario.ScheduleDefinition;
            // The model is registered with the schedule so that both headings can point at it.
            var model = new CSVModelSource(schedule) { Name = "Model" };
            schedule.GeologicalModels.Add(model);
            var narrow = new Profile { Name = "Narrow", Width = 4, Height = 4 };
            var wide = new Profile { Name = "Wide", Width = 6, Height = 5 };
            schedule.DevelopmentSetup.Design.Profiles.Add(narrow);
            schedule.DevelopmentSetup.Design.Profiles.Add(wide);
            // Both headings share the model and differ only in profile, so changing one profile is
            // the only thing that separates them between runs.
            schedule.DevelopmentSetup.Design.Headings = new[] { MakeHeading("H1", 20, narrow, model), MakeHeading("H2", 20, wide, model) };
            // The model strings the prepare-model script leaves for each heading.
            var modelFolder = SchedulingHelper.EnsureResultsPath(scenario, "Model");
            foreach (var name in new[] { "H1", "H2" })
            {
                // One empty file per heading under the Model results folder; only their names and
                // location matter to the test, not their contents.
                File.WriteAllText(Path.Combine(modelFolder, "msi_model_" + name + "_1.str"), string.Empty);
            }
            var manager = new PrepareModelManager(scenario);
            var host = new Host();

            manager.PrepareModelDevelopment(host);
            manager.PrepareModelDevelopment(host);
            // Widening Wide from 6 m to 7 m touches H2's profile alone, which is what the third
            // run should pick up.
            wide.Width = 7;
            manager.PrepareModelDevelopment(host);

            // First run: the whole design, sent as no list; second: nothing changed; third: H2 only.
            Assert.Equal(2, host.Recorder.Scripts.Count);
            Assert.DoesNotContain("DevelopmentLocationNames", host.Recorder.Scripts[0]);
            Assert.Contains("DevelopmentLocationNames", host.Recorder.Scripts[1]);
            Assert.Contains("H2", host.Recorder.Scripts[1]);
            Assert.DoesNotContain("H1", host.Recorder.Scripts[1]);
            // The run also writes heading_chunks.csv under the path EnsureTrashPath gives.
            Assert.True(File.Exists(SchedulingHelper.EnsureTrashPath(scenario, "heading_chunks.csv")));
        }

        [Fact]
        public void PrepareModelForAllHeadingsFinishesWithAGemsProfile()
        {
            var scenario = new Scenario { WorkingDirectory = new DirectoryReference(folder) };
            var schedule = scenario.ScheduleDefinition;
            var model = new CSVModelSource(schedule) { Name = "Model" };
            schedule.GeologicalModels.Add(model);
            // The profile's shape comes from a GEMS geometry source rather than from a width and
            // height.
            var profile = new Profile { Name = "5x5", Type = ProfileType.StringFile, GeometrySource = new GemsProfileGeometrySource(folder, "mine.gpr", "Drives", "5x5") };
            schedule.DevelopmentSetup.Design.Profiles.Add(profile);
            schedule.DevelopmentSetup.Design.Headings = new[] { MakeHeading("H1", 20, profile, model) };
            var host = new Host();
            var manager = new PrepareModelManager(scenario);

            // Forced, no status is kept to update; then the usual run, whose status holds the
            // profile's node.
            manager.PrepareModelDevelopment(null, DevelopmentPrepareModelBehaviour.AlwaysPrepareHeadings,
                DevelopmentPrepareModelFiltering.UseAllHeadingsIfListIsEmpty, host);
            manager.PrepareModelDevelopment(host);

            // The forced run kept no status to compare with, so the usual run that follows still
            // sends a script of its own.
            Assert.Equal(2, host.Recorder.Scripts.Count);
            // After the usual run the heading counts as prepared for its current settings, GEMS
            // profile included.
            Assert.True(schedule.DevelopmentSetup.Design.Headings[0].IsPrepareModelCurrent);
        }

        /// <summary>
        /// Task host for the design import: no UI synchronisation context, never cancelling, and UI
        /// work run inline on the calling thread.
        /// </summary>
        internal class TaskHost : ITaskHost
        {
            public IProgressFeedback Progress { get; } = new NoProgressFeedback();
            public SynchronizationContext UISyncronizationContext => null;
            public bool Cancelling => false;
            public void RunOnUI(Action action) => action();
            public T RunOnUI<T>(Func<T> action) => action();
        }

        [Fact]
        public void CentrelineFileLoadedOverADesignReplacesOrMergesItsParameters()
        {
            Directory.CreateDirectory(folder);
            var schedule = new Scenario { WorkingDirectory = new DirectoryReference(folder) }.ScheduleDefinition;
            var design = schedule.DevelopmentSetup.Design;
            // A point of heading H1 along x: D1 name, D3 width, D4 height, D14 density.
            Func<int, int, string, string> point = (x, width, density) => $"POINT\t{x}\t0\t0\tH1\t\t{width}\t4{new string('\t', 10)}{density}\n";
            Action<string, MergeBehaviour> load = (points, merge) =>
            {
                // Each load rewrites design.str with a geometry header, one string and one
                // segment, then imports it into the same schedule, so later loads see what earlier
                // ones left.
                File.WriteAllText(Path.Combine(folder, "design.str"), "MINESCHED-GEOMETRY\t1\nSTRING\t1\nSEGMENT\n" + points);
                DevelopmentHelper.LoadDesign(new TaskHost(), schedule, new FileGeometrySource(folder, "design.str"), merge,
                    new FieldMappings(DevelopmentHelper.DefaultDratatoMineSchedMappings), new ImportLogger(), l => true);
            };

            // The first import and a replacing one keep what the file gives: H1 widening to 5 m at 20 m, then density 2.8.
            load(point(0, 4, "2.5") + point(20, 5, "2.5") + point(40, 5, "2.5"), MergeBehaviour.UseNewParameters);
            // Width 4 at 0 m is the heading's start, so only the change to 5 m at 20 m becomes a
            // parameter row; the point at 40 m repeats 5 m and adds none.
            var row = Assert.Single(design.Parameters.Cast<HeadingParameter>());
            // LengthAlong is a decimal and Width a double, hence the literals 20m and 5d.
            Assert.Equal(new object[] { 20m, 5d }, new object[] { row.LengthAlong, row.Profile.Width });
            load(point(0, 6, "2.8") + point(40, 6, "2.8"), MergeBehaviour.UseNewParameters);
            // The same width and density all along gives no change along the heading, and
            // replacing drops the old 20 m row.
            Assert.Empty(design.Parameters);
            Assert.Equal(new object[] { 6d, 2.8m }, new object[] { design.Headings[0].InitialParameters.Profile.Width, design.Headings[0].InitialParameters.Density });
            // A merge takes the file's width and keeps the density the file leaves out.
            load(point(0, 7, "") + point(40, 7, ""), MergeBehaviour.MergeParameters);
            Assert.Equal(new object[] { 7d, 2.8m }, new object[] { design.Headings[0].InitialParameters.Profile.Width, design.Headings[0].InitialParameters.Density });
        }

        [Fact]
        public void ImportFromFirstAndLastPointsPutsTheLastPointsParametersAtTheHeadingsEnd()
        {
            Directory.CreateDirectory(folder);
            var schedule = new Scenario { WorkingDirectory = new DirectoryReference(folder) }.ScheduleDefinition;
            // H1 along x through 0, 20 and 40 m, widening to 5 m at its last point.
            File.WriteAllText(Path.Combine(folder, "design.str"), "MINESCHED-GEOMETRY\t1\nSTRING\t1\nSEGMENT\n" +
                "POINT\t0\t0\t0\tH1\t\t4\t4\nPOINT\t20\t0\t0\tH1\t\t4\t4\nPOINT\t40\t0\t0\tH1\t\t5\t4\n");
            // With only the first and last points read, the point at 20 m is ignored and the
            // change to width 5 is taken at the last point, 40 m along.
            var mappings = new FieldMappings(DevelopmentHelper.DefaultDratatoMineSchedMappings) { ImportOnlyFromFirstAndLastPoints = true };

            DevelopmentHelper.LoadDesign(new TaskHost(), schedule, new FileGeometrySource(folder, "design.str"), MergeBehaviour.UseNewParameters, mappings, new ImportLogger(), l => true);

            Assert.Equal(40m, Assert.Single(schedule.DevelopmentSetup.Design.Parameters).LengthAlong);
        }

        /// <summary>
        /// Summary provider with fixed values that never refreshes, so the charts are drawn from
        /// DataValues exactly as set.
        /// </summary>
        private class Summaries : SummaryDataProvider
        {
            public override IDictionary<string, SummaryData> DataValues { get; set; }
            public override bool CanRefreshData => false;
            public override bool RefreshData(IScriptedTaskHost queue) => false;
        }

        [Fact]
        public void EvaluateDevelopmentChartsShowEachClassMassVolumeAndLength()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(folder, "evaluate.msx"), ScenarioConfigurations.Underground, true);
            scenario.ScheduleDefinition.MaterialClasses.Add(new MaterialClassDefinition { Code = "Class_1" });
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { Selection = model.FilteredSelection })
            using (var pane = new EvaluateChartsPane { Canvas = canvas, ScenarioReference = reference })
            {
                // A different number for each quantity lets the check tell which quantity fed each
                // chart.
                var provider = new Summaries { DataValues = new Dictionary<string, SummaryData> { ["Class_1"] = new SummaryData { Mass = 1275, Volume = 510, Length = 20 } } };
                // GetChartDefinitions is private, so it is called through reflection with the
                // provider as its only argument.
                var charts = (IEnumerable<ChartDefinition>)typeof(EvaluateChartsPane)
                    .GetMethod("GetChartDefinitions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pane, new object[] { provider });

                // Mass, Volume, then Length, each from its own quantity.
                Assert.Equal(new[] { 1275d, 510d, 20d }, charts.Take(3).Select(c => c.DataPoints.Single().Value));
            }
        }

        [Fact]
        public void EvaluatePaneShowsTheStoredPartialPercentagesAboveTheChartsOnceHeadingsAreSelected()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(folder, "partials.msx"), ScenarioConfigurations.Underground, true);
            // A heading on a model not yet prepared, so Update is offered.
            var heading = MakeHeading("H1", 20, new Profile { Name = "4x4", Type = ProfileType.Rectangle, Width = 4, Height = 4 }, new CSVModelSource(scenario.ScheduleDefinition) { Name = "Model" });
            scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings = new[] { heading };
            // Turning partial percentages on is what makes the pane show the strip checked below.
            scenario.ScheduleDefinition.DevelopmentSetup.UsePartialPercentages = true;
            var reference = new ScenarioReference(null, new Workflow());
            var model = new ScheduleSetupViewModel { ActionQueue = new NonDuplicatingPrioritisedActionQueue(), ScenarioReference = reference };
            reference.CurrentScenario = scenario;
            using (var canvas = new DevelopmentCanvas { FilteredScheduleSetup = model.FilteredScheduleSetup, Selection = model.FilteredSelection })
            using (var form = new System.Windows.Forms.Form { ClientSize = new System.Drawing.Size(440, 600) })
            {
                var pane = new EvaluateChartsPane { Dock = System.Windows.Forms.DockStyle.Fill, Canvas = canvas, ScenarioReference = reference };
                form.Controls.Add(pane);
                form.Show();
                // Selecting the heading and then calling the private RefreshDataForSelection fills
                // the pane as a selection by a user would.
                model.FilteredSelection.SetSelectionSingle(heading, SelectionAction.Set);
                typeof(EvaluateChartsPane).GetMethod("RefreshDataForSelection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pane, null);
                // Reads the pane's private designer fields by name.
                Func<string, System.Windows.Forms.Control> control = name => (System.Windows.Forms.Control)typeof(EvaluateChartsPane)
                    .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pane);

                // The strip stands above the charts at its group's height, its ticked box showing the precision box.
                Assert.Equal(new[] { 0, 28, 28 }, new[] { control("layoutControl1").Top, control("layoutControl1").Height, control("xtraTabControl1").Top });
                Assert.True(control("layoutControl1").Visible);
                Assert.True(control("textEditPartialsPrecision").Visible);
            }
        }

        [Fact]
        public void ProfilesPanelOffersTheGemsImportOnlyWhileItsScenarioHasAGemsDesign()
        {
            var gems = SchedulingHelper.CreateNewScenario(Path.Combine(folder, "gems.msx"), ScenarioConfigurations.Underground, true);
            // A GEMS geometry source on the design is what the panel checks before it offers the
            // import.
            gems.ScheduleDefinition.DevelopmentSetup.Design.GeometrySource = new GemsGeometrySource(folder, "mine.gpr", "Design", "TYPE_POLYLINE", new string[0]);
            var reference = new ScenarioReference(null, new Workflow());
            using (var panel = new ProfilesPanel { ScenarioReference = reference })
            {
                // The panel's list controls are held in a private field, read through reflection
                // so the option can be looked up by its name.
                var controls = (MineSched.UI.DX.CommonListControls)typeof(ProfilesPanel)
                    .GetField("commonListControls1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
                reference.CurrentScenario = gems;
                Assert.NotNull(controls.GetItem("ImportFromGemsOption"));

                // A scenario without one leaves no import button to click.
                reference.CurrentScenario = SchedulingHelper.CreateNewScenario(Path.Combine(folder, "plain.msx"), ScenarioConfigurations.Underground, true);
                Assert.Null(controls.GetItem("ImportFromGemsOption"));
            }
        }

        /// <summary>
        /// Treats doubles within 0.001 of each other as equal. GetHashCode returns 0 for every
        /// value, so hash-based lookups put all values in one bucket and fall back to Equals;
        /// otherwise near-equal values could land in different buckets.
        /// </summary>
        private class RoundedComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-3;
            public int GetHashCode(double obj) => 0;
        }
    }
}
