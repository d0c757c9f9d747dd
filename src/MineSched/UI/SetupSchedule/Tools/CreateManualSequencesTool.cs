/*
 * Canvas tool that lets the user draw a manual precedence between two sequence nodes, each either
 * a heading or a location, and stores it on the current development. The constructor options pick
 * the primary node first and allow both end points to be adjusted while creating and edited later.
 * The overrides supply what the CreateSequencesTool base needs: default end points for the chosen
 * nodes, a curved arrow entity for the preview, the ManualPrecedence built from the final points,
 * hit testing for existing precedences, and prompt text for the current state.
 */
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Model.Development;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.Maths;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Tools
{
    public class CreateManualSequencesTool : CreateSequencesTool
    {
        public CreateManualSequencesTool(DevelopmentCanvas canvas) :
            base(canvas, ToolCreateOptions.AllowPrimaryPointAdjustment
                | ToolCreateOptions.AllowSecondaryPointAdjustment
                | ToolCreateOptions.DefinePrimarySequenceNodeFirst,
                ToolEditOptions.AllowPrimaryAndSecondaryPointEditing
            )
        {
            ToolbarIcon = Resources._03precedencesunder32;
            OverlayIcon = Resources.addlocationprecedencetool_overlay;
        }

        /// <summary>
        /// Interactive picking is on here; the simple connection tool turns it off.
        /// </summary>
        protected override bool AllowInteractivePicking
        {
            get { return true; }
        }

        public override IGraphicsLineEntity CreateSequenceEntity(Vector3 primaryPoint, Vector3 secondaryPoint)
        {
            // The preview is a curve between the two points rather than the straight segment the
            // connection tool draws, and its single end arrow points at the secondary point.
            var sequenceCurve = CanvasGraphicsHelper.CreateSequenceCurve(primaryPoint, secondaryPoint);
            var retval = Canvas.View.CreatePolyLineEntity(sequenceCurve, false, "Default");
            
            retval.ShowArrows = EntityArrowStyle.AtEnd;

            return retval;
        }

        public override IPointOnSequenceNode GetDefaultPrimaryPoint(ISequenceNode primarySequenceNode, ISequenceNode secondarySequenceNode)
        {
            IPointOnSequenceNode retval;
            // A heading's default primary point is at its full Length, which is its far end. Any
            // other node is cast to LocationDefinition, so a node of a third type would throw
            // InvalidCastException.
            if (primarySequenceNode is Heading)
            {
                retval = HeadingHelper.GetClosestPoint((Heading)primarySequenceNode,
                                                       ((Heading)primarySequenceNode).Length);
            }
            else
            {
                retval = GetClosestPointOnLocation((LocationDefinition)primarySequenceNode);
            }

            return retval;
        }

        public override IPointOnSequenceNode GetDefaultSecondaryPoint(ISequenceNode primarySequenceNode, ISequenceNode secondarySequenceNode)
        {
            IPointOnSequenceNode retval;
            if (secondarySequenceNode is Heading)
            {
                // A heading's default secondary point is at distance 0, which is its start. With
                // two headings the precedence runs from the end of the primary to the start of the
                // secondary.
                retval = HeadingHelper.GetClosestPoint((Heading)secondarySequenceNode, 0);
            }
            else
            {
                // For a location secondary, the default primary point is computed again and used
                // as the reference for the closest point on the location. Any adjustment already
                // made to the primary point is not taken into account here.
                var primaryPoint = GetDefaultPrimaryPoint(primarySequenceNode, secondarySequenceNode);
                retval = GetClosestPointOnLocation((LocationDefinition)secondarySequenceNode, primaryPoint.Point);
            }

            return retval;
        }

        public override ISequence AddNewSequence(IPointOnSequenceNode primaryPoint, IPointOnSequenceNode secondaryPoint)
        {
            ManualPrecedence retval = null;
            // If either point is missing, nothing is added and null is returned.
            if (primaryPoint != null && secondaryPoint != null)
            {
                retval = new ManualPrecedence
                {
                    Primary = primaryPoint.SequenceNode,
                    PrimaryDistanceAlong = primaryPoint.DistanceAlong,
                    Secondary = secondaryPoint.SequenceNode,
                    SecondaryDistanceAlong = secondaryPoint.DistanceAlong
                };

                // Both distances along are kept, so each end can sit anywhere on its node.
                CurrentDevelopment.ManualPrecedences.Add(retval);
            }
            return retval;
        }

        public override ISequence GetSequenceUnderMouseCursor(Mouse3DArgs args)
        {
            // The filter skips any other entity under the cursor, such as a connection or a
            // heading, and returns the first entity that carries a ManualPrecedence.
            var graphicsEntity = args.Viewport.GetFirstEntityUnderMouse(args.CurrentPos,
                                     e => e.Data is ManualPrecedence);
            return graphicsEntity == null ? null : (graphicsEntity.Data as ManualPrecedence);
        }

        public override void UpdateToolFeedback()
        {
            // Create states other than the two checked below leave the previous feedback text
            // unchanged.
            if (CurrentState == State.Start || CurrentState == State.EditingSequence)
            {
                ToolFeedback = Localizer.Format(() => Resources.Development_Manual_Sequence_Initial_Feedback);
            }
            else if (CurrentState == State.CreatingSequence)
            {
                if (CurrentCreateState == CreateSequenceContext.CreateState.SelectingPrimaryPoint)
                {
                    ToolFeedback = Localizer.Format(() => Resources.Development_Manual_Sequence_Select_Primary_SequenceNode);
                }
                else if (CurrentCreateState == CreateSequenceContext.CreateState.SelectingSecondarySequenceNode
                         || CurrentCreateState == CreateSequenceContext.CreateState.SelectingSecondaryPoint)
                {
                    ToolFeedback = Localizer.Format(() => Resources.Development_Manual_Sequence_Select_Secondary_SequenceNode);
                }
            }
            else
            {
                ToolFeedback = string.Empty;
            }
        }
    }
}
