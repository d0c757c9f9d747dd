/*
 * Base class for interactive view tools, where every hook is a virtual no-op and Cancel returns
 * false, so subclasses override only what they need. Initialise and Cleanup receive the
 * IGraphics3D view, the mouse hooks receive Mouse3DArgs, and DrawElastic draws on an
 * IGraphics3DOverlay. Setting ToolFeedback raises ToolFeedbackChanged when the value differs, and
 * OnPressed raises ButtonPressed.
 */
using System.Windows.Forms;
using System;
using MineSched.Maths;
using System.Drawing;

namespace MineSched.Graphics3D
{
    public class Tool3D
    {
        #region Events

        public event EventHandler ToolFeedbackChanged;
        public event EventHandler ButtonPressed;
        #endregion

        #region Properties

        private string toolFeedback;
        public virtual Image ToolbarIcon { get; protected set; }

        public bool HasClickAction { get; protected set; }

        public bool EnabledButton
        {
            get { return enabledButton; }
            set { enabledButton = value; }
        }

        private bool showOverlayIcon = true, enabledButton = true;

        public string ToolFeedback
        {
            get
            {
                // A null field is reported as an empty string.
                return toolFeedback ?? "";
            }
            set
            {
                // The check compares against the getter, not the field. Assigning "" while the
                // field is null raises nothing, but assigning null always passes the check and
                // raises the event.
                if (ToolFeedback != value)
                {
                    this.toolFeedback = value;
                    OnToolFeedbackChanged();
                }
            }
        }

        public bool ShowOverlayIcon
        {
            get { return showOverlayIcon; }
            set { showOverlayIcon = value; }
        }

        public virtual Image OverlayIcon { get; protected set; }
        
        public bool DoubleClicked { get; set; }

        #endregion

        #region Methods

        public virtual void Initialise(IGraphics3D view) { }
        public virtual void Cleanup(IGraphics3D view) { }
        public virtual bool Cancel()
        {
            return false;
        }

        public virtual void OnMouseDown(Mouse3DArgs args) { }
        public virtual void OnMouseUp(Mouse3DArgs args) { }
        public virtual void OnMouseMove(Mouse3DArgs args) { }

        public virtual void DrawElastic(IGraphics3DOverlay g) { }
        #endregion

        public virtual void ClickAction() { }

        protected virtual void OnToolFeedbackChanged()
        {
            // The null check skips raising when no handler is subscribed.
            if (ToolFeedbackChanged != null)
                ToolFeedbackChanged(this, EventArgs.Empty);
        }

        public virtual void OnPressed()
        {
            if (ButtonPressed != null)
                ButtonPressed(this, EventArgs.Empty);
        }
    }
}
