using System;
using System.Linq;
using System.Windows.Forms;
using MineSched.Model.Development;
using MineSched.UI.GEMS;
using MineSched.Util.Localization;
using MineSched.WinForms;
using MineSched.Logic.Development;
using Option = MineSched.Model.DisplayOptions.Option;
using Tool3D = MineSched.Graphics3D.Tool3D;
using MineSched.Util;

namespace MineSched.UI.Development.Sections
{
    /// <summary>
    /// Section for loading a centreline design; it has no tool list of its own, and filtering and
    /// selection are turned off.
    /// </summary>
    internal class HeadingsSection : DevelopmentSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeadingsSection"/> class.
        /// </summary>
        public HeadingsSection()
        {
            // Both are set in the constructor so they apply before the section is first connected.
            AllowFiltering = false;
            AllowSelection = false;
        }

        /// <summary>
        /// Gets or sets the design overview panel.
        /// </summary>
        /// <value>The design overview panel.</value>
        [DevelopmentPanel("9E46A915-1D4C-49bd-8C55-82AE1FC05472")]
        public DesignOverviewPanel OverviewPanel { get; set; }

        /// <summary>
        /// Gets display options
        /// </summary>
        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new[]
                           {
                               Option.DigPolygons,
                               Option.Centrelines,
                               Option.Directions,
                               Option.HeadingNames,
                               Option.Connections,
                               Option.RelativeParameters,
                               Option.Profiles,
                               Option.Mesh,
                               Option.Grid,
                               Option.Axes,
                           };
            }
        }

        /// <summary>
        /// Called when a drag and drop enters this panel
        /// </summary>
        /// <param name="e"></param>
        /// <returns>true if this section can handle the drop, otherwise false</returns>
        protected override bool Over(DragEventArgs e)
        {
            string path = WinFormsHelper.GetFilename(e);
            // Only .str files are accepted, with the extension checked without regard to case; any
            // other file goes to the base handling.
            if (path != null && path.EndsWith(".str", StringComparison.OrdinalIgnoreCase))
            {
                // A Copy effect tells the drag source the file is read and not moved.
                e.Effect = DragDropEffects.Copy;
                return true;
            }
            return base.Over(e);
        }

        /// <summary>
        /// Called when a drag and drop is dropped on this panel
        /// </summary>
        /// <param name="e"></param>
        /// <returns>true if this section can handle the drop, otherwise false</returns>
        protected override bool Drop(DragEventArgs e)
        {
            string path = WinFormsHelper.GetFilename(e);
            if (path != null && path.EndsWith(".str", StringComparison.OrdinalIgnoreCase))
            {
                LoadCentrelineDesign(path);
                return true;
            }
            return base.Drop(e);
        }

        #region implementation

        /// <summary>
        /// Called when the device is first initialized. Used to update labels on the
        /// development canvas.
        /// </summary>
        protected override void OnInitialized()
        
        {
            UpdateLabel();
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() =>
                                                                  Properties.Resources.Headings_Section_Orbit_Tool_Feedback);
            // Attached on initialization and detached in OnDisconnectCanvas, so the two must stay
            // paired.
            base.CurrentDevelopment.Design.HeadingsChanged += Design_HeadingsChanged;
        }

        /// <summary>
        /// Called when the section is removed. Used to update the labels on
        /// the development canvas.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.OverlayLabelText = string.Empty;
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
            base.CurrentDevelopment.Design.HeadingsChanged -= Design_HeadingsChanged;
        }

        
        /// <summary>
        /// Called when connection to scenario should be made.
        /// </summary>
        protected override void OnConnectScenario()
        {
            //We want orbit tool enabled by default for this panel..
            Canvas.CurrentTool = Canvas.View.OrbitTool;
        }

        /// <summary>
        /// Called when the headings changed within the development. Used to update labels on the development canvas. 
        /// </summary>
        protected override void OnHeadingsChanged()
        {
            UpdateLabel();
        }

        private void LoadCentrelineDesign(string path)
        {
            var source = FileDialogHelper.CreateGeometrySourceFromFile(CurrentSchedule.WorkingDirectory, path, null, false, false, true);
            OverviewPanel.LoadCentrelineDesign(Owner, ScenarioReference, source, CurrentSchedule, Canvas);
        }

        private void UpdateLabel()
        {
            // The label update is queued for idle time, so several heading changes in a row leave
            // only a single label refresh to be done.
            IdleActionQueue.Default.Add(DeferUpdateLabel);
        }

        private void DeferUpdateLabel()
        {
            // Protect against case where event is raised after removed from control.
            if (Canvas != null)
            {
                string label = string.Empty;
                if (CurrentDevelopment != null && !CurrentDevelopment.Design.Headings.Any())
                {
                    // The hint is shown only when a development exists and its design has no
                    // headings; otherwise the label is cleared.
                    label = Localizer.Format(() => Properties.Resources.DevelopmentCanvas_ChooseDesign);
                }
                Canvas.OverlayLabelText = label;
            }
        }

        private void Design_HeadingsChanged(object sender, EventArgs e)
        {
            UpdateLabel();
        }
        #endregion
    }
}
