using System;

namespace Diagram
{
    /// <summary>
    /// How a link is drawn. Straight links are solid arrows; the other styles are drawn as dotted
    /// curves.
    /// </summary>
    public enum LinkStyle
    {
        Straight,
        Bendy,
        Bezier,
        Dashed,
        Elbow,
        ImmediateSource,
    }

    /// <summary>
    /// Style effects that can be set on or cleared from diagram elements (see IDiagram.SetState).
    /// </summary>
    public enum Styles
    {
        Hover,
        Highlight,
        Connectors,
        Faded,
        Force,
        NonActive,
        Select,
        Tertiary,
    }

    public enum DiagramNodeShape
    {
        Ellipse,
        Rectangle,
        RoundedRectangle,
    }

    public enum DashStyles
    {
        Solid,
        Dash,
        Dot,
    }

    /// <summary>
    /// Units of a pen size: diagram units scale with the zoom, pixels stay the same on screen.
    /// </summary>
    public enum WidthUnits
    {
        Diagram,
        Pixels,
    }

    /// <summary>
    /// The kind of mouse cursor a tool asks the diagram to show.
    /// </summary>
    public enum DiagramCursor
    {
        Default,
        Custom,
        Hand,
        Drag,
        NoDrop,
    }

    [Flags]
    public enum Buttons
    {
        None = 0,
        Left = 1,
        Middle = 2,
        Right = 4,
    }

    /// <summary>
    /// Which part of an element a hit test found: a link, the body of a node or one of its ports.
    /// </summary>
    public enum HitType
    {
        Link,
        DiagramNodeMain,
        DiagramNodeWing,
    }
}
