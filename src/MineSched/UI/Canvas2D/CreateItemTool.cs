/*
 * Creates diagram items by clicking on the canvas, using the factory passed to the constructor. A
 * click on empty space runs the factory for the canvas's current scenario. If it returns an item,
 * the canvas diagram is synced and the node that wraps the item is found. That node is moved to
 * the click point, selected and scrolled into view. Unless Control alone is held, the canvas's
 * current action is then cancelled. A click on an existing node only selects it, and Cancel,
 * MouseMoved and MouseUp do nothing.
 */
using System;
using System.Windows.Forms;
using Diagram;
using MineSched.Model;
using MineSched.UI.Production.ScheduleSetup;
using ToolStripButton = System.Windows.Forms.ToolStripButton;

namespace MineSched.UI.Canvas2D
{
    internal class CreateItemTool : ITool
    {
        /// <summary>
        /// Returns the item for a scenario; a null result means nothing was created and the diagram
        /// is left untouched.
        /// </summary>
        private readonly Func<Scenario, INamedObject> createItem;
        private readonly SchemaPanel canvas;
        public CreateItemTool(SchemaPanel canvas, Func<Scenario, INamedObject> createItem)
        {
           
            this.createItem = createItem;
            this.canvas = canvas;
        }

        public Scenario CurrentScenario
        {
            get { return canvas.CurrentScenario; }
        }
        public SchemaPanel Canvas
        {
            get { return canvas; }
        }

        public bool InProgress
        {
            get { return false; }
        }

        public System.Drawing.Image OverlayIcon { get; set; }

        public object CustomCursor
        {
            get { return null; }
        }

        public void Cancel(IDiagram diagram)
        {
        }

        public void CreateItem(IDiagram diagram, PointD position) 
        {
            var item = createItem(CurrentScenario);
           
            if (item != null)
            {
                // The sync comes before the wrapper lookup so the lookup can see the new item; if
                // no wrapper is found, placing and selecting are skipped.
                Canvas.SyncDiagram(false);
                var itemWrapper = SchemaPanel.GetWrapper<IDiagramNode>(Canvas.Diagram.Nodes, item);
                if (itemWrapper != null)
                {
                    itemWrapper.Location = position;
                   //select the node to show its type
                    Canvas.Diagram.SelectedElements = new IDiagramElement[] {itemWrapper};
                    Canvas.Focus();
                    Canvas.DiagramView.MoveToSelected();
                }
                // Compared by equality, so Control pressed together with Shift or Alt still
                // cancels.
                if (Control.ModifierKeys != Keys.Control)
                {
                    canvas.CancelCurrentAction();
                   
                }
            }
        }

        public void MouseDown(IDiagram diagram, IDiagramEvent e)
        {
            //if nothing was created select only the item at the mouse down position
            var node = diagram.GetNodeAt(e.GetPosition(diagram));
            if (node == null)
            {
                //no item there - create one
                CreateItem(diagram, e.GetPosition(diagram));
            }
            else
            {
                Canvas.Diagram.SelectedElements = new IDiagramElement[] {node};
                Canvas.Focus();
            }
            
        }

        public void MouseMoved(IDiagram diagram, IDiagramEvent e)
        {
        }

        public void MouseUp(IDiagram diagram, IDiagramEvent e)
        {
        }
    }
}
