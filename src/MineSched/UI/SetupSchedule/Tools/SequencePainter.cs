/*
 * Feedback painter for a CreateSequencesTool. It adds temporary, non-selectable graphics through
 * the base Add: a red point marker, a highlight for a heading or a location, and a thick red
 * preview of a sequence. The preview uses the tool's own CreateSequenceEntity, so it has the same
 * shape as the tool's sequences.
 */
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Model;
using MineSched.UI.Development.Tools;
using MineSched.Graphics;

namespace MineSched.UI.SetupSchedule.Tools
{
    public class SequencePainter : ToolFeedbackPainter
    {
        private CreateSequencesTool Tool { get; set; }

        public SequencePainter(CreateSequencesTool tool)
            : base(tool)
        {
            Tool = tool;
        }

        public void HighlightPoint(Vector3 point)
        {
            var g = Tool.Canvas.View.CreatePoint(point, 8f, "Default");
            g.Color = Color.Red;
            g.Selectable = false;
            Add(g);
        }

        public void HighlightSequenceNode(ISequenceNode sequenceNode)
        {
            // A heading gets a thick yellow copy of its centreline with repeated arrows following
            // its Direction, and its existing entities are hot-track highlighted. A location gets
            // only the hot-track highlight, and any other node type draws nothing.
            if (sequenceNode is Heading)
            {
                var heading = (Heading)sequenceNode;
                var curve = Tool.Canvas.View.CreatePolyLineEntity(heading.Centreline.Points, false, "Default");
                curve.Color = Color.Yellow;

                curve.ArrowDirection = heading.Direction == LineDirection.Forwards
                                           ? EntityArrowDirection.Forward
                                           : EntityArrowDirection.Backward;
                curve.ShowArrows = EntityArrowStyle.Multiple;

                curve.LineThickness = 4f;
                curve.Selectable = false;
                curve.Data = sequenceNode;

                Add(curve);

                var entities = Tool.Canvas.Graphics.GetEntities(heading);
                Highlight(entities.OfType<IGraphicsHotTrackedEntity>());
            }
            else if (sequenceNode is LocationDefinition)
            {
                var location = (LocationDefinition)sequenceNode;
                var entities = Tool.Canvas.Graphics.GetEntities(location);
                Highlight(entities.OfType<IGraphicsHotTrackedEntity>());
            }
        }

        public void HighlightSequence(ISequence sequence)
        {
            //need to highlight points on the sequence nodes
            var primaryPoint = CanvasGraphicsHelper.GetClosestPoint(sequence.Primary, sequence.PrimaryDistanceAlong);
            var secondaryPoint = CanvasGraphicsHelper.GetClosestPoint(sequence.Secondary, sequence.SecondaryDistanceAlong);

            PreviewSequence(primaryPoint, secondaryPoint);
        }

        public void PreviewSequence(Vector3 primaryPoint, Vector3 secondaryPoint)
        {
            // The line shape comes from the tool: a curve with an end arrow for manual
            // precedences, and a straight segment for connections.
            var g = Tool.CreateSequenceEntity(primaryPoint, secondaryPoint);
            g.Color = Color.Red;
            g.LineThickness = 4f;
            g.Selectable = false;
            Add(g);
        }
    }
}
