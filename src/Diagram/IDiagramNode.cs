using System;
using System.Drawing;

namespace Diagram
{
    /// <summary>
    /// A node, drawn centred on its Location. A node with a Parent is drawn on its parent. The
    /// Bind methods make the node read its text, image and location from (and write them back to)
    /// its user object.
    /// </summary>
    public interface IDiagramNode : IDiagramElement
    {
        PointD Location { get; set; }

        string Text { get; set; }

        Image Image { get; set; }

        double Size { get; set; }

        IDiagramNode Parent { get; set; }

        void BindText(Func<string> getter, Action<string> setter = null);

        void BindImage(Func<Image> getter, Action<Image> setter = null);

        void BindLocation(Func<PointD> getter, Action<PointD> setter = null);
    }
}
