/*
 * Canvas tool that connects two headings with a ManualConnection stored on the current
 * development. The secondary heading is chosen first and the primary second, and only the primary
 * point can be adjusted or edited; the secondary end always sits at the start of its heading. The
 * preview is a straight segment, and when either node is not a heading the tool gives no default
 * points and adds no connection.
 */
using MineSched.Graphics3D;
using MineSched.Model.Development;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.Maths;
using MineSched.Logic.Development;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Tools
{
    public class CreateSimpleSequencesTool : CreateSequencesTool
    {
        public CreateSimpleSequencesTool(DevelopmentCanvas canvas) :
            base(canvas, ToolCreateOptions.AllowPrimaryPointAdjustment
                | ToolCreateOptions.DefineSecondarySequenceNodeFirst,
                ToolEditOptions.AllowPrimaryPointEditing
            )
        {
            ToolbarIcon = Resources._51connectheadings32;
            OverlayIcon = Resources._51connectheadings24;
        }

        /// <summary>
        /// Picking is not interactive here, unlike the manual precedence tool.
        /// </summary>
        protected override bool AllowInteractivePicking
        {
            get { return false; }
        }

        public override IGraphicsLineEntity CreateSequenceEntity(Vector3 primaryPoint, Vector3 secondaryPoint)
        {
            return Canvas.View.CreatePolyLineEntity(new[] { primaryPoint, secondaryPoint }, false, "Default");
        }

        public override IPointOnSequenceNode GetDefaultPrimaryPoint(ISequenceNode primarySequenceNode, ISequenceNode secondarySequenceNode)
        {
            IPointOnSequenceNode retval = null;
            if (primarySequenceNode != null && secondarySequenceNode != null)
            {
                // The default primary point is the point on the primary heading closest to the
                // first centreline point of the secondary heading. For example, if the secondary
                // starts beside the middle of the primary, the connection leaves from that middle.
                if (primarySequenceNode is Heading && secondarySequenceNode is Heading)
                {
                    retval = HeadingHelper.GetClosestPoint((Heading)primarySequenceNode, ((Heading)secondarySequenceNode)[0]);
                }
            }
            return retval;
        }

        public override IPointOnSequenceNode GetDefaultSecondaryPoint(ISequenceNode primarySequenceNode, ISequenceNode secondarySequenceNode)
        {
            IPointOnSequenceNode retval = null;
            if (secondarySequenceNode != null)
            {
                if (secondarySequenceNode is Heading)
                {
                    // Distance 0 puts the secondary point at the start of the heading.
                    retval = HeadingHelper.GetClosestPoint((Heading)secondarySequenceNode, 0);
                }
            }
            return retval;
        }

        public override ISequence AddNewSequence(IPointOnSequenceNode primaryPoint, IPointOnSequenceNode secondaryPoint)
        {
            ManualConnection retval = null;
            // Both nodes must be headings; otherwise null is returned and nothing is added.
            if (primaryPoint != null 
                && secondaryPoint != null
                && primaryPoint.SequenceNode is Heading
                && secondaryPoint.SequenceNode is Heading)
            {
                // Only the primary distance along is stored. The secondary distance is dropped,
                // which matches the secondary end always being at the start.
                retval = new ManualConnection
                             {
                                 Primary = (Heading)primaryPoint.SequenceNode,
                                 PrimaryDistanceAlong = primaryPoint.DistanceAlong,
                                 Secondary = (Heading)secondaryPoint.SequenceNode
                             };

                CurrentDevelopment.ManualConnections.Add(retval);
            }
            return retval;
        }

        public override ISequence GetSequenceUnderMouseCursor(Mouse3DArgs args)
        {
            var graphicsEntity = args.Viewport.GetFirstEntityUnderMouse(args.CurrentPos,
                                     e => e.Data is ManualConnection);
            return graphicsEntity == null ? null : (graphicsEntity.Data as ManualConnection);
        }

        public override void UpdateToolFeedback()
        {
            // Start and editing show the prompt to pick the secondary, because the secondary is
            // chosen first. CurrentCreateState is checked without looking at CurrentState.
            if (CurrentState == State.Start
                || CurrentState == State.EditingSequence
                || CurrentCreateState == CreateSequenceContext.CreateState.SelectingSecondarySequenceNode)
            {
                ToolFeedback = Localizer.Format(() => Resources.Development_Connect_Select_Secondary_SequenceNode);
            }
            else if (CurrentCreateState == CreateSequenceContext.CreateState.SelectingPrimarySequenceNode
            || CurrentCreateState == CreateSequenceContext.CreateState.SelectingPrimaryPoint)
            {
                ToolFeedback = Localizer.Format(() => Resources.Development_Connect_Select_Primary_SequenceNode);
            }
            else
            {
                ToolFeedback = string.Empty;
            }
        }
    }
}
