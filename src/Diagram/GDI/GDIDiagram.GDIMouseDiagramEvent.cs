using System.Windows.Forms;

namespace Diagram.GDI
{
    partial class GDIDiagram
    {
        /// <summary>
        /// Adapts a WinForms mouse event for tools. Key and button state are captured at
        /// construction, because ModifierKeys and MouseButtons always report the current state.
        /// </summary>
        private class GDIMouseDiagramEvent : IDiagramEvent
        {
            private bool _Control;
            private readonly MouseEventArgs args;
            private readonly bool dragging;
            private readonly Buttons down;

            public GDIMouseDiagramEvent(MouseEventArgs e, bool dragging)
            {
                args = e;
                // Control key state is captured now, not when a tool reads it.
                _Control = (ModifierKeys & Keys.Control) > 0;
                down = 0;

                // Records every button held at this moment. On MouseUp the released button is
                // missing here but still present in ButtonsChanged.
                if ((Control.MouseButtons & MouseButtons.Left) != 0)
                {
                    down |= Buttons.Left;
                }

                if ((Control.MouseButtons & MouseButtons.Middle) != 0)
                {
                    down |= Buttons.Middle;
                }

                if ((Control.MouseButtons & MouseButtons.Right) != 0)
                {
                    down |= Buttons.Right;
                }

                this.dragging = dragging;
            }

            #region IDiagramEvent Members

            /// <summary>
            /// Returns the diagram location of the event.
            /// </summary>
            /// <param name="diagram"></param>
            /// <returns></returns>
            public PointD GetPosition(IDiagram diagram)
            {
                // The conversion uses the camera as it is when called, not as it was when the
                // event occurred. The diagram must be a GDIDiagram.
                return ((GDIDiagram)diagram).ScreenToDiagram(args.X, args.Y);
            }

            /// <summary>
            /// True if the control key on the keyboard is down when the mouse event occurs.
            /// </summary>
            public bool IsControlDown
            {
                get
                {
                    return _Control;
                }
            }

            /// <summary>
            /// True if the mouse has been dragged, i.e. moved with a non-zero mouse button down between MouseDown and MouseUp events.
            /// </summary>
            public bool IsDragging
            {
                get { return dragging; }
            }

            /// <summary>
            /// Returns the buttons that triggered the MouseMove/MouseDown/MouseUp event.
            /// </summary>
            public Buttons ButtonsChanged
            {
                get 
                {
                    Buttons p = Buttons.None;

                    // Reflects the button named by the event itself. That is None for a plain
                    // move.
                    if ((args.Button & MouseButtons.Left) != 0)
                    {
                        p |= Buttons.Left;
                    }
                    if ((args.Button & MouseButtons.Middle) != 0)
                    {
                        p |= Buttons.Middle;
                    }
                    if ((args.Button & MouseButtons.Right) != 0)
                    {
                        p |= Buttons.Right;
                    }
                    return p;
                }
            }

            /// <summary>
            /// The buttons that are down when the mouse event occurs.
            /// </summary>
            public Buttons ButtonsDown
            {
                get 
                {
                    return down;
                }
            }
            #endregion
        }
    }
}
