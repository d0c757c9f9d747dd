/*
 * Describes a workflow item by a settable image, availability flag and caption.
 */
using System.Drawing;

namespace MineSched.UI.Core
{
    public interface IWorkflowItem
    {
        Image Image { get; set; }
        bool Available { get; set; }
        string Caption { get; set; }
    }
}
