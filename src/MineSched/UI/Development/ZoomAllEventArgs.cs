using System.Collections.Generic;
using System.ComponentModel;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Arguments passed to the ZoomExtents handler
    /// </summary>
    public class ZoomAllEventArgs : CancelEventArgs
    {
        private IEnumerable<object> zoomObjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomAllEventArgs"/> class.
        /// </summary>
        public ZoomAllEventArgs()
        {
            ZoomToExtentsMode = ZoomToExtentsMode.AllSceneContent;
            ZoomObjects = null;
        }

        /// <summary>
        /// Gets or sets the zoom to extents mode.
        /// </summary>
        public ZoomToExtentsMode ZoomToExtentsMode { get; set; }

        /// <summary>
        /// Gets or sets the zoom objects.
        /// </summary>
        public IEnumerable<object> ZoomObjects
        {
            // Never null; with no objects set it returns an empty array, so callers can enumerate
            // without a check.
            get { return zoomObjects ?? new object[]{}; }
            set { zoomObjects = value; }
        }
    }
}
