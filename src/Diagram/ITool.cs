using System.Drawing;

namespace Diagram
{
    /// <summary>
    /// A mouse tool of a diagram (IDiagram.CurrentTool). The diagram hands it the mouse events it
    /// does not use itself for panning and zooming.
    /// </summary>
    public interface ITool
    {
        /// <summary>
        /// True while an operation (e.g. a drag) is under way; Cancel must end it.
        /// </summary>
        bool InProgress { get; }

        /// <summary>
        /// An icon shown beside the arrow cursor while the tool is current, or null.
        /// </summary>
        Image OverlayIcon { get; }

        /// <summary>
        /// A System.Windows.Forms.Cursor to show instead of the default, or null.
        /// </summary>
        object CustomCursor { get; }

        void Cancel(IDiagram diagram);

        void MouseDown(IDiagram diagram, IDiagramEvent e);

        void MouseMoved(IDiagram diagram, IDiagramEvent e);

        void MouseUp(IDiagram diagram, IDiagramEvent e);
    }
}
