using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Diagram
{
    /// <summary>
    /// Arguments of IDiagram.SelectedObjectsChanging: the user objects selected before and after
    /// the upcoming change. Setting Cancel stops the change.
    /// </summary>
    public class SelectedObjectsChangingArgs : CancelEventArgs
    {
        public SelectedObjectsChangingArgs(IEnumerable<object> oldSelectedObjects, IEnumerable<object> newSelectedObjects)
        {
            OldSelectedObjects = oldSelectedObjects.ToArray();
            NewSelectedObjects = newSelectedObjects.ToArray();
        }

        public IEnumerable<object> OldSelectedObjects { get; private set; }

        public IEnumerable<object> NewSelectedObjects { get; private set; }

        /// <summary>
        /// The first object the change adds to the selection, or null when it only removes.
        /// </summary>
        public object NewSelectedObject
        {
            get { return NewSelectedObjects.Except(OldSelectedObjects).FirstOrDefault(); }
        }
    }
}
