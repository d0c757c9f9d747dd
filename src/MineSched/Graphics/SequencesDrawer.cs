/*
 * Draws manual precedences as thick dashed curves from the primary node to the secondary node,
 * with an arrow at the secondary end and a black point at the primary end. Only precedences
 * touching at least one node of the filtered schedule are offered for drawing, using a set of
 * visible nodes that is rebuilt lazily after the filter changes; BeforeDrawItem then skips
 * inactive precedences, nodes that are missing or cannot be placed, and names containing
 * wildcards. When an arrow is drawn the curve is cut back by the arrow length from its end, and
 * any change to the locations list marks every item for redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Maths;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Development;

namespace MineSched.Graphics
{
    public class SequencesDrawer : BindingListDrawer<ManualPrecedence>
    {
        public SequencesDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            Connect(DevelopmentSetup.ManualPrecedences);
        }
        
        public override void Connect()
        {
            this.Scenario.ScheduleDefinition.Locations.ListChanged += Locations_ListChanged;
            base.Connect();
        }

        public override void Disconnect()
        {
            this.Scenario.ScheduleDefinition.Locations.ListChanged -= Locations_ListChanged;
            base.Disconnect();
        }


        /// <summary>
        /// Without a development setup nothing is offered; otherwise a precedence is kept when its
        /// primary or its secondary node is in the visible set.
        /// </summary>
        protected override IEnumerable<ManualPrecedence> AllElements
        {
            get
            {
                if (DevelopmentSetup != null)
                {
                    UpdateVisibleNodesCache();
                    // The visible set is rebuilt first if the filter has changed, and ToList
                    // evaluates the filter at once while that set is current.
                    return base.AllElements.Where(s => (s.Primary != null && visibleSeqNodes.ContainsKey(s.Primary)) || 
                        (s.Secondary != null && visibleSeqNodes.ContainsKey(s.Secondary))).ToList();   // ToList to ensure the visibleSeqNodes cache is updated
                }
                return new ManualPrecedence[0];
            }
        }


        protected override bool IsEntityDisplayEnabled
        {
            get
            {
                return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Precedences];
            }
        }


        /// <summary>
        /// Used as a set of sequence nodes that pass the schedule filter; null means it must be
        /// rebuilt before the next use.
        /// </summary>
        private Dictionary<ISequenceNode, bool> visibleSeqNodes = null;
        private void UpdateVisibleNodesCache()
        {
            if (visibleSeqNodes == null)
            {
                visibleSeqNodes = CanvasGraphicsHelper.FilteredScheduleItems(Canvas).OfType<ISequenceNode>().ToDictionary(s => s, s => true);
            }
        }

        public override void OnFilteredScheduleSetupChanged()
        {
            // The set is dropped before the base handler runs so the next AllElements call
            // rebuilds it from the new filter.
            visibleSeqNodes = null;
            base.OnFilteredScheduleSetupChanged();
        }

        protected override bool BeforeDrawItem(ManualPrecedence sequence)
        {
            // Both nodes must exist, be placeable and have names without wildcards, and the
            // precedence must be active; otherwise the item is not drawn.
            return sequence.Active && sequence.Primary != null && sequence.Secondary != null &&
                        CanvasGraphicsHelper.CanGetValidSequenceNodePoint(sequence.Primary) &&
                        CanvasGraphicsHelper.CanGetValidSequenceNodePoint(sequence.Secondary) &&
                        !NamedWildcardHelper.ContainsWildcard(sequence.Primary.Name) && !NamedWildcardHelper.ContainsWildcard(sequence.Secondary.Name);
        }


        /// <summary>
        /// Draw SequenceTargetNode to SequenceTargetNode 
        /// </summary>
        protected override void DrawEntities(ManualPrecedence sequence, GraphicsItems graphics)
        {
            var points1 = CanvasGraphicsHelper.GetSequenceNodePoint(sequence.Primary, sequence.PrimaryDistanceAlong);
            var points2 = CanvasGraphicsHelper.GetSequenceNodePoint(sequence.Secondary, sequence.SecondaryDistanceAlong);

            var curvePoints = CanvasGraphicsHelper.CreateSequenceCurve(points1, points2);

            // Arrow length is twice ManualSequencesArrowSize capped at a third of the straight
            // distance between the ends; if that constant were 2 and the ends 9 apart, min(4, 3)
            // gives 3, and a heading as secondary raises it to 4.5.
            var arrowSize = Math.Min(CanvasGraphicsHelper.ManualSequencesArrowSize * 2.0, (points2 - points1).Length / 3.0);

            if (sequence.Secondary is Heading)
            {
                arrowSize *= 1.5;
            }

            // When the two ends coincide the length is zero, so no arrow is drawn and the curve is
            // left untrimmed.
            if (Smidgen.Within005.Greater(arrowSize, 0))
            {
                // The arrow position is the curve's last point, taken before trimming shortens the
                // curve.
                var arrowPos = curvePoints[curvePoints.Length - 1];
                var arrowDirection = GetEndDirection(curvePoints, arrowSize);

                // Trim curve to arrow.
                curvePoints = TrimToArrow(curvePoints, arrowSize, arrowDirection);

                // Draw arrow.
                var arrow = View.CreateArrowEntity(arrowPos, arrowDirection, arrowSize / 4.0, arrowSize, 0.0, 0.0, 7, EntityLayerName);
                arrow.Color = CanvasGraphicsHelper.ManualSequencesColor;
                arrow.Data = sequence;
                graphics.AddEntity(arrow);
            }
            // Draw curved line.
            var polyline = View.CreatePolyLineEntity(curvePoints, false, EntityLayerName);
            // The polyline keeps its own end arrow at the base arrow size, separate from the
            // larger arrow entity.
            polyline.ShowArrows = EntityArrowStyle.AtEnd;
            polyline.ArrowSize = CanvasGraphicsHelper.ManualSequencesArrowSize;
            polyline.LineStyle = LineStyleType.Dashed;

            polyline.Color = CanvasGraphicsHelper.ManualSequencesColor;
            polyline.LineThickness = 3;
            polyline.Data = sequence;
            graphics.AddEntity(polyline);

            // Draw a point at the start of the curve
            var pPoint = CanvasGraphicsHelper.GetClosestPoint(sequence.Primary, sequence.PrimaryDistanceAlong);
            var tenthMeter = View.CreatePoint(pPoint, 1, EntityLayerName);
            tenthMeter.Color = Color.Black;
            tenthMeter.Data = sequence;
            graphics.AddEntity(tenthMeter);
        }


        /// <summary>
        /// Keeps the first point, then each following point until one lies within arrowSize of the
        /// end, then appends the end moved back arrowSize along endDirection. For points at x = 0,
        /// 2, 4, 6, 8, 10 and arrowSize 3, it keeps 0 to 6, stops at 8 (2 from the end) and appends
        /// 7.
        /// </summary>
        private Vector3[] TrimToArrow(Vector3[] points, double arrowSize, Vector3 endDirection)
        {
            var newPoints = new List<Vector3>();
            var lastPoint = points[points.Length - 1];
            newPoints.Add(points[0]);
            for (var i = 1; i < points.Length; i++)
            {
                var point = points[i];
                if ((lastPoint - point).Length < arrowSize)
                {
                    break;
                }
                newPoints.Add(point);
            }
            newPoints.Add(lastPoint - arrowSize * endDirection);
            return newPoints.ToArray();
        }


        /// <summary>
        /// Walks back from the second-to-last point to the first one farther than distance from the
        /// end, stopping at index 0, and returns the unit vector from it to the end. With points at
        /// x = 0 to 10 in steps of 2 and distance 3, x = 8 is 2 away, x = 6 is 4 away, so the
        /// direction is +x.
        /// </summary>
        private Vector3 GetEndDirection(Vector3[] points, double distance)
        {
            var endPoint = points[points.Length - 1];
            var i = points.Length - 2;
            for (; i > 0; i--)
            {
                var point = points[i];
                var d = endPoint - point;
                if (d.Length > distance)
                {
                    break;
                }
            }

            return (endPoint - points[i]).Normalised();
        }

        /// <summary>
        /// Precedence nodes are placed from location data, so every precedence is redrawn when
        /// locations change.
        /// </summary>
        private void Locations_ListChanged(object sender, ListChangedEventArgs e)
        {
            //  Redraw all the elements when the locations change
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }
    }
}
