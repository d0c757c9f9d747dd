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
    }
}
