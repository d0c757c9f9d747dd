/*
 * Draws each manual connection of the development setup as a dashed line between its two sequence
 * nodes, with a small black point marking the primary end. Both entities carry the connection as
 * Data. An index from headings to connections is built lazily. It is discarded when a connection's
 * Primary or Secondary changes or on Disconnect, and rebuilt at the next heading change
 * notification. Only connections that touch the changed headings are then redrawn.
 */
using System.Collections.Generic;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Graphics
{
    public class ConnectionsDrawer : BindingListDrawer<ManualConnection>
    {
        /// <summary>
        /// Lists each heading's connections, whether the heading is their primary or secondary end;
        /// null means the index is stale and must be rebuilt.
        /// </summary>
        private Dictionary<Heading, List<ManualConnection>> sequencesByHeading;

        public ConnectionsDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            this.Connect(this.DevelopmentSetup.ManualConnections);
        }

        public override void Disconnect()
        {
            this.sequencesByHeading = null;

            base.Disconnect();
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return this.Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Connections]; }
        }

        public override void OnHeadingPropertiesChanged(Heading[] headings)
        {
            // Rebuilds the index if it is stale before the lookups below; headings without
            // connections are skipped.
            this.UpdateHeadingsPredecessorMap();

            List<ManualConnection> sequences;
            foreach (Heading heading in headings)
            {
                if (this.sequencesByHeading.TryGetValue(heading, out sequences))
                {
                    this.SetNeedsRedrawing(sequences);
                }
            }
        }

        protected override bool BeforeDrawItem(ManualConnection sequence)
        {
            // Inactive connections and connections missing either end are not drawn.
            return sequence.Active && sequence.Primary != null && sequence.Secondary != null;
        }

        protected override void DrawEntities(ManualConnection sequence, GraphicsItems graphics)
        {
            

            MineSched.Maths.Vector3 primaryPoint = CanvasGraphicsHelper.GetSequenceNodePoint(sequence.Primary, sequence.PrimaryDistanceAlong);
            MineSched.Maths.Vector3 secondaryPoint = CanvasGraphicsHelper.GetSequenceNodePoint(sequence.Secondary, sequence.SecondaryDistanceAlong);

            MineSched.Maths.Vector3[] points = new MineSched.Maths.Vector3[] { primaryPoint, secondaryPoint};


            IGraphicsLineEntity entity = this.View.CreatePolyLineEntity(points, false, this.EntityLayerName);
            entity.LineStyle = LineStyleType.Dashed;
            entity.Color = CanvasGraphicsHelper.SimpleSequencesColor;
            entity.LineThickness = 2.0f;
            entity.Data = sequence;
            graphics.AddEntity(entity);

            //Draw point at primary connection point
            MineSched.Maths.Vector3 heading1PointForTrigger = CanvasGraphicsHelper.GetClosestPoint(sequence.Primary, sequence.PrimaryDistanceAlong);
            // The marker position comes from GetClosestPoint, not from the GetSequenceNodePoint
            // call that places the line's start.
            IGraphicsPointEntity triggerPointEntity = this.View.CreatePoint(heading1PointForTrigger, 1, this.EntityLayerName);
            triggerPointEntity.Color = System.Drawing.Color.Black;
            triggerPointEntity.Data = sequence;
            graphics.AddEntity(triggerPointEntity);
        }

        protected override ItemChangeResult OnListItemChanged(ManualConnection item, System.ComponentModel.PropertyDescriptor property)
        {
            // Any property change redraws the connection. Changing an endpoint also invalidates
            // the heading index, because the connection may now belong under other headings.
            if (property.Name == "Primary" || property.Name == "Secondary") this.sequencesByHeading = null;

            return ItemChangeResult.Redraw;
        }

        /// <summary>
        /// A connection whose two ends are different headings is listed under both, so a change to
        /// either end redraws it.
        /// </summary>
        private void UpdateHeadingsPredecessorMap()
        {
            if (this.sequencesByHeading == null)
            {
                this.sequencesByHeading = new Dictionary<Heading, List<ManualConnection>>();
                foreach (ManualConnection sequence in this.DevelopmentSetup.ManualConnections)
                {
                    if (sequence.Primary != null)
                    {
                        if (!this.sequencesByHeading.ContainsKey(sequence.Primary)) this.sequencesByHeading[sequence.Primary] = new List<ManualConnection>();

                        this.sequencesByHeading[sequence.Primary].Add(sequence);
                    }

                    if (sequence.Secondary != null)
                    {
                        if (!this.sequencesByHeading.ContainsKey(sequence.Secondary)) this.sequencesByHeading[sequence.Secondary] = new List<ManualConnection>();

                        this.sequencesByHeading[sequence.Secondary].Add(sequence);
                    }
                }
            }
        }
    }
}
