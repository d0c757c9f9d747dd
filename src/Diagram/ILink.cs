namespace Diagram
{
    /// <summary>
    /// A link from one node to another, with an optional label.
    /// </summary>
    public interface ILink : IDiagramElement
    {
        IDiagramNode From { get; }

        IDiagramNode To { get; set; }

        string Text { get; set; }

        /// <summary>
        /// The colours the link is drawn in; the first is its draw colour.
        /// </summary>
        System.Drawing.Color[] Colors { get; set; }

        /// <summary>
        /// Sideways shift of the link, so parallel links between the same nodes stay apart.
        /// </summary>
        float Offset { get; set; }
    }
}
