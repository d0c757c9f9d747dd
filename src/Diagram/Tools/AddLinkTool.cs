using System.Drawing;
using System.Linq;

namespace Diagram.Tools
{
    /// <summary>
    /// Draws a new link: a left press on a node that may start a link pulls a link from it to the
    /// mouse, and releasing over a node that may end it asks CreateLink to make the link. The
    /// link drawn while dragging ends on an invisible node of no size that follows the mouse, and
    /// is removed when the drag ends.
    /// </summary>
    public abstract class AddLinkTool : ITool
    {
        IDiagramNode from;
        IDiagramNode dragEnd;
        ILink dragLink;
        IDiagramNode target;

        /// <summary>
        /// The style of the link drawn while dragging.
        /// </summary>
        protected abstract LinkStyle NewLinkStyle { get; }

        public bool InProgress
        {
            get { return dragLink != null; }
        }

        public virtual Image OverlayIcon
        {
            get { return null; }
        }

        public virtual object CustomCursor
        {
            get { return null; }
        }

        /// <summary>
        /// Whether a link may start at the node.
        /// </summary>
        public abstract bool CanCreateLink(IDiagram diagram, IDiagramNode from);

        /// <summary>
        /// Whether a link may go from one node to the other; by default any two different nodes.
        /// </summary>
        public virtual bool CanCreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to)
        {
            return from != to;
        }

        /// <summary>
        /// Makes the link between the two nodes (usually in the model the diagram shows).
        /// </summary>
        protected abstract void CreateLink(IDiagram diagram, IDiagramNode from, IDiagramNode to);

        public void Cancel(IDiagram diagram)
        {
            EndDrag(diagram);
        }

        public void MouseDown(IDiagram diagram, IDiagramEvent e)
        {
            if ((e.ButtonsChanged & Buttons.Left) == 0 || InProgress)
            {
                return;
            }
            var position = e.GetPosition(diagram);
            var node = GetNodeAt(diagram, position);
            if (node != null && CanCreateLink(diagram, node))
            {
                from = node;
                dragEnd = diagram.AddNode(null);
                dragEnd.Visible = false;
                dragEnd.Size = 0;
                dragEnd.Location = position;
                dragLink = diagram.AddLink(from, dragEnd, null, NewLinkStyle);
            }
        }

        public void MouseMoved(IDiagram diagram, IDiagramEvent e)
        {
            if (!InProgress)
            {
                return;
            }
            var position = e.GetPosition(diagram);
            diagram.MoveElement(dragEnd, position);

            var node = GetNodeAt(diagram, position);
            if (node != target)
            {
                // A node that may end the link is highlighted while the mouse is over it.
                if (target != null)
                {
                    diagram.SetState(target, Styles.Highlight, false);
                }
                target = node;
                if (target != null && CanCreateLink(diagram, from, target))
                {
                    diagram.SetState(target, Styles.Highlight, true);
                }
            }
            diagram.MouseCursor = target == null || CanCreateLink(diagram, from, target)
                ? DiagramCursor.Default
                : DiagramCursor.NoDrop;
        }

        public void MouseUp(IDiagram diagram, IDiagramEvent e)
        {
            if (!InProgress || (e.ButtonsChanged & Buttons.Left) == 0)
            {
                return;
            }
            var source = from;
            var node = GetNodeAt(diagram, e.GetPosition(diagram));
            // The dragged link goes before CreateLink runs, since CreateLink usually rebuilds the
            // diagram from the model.
            EndDrag(diagram);
            if (node != null && CanCreateLink(diagram, source, node))
            {
                CreateLink(diagram, source, node);
            }
        }

        /// <summary>
        /// The visible node under the position other than the link's own ends.
        /// </summary>
        IDiagramNode GetNodeAt(IDiagram diagram, PointD position)
        {
            return diagram.GetHitInformation(position)
                .Select(h => h.Element)
                .OfType<IDiagramNode>()
                .FirstOrDefault(n => n.Visible && n != dragEnd && n != from);
        }

        void EndDrag(IDiagram diagram)
        {
            if (target != null)
            {
                diagram.SetState(target, Styles.Highlight, false);
                target = null;
            }
            if (dragLink != null)
            {
                diagram.RemoveLink(dragLink);
                diagram.RemoveNode(dragEnd);
                dragLink = null;
                dragEnd = null;
                from = null;
                diagram.MouseCursor = DiagramCursor.Default;
            }
        }
    }
}
