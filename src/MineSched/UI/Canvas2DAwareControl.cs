/*
 * Extends ScenarioAwareControl with a single attachable SchemaPanel. SetCanvas hooks the panel's
 * SelectedObjectChanged event to the overridable CanvasSelectionChanged hook, and brackets
 * attaching and detaching with the OnConnectCanvas and OnDisconnectCanvas hooks.
 */
using System;
using MineSched.UI.Production.ScheduleSetup;

namespace MineSched.UI
{
    /// <summary>
    /// This class expands on ScenarioAwareControl by including canvas capabilities.
    /// </summary>
    public class Canvas2DAwareControl : ScenarioAwareControl
    {
        #region Properties

        private SchemaPanel canvas = null;

        public SchemaPanel Canvas
        {
            get { return canvas; }
        }

        #endregion

        #region Public Methods

        public void SetCanvas(SchemaPanel newCanvas)
        {
            // Swapping one canvas for a different non-null canvas throws. Passing null detaches
            // the current canvas. Passing the same instance detaches it and then reattaches it, so
            // both hooks fire.
            if (canvas != null && !object.ReferenceEquals(canvas, newCanvas) && newCanvas != null)
                throw new InvalidOperationException("Cannot set the canvas twice");

            if (canvas != null)
            {
                // OnDisconnectCanvas runs while Canvas still returns the old panel, so overrides
                // can unhook their own handlers from it.
                this.OnDisconnectCanvas();
                canvas.SelectedObjectChanged -= canvas_SelectedObjectChanged;
                canvas = null;
            }

            if (newCanvas != null)
            {
                canvas = newCanvas;
                canvas.SelectedObjectChanged += canvas_SelectedObjectChanged;
                this.OnConnectCanvas();
            }
        }

        #endregion
        
        #region Protected Methods

        protected virtual void OnConnectCanvas() { }
        protected virtual void OnDisconnectCanvas() { }

        #endregion

        #region Events and Event handlers

        protected virtual void CanvasSelectionChanged() { }

        void canvas_SelectedObjectChanged(object sender, EventArgs e)
        {
            CanvasSelectionChanged();
        }

        #endregion
    }
}
