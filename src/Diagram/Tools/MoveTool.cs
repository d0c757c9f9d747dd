using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Diagram.Tools
{
    /// <summary>
    /// Select-and-move: hovering marks the element under the mouse, a left click selects it (Ctrl
    /// toggles it in the selection, a click on empty space clears the selection), and a left drag
    /// moves the selected nodes. The optional filter names the elements the tool acts on; others
    /// are passed over as if they were not there.
    /// </summary>
    public class MoveTool : ITool
    {
        readonly Func<IDiagramElement, bool> filter;
        IDiagramElement[] hoverElements = new IDiagramElement[0];
        /// <summary>
        /// The nodes being dragged with their locations at mouse down; null when no drag is under
        /// way.
        /// </summary>
        Dictionary<IDiagramNode, PointD> dragStart;
        PointD downPosition;

        public MoveTool()
            : this(null)
        {
        }

        public MoveTool(Func<IDiagramElement, bool> filter)
        {
            this.filter = filter;
        }

        /// <summary>
        /// The element under the mouse (none or one).
        /// </summary>
        public IEnumerable<IDiagramElement> HoverElements
        {
            get { return hoverElements; }
        }

        public bool InProgress
        {
            get { return dragStart != null; }
        }

        public virtual Image OverlayIcon
        {
            get { return null; }
        }

        public virtual object CustomCursor
        {
            get { return null; }
        }

        bool Accepts(IDiagramElement element)
        {
            return filter == null || filter(element);
        }

        IDiagramElement GetElementAt(IDiagram diagram, PointD position)
        {
            return diagram.GetHitInformation(position)
                .Select(h => h.Element)
                .FirstOrDefault(e => e.Visible && Accepts(e));
        }

        public void Cancel(IDiagram diagram)
        {
            if (dragStart != null)
            {
                // The dragged nodes go back to where they were at mouse down.
                foreach (var pair in dragStart)
                {
                    diagram.MoveElement(pair.Key, pair.Value);
                }
                dragStart = null;
                diagram.MouseCursor = DiagramCursor.Default;
            }
        }

        public void MouseDown(IDiagram diagram, IDiagramEvent e)
        {
            if ((e.ButtonsChanged & Buttons.Left) == 0)
            {
                return;
            }
            downPosition = e.GetPosition(diagram);
            var hit = GetElementAt(diagram, downPosition);
            if (hit == null)
            {
                if (!e.IsControlDown)
                {
                    diagram.SelectNone();
                }
                return;
            }

            if (e.IsControlDown)
            {
                diagram.SetElementSelected(hit, !diagram.IsElementSelected(hit));
            }
            else if (!diagram.IsElementSelected(hit))
            {
                diagram.SelectedElements = new[] { hit };
            }

            // The selection change may have been cancelled, so the drag starts only on a node that
            // is now selected. Child nodes are placed by their parent and are not dragged.
            if (diagram.IsElementSelected(hit))
            {
                var nodes = diagram.SelectedElements.OfType<IDiagramNode>()
                    .Where(n => n.Parent == null && Accepts(n))
                    .ToDictionary(n => n, n => n.Location);
                dragStart = nodes.Count > 0 ? nodes : null;
            }
        }

        public void MouseMoved(IDiagram diagram, IDiagramEvent e)
        {
            var position = e.GetPosition(diagram);
            if (dragStart != null && (e.ButtonsDown & Buttons.Left) != 0)
            {
                if (e.IsDragging)
                {
                    var delta = position - downPosition;
                    foreach (var pair in dragStart)
                    {
                        diagram.MoveElement(pair.Key, pair.Value + delta);
                    }
                    diagram.MouseCursor = DiagramCursor.Drag;
                }
                return;
            }
            // The button went up outside the diagram, so the drag is over.
            dragStart = null;

            var hit = GetElementAt(diagram, position);
            var newHover = hit == null ? new IDiagramElement[0] : new[] { hit };
            if (!newHover.SequenceEqual(hoverElements))
            {
                diagram.SetState(hoverElements, Styles.Hover, false);
                hoverElements = newHover;
                diagram.SetState(hoverElements, Styles.Hover, true);
            }
            diagram.MouseCursor = hit is IDiagramNode ? DiagramCursor.Hand : DiagramCursor.Default;
        }

        public void MouseUp(IDiagram diagram, IDiagramEvent e)
        {
            if ((e.ButtonsChanged & Buttons.Left) != 0 && dragStart != null)
            {
                dragStart = null;
                diagram.MouseCursor = DiagramCursor.Hand;
            }
        }
    }
}
