using System;
using System.Collections.Generic;

namespace Diagram
{
    /// <summary>
    /// A diagram of nodes joined by links, with decorations drawn over them. It keeps the
    /// selection, hit-tests diagram locations, sets style effects on elements and hands mouse
    /// events to its current tool.
    /// </summary>
    public interface IDiagram
    {
        /// <summary>
        /// Raised before the selected user objects change; the change can be cancelled.
        /// </summary>
        event EventHandler<SelectedObjectsChangingArgs> SelectedObjectsChanging;

        /// <summary>
        /// Raised when the selected user objects have changed.
        /// </summary>
        event EventHandler SelectedObjectsChanged;

        IEnumerable<IDiagramElement> Elements { get; }

        IEnumerable<IDiagramNode> Nodes { get; }

        IEnumerable<IDiagramElement> SelectedElements { get; set; }

        IEnumerable<object> SelectedObjects { get; }

        ITool CurrentTool { get; set; }

        DiagramCursor MouseCursor { get; set; }

        void SelectNone();

        void Clear();

        IDiagramNode AddNode(object userObject);

        void RemoveNode(IDiagramNode node);

        ILink AddLink(IDiagramNode from, IDiagramNode to, object userObject, LinkStyle style = LinkStyle.Straight);

        void RemoveLink(ILink link);

        void RemoveAllLinks();

        IDecoration AddDecoration();

        void RemoveDecoration(IDecoration decoration);

        bool IsElementSelected(IDiagramElement element);

        void SetElementSelected(IDiagramElement element, bool selected);

        IDiagramNode GetNodeAt(PointD location);

        IDiagramElement GetElementAt(PointD location);

        IEnumerable<HitItem> GetHitInformation(PointD location);

        IEnumerable<ILink> GetLinksFor(IDiagramNode node);

        IEnumerable<ILink> GetVisibleLinksFor(IDiagramNode node);

        PointD ScreenToDiagram(double x, double y);

        void DiagramToScreen(PointD location, out double x, out double y);

        void SetState(IEnumerable<IDiagramElement> elems, Styles style, bool state);

        void SetState(IDiagramElement elem, Styles style, bool state);

        void AddStyle(IDiagramElement elem, Styles style);

        void RemoveStyle(IDiagramElement elem, Styles style);

        void MoveElement(IDiagramNode n, PointD newCentre);
    }
}
