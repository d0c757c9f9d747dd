using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model.Development;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Base of the panels that a development section shows in dock panels beside the 3D canvas.
    /// The section switcher hands every panel the shared canvas and marks it initialized once the
    /// section is connected; the panel follows the canvas selection while it is connected.
    /// </summary>
    [ToolboxItem(false)]
    public class DevelopmentPanel : ScenarioAwareControl
    {
        private DevelopmentCanvas canvas;
        private bool initialized;

        /// <summary>
        /// The name of the section property that holds this panel.
        /// </summary>
        public string PanelPropertyName { get; set; }

        /// <summary>
        /// Gets or sets the 3D canvas shared by the panels of the development step.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevelopmentCanvas Canvas
        {
            get { return canvas; }
            set
            {
                // Re-assigning the same canvas does nothing, so handlers are never attached twice.
                if (!ReferenceEquals(canvas, value))
                {
                    if (canvas != null)
                    {
                        OnDisconnectCanvas();
                        canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
                    }
                    canvas = value;
                    if (canvas != null)
                    {
                        canvas.Selection.SelectionChanged += Selection_SelectionChanged;
                        OnConnectCanvas();
                    }
                }
            }
        }

        /// <summary>
        /// The selection of the connected canvas.
        /// </summary>
        protected FilteredSelection Selection
        {
            get { return canvas.Selection; }
        }

        /// <summary>
        /// The filtered view of the schedule that the connected canvas shows.
        /// </summary>
        protected FilteredScheduleSetup FilteredScheduleSetup
        {
            get { return canvas.FilteredScheduleSetup; }
        }

        /// <summary>
        /// The headings the canvas filter shows.
        /// </summary>
        protected Heading[] FilteredHeadings
        {
            get { return FilteredScheduleSetup.Headings; }
        }

        public bool IsInitialized
        {
            get { return initialized; }
        }

        /// <summary>
        /// Marks the panel initialized: OnInitialized runs now, OnDeferredAfterInitialized once the
        /// panel's action queue runs.
        /// </summary>
        public void SetInitialized()
        {
            // The flag is set before the hook runs, so OnInitialized sees IsInitialized as true.
            initialized = true;
            OnInitialized();
            ActionQueue.Add(OnDeferredAfterInitialized);
        }

        /// <summary>
        /// The dock panel caption: the runtime resource "DevelopmentPanel_{type name}_Caption" when
        /// one is defined, else the compiled resource of that key, else the type name.
        /// </summary>
        public string GetLocalisedCaption()
        {
            string captionResourceID = string.Format("DevelopmentPanel_{0}_Caption", GetType().Name);

            CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
            ITextResource textLabel = RuntimeResourceManager.Default.GetResource(RuntimeResourcesContainer.GLOBAL, captionResourceID, "label", currentUICulture) as ITextResource;

            if (textLabel != null)
            {
                return textLabel.Text;
            }
            return Properties.Resources.ResourceManager.GetString(captionResourceID, currentUICulture) ?? GetType().Name;
        }

        /// <summary>
        /// Called after the canvas is connected.
        /// </summary>
        protected virtual void OnConnectCanvas()
        {
        }

        /// <summary>
        /// Called before the canvas is disconnected, while it can still be used.
        /// </summary>
        protected virtual void OnDisconnectCanvas()
        {
        }

        /// <summary>
        /// Called when the selection of the connected canvas changes.
        /// </summary>
        protected virtual void OnCanvasSelectionChanged()
        {
        }

        /// <summary>
        /// Called when <see cref="SetInitialized"/> is called.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Called through the action queue after <see cref="OnInitialized"/>.
        /// </summary>
        protected virtual void OnDeferredAfterInitialized()
        {
        }

        /// <summary>
        /// The section switcher pre-disposes each panel as it leaves a section; once the panel has
        /// saved its settings and left the scenario it lets go of the canvas, so its handlers on
        /// the canvas selection and filter do not outlive it.
        /// </summary>
        internal override void OnPreDispose()
        {
            base.OnPreDispose();
            Canvas = null;
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            OnCanvasSelectionChanged();
        }
    }
}
