using Diagram;
using System;

namespace MineSched.UI.Canvas2D
{
    /// <summary>
    /// used for layout views that are currently not available or selected
    /// it is really needed for performance as updating the diagram of the material flow is really time consuming
    /// even if it is not displayed. Therfore the fix change of DiagramSynchronizer is also not the way to go.
    /// </summary>
    internal class EmptyDiagramSynchronizer : IDiagramSynchronizer, IDisposable
    {
        private readonly IDiagram diagram;
        public EmptyDiagramSynchronizer (IDiagram diagram)
        {
            this.diagram = diagram;
        }

        public void UpdateDiagram(bool organizeClutteredElements)
        {
            // The diagram is emptied instead of rebuilt, so a hidden view holds no nodes until a
            // real synchronizer replaces this one.
            diagram.Clear();
        }

        public void UpdateLinkVisibility()
        {
            return;
        }
        
        public void OrganizeClutteredElements()
        {
            //in this sync-type we need no reorganisation of elements
            return;
        }
        
        public void Dispose()
        {
        }
    }
}
