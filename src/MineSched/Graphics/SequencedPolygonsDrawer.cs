/*
 * Draws each sequenced object of the schedule definition as one mesh entity: polygon objects are
 * extruded downward by their height from the value of GetUpper, and solid objects take a cached
 * mesh from their location's solids source. Objects that are both active and visible are drawn
 * opaque with highlighted edges and may carry a label, other objects are drawn nearly transparent,
 * and only active objects are selectable. A change to the locations list marks every item for
 * redraw. SetZoomOnNextUpdate requests a redraw whose following DoDraw zooms the view onto all
 * elements once.
 */
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;

namespace MineSched.Graphics
{
    public class SequencedPolygonsDrawer : BindingListDrawer<SequencedObject>
    {
        /// <summary>
        /// Static, so one font is shared by the labels of every instance.
        /// </summary>
        public static readonly Font SequenceLabelFont = new Font("Segoe UI", 10F);
        
        /// <summary>
        /// Set by SetZoomOnNextUpdate and cleared by the next DoDraw, so the zoom happens only once
        /// per request.
        /// </summary>
        private bool zoomOnNextUpdate;

        public SequencedPolygonsDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            // Binds the base list drawer to the schedule definition's sequenced objects.
            Connect(Canvas.Scenario.ScheduleDefinition.SequencedObjects);
        }

        public override void Connect()
        {
            // Disconnect removes this same handler, keeping subscriptions balanced across scenario
            // swaps.
            this.Scenario.ScheduleDefinition.Locations.ListChanged += Locations_ListChanged;
            base.Connect();
        }

        public override void Disconnect()
        {
            this.Scenario.ScheduleDefinition.Locations.ListChanged -= Locations_ListChanged;
            base.Disconnect();
        }

        public override Vector3? PreferredDatum
        {
            get
            {
                // Only the first element is consulted: a polygon gives the first point of its
                // first polygon, a solid gives the first point of its cached mesh, and a missing
                // mesh, an empty list or any other subtype gives null.
                var sequencedObject = AllElements.FirstOrDefault();
                if (sequencedObject != null)
                {
                    if (sequencedObject is SequencedPolygon)
                    {
                        return (sequencedObject as SequencedPolygon).Polygons.First().FirstOrDefault();
                    }
                    else if (sequencedObject is SequencedSolid)
                    {
                        var mesh = TriangleMeshCache.GetOrCreateTriangleMesh(sequencedObject.Location.SolidsGeometrySource, sequencedObject.StringNumber);
                        if (mesh != null)
                        {
                            return mesh.Points.FirstOrDefault();
                        }
                    }
                }
                return null;
            }
        }

        protected override void DrawEntities(SequencedObject sequencedObject, GraphicsItems graphics)
        {
            IGraphicsEntity entity = null;

            TriangleMesh mesh = null;

            var sequencedPolygon = sequencedObject as SequencedPolygon;
            var sequencedSolid = sequencedObject as SequencedSolid;

            // Only the two subtypes below can be drawn; any other subtype throws.
            if (sequencedPolygon == null && sequencedSolid == null)
            {
                throw new NotImplementedException("Unknown SequencedObject type.");
            }

            // Objects that are inactive or hidden get alpha 20 out of 255, leaving them faint but
            // still drawn.
            var alpha = sequencedObject.Active && sequencedObject.Visible ? 255 : 20;
            var appearance = new MeshAppearanceOptions(Color.FromArgb(alpha, sequencedObject.Color));
            if (sequencedObject.Active && sequencedObject.Visible)
            {
                appearance.Style |= MeshAppearanceOptions.MeshStyle.HighlightEdges;
            }

            if (sequencedPolygon != null)
            {
                // Each polygon is placed at the GetUpper value and swept down by Height; for
                // example an upper value of 100 and Height 10 give a prism from 100 down to 90.
                mesh = new TriangleMesh();
                foreach (var polygon in sequencedPolygon.Polygons)
                {
                    var top = SequencedPolygon.GetPointsAtElevation(polygon, sequencedPolygon.GetUpper());
                    View.ExtrudePolyLineEntity(sequencedPolygon.Name, top, new Vector3(0.0, 0.0, -(double)sequencedPolygon.Height), EntityLayerName, appearance, out var polyMesh);
                    // Each polygon's mesh is merged into one mesh, so the whole object becomes a
                    // single entity.
                    mesh.Add(polyMesh);
                }
                entity = View.CreateMeshEntity(sequencedPolygon.Name, mesh, EntityLayerName, appearance);
            }
            else
            {
                mesh = TriangleMeshCache.GetOrCreateTriangleMesh(sequencedSolid.Location.SolidsGeometrySource, sequencedSolid.StringNumber);
                // The solid mesh comes from the cache keyed by source and string number, and the
                // entity is named by the source's FinalAddress.
                entity = View.CreateMeshEntity(sequencedSolid.Location.SolidsGeometrySource.FinalAddress, mesh, EntityLayerName, appearance);
            }

            // When no mesh or entity was produced, nothing is added for this object.
            if (mesh != null && entity != null)
            {
                View.SetMeshEntityAppearance(entity, appearance);

                TriangleMeshCache.Add(sequencedObject, mesh);

                // Data links the entity back to its object; DrawLabels finds the entity again by
                // this reference.
                entity.Data = sequencedObject;
                entity.Selectable = sequencedObject.Active;
                graphics.AddEntity(entity);
            }
        }


