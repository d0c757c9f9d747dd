/*
 * Carries one mouse event to a Tool3D's OnMouseDown, OnMouseUp and OnMouseMove handlers. It holds
 * button and modifier state and screen points for the current and previous positions and for each
 * button's last press and release. ToolActivated, DisplayChanged and SelectionChanged are public
 * read/write flags a handler can set.
 */
using System.Windows.Forms;
using System.Drawing;
using MineSched.Maths;
using System;

namespace MineSched.Graphics3D
{
    public class Mouse3DArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current view.
        /// </summary>
        /// <value>The current view.</value>
        public IGraphics3D Viewport { get; set; }
        public MouseButtons ButtonChanged { get; set; }
        public bool ControlDown { get; set; }
        public bool ShiftDown { get; set; }
        public bool AltDown { get; set; }
        /// <summary>
        /// PreviousButtonsDown sits beside ButtonsDown, so a handler can compare the button set
        /// before and after this event.
        /// </summary>
        public MouseButtons PreviousButtonsDown { get; set; }
        public MouseButtons ButtonsDown { get; set; }
        public Point CurrentPos { get; set; }
        public Point PreviousPos { get; set; }
        public Point LeftDownPos { get; set; }
        public Point LeftUpPos { get; set; }
        public Point MiddleDownPos { get; set; }
        public Point MiddleUpPos { get; set; }
        public Point RightDownPos { get; set; }
        public Point RightUpPos { get; set; }
        /// <summary>
        /// These Segment properties mirror the Point properties above name for name, one for each
        /// screen position.
        /// </summary>
        public Segment CurrentWorld { get; set; }
        public Segment PreviousWorld { get; set; }
        public Segment LeftDownWorld { get; set; }
        public Segment LeftUpWorld { get; set; }
        public Segment MiddleDownWorld { get; set; }
        public Segment MiddleUpWorld { get; set; }
        public Segment RightDownWorld { get; set; }
        public Segment RightUpWorld { get; set; }

        public bool ToolActivated { get; set; }
        public bool DisplayChanged { get; set; }
        public bool SelectionChanged { get; set; }
        #endregion
    }
}
