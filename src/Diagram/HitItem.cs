namespace Diagram
{
    /// <summary>
    /// One result of a hit test: the element hit and the part of it that was hit.
    /// </summary>
    public class HitItem
    {
        public HitItem(HitType type, IDiagramElement element)
        {
            Type = type;
            Element = element;
        }

        public HitType Type { get; private set; }

        public IDiagramElement Element { get; private set; }
    }
}
