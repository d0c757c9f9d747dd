namespace MineSched.WinForms.RunTimeCustomisation
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using MineSched.Util.RuntimeResources;

    /// <summary>
    /// A runtime resource which represents a WinForms property.
    /// </summary>
    public abstract class WinformsRuntimeResource : RuntimeResource
    {
        /// <summary>
        /// Gets the possible targets at the given physical point on containerControl for the given child.
        /// </summary>
        public abstract IEnumerable<string> GetPossibleTargetsAt(Control containerControl, Control child, Point location);
    }
}
