namespace Diagram
{
    /// <summary>
    /// A mouse event as a tool sees it.
    /// </summary>
    public interface IDiagramEvent
    {
        /// <summary>
        /// The diagram location of the event.
        /// </summary>
        PointD GetPosition(IDiagram diagram);

        bool IsControlDown { get; }

        /// <summary>
        /// True once the mouse has moved with a button down since the last MouseDown.
        /// </summary>
        bool IsDragging { get; }

        /// <summary>
        /// The buttons that raised the event (none for a plain move).
        /// </summary>
        Buttons ButtonsChanged { get; }

        /// <summary>
        /// The buttons held when the event occurred.
        /// </summary>
        Buttons ButtonsDown { get; }
    }
}
