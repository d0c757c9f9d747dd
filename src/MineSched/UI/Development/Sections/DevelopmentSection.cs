using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.WinForms;

namespace MineSched.UI.Development.Sections
{
    /// <summary>
    /// Base for 3D development views. It ties a section to a canvas, supplies display options and a
    /// permanent filter, and loads dropped .dtm files as layers.
    /// </summary>
    public class DevelopmentSection : ScenarioReferenceWatcher, IModalSectionHandler, IVisibilityConstraintFormFactory, IDisposable, IDropHandler
    {
        private bool initialized;
        private DevelopmentCanvas canvas;

        public DevelopmentSection()
        {
            AllowFiltering = true;
            AllowSelection = true;
            initialized = false;
        }

        /// <summary>
        /// Gets or sets the window that should be used as the parent for dialogs launched from this development view (default: null).
        /// </summary>
        public IWin32Window Owner { get; set; }

        /// <summary>
        /// Gets the tool that should be selected by default when switching to this section. The default implementation of this property returns null.
        /// </summary>
        public virtual Tool3D DefaultTool { get { return null; } }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Shows the DevExpress dock panel containing the specified control.
        /// </summary>
        public void ShowPanel(Control control)
        {
            DockPanel dockPanel = FindDockPanel(control);
            if(dockPanel != null)
                dockPanel.Show();
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Shows or hides the DevExpress dock panel containing the specified control.
        /// </summary>
        public void SetPanelVisible(Control control, bool visible)
        {
            DockPanel dockPanel = FindDockPanel(control);
            if((dockPanel != null) && dockPanel.Visible != visible)
            {
                if(visible)
                    dockPanel.Show();
                else
                    dockPanel.Hide();
            }
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets or sets whether this development content should be available for filtering processes on the schedule.
        /// </summary>
        public bool AllowFiltering { get; set; }

        /// <summary>
        /// Gets or sets whether schedule processes should be shown with the 'selected' appearance when selected, 
        /// and whether this views should provide additional selection options.
        /// </summary>
        public bool AllowSelection { get; set; }

        /// <summary>
        /// Gets whether the value for the <see cref="Canvas"/> property has been connected
        /// and may be used safely.
        /// </summary>
        protected bool CanvasIsAvailable { get; private set; }

        /// <summary>
        /// Gets or sets the 3D Canvas that is used to display the schedule.
        /// </summary>
        public DevelopmentCanvas Canvas 
        {
            get { return canvas; } 
            set
            {
                // Re-assigning the same canvas does nothing, so handlers are never attached twice.
                if(!ReferenceEquals(canvas, value))
                {
                    if(canvas != null)
                    {
                        // Release the current canvas
                        CanvasIsAvailable = false;
                        DisconnectCanvas();
                    }
                    canvas = value;
                    if(canvas != null)
                    {
                        ConnectCanvas();
                        // Set only after ConnectCanvas finishes, so OnConnectCanvas runs while
                        // CanvasIsAvailable is still false.
                        CanvasIsAvailable = true;
                    }
                }
            }
        }
        public DevelopmentSetupStep SetupStep { get; set; }
        /// <summary>
        /// Throws if no canvas is connected.
        /// </summary>
        public ISelectionList Selection { get { return Canvas.Selection; } }


        /// <summary>
        /// Gets an array of 3D tools that may be active when this content is shown. The default implementation
        /// returns only the orbit tool of the canvas view.
        /// </summary>
        public virtual Tool3D[] AllowedTools { get { return new Tool3D[] { Canvas.View.OrbitTool }; } }

        /// <summary>
        /// Creates a <see cref="IVisibilityConstraintForm"/> that may be used in the Visibility Constraints Form.
        /// </summary>
        public virtual IVisibilityConstraintForm CreateVisibilityConstraintForm()
        {
            return new VisibilityConstraintForm(ScenarioReference, Canvas.FilteredScheduleSetup);
        }

        public override void Dispose()
        {
            // Clearing the canvas runs DisconnectCanvas, which detaches the event handlers before
            // the base disposes.
            Canvas = null;
            base.Dispose();
        }

        //-------------------------------------------------------------------------------------------------
        // Implementation of IDropHandler
        bool IDropHandler.Over(System.Windows.Forms.DragEventArgs e)
        {
            return Over(e);
        }
        bool IDropHandler.Drop(System.Windows.Forms.DragEventArgs e)
        {
            return Drop(e);
        }
        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Called when a file or set of files is dragged over the canvas.
        /// </summary>
        /// <param name="e">Event parameter.</param>
        /// <returns>Return true if the drag event should be considered handled, or false otherwise.</returns>
        protected virtual bool Over(System.Windows.Forms.DragEventArgs e)
        {
            string[] filenames = WinFormsHelper.GetFilenames(e);
            // The drag is accepted when at least one file has a .dtm extension. Other files in the
            // same drag are skipped when dropped.
            if (filenames.Any(IsDTMFilename))
            {
                e.Effect = DragDropEffects.Copy;
                return true;
            }
            return false;
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Called when a file or set of files is dropped on the canvas to complete a drag operation.
        /// </summary>
        /// <param name="e">Event parameter.</param>
        /// <returns>Return true if the drop event should be considered handled, or false otherwise.</returns>
        protected virtual bool Drop(System.Windows.Forms.DragEventArgs e)
        {
            string[] filenames = WinFormsHelper.GetFilenames(e);
            // The schedule is captured now, so the deferred load targets the schedule current at
            // drop time.
            var schedule = CurrentSchedule;

            Action dropAction = () => LoadDTMsAsLayersWithErrorHandling(schedule, filenames);

            // Ensure the drop is performed in the UI thread
            Canvas.BeginInvoke(dropAction);
            return true;
        }

        internal static bool IsDTMFilename(string filename)
        {
            // Null or empty names are rejected. The extension test ignores case, so "A.DTM"
            // matches.
            return string.IsNullOrEmpty(filename) == false && filename.EndsWith(".dtm", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Any exception from loading shows one failure dialog and returns false. Files loaded
        /// before the failure stay loaded.
        /// </summary>
        internal static bool LoadDTMsAsLayersWithErrorHandling(ScheduleDefinition schedule, string[] filenames)
        {
            try
            {
                LoadDTMsAsLayers(schedule, filenames);
                return true;
            }
            catch (Exception)
            {
                VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.OpenDTM_LoadFailed), string.Empty);
            }

            return false;
        }

        static void LoadDTMsAsLayers(ScheduleDefinition schedule, string[] filenames)
        {
            foreach (string filename in filenames)
            {
                if (IsDTMFilename(filename))
                {
                    // Load the DTM in layers mode
                    CanvasGraphicsHelper.CreateDTMDefinition(schedule, filename);
                }
            }
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Called after connecting to the canvas (inside the <see cref="ConnectCanvas"/> method).
        /// </summary>
        protected virtual void OnConnectCanvas()
        {
        }

        /// <summary>
        /// Called before disconnecting from the canvas (at the beginning of the <see cref="DisconnectCanvas"/> method).
        /// </summary>
        protected virtual void OnDisconnectCanvas()
        {
        }

        /// <summary>
        /// Called when the headings of the development design change.
        /// </summary>
        protected virtual void OnHeadingsChanged()
        {
        }

        /// <summary>
        /// Called when <see cref="SetInitialized"/> is called.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        //-------------------------------------------------------------------------------------------------

        public bool IsInitialized { get { return initialized; } }
        
        public void SetInitialized()
        {
            // The flag is set before the hook runs, so OnInitialized sees IsInitialized as true.
            initialized = true;
            OnInitialized();
        }

        /// <summary>
        /// Gets a filter that all visible processes must pass. The default implementation returns null.
        /// </summary>
        protected virtual IScheduleItemFilter SectionFilter { get { return null; } }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets an array of display options that should be editable by the user. The default implementation
        /// returns all possible display options.
        /// </summary>
        protected virtual Option[] AvailableDisplayOptions { get { return (Option[])Enum.GetValues(typeof(Option)); } }

        /// <summary>
        /// Gets an array of display options that should be automatically on by default. The default implementation returns
        /// no options.
        /// </summary>
        protected virtual Option[] AutoDisplayOptions { get { return new Option[] { }; } }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Connects to the development canvas.
        /// </summary>
        private void ConnectCanvas()
        {
            // The subscription order here is mirrored in reverse by DisconnectCanvas. Keep the two
            // methods in step when adding handlers.
            Canvas.CurrentDevelopment.Design.HeadingsChanged += Design_HeadingsChanged;
            Canvas.PopulatingDisplayOptions += Canvas_PopulatingDisplayOptions;
            OnConnectCanvas();
            // Set after OnConnectCanvas, so SectionFilter may depend on state prepared by an
            // override.
            Canvas.FilteredScheduleSetup.PermanentFilter = SectionFilter;
            // The menu is rebuilt right away, so the PopulatingDisplayOptions handler attached
            // above already takes part.
            Canvas.UpdateDisplayMenuItems(false);
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Disconnects from the development canvas.
        /// </summary>
        private void DisconnectCanvas()
        {
            // The hook runs first so overrides can still unsubscribe from the canvas while it is
            // connected.
            OnDisconnectCanvas();

            // The section filter is removed so it does not stay on a canvas shared with other
            // sections.
            Canvas.FilteredScheduleSetup.PermanentFilter = null;

            Canvas.PopulatingDisplayOptions -= Canvas_PopulatingDisplayOptions;
            CurrentDevelopment.Design.HeadingsChanged -= Design_HeadingsChanged;
        }

        //-------------------------------------------------------------------------------------------------

        void Design_HeadingsChanged(object sender, EventArgs e)
        {
            OnHeadingsChanged();
        }

        //-------------------------------------------------------------------------------------------------

        void Canvas_PopulatingDisplayOptions(object sender, PopulatingDisplayOptionsArgs e)
        {
            foreach (Option opt in AvailableDisplayOptions) {
                e.SetAvailable(opt, true);
            }
            foreach (Option opt in AutoDisplayOptions) {
                e.SetAuto(opt, true);
            }
            // Option.None is always marked auto, on top of any overrides.
            e.SetAuto(Option.None, true);
        }

        //-------------------------------------------------------------------------------------------------

        private DockPanel FindDockPanel(Control control)
        {
            DockPanel dockPanel = null;
            // Walks up the parent chain from the control itself. Returns null when no ancestor is
            // a DockPanel.
            while (control != null && dockPanel == null)
            {
                dockPanel = control as DockPanel;
                if (dockPanel == null)
                    control = control.Parent;
            }
            return dockPanel;
        }

        #region Implementation of IModalSectionHandler

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets the <see cref="IModalSectionController"/> that provides modal editing support for this section.
        /// This property delegates to the corresponding <see cref="DevelopmentSetupStep.ModalSectionController"/>.
        /// </summary>
        public IModalSectionController ModalSectionController { get { return SetupStep.ModalSectionController; } }

        //---------------------------------------------------------------------------------------------

        /// <summary>
        /// Called when changes to the currently active tool model have been committed.
        /// </summary>
        public virtual void OnCommitModalSectionChanges()
        {
        }

        //---------------------------------------------------------------------------------------------

        /// <summary>
        /// Called when changes to the currently active tool model have been cancelled.
        /// </summary>
        public virtual void OnCancelModalSectionChanges()
        {
        }

        #endregion

    }
}
