namespace Diagram
{
    /// <summary>
    /// The camera onto a diagram: where it looks, how far it is zoomed, and framing moves.
    /// </summary>
    public interface IDiagramView
    {
        IDiagram Diagram { get; }

        /// <summary>
        /// The diagram point at the centre of the view.
        /// </summary>
        PointD CameraTarget { get; set; }

        /// <summary>
        /// 100 is no zoom, 200 is zoomed in, 50 zoomed out.
        /// </summary>
        float CameraZoomPercent { get; set; }

        RectD VisibleBounds { get; }

        PointD ScreenToDiagram(double x, double y);

        void ZoomToFit(RectD rectangle);

        void ZoomToFitAll();

        void ZoomToFitSelected();

        void CentreOnAll();

        void CentreOnSelected();

        void MoveToSelected();
    }
}
