/*
 * Tests how the animation canvas colours each period's pieces, and how the development scene draws
 * headings, locations and haulage results. The animation tests install a forms synchronization
 * context and pump messages in a bounded loop, because the pieces arrive through an observable
 * before they show up as entities in the 3-D view. SceneCanvas provides just enough of a canvas
 * view for the scene and the heading parameter drawer: a scenario reference, a filtered setup and
 * a 3-D control. Its selection and repaint members do nothing or act at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Forms;
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Graphics3DEyeshot;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Results3D;
using MineSched.UI.Visualisation;
using Xunit;

namespace MineSched.Tests
{
    public class GraphicsTests
    {
        /// <summary>
        /// A 10 x 10 square in the z = 0 plane with its left edge at x, made of two triangles.
        /// </summary>
        static TriangleMesh Square(double x)
        {
            var mesh = new TriangleMesh();
            mesh.Points.AddRange(new[] { new Vector3(x, 0, 0), new Vector3(x + 10, 0, 0), new Vector3(x + 10, 10, 0), new Vector3(x, 10, 0) });
            mesh.Triangles.Add(new IndexedTriangle(0, 1, 2));
            mesh.Triangles.Add(new IndexedTriangle(0, 2, 3));
            return mesh;
        }

        /// <summary>
        /// Three periods spread the palette's hues over red, green and blue; a period's pieces take the
        /// colour at its number modulo the period count, keeping their location colour's alpha.
        /// </summary>
        [Fact]
        public void AnimationColoursEachPeriodsPiecesByThePeriodPalette()
        {
            // Installs a forms synchronization context on the test thread, so work posted to it is
            // run by the DoEvents calls below.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var form = new Form())
            {
                var canvas = new AnimationCanvas { Dock = DockStyle.Fill };
                form.Controls.Add(canvas);
                form.CreateControl();
                var start = new DateTime(2026, 1, 1);
                // Three consecutive one-month periods, numbered 1 to 3.
                canvas.Periods = Enumerable.Range(1, 3).Select(n => new Period(n, start.AddMonths(n - 1), start.AddMonths(n))).ToArray();
                var done = false;
                // Piece n sits at x = 20n and is white at half alpha. Finally records when the
                // whole sequence has been delivered.
                var pieces = Enumerable.Range(1, 3).Select(n => (AnimationObject)new MeshForPeriod(n, Square(n * 20), AnimationTypeEnum.Mining,
                    new AnimationTag("piece " + n), Color.FromArgb(128, Color.White))).ToObservable().Finally(() => done = true);
                canvas.Observe(pieces);
                // Waits until all pieces are sent and three entities exist, giving up after 500
                // rounds of about 5 ms. The DoEvents after the loop handles anything posted in the
                // meantime.
                for (var i = 0; i < 500 && !(done && canvas.Graphics3D.Entities.Count() == 3); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
                Application.DoEvents();

                // Keyed by the first line of each entity's tag text.
                var colours = canvas.Graphics3D.Entities.ToDictionary(e => ((AnimationTag)e.Data).Text[0], e => e.Color.ToArgb());
                // With three periods, a piece takes palette index period modulo 3: period 1 gets
                // green, 2 gets blue and 3 (index 0) gets red. The alpha of 128 comes from the
                // piece's own colour.
                Assert.Equal(Color.FromArgb(128, 0, 255, 0).ToArgb(), colours["piece 1"]);
                Assert.Equal(Color.FromArgb(128, 0, 0, 255).ToArgb(), colours["piece 2"]);
                Assert.Equal(Color.FromArgb(128, 255, 0, 0).ToArgb(), colours["piece 3"]);
            }
        }

        /// <summary>
        /// A second canvas set up afterwards with no periods leaves the first one's palette alone.
        /// </summary>
        [Fact]
        public void AnimationCanvasKeepsItsPaletteWhenAnotherIsSetUp()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var form = new Form())
            using (var other = new AnimationCanvas())
            {
                var canvas = new AnimationCanvas { Dock = DockStyle.Fill };
                form.Controls.Add(canvas);
                form.CreateControl();
                var start = new DateTime(2026, 1, 1);
                canvas.Periods = Enumerable.Range(1, 3).Select(n => new Period(n, start.AddMonths(n - 1), start.AddMonths(n))).ToArray();
                // Set after the first canvas's periods, so any effect of a later setup on the
                // first canvas would show.
                other.Periods = new Period[0];
                canvas.Observe(Observable.Return((AnimationObject)new MeshForPeriod(1, Square(0), AnimationTypeEnum.Mining, new AnimationTag("piece"), Color.White)));
                for (var i = 0; i < 500 && !canvas.Graphics3D.Entities.Any(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }

                // Period 1 still gets green, fully opaque because the piece's white is opaque.
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), canvas.Graphics3D.Entities.Single().Color.ToArgb());
            }
        }

        /// <summary>
        /// The development canvas's part of a canvas view: the scenario, its filtered setup and a 3-D view;
        /// no resource images.
        /// </summary>
        class SceneCanvas : ICanvasView, IResourceAllocationImageCache
        {
            public SceneCanvas(Scenario scenario)
            {
                var reference = new ScenarioReference(null, new Workflow());
                // The scenario is attached to the new reference directly rather than loaded from a
                // file.
                reference.CurrentScenario = scenario;
                ScenarioReference = reference;
                // The filtered setup reads the scenario through the same reference the canvas
                // exposes.
                FilteredScheduleSetup = new FilteredScheduleSetup(reference, new NonDuplicatingPrioritisedActionQueue());
                View = new Graphics3DEyeshotControl();
            }

            public IScenarioReference ScenarioReference { get; }
            public IGraphics3D View { get; }
            public Scenario Scenario => ScenarioReference.CurrentScenario;
            public Workflow Workflow => null;
            public DevelopmentSetup DevelopmentSetup => Scenario.ScheduleDefinition.DevelopmentSetup;
            public FilteredScheduleSetup FilteredScheduleSetup { get; }
            public ISelectionList Selection { get; } = new SelectionWithHistory();
            public bool IsSelected(IGraphicsEntity entity) => false;
            /// <summary>
            /// Runs the action at once rather than later, so drawing finishes within the calling
            /// test step.
            /// </summary>
            public void RepaintLaterWithAction(Action action) => action();
            public IDisposable RetainedSelectionUpdater() => null;
            public void UpdateDisplayMenuItems() { }
            public void UpdateSelection() { }
            /// <summary>
            /// No resource allocation images: every node gets null.
            /// </summary>
            public Bitmap Get(ISequenceNode node) => null;
            /// <summary>
            /// These events are never raised, and their accessors drop any handler.
            /// </summary>
            public event EventHandler UpdatedHeadingResources { add { } remove { } }
            public event EventHandler UpdatedLocationResources { add { } remove { } }
        }

        [Fact]
        public void HeadingsLoadWhileAParameterHasNoHeadingYet()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "parameters.msx"), ScenarioConfigurations.Underground, true);
            var design = scenario.ScheduleDefinition.DevelopmentSetup.Design;
            // The drawer is created before the changes below, so they happen while it is listening
            // to the design.
            using (new HeadingParameterDrawer(new SceneCanvas(scenario), "parameterschanges"))
            {
                // A parameter row whose heading is not picked yet.
                design.Parameters.Add(new HeadingParameter());
                // Loading headings while that row has no heading yet goes through, and the row
                // still counts as one initial parameter.
                design.Headings = new[] { new Heading { Name = "Drive", Centreline = new Centreline("c", "d", new[] { new Vector3(0, 0, 0), new Vector3(0, 20, -5) }) } };
                Assert.Single(design.InitialParameters);
            }
        }

        /// <summary>
        /// Two headings of an underground scenario, drawn by the scene into its canvas's 3-D view, and a
        /// heading, a location and a haulage result added after it.
        /// </summary>
        [Fact]
        public void SceneDrawsEachHeadingsCentreline()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "scene.msx"), ScenarioConfigurations.Underground, true);
            var design = scenario.ScheduleDefinition.DevelopmentSetup.Design;
            design.Headings = new[]
            {
                new Heading { Name = "Drive", Centreline = new Centreline("c", "d", new[] { new Vector3(0, 0, 0), new Vector3(0, 20, -5) }) },
                new Heading { Name = "Cross", Centreline = new Centreline("c", "x", new[] { new Vector3(0, 10, -2), new Vector3(15, 10, -2) }) },
            };
            var canvas = new SceneCanvas(scenario);

            // The one SceneCanvas serves as both the canvas view and the image cache.
            using (var scene = new ScenarioScene(canvas, canvas))
            {
                // Each heading's centreline is drawn as one entity whose Data is the heading
                // itself.
                scene.Draw();

                var lines = canvas.View.Entities.Where(e => e.Data is Heading).ToList();
                // Names are sorted so that the check does not depend on drawing order.
                Assert.Equal(new[] { "Cross", "Drive" }, lines.Select(e => ((Heading)e.Data).Name).OrderBy(n => n));
                // GetEntities maps each heading back to exactly one entity, the one carrying it as
                // Data.
                Assert.All(design.Headings, h => Assert.Same(h, Assert.Single(scene.GetEntities(h)).Data));

                // A design loaded while the scene is connected is drawn with it.
                var decline = new Heading { Name = "Decline", Centreline = new Centreline("c", "e", new[] { new Vector3(0, 20, -5), new Vector3(0, 40, -15) }) };
                design.Headings = design.Headings.Concat(new[] { decline }).ToArray();
                // Assigning a new array replaces the headings, and the next Draw picks up the
                // added one.
                scene.Draw();
                Assert.Same(decline, Assert.Single(scene.GetEntities(decline)).Data);

                // So is a location added after it, and it goes once the location is removed.
                var file = Path.Combine(Path.GetTempPath(), "scene-stope.dtm");
                // Writes a geometry file holding one triangle at z = -5 for the stope to load its
                // solid from.
                File.WriteAllText(file, "MINESCHED-GEOMETRY\t1\nTRIOBJECT\t1\nTRISOLATION\t1\nTRIANGLE\t0\t0\t-5\t10\t0\t-5\t10\t10\t-5\n");
                var stope = new LocationDefinition { Name = "Stope", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining };
                stope.GeometrySource = new Util.Shared.Geometry.FileGeometrySource(Path.GetTempPath(), file);
                // The locations display option is switched on so that the stope is drawn.
                scenario.ScheduleDefinition.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Locations] = true;
                scenario.ScheduleDefinition.Locations.Add(stope);
                scene.Draw();
                Assert.Same(stope, Assert.Single(scene.GetEntities(stope)).Data);
                scenario.ScheduleDefinition.Locations.Remove(stope);
                // Drawing again after the removal drops the stope's entity.
                scene.Draw();
                Assert.Empty(scene.GetEntities(stope));

                // And haulage results loaded after it.
                var haul = new Model.Haulage.HaulageResultLine { Period = 1 };
                // A two-point haul line for period 1 running 40 along the x axis.
                haul.AddPoint(0, 0, 0, 20);
                haul.AddPoint(40, 0, 0, 20);
                // The haulage results display option is switched on before the line is added.
                scenario.ScheduleDefinition.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HaulageResults] = true;
                scenario.ScheduleDefinition.HaulageResultLines.Add(haul);
                scene.Draw();
                // The haul line's entity is found by its Data being the haul result object itself.
                Assert.Single(canvas.View.Entities, e => e.Data == haul);
            }
        }
    }
}