        protected override void DrawLabels(SequencedObject sequencedObject, GraphicsItems graphics)
        {
            // Labels depend on DrawEntities having already added the entity to the view; with no
            // matching entity, or an inactive or hidden object, no label is made.
            var entity = View.Entities.FirstOrDefault(e => object.ReferenceEquals(e.Data, sequencedObject));
            if (entity != null && sequencedObject.Active && sequencedObject.Visible)
            {
                var text = GetLabelText(sequencedObject);

                if (!string.IsNullOrEmpty(text))
                {
                    var point = View.GetEntityCentre(entity);
                    var label = View.CreateLabel(point, text, SequenceLabelFont, Color.Black, 0, EntityLayerName);
                    graphics.AddLabel(label);
                }
            }

        }

        public void SetZoomOnNextUpdate()
        {
            zoomOnNextUpdate = true;
            // Marking every element for redraw ensures DoDraw runs so the pending zoom is applied.
            SetNeedsRedrawing(AllElements.ToArray());
        }

        protected override void DoDraw()
        {
            base.DoDraw();

            // The zoom runs after base.DoDraw so it covers the freshly drawn entities.
            if (zoomOnNextUpdate)
            {
                zoomOnNextUpdate = false;
                View.ZoomToObjects(AllElements.Cast<object>());
            }
        }


        protected override bool IsEntityDisplayEnabled
        {
            get { return Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.GraphicalSequenceObjects]; }
        }

        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                var displayOptions = DevelopmentSetup.DisplayOptions;
                // Labels are enabled when either the sequence number or the string number option
                // is on.
                return displayOptions[DisplayOptions.Option.GraphicalSequenceNumbers] || displayOptions[DisplayOptions.Option.GraphicalSequenceStringNumbers];
            }
        }


        /// <summary>
        /// With both options on, sequence number 3 and string number 12 give "3  (12)"; with only
        /// the string number option, "(12)". A sequence number of 0 or less is never shown, and
        /// with nothing to show the text is empty so DrawLabels adds no label.
        /// </summary>
        private string GetLabelText(SequencedObject sequencedObject)
        {
            var text = new StringBuilder();

            var showIndex = DevelopmentSetup.DisplayOptions[DisplayOptions.Option.GraphicalSequenceNumbers] && sequencedObject.SequenceNumber > 0;
            var showName = DevelopmentSetup.DisplayOptions[DisplayOptions.Option.GraphicalSequenceStringNumbers];

            if (showIndex)
            {
                text.Append(sequencedObject.SequenceNumber);
            }

            if (showName)
            {
                text.AppendFormat(showIndex ? "  ({0})" : "({0})", sequencedObject.StringNumber);
            }

            return text.ToString();
        }


        private void Locations_ListChanged(object sender, ListChangedEventArgs e)
        {
            //  Redraw all the elements when the locations change
            MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }
    }
}
