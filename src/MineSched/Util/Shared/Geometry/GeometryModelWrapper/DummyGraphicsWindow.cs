/*
 * Graphics window for running the shared geometry model without a display: markers, highlights,
 * refresh and zoom calls are ignored.
 */
using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GeometryModelWrapper
{
    public class DummyGraphicsWindow : SharedGraphicsWindow
    {
        public override void drawMarker(double x, double y, double z, MarkerType marker)
        {
            // Do nothing
        }

        public override void eraseMarkers()
        {
            // Do nothing
        }

        public override void refreshHighlights()
        {
            // Do nothing
        }

        public override void refresh()
        {
            // Do nothing
        }

        public override void zoomToAllData()
        {
            // Do nothing
        }

        /// <summary>
        /// Reporting false means code polling for exit never sees a shutdown request.
        /// </summary>
        public override bool isExiting()
        {
            return false;
        }
    }
}
