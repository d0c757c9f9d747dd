/*
 * Draws a resource-allocation bitmap label near the start of each filtered heading when the
 * heading-resources option is on, taking images from an injected cache. The constructor subscribes
 * to the cache's heading-resources event and Disconnect unsubscribes; each event marks every
 * item's labels for redrawing.
 */
using System;
using System.Drawing;
using MineSched.Logic.Development;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Graphics
{
    public class ResourcesDrawer : FilteredHeadingsDrawer
    {
        public static readonly Size LabelImageSize = new Size(24, 24);

        private readonly IResourceAllocationImageCache resourceAllocationImageCache;

        public ResourcesDrawer(ICanvasView canvas, string layer, IResourceAllocationImageCache resourceAllocationImageCache) : base(canvas, layer)
        {
            this.resourceAllocationImageCache = resourceAllocationImageCache;

            // Subscribed here rather than in Connect, so Disconnect is where it is removed.
            this.resourceAllocationImageCache.UpdatedHeadingResources += ImageCacheUpdatedHeadingResources;
        }

        public override void Disconnect()
        {
            resourceAllocationImageCache.UpdatedHeadingResources -= ImageCacheUpdatedHeadingResources;
            base.Disconnect();
        }

        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingResources];
            }
        }

        protected override void DrawLabels(Heading heading, GraphicsItems graphics)
        {
            // A null image means this heading gets no label.
            Bitmap image = resourceAllocationImageCache.Get(heading);
            if (image == null)
                return;

            Vector3 resourceLabelPoint = GetResourceLabelPoint(heading);

            if (IsPointVisible(resourceLabelPoint))
            {
                // Centres the 24x24 bitmap on the label point by anchoring it at (12, 12).
                Point imageCentre = new Point(LabelImageSize.Width / 2, LabelImageSize.Height / 2);
                IGraphicsImage label = View.CreateImage(resourceLabelPoint, image, imageCentre, EntityLayerName);
                graphics.AddLabel(label);
            }
        }

        private Vector3 GetResourceLabelPoint(Heading heading)
        {
            // Places the label one twentieth of the way along the heading; e.g. a heading of
            // length 200 puts it at distance 10.
            return DistanceHelpers.GetPointAlong(heading, heading.Length / 20);
        }

        private void ImageCacheUpdatedHeadingResources(object sender, EventArgs e)
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
        }
    }
}
