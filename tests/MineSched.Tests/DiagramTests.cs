/*
 * Exercises the diagram editor, its tools, the animation manager, the timed event buffer and the
 * time slider through their public members, with no window shown. CreateDiagram builds a painted
 * two-node diagram. The tool tests drive it by calling a tool's MouseDown, MouseMoved and MouseUp
 * in that order with MouseAt events in place of real mouse input. RecordingLinkTool captures the
 * pair a link would join instead of adding the link, and Target gives the animators a float
 * property to move. The animation and slider tests build their own objects and check values at
 * chosen times.
 */
using System;
using System.Drawing;
using System.Linq;
using Diagram;
using Diagram.GDI;
using Diagram.Tools;
using MineSched.WinForms.Animation;
using MineSched.WinForms.TimeSlider;
using Xunit;

namespace MineSched.Tests
{
    public class DiagramTests
    {
        /// <summary>
        /// A left-button mouse event at a diagram position, as a tool sees it.
        /// </summary>
        class MouseAt : IDiagramEvent
        {
            /// <summary>
            /// Held in diagram coordinates and returned as is, so the tests need no transform
            /// between screen and diagram.
            /// </summary>
            readonly PointD position;

            /// <summary>
            /// The defaults describe a plain press or release with no drag and no Control key. A
            /// press passes Left as both changed and down, a release passes Left changed and None
            /// down, and a move passes None changed and Left down.
            /// </summary>
            public MouseAt(PointD position, Buttons changed, Buttons down, bool dragging = false, bool control = false)
            {
                this.position = position;
                ButtonsChanged = changed;
                ButtonsDown = down;
                IsDragging = dragging;
                IsControlDown = control;
            }

            public PointD GetPosition(IDiagram diagram) { return position; }
            public bool IsControlDown { get; private set; }
            public bool IsDragging { get; private set; }
            public Buttons ButtonsChanged { get; private set; }
            public Buttons ButtonsDown { get; private set; }
        }

        /// <summary>
        /// Draws straight links only and refuses to start from the node whose user object is
        /// "mill". On a drop it records the two user objects rather than adding a link, so the
        /// diagram keeps only the link CreateDiagram made.
        /// </summary>
        class RecordingLinkTool : AddLinkTool
        {
            public Tuple<object, object> Created;
            protected override LinkStyle NewLinkStyle { get { return LinkStyle.Straight; } }
            /// <summary>
            /// The cast assumes every node's user object is a string or null, as CreateDiagram's
            /// are.
            /// </summary>
            public override bool CanCreateLink(IDiagram diagram, IDiagramNode from) { return (string)from.UserObject != "mill"; }
            protected override void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to) { Created = Tuple.Create(from.UserObject, to.UserObject); }
        }

        class Target
        {
            public float Value { get; set; }
        }

