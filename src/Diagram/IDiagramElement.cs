namespace Diagram
{
    /// <summary>
    /// A node or link of a diagram, standing for the UserObject it shows.
    /// </summary>
    public interface IDiagramElement
    {
        object UserObject { get; set; }

        bool Visible { get; set; }
    }
}
