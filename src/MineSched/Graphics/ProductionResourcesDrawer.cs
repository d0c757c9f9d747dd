/*
 * Draws a resource-allocation bitmap label on each filtered location, taking the image from an
 * injected cache and placing it at the mesh triangle midpoint nearest the location's centre.
 * Connect and Disconnect add and remove a handler for the cache's location-resources event, and
 * that handler marks every item's labels for redrawing. Labels appear only when both the
 * filtered-labels and strategic-resource options are on.
 */
using System;
using System.Drawing;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Model;

namespace MineSched.Graphics
{
    public class ProductionResourcesDrawer : FilteredLocationsDrawer
    {
        /// <summary>
        /// Used only to derive the bitmap's anchor point in DrawLabels.
        /// </summary>
        public static readonly Size LabelImageSize = new Size(24, 24);

        private IResourceAllocationImageCache resourceAllocationImageCache;

        public ProductionResourcesDrawer(ICanvasView canvas, string layer, IResourceAllocationImageCache resourceAllocationImageCache) : base(canvas, layer)
        {
            this.resourceAllocationImageCache = resourceAllocationImageCache;
            Connect(Canvas.Scenario.ScheduleDefinition.Locations);
        }

        public override void Connect()
        {
            resourceAllocationImageCache.UpdatedLocationResources += ImageCacheUpdatedLocationResources;
            base.Connect();
        }

        public override void Disconnect()
        {
            resourceAllocationImageCache.UpdatedLocationResources -= ImageCacheUpdatedLocationResources;
            base.Disconnect();
        }

        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                DisplayOptions displayOptions = DevelopmentSetup.DisplayOptions;
                return displayOptions[DisplayOptions.Option.FilteredLabels] && displayOptions[DisplayOptions.Option.StrategicResource];
            }
        }

        /// <summary>
        /// A null image from the cache means this location gets no label, and a label point outside
        /// the visible area is skipped.
        /// </summary>
        protected override void DrawLabels(LocationDefinition location, GraphicsItems graphics)
        {
            Bitmap image = resourceAllocationImageCache.Get(location);
            if (image == null)
                return;

            Vector3 resourceLabelPoint = GetResourceLabelPoint(location);

            if (IsPointVisible(resourceLabelPoint))
            {
                // Anchors the bitmap at its middle: (24 / 2, 24 / 2) = (12, 12), so the image is
                // centred on the label point.
                Point imageCentre = new Point(LabelImageSize.Width / 2, LabelImageSize.Height / 2);
                IGraphicsImage label = View.CreateImage(resourceLabelPoint, image, imageCentre, EntityLayerName);
                graphics.AddLabel(label);
            }
        }

        private Vector3 GetResourceLabelPoint(LocationDefinition location)
        {
            // The point comes from the location's cached triangle mesh, so it lies on one of its
            // triangles rather than at an arbitrary centre.
            return TriangleMeshCache.Get(location).GetTriangleMidPointNearestToCentre();
        }

        /// <summary>
        /// Any cache update redraws labels for all locations, not just the ones whose images
        /// changed.
        /// </summary>
        private void ImageCacheUpdatedLocationResources(object sender, EventArgs e)
        {
            MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
        }
    }
}