        /// <summary>
        /// Two nodes 200 apart joined by a straight link, painted once so hit tests see the node
        /// shapes where they are drawn.
        /// </summary>
        static GDIDiagram CreateDiagram(out IDiagramNode pit, out IDiagramNode mill)
        {
            var diagram = new GDIDiagram();
            pit = diagram.AddNode("pit");
            pit.Location = new PointD(-100, 0);
            mill = diagram.AddNode("mill");
            mill.Location = new PointD(100, 0);
            diagram.AddLink(pit, mill, "ore", LinkStyle.Straight);
            // With the manager disabled, animations jump straight to their end, as the replace
            // test shows for Add, so the tests can read final values at once.
            diagram.AnimationManager.Enabled = false;
            // The bitmap takes the diagram's current size and is disposed as soon as the single
            // paint is done.
            using (var bitmap = new Bitmap(diagram.Width, diagram.Height))
            {
                diagram.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            return diagram;
        }

        [Fact]
        public void MoveToolSelectsAndDragsTheNodeHit()
        {
            IDiagramNode pit, mill;
            var diagram = CreateDiagram(out pit, out mill);

            // (95,5) lies inside mill's drawn shape around (100,0), (0,2) falls on the link midway
            // between the nodes, and (0,100) is clear of everything.
            Assert.Equal(HitType.DiagramNodeMain, diagram.GetHitInformation(new PointD(95, 5)).First().Type);
            Assert.Equal("ore", diagram.GetElementAt(new PointD(0, 2)).UserObject);
            Assert.Null(diagram.GetElementAt(new PointD(0, 100)));

            // The cast relies on a new diagram starting with a MoveTool as its current tool.
            var tool = (MoveTool)diagram.CurrentTool;
            tool.MouseDown(diagram, new MouseAt(new PointD(95, 5), Buttons.Left, Buttons.Left));
            Assert.Equal(new object[] { "mill" }, diagram.SelectedObjects.ToArray());

            // The drag moves the node by the pointer's offset from the press. (125,45) minus
            // (95,5) is (30,40), which takes mill from (100,0) to (130,40) and leaves pit where it
            // was.
            tool.MouseMoved(diagram, new MouseAt(new PointD(125, 45), Buttons.None, Buttons.Left, dragging: true));
            tool.MouseUp(diagram, new MouseAt(new PointD(125, 45), Buttons.Left, Buttons.None, dragging: true));
            Assert.Equal(new PointD(130, 40), mill.Location);
            Assert.Equal(new PointD(-100, 0), pit.Location);

            // A click on empty space clears the selection.
            tool.MouseDown(diagram, new MouseAt(new PointD(0, 150), Buttons.Left, Buttons.Left));
            Assert.Empty(diagram.SelectedElements);
        }

        [Fact]
        public void CancelledSelectionStartsNoDragAndCancelPutsNodesBack()
        {
            IDiagramNode pit, mill;
            var diagram = CreateDiagram(out pit, out mill);
            var tool = new MoveTool();
            diagram.CurrentTool = tool;

            // The handler vetoes selecting pit only. Pressing on pit therefore leaves nothing
            // selected, and with nothing selected no drag starts.
            diagram.SelectedObjectsChanging += (s, e) => e.Cancel = "pit".Equals(e.NewSelectedObject);
            tool.MouseDown(diagram, new MouseAt(new PointD(-100, 0), Buttons.Left, Buttons.Left));
            Assert.Empty(diagram.SelectedElements);
            Assert.False(tool.InProgress);

            tool.MouseDown(diagram, new MouseAt(new PointD(100, 0), Buttons.Left, Buttons.Left));
            tool.MouseMoved(diagram, new MouseAt(new PointD(100, 60), Buttons.None, Buttons.Left, dragging: true));
            // Mid-drag the node already sits at the pointer's new position.
            Assert.Equal(new PointD(100, 60), mill.Location);
            // Cancel returns the dragged node to where the drag began and ends the tool's
            // operation.
            tool.Cancel(diagram);
            Assert.Equal(new PointD(100, 0), mill.Location);
            Assert.False(tool.InProgress);
        }

        [Fact]
        public void RemovingANodeDeselectsItsSelectedLink()
        {
            IDiagramNode pit, mill;
            var diagram = CreateDiagram(out pit, out mill);
            diagram.SetElementSelected(diagram.Elements.OfType<ILink>().Single(), true);

            // Removing mill takes its link with it, so the link's selection must go from both the
            // element view and the user-object view.
            diagram.RemoveNode(mill);

            Assert.Empty(diagram.SelectedElements);
            Assert.Empty(diagram.SelectedObjects);
        }

        [Fact]
        public void AddLinkToolCreatesTheLinkDroppedOnANode()
        {
            IDiagramNode pit, mill;
            var diagram = CreateDiagram(out pit, out mill);
            var tool = new RecordingLinkTool();
            diagram.CurrentTool = tool;

            tool.MouseDown(diagram, new MouseAt(new PointD(-100, 0), Buttons.Left, Buttons.Left));
            Assert.True(tool.InProgress);
            // While the press is held the diagram has two links: the ore link and one the tool
            // shows from pit towards the pointer.
            Assert.Equal(2, diagram.Elements.OfType<ILink>().Count());
            tool.MouseMoved(diagram, new MouseAt(new PointD(90, 10), Buttons.None, Buttons.Left, dragging: true));
            tool.MouseUp(diagram, new MouseAt(new PointD(90, 10), Buttons.Left, Buttons.None, dragging: true));

            Assert.Equal(Tuple.Create<object, object>("pit", "mill"), tool.Created);
            Assert.False(tool.InProgress);
            Assert.Equal(2, diagram.Nodes.Count());
            // After the drop the tool's own link is gone and CreateLink added none, so only the
            // ore link is left and no node was added.
            Assert.Single(diagram.Elements.OfType<ILink>());

            // No link starts on a node the tool refuses.
            tool.Created = null;
            // CanCreateLink refuses mill, so pressing on it starts nothing.
            tool.MouseDown(diagram, new MouseAt(new PointD(100, 0), Buttons.Left, Buttons.Left));
            Assert.False(tool.InProgress);
        }

        [Fact]
        public void ZoomToFitAllFitsTheSizeTheDiagramIsShownAt()
        {
            IDiagramNode pit, mill;
            var diagram = CreateDiagram(out pit, out mill);
            // Re-enabled so the zoom is animated and can still follow the width set after the
            // call.
            diagram.AnimationManager.Enabled = true;

            // Asked for at the size the diagram is built with, as a step panel does while it is
            // built, then shown 326 wide: the nodes' bounds, 280 by 80, fit the 326 it is shown at.
            diagram.ZoomToFitAll();
            diagram.Width = 326;
            // Iterates a copy, so the loop holds even if finishing an animation changes the
            // manager's list. Updating each animation by its full duration brings it to its end.
            foreach (var animation in diagram.AnimationManager.Animations.ToArray())
            {
                animation.Update(animation.Duration);
            }

            Assert.Equal(116f, diagram.CameraZoomPercent);
            Assert.Equal(new PointD(0, 0), diagram.CameraTarget);
        }

        [Fact]
        public void EasingAnimatorFollowsItsCurveAndStopsAtTheEnd()
        {
            var target = new Target { Value = 10 };
            var animator = new FloatPropertyAnimator(100, target, "Value", 20, EasingAnimator.Easings.EaseOut);

            // EaseOut runs from 10 to 20 over 100. At half the time the value is 17.5, three
            // quarters of the way, and the end value holds once the duration is passed at 250.
            animator.Update(0);
            Assert.Equal(10f, target.Value, 3);
            animator.Update(50);
            Assert.Equal(17.5f, target.Value, 3);
            animator.Update(100);
            Assert.Equal(20f, target.Value, 3);
            animator.Update(250);
            Assert.Equal(20f, target.Value, 3);

            // Starts from 20, where the first animator left the value, and goes to 40. A quarter
            // of the time gives an eighth of the 20 change (22.5), and three quarters of the time
            // gives seven eighths (37.5).
            var inOut = new FloatPropertyAnimator(100, target, "Value", 40, EasingAnimator.Easings.QuadraticInOut);
            inOut.Update(25);
            Assert.Equal(22.5f, target.Value, 3);
            inOut.Update(75);
            Assert.Equal(37.5f, target.Value, 3);
        }

        [Fact]
        public void ReplacedAnimationCompletesOnceAndDisabledManagerJumpsToTheEnd()
        {
            var target = new Target { Value = 0 };
            using (var manager = new AnimationManager())
            {
                int completed = 0;
                // Both animators share the channel (target, "value"), so the second replaces the
                // first. The first then raises Completed once and is marked deleted by the next
                // update.
                var first = manager.Replace(target, "value", new FloatPropertyAnimator(1000, target, "Value", 5));
                first.Completed += a => completed++;
                manager.Replace(target, "value", new FloatPropertyAnimator(1000, target, "Value", 8));
                manager.Update(false);
                Assert.Equal(1, completed);
                Assert.True(first.Deleted);

                manager.Enabled = false;
                // A disabled manager runs an added animation straight to its end, so the value is
                // already the delegate's final 3 when Add returns.
                manager.Add(new DelegateAnimator(1000, 3f, (t, p) => target.Value = t * (float)p));
                Assert.Equal(3f, target.Value, 3);
            }
        }

        [Fact]
        public void ReplaceOnADisabledManagerLeavesItsChannelFree()
        {
            var target = new Target { Value = 0 };
            using (var manager = new AnimationManager { Enabled = false })
            {
                manager.Replace(target, "value", new FloatPropertyAnimator(1000, target, "Value", 5));
                // On a disabled manager the animation finishes at once, so nothing is left holding
                // the channel.
                Assert.False(manager.HasAnimationInChannel(target, "value"));
            }
        }

        /// <summary>
        /// Disposing a buffer hands on only an event still waiting for its interval.
        /// </summary>
        [Fact]
        public void DisposedTimedEventBufferFiresOnlyAPendingEvent()
        {
            var fired = new System.Collections.Generic.List<EventArgs>();
            var idle = new MineSched.WinForms.TimedEventBuffer<EventArgs>(1000);
            idle.Fire += (s, e) => fired.Add(e);
            // Disposed with nothing buffered, this buffer must fire nothing.
            idle.Dispose();
            var pending = new MineSched.WinForms.TimedEventBuffer<EventArgs>(1000);
            pending.Fire += (s, e) => fired.Add(e);
            // With a 1000 interval, the buffered event is still waiting when Dispose hands it on.
            pending.Buffer(this, EventArgs.Empty);
            pending.Dispose();
            Assert.Equal(new[] { EventArgs.Empty }, fired);
        }

        [Fact]
        public void TimeSliderSelectsThePeriodBoundaryNearestTheDay()
        {
            using (var slider = new TimeSliderControl())
            {
                // A single definition of twelve one-month periods, which the slider expands into
                // TimePeriods.
                slider.DataSource = new[] { new TimePeriodDefinition(new DateTime(2026, 1, 1), new Duration(Duration.UnitType.Months, 1), 12) };
                int changes = 0;
                slider.SelectedPeriodBoundaryChanged += (s, e) => changes++;

                Assert.Equal(12, slider.TimePeriods.Length);
                Assert.Equal(new DateTime(2026, 12, 1), slider.TimePeriods[11].Start);

                // 20 April is nearer the end of period 4 (1 May) than the end of period 3.
                slider.SelectedDay = new DateTime(2026, 4, 20);
                Assert.Equal(4, slider.SelectedPeriodBoundary);
                slider.SelectedDay = new DateTime(2026, 4, 10);
                Assert.Equal(3, slider.SelectedPeriodBoundary);
                // Both assignments moved the boundary, so the change event fired twice.
                Assert.Equal(2, changes);

                // A day before the first period is held at its start, boundary 0.
                slider.SelectedDay = new DateTime(2025, 6, 1);
                Assert.Equal(new DateTime(2026, 1, 1), slider.SelectedDay);
                Assert.Equal(0, slider.SelectedPeriodBoundary);

                // The results range defaults to every period, numbered from 1 to 12.
                Assert.Equal(1, slider.ResultsStartPeriod);
                Assert.Equal(12, slider.ResultsEndPeriod);
            }
        }
    }
}
