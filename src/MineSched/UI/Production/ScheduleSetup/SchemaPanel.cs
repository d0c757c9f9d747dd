#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diagram;
using Diagram.GDI;
using MineSched.Logic;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.Canvas2D;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using DevExpress.Utils.Menu;
using MineSched.Util.Localization;

#endregion

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// Subclasses adapt the panel through CreateDiagramSynchronizer, DoInitDiagram, CanvasSettings,
    /// DoSaveSettings and DoGetViewMenuItems; the base versions use an empty synchronizer, a fresh
    /// CanvasSettings and do nothing else. Implementing IToolTipControlClient lets the DevExpress
    /// tooltip controller ask GetObjectInfo for the tip under the mouse.
    /// </summary>
    [ToolboxItem(true)]
    public class SchemaPanel : ScenarioAwareControl, DevExpress.Utils.IToolTipControlClient
    {
        #region Fields

        /// <summary>
        /// Backing field for Synchronizer; assigning through the property disposes the previous
        /// instance first.
        /// </summary>
        private IDiagramSynchronizer synchronizer;
        /// <summary>
        /// Set by SyncDiagramLater and cleared at the end of SyncDiagram, so repeated
        /// SyncDiagramLater calls in between queue only one pending sync.
        /// </summary>
        private bool syncQueued;
        /// <summary>
        /// True when no zoom was saved; the next RaiseDiagramSynchronisedEvent then zooms to fit
        /// all and clears it.
        /// </summary>
        private bool _FirstShow;
        /// <summary>
        /// Nesting depth of SuspendSync/ResumeSync pairs (scenario connection, workbook transfer).
        /// While above zero, SyncDiagram only sets reSyncAtEnd.
        /// </summary>
        private int _SuspendCount;
        /// <summary>
        /// Element found under the mouse at the last hover change or during drag hover; null when
        /// the pointer is over empty space.
        /// </summary>
        private IDiagramElement lastMouseElement;
        /// <summary>
        /// Hover set last reported through ObjectUnderMouseChanged; each mouse move compares
        /// against it. Null before the first move.
        /// </summary>
        private IEnumerable<IDiagramElement> lastHoverElements;
        private bool showDefaultCollectionsOption = true;
        #endregion

        #region Constructors

        /// <summary>
        /// The empty synchronizer gives Synchronizer a value before any scenario is connected, so
        /// UpdateLinkVisibility on a selection change has an object to call.
        /// </summary>
        public SchemaPanel()
        {
            InitializeComponent();
            Synchronizer = new EmptyDiagramSynchronizer(Diagram);
            
            // 1. Get the DevExpress Tooltip controller
            DevExpress.Utils.ToolTipController tipController = DevExpress.Utils.ToolTipController.DefaultController;

            // 2. Add this panel as a tooltip client for the diagram view control.
            tipController.AddClientControl(gdiDiagram1, this);
        }

        #endregion

        #region Overrides and Overridables

        #region Properties

        #region Diagram

        #region Synchronizer

        /// <summary>
        /// The panel owns whichever synchronizer it holds: the setter disposes the old one before
        /// storing the new one.
        /// </summary>
        protected IDiagramSynchronizer Synchronizer
        {
            get { return synchronizer; }
            private set
            {
                if (synchronizer != null)
                {
                    synchronizer.Dispose();
                }

                synchronizer = value;
            }
        }

        #endregion
        #endregion

        public IDiagramView DiagramView { get { return gdiDiagram1; } }

        public IDiagram Diagram { get { return this.gdiDiagram1.Diagram; } }

        /// <summary>
        /// The getter returns the diagram's selected user objects. The setter maps each object to
        /// the first element whose UserObject is that same reference and drops objects with no
        /// element; e.g. setting {holderA, ruleX} when only holderA is drawn selects only holderA's
        /// element.
        /// </summary>
        public IEnumerable<object> SelectedObjects
        {
            get { return this.Diagram.SelectedObjects; }
            set
            {
                var wrappers = from item in value
                               select new { item, wrapped = GetWrapper(this.Diagram.Elements, item) } into a
                               where a.wrapped != null
                               select a.wrapped;
                // LINQ queries run lazily, so materialising here fixes the selection at this
                // moment instead of re-evaluating it whenever the diagram enumerates it.
                var array = wrappers.ToArray();
                this.Diagram.SelectedElements = array;
            }
        }

        public bool ShowDefaultCollectionsOption
        {
            get { return showDefaultCollectionsOption; }
            set { showDefaultCollectionsOption = value; }
        }
        #endregion

        /// <summary>
        /// All setup runs inside SuspendSync, so list events and image changes raised during setup
        /// do not each trigger a sync. The SyncDiagram call in InitDiagram only sets reSyncAtEnd,
        /// and the ResumeSync in finally performs the real sync once the count is back to zero.
        /// </summary>
        protected override void OnConnectScenario()
        {
            try
            {
                SuspendSync();

                // Replaces, and so disposes, the empty synchronizer with the one the subclass
                // supplies.
                Synchronizer = CreateDiagramSynchronizer();
                // With forceRecreateImage true, holder images are regenerated even when one
                // exists. Custom images are kept, but development collections are always redrawn.
                CheckForDefaultImages(CurrentScenario, true);

                // A workbook transfer is bracketed by a suspend/resume pair, so edits made during
                // a transfer cause one sync at the end instead of one per change.
                WorkbookSync.TransferStarted += WorkbookSync_TransferStarted;
                WorkbookSync.TransferFinished += WorkbookSync_TransferFinished;

                ScenarioImageMaker.CheckDefaultSettings(CurrentScenario.Configuration, CurrentScenario.DefaultSettings);
                // Material holders get their own handler so that newly added holders can also be
                // added to the selection; the other lists simply resync.
                AddVisibleScenarioListChanged(CurrentSchedule.ProductionRateRules, SchemaObjectChanged);
                AddVisibleScenarioListChanged(CurrentSchedule.MaterialHolders, MaterialHolderChanged);
                AddVisibleScenarioListChanged(CurrentSchedule.MaterialMovementRules, SchemaObjectChanged);
                AddVisibleScenarioListChanged(CurrentSchedule.MiningResources, SchemaObjectChanged);

                InitDiagram();
            }
            finally
            {
                ResumeSync();
            }
        }

        /// <summary>
        /// The base diagram is left unpopulated; subclasses override this to supply a synchronizer
        /// that builds elements.
        /// </summary>
        protected virtual IDiagramSynchronizer CreateDiagramSynchronizer()
        {
            return new EmptyDiagramSynchronizer(Diagram);
        }

        /// <summary>
        /// Restores the camera from CanvasSettings. With no saved zoom the view starts at 5 percent
        /// and _FirstShow makes the first finished sync zoom to fit everything.
        /// </summary>
        private void InitDiagram()
        {
            DoInitDiagram();

            DiagramView.CameraTarget = new PointD(this.CanvasSettings.FocusX, this.CanvasSettings.FocusY);

            if (this.CanvasSettings.ZoomPercent != null) 
            {
                _FirstShow = false;
                DiagramView.CameraZoomPercent = (float)this.CanvasSettings.ZoomPercent.Value;
            } 
            else
            {
                _FirstShow = true;
                DiagramView.CameraZoomPercent = 5;
            }

            // When reached from OnConnectScenario the count is positive, so this only marks a
            // pending sync.
            SyncDiagram();
        }

        protected virtual void DoInitDiagram()
        {
        }

        /// <summary>
        /// ResumeSync runs first so the pending sync happens before cluttered elements are
        /// organised. A finish without a matching start makes ResumeSync throw because the count is
        /// already zero.
        /// </summary>
        private void WorkbookSync_TransferFinished(object sender, EventArgs e)
        {
            ResumeSync();
            this.synchronizer.OrganizeClutteredElements();
        }

        /// <summary>
        /// Throws when no suspension is outstanding. It resyncs whenever a sync is pending, even if
        /// the count is still above zero; in that case SyncDiagram sees the count, sets reSyncAtEnd
        /// again and returns. Trace: count 2 → 1 with a pending sync defers again, and count 1 → 0
        /// runs it.
        /// </summary>
        private void ResumeSync()
        {
            if (_SuspendCount <= 0)
            {
                throw new Exception("Suspend count dropped to below zero");
            }

            this._SuspendCount--;

            if (this.reSyncAtEnd == true)
            {
                SyncDiagram();
            }
        }

        private void WorkbookSync_TransferStarted(object sender, EventArgs e)
        {
            SuspendSync();
        }

        private void SuspendSync()
        {
            this._SuspendCount++;
        }

        /// <summary>
        /// The backing field is assigned directly, so the Synchronizer setter's Dispose call is not
        /// made here. The workbook events are unhooked before the diagram elements are cleared.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            synchronizer = new EmptyDiagramSynchronizer(Diagram);

            WorkbookSync.TransferStarted -= WorkbookSync_TransferStarted;
            WorkbookSync.TransferFinished -= WorkbookSync_TransferFinished;

            this.Diagram.Clear();
        }

        /// <summary>
        /// Camera state is written back only while the panel is visible.
        /// </summary>
        protected override void OnScenarioSaving()
        {
            base.OnScenarioSaving();

            if (base.Visible == true)
            {
                SaveSettings();
            }
        }

        protected override void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            if (base.Visible == true)
            {
                SaveSettings();
            }
        }

        protected override void OnConfigurationChanged()
        {
            SyncDiagram();
        }

        /// <summary>
        /// The base getter returns a new object on each access, so values written by SaveSettings
        /// are not kept unless a subclass returns a stored instance.
        /// </summary>
        protected virtual CanvasSettings CanvasSettings
        {
            get { return new CanvasSettings(); }
        }

        /// <summary>
        /// Copies camera target and zoom before calling the subclass hook, so DoSaveSettings sees
        /// the current camera values.
        /// </summary>
        private void SaveSettings()
        {
            this.CanvasSettings.FocusX = this.DiagramView.CameraTarget.X;
            this.CanvasSettings.FocusY = this.DiagramView.CameraTarget.Y;
            this.CanvasSettings.ZoomPercent = this.DiagramView.CameraZoomPercent;

            DoSaveSettings();
        }

        protected virtual void DoSaveSettings()
        {
        }

        /// <summary>
        /// Restores the camera like InitDiagram, but keeps the current zoom when none was saved. It
        /// then syncs with organizeClutteredElements set.
        /// </summary>
        protected override void OnWorkflowChanged()
        {
            if (CurrentScenario != null)
            {
                DiagramView.CameraTarget = new PointD(this.CanvasSettings.FocusX, this.CanvasSettings.FocusY);

                if (this.CanvasSettings.ZoomPercent != null)
                {
                    DiagramView.CameraZoomPercent = (float)this.CanvasSettings.ZoomPercent.Value;
                }

                SyncDiagram(true);
            }
        }

        /// <summary>
        /// When material movement is spreadsheet-driven (its sheet makes the holders it names), a
        /// newly added holder is added to the current selection. DoSyncDiagram then keeps it
        /// selected through the user-object match.
        /// </summary>
        private void MaterialHolderChanged(object sender, ListChangedEventArgs e)
        {
            // NewIndex refers to CurrentSchedule.MaterialHolders, the list this handler is
            // registered on, so the index resolves the added holder.
            if (this.CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.MaterialMovement) &&
                e.ListChangedType == ListChangedType.ItemAdded)
            {
                int index = e.NewIndex;

                IMaterialHolder holder = CurrentSchedule.MaterialHolders[index];

                IDiagramNode wrapper = GetWrapper(Diagram.Nodes, holder);

                // Concat keeps the existing selection and adds the new holder's element.
                Diagram.SelectedElements = Diagram.SelectedElements.Concat(new IDiagramElement[] { wrapper });
            }

            // Every kind of list change resyncs, not only additions.
            SyncDiagram();
        }

        private void SchemaObjectChanged(object sender, ListChangedEventArgs e)
        {
            SyncDiagram();
        }

        /// <summary>
        /// While the move tool is active this returns the tool's hover elements, which can be
        /// several during a drag. Otherwise it returns one-element array holding lastMouseElement,
        /// which may be null.
        /// </summary>
        public IEnumerable<IDiagramElement> ObjectUnderMouse
        {
            get
            {
                if (this.Diagram.CurrentTool is Diagram.Tools.MoveTool)
                {
                    Diagram.Tools.MoveTool moveTool = (Diagram.Tools.MoveTool)this.Diagram.CurrentTool;
                    return moveTool.HoverElements;
                }
                else
                {
                    return new IDiagramElement[] { lastMouseElement };
                }
            }
        }

        private Point _MouseDownLocation;
        private bool _ShouldShowPopup;
        /// <summary>
        /// The popup is armed only when the right button is down; the location is kept so MouseMove
        /// can cancel the popup if the mouse is dragged.
        /// </summary>
        private void gdiDiagram1_MouseDown(object sender, MouseEventArgs e)
        {
            _MouseDownLocation = e.Location;
            if (MouseButtons == MouseButtons.Right)
            { 
                _ShouldShowPopup = true;
            }
            else
            { 
                _ShouldShowPopup = false;
            }
        }

        /// <summary>
        /// The menu opens at release only if the press was a right click that did not move beyond
        /// the threshold.
        /// </summary>
        private void gdiDiagram1_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ShouldShowPopup)
            {
                ShowPopupMenu(e.Location);
            }
        }

        private void gdiDiagram1_MouseMove(object sender, MouseEventArgs e)
        {
            Point newLocation = e.Location;

            // Moving more than 3 pixels on either axis since the press cancels the popup, so a
            // right-drag opens no menu. E.g. press at (100,100) and move to (104,101): the X
            // difference is 4 > 3, so no popup.
            if (Math.Abs(newLocation.X - _MouseDownLocation.X) > 3 ||
                Math.Abs(e.Location.Y - _MouseDownLocation.Y) > 3)
            {
                _ShouldShowPopup = false;
            }


            // Determine the diagram element under the mouse
            IDiagramElement currentElement = this.Diagram.GetElementAt(
                    this.DiagramView.ScreenToDiagram(e.X, e.Y));
            // On the first move there is no previous hover, so it is treated as empty.
            IEnumerable<IDiagramElement> lastHover = lastHoverElements ?? new IDiagramElement[0];
            IEnumerable<IDiagramElement> currentHover = (this.Diagram.CurrentTool is Diagram.Tools.MoveTool)
                ? ObjectUnderMouse.ToArray()
                : new IDiagramElement[] { currentElement };

            // Check if the mouse has moved off the last element
            var elementsToLeave = lastHover.Except(currentHover);
            var elementsToEnter = currentHover.Except(lastHover);
            // Except compares elements by reference, so the event fires once per change in the
            // hovered set. Moving from element A to empty space gives leave {A} and enter {null}.
            if (elementsToLeave.Any() || elementsToEnter.Any())
            {
                this.lastMouseElement = currentElement;    // This might be null if we have left the diagram
                this.lastHoverElements = currentHover;
                RaiseObjectUnderMouseChanged();
            }
        }

        /// <summary>
        /// Delete and Escape from the diagram control become the panel's Delete and Cancel events.
        /// </summary>
        private void gdiDiagram1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RaiseDeleteEvent();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelCurrentAction();
            }
        }

        /// <summary>
        /// Public so callers can cancel the current action exactly as Escape does.
        /// </summary>
        public void CancelCurrentAction()
        {
            RaiseCancelEvent();
        }

        public event EventHandler Cancel;

        public event EventHandler Delete;

        /// <summary>
        /// Raised at the end of every completed DoSyncDiagram.
        /// </summary>
        public event EventHandler DiagramSynchronised;

        public event EventHandler SelectedObjectChanged;
        /// <summary>
        /// Forwards the GDI diagram's changing event with its own args, so handlers see the same
        /// args object.
        /// </summary>
        public event EventHandler<SelectedObjectsChangingArgs> SelectedObjectChanging;
        public event EventHandler ObjectUnderMouseChanged;

        /// <summary>
        /// Subscribers receive the args before the menu is built and may change its Show* flags,
        /// add items or set Cancel.
        /// </summary>
        public event EventHandler<ShowingPopupEventArgs> ShowingPopup;

        private void RaiseSelectedObjectChanging(SelectedObjectsChangingArgs e)
        {
            if (SelectedObjectChanging != null)
            {
                SelectedObjectChanging(this, e);
            }
        }

        /// <summary>
        /// After notifying subscribers, removes the Select style from every element.
        /// </summary>
        internal void RaiseSelectedObjectChanged()
        {
            if (SelectedObjectChanged != null)
            {
                SelectedObjectChanged(this, new EventArgs());
            }

            this.ClearHighlights();
        }

        internal void RaiseCancelEvent()
        {
            if (Cancel != null)
            {
                Cancel(this, new EventArgs());
            }
        }

        private void RaiseDeleteEvent()
        {
            if (Delete != null)
            {
                Delete(this, new EventArgs());
            }
        }

        private void RaiseObjectUnderMouseChanged()
        {
            if (ObjectUnderMouseChanged != null)
            {
                ObjectUnderMouseChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Moves focus into the diagram control so that its KeyDown handler receives Delete and
        /// Escape.
        /// </summary>
        private void SchemaPanel_Enter(object sender, EventArgs e)
        {
            this.gdiDiagram1.Focus();
        }

        #endregion

        #region General methods

        /// <summary>
        /// Linear scan comparing UserObject by reference; the first match wins. Returns default(T),
        /// null for reference types, when nothing matches or elems is empty.
        /// </summary>
        internal static T GetWrapper<T>(IEnumerable<T> elems, object userObj) where T : IDiagramElement
        {
            foreach (T e in elems)
            {
                if (e.UserObject == userObj)
                    return e;
            }
            return default(T);
        }

        /// <summary>
        /// Lazy: yields one element per user object in userObjs order and skips unmatched objects.
        /// An object drawn by several elements yields only the first one.
        /// </summary>
        internal static IEnumerable<T> GetWrapper<T, U>(IEnumerable<T> elems, IEnumerable<U> userObjs) where T : IDiagramElement
        {
            foreach (U user in userObjs)
            {
                var wrapper = GetWrapper(elems, user);
                if (wrapper != null)
                {
                    yield return wrapper;
                }
            }
        }

        #region Diagram syncing

        /// <summary>
        /// Ensures every holder and mining resource has an image before the synchronizer draws it.
        /// </summary>
        private void CheckForDefaultImages()
        {
            CheckForDefaultImages(CurrentScenario);
            CheckForDefaultResourceImages(CurrentScenario);
        }

        /// <summary>
        /// Selection is captured as user objects, not elements, so after the update it is
        /// re-applied to whichever elements now carry those objects.
        /// </summary>
        private void DoSyncDiagram(bool organizeClutteredElements = false)
        {
            CheckForDefaultImages();

            object[] oldObjects = this.Diagram.SelectedObjects.ToArray();

            // Without a synchronizer the diagram is simply emptied.
            if (synchronizer != null)
            {
                synchronizer.UpdateDiagram(organizeClutteredElements);
            }
            else
            {
                this.Diagram.Clear();
            }
            
            // If there are nodes and none lies inside the visible bounds, the view re-centres on
            // all of them; an empty diagram leaves the camera alone.
            if (Diagram.Nodes.Any() && Diagram.Nodes.All(node => !DiagramView.VisibleBounds.Inside(node.Location)))
            {
                DiagramView.CentreOnAll();
            }
            
            this.Diagram.SelectedElements = GetWrapper(this.Diagram.Elements, oldObjects);

            // Brings the restored selection into view after it has been re-applied.
            DiagramView.MoveToSelected();

            RaiseDiagramSynchronisedEvent();
        }

        /// <summary>
        /// Schedules a sync instead of running it now: through BeginInvoke once the window handle
        /// exists, otherwise on the Load event. syncQueued collapses repeated calls into one
        /// pending request.
        /// </summary>
        internal void SyncDiagramLater()
        {
            if (!syncQueued)
            {
                syncQueued = true;
                if (IsHandleCreated)
                {
                    MethodInvoker invoker = null;
                    if (invoker == null)
                    {
                        invoker = delegate { SyncDiagram(); };
                    }
                    BeginInvoke(invoker);
                }
                else
                {
                    EventHandler handler = null;
                    if (handler == null)
                    {
                        handler = delegate { SyncDiagram(); };
                    }
                    this.Load += handler;
                }
            }
        }

        private bool syncingDiagram;
        private bool reSyncAtEnd;
        /// <summary>
        /// Re-entrant or suspended calls only set reSyncAtEnd. A call made while reSyncAtEnd is
        /// already true, as from ResumeSync, keeps that flag through the first pass, so a second
        /// pass follows at once.
        /// </summary>
        internal void SyncDiagram(bool organizeClutteredElements = false)
        {
            if (syncingDiagram || this._SuspendCount > 0)
            { 
                reSyncAtEnd = true;
                return;
            }

            try
            {
                this.syncingDiagram = true;
                DoSyncDiagram(organizeClutteredElements);
            }
            finally
            {
                this.syncingDiagram = false;
            }

            if (reSyncAtEnd)
            {
                this.reSyncAtEnd = false;
                SyncDiagram(organizeClutteredElements);
            }

            // The early return above leaves syncQueued set, so a deferred queued sync blocks
            // further queuing until the replayed sync completes here.
            syncQueued = false;
        }

        /// <summary>
        /// Zoom-to-fit happens only on the first sync after an InitDiagram with no saved zoom.
        /// RaiseSelectedObjectChanged, and with it ClearHighlights, runs here only when
        /// DiagramSynchronised has subscribers.
        /// </summary>
        private void RaiseDiagramSynchronisedEvent()
        {
            if (_FirstShow)
            {
                DiagramView.ZoomToFitAll();
                _FirstShow = false;
            }

            if (DiagramSynchronised != null)
            {
                DiagramSynchronised(this, new EventArgs());
                RaiseSelectedObjectChanged();
            }
        }

        #endregion Diagram syncing

        /// <summary>
        /// Ensures the location configuration first, then checks each material holder, all inside
        /// the scenario's update block.
        /// </summary>
        public static void CheckForDefaultImages(Scenario scenario, bool forceRecreateImage = false)
        {
            using (scenario.UpdateBlock())
            {
                Logic.ScheduleDefinitionHelpers.LocationHelper.EnsureLocationConfiguration(scenario);
                foreach (var holder in scenario.ScheduleDefinition.MaterialHolders)
                {
                    CheckForDefaultImages(scenario.DefaultSettings, holder, forceRecreateImage);
                }
            }
        }

        /// <summary>
        /// Only resources without an image get one; existing images are never replaced here.
        /// </summary>
        public static void CheckForDefaultResourceImages(Scenario scenario)
        {
            using (scenario.UpdateBlock())
            {
                foreach (MiningResource res in scenario.ScheduleDefinition.MiningResources)
                {
                    CheckForDefaultImage(res);
                }
            }
        }

        /// <summary>
        /// Ensures the default colour before building the image, because the image is made from the
        /// resource.
        /// </summary>
        public static void CheckForDefaultImage(Resource r)
        {
            if (r.Image == null)
            {
                ScenarioImageMaker.EnsureDefaultColour(r);
                r.SetImage(ScenarioImageMaker.MakeResourceImage(r), false);
            }
        }

        /// <summary>
        /// Mining locations use the surface or underground default depending on Configuration and
        /// get a random colour when none is set; other holder types take the next colour from their
        /// own default settings. Custom images are kept except for development collections, the
        /// process image ignores the colour, and holder types not listed are left unchanged.
        /// </summary>
        private static void CheckForDefaultImages(DefaultSettings settings, IMaterialHolder h, bool forceRecreateImage)
        {
            if (h.Image == null || forceRecreateImage)
            {
                if (h is LocationDefinition)
                {
                    LocationDefinition loc = h as LocationDefinition;
                    if (loc.LocationType == LocationDefinition.LocationTypes.Mining)
                    {
                        SchemaItemDefault def = (loc.Configuration == LocationDefinition.LocationConfiguration.Surface) ? settings.SurfaceMiningLocation : settings.UndergroundMiningLocation;
                        if (loc.ImageColor == null)
                        {
                            h.ImageColor = ScheduleDefinition.GetRandomColor();
                        }

                        if (loc.UseCustomImage == false)
                        {
                            h.SetImage(ScenarioImageMaker.MakeMiningLocationImage(def, loc.ImageColor, loc), false);
                        }
                    }
                    else
                    {
                        if (h.ImageColor == null)
                        {
                            h.ImageColor = settings.FillLocation.GetNextColor();
                        }

                        if (h.UseCustomImage == false)
                        {
                            h.SetImage(ScenarioImageMaker.MakeFillLocationImage(settings.FillLocation, h.ImageColor), false);
                        }
                    }
                }
                else if (h is StockpileDefinition)
                {
                    if (h.ImageColor == null)
                    {
                        h.ImageColor = settings.Stockpile.GetNextColor();
                    }

                    if (h.UseCustomImage == false)
                    {
                        h.SetImage(ScenarioImageMaker.MakeStockpileImage(settings.Stockpile, h.ImageColor), false);
                    }
                }
                else if (h is ProcessDefinition)
                {
                    if (h.ImageColor == null)
                    {
                        h.ImageColor = settings.Process.GetNextColor();
                    }

                    if (h.UseCustomImage == false)
                    {
                        h.SetImage(ScenarioImageMaker.MakeProcessImage(settings.Process), false);
                    }
                }
                else if (h is DevelopmentDefinition)
                {
                    if (h.ImageColor == null)
                    {
                        h.ImageColor = settings.DevelopmentCollection.GetNextColor();
                    }
                    h.SetImage(ScenarioImageMaker.MakeDevelopmentCollectionImage(settings.DevelopmentCollection, h.ImageColor), false);
                }
            }
        }

        private void gdiDiagram1_SelectedObjectChanging(object sender, SelectedObjectsChangingArgs e)
        {
            RaiseSelectedObjectChanging(e);
        }

        /// <summary>
        /// After the change is raised, the synchronizer updates link visibility, since which links
        /// are shown can depend on the selection.
        /// </summary>
        private void gdiDiagram1_SelectedObjectChanged(object sender, EventArgs e)
        {
            RaiseSelectedObjectChanged();
            this.Synchronizer.UpdateLinkVisibility();
        }

        /// <summary>
        /// Returns every element whose UserObject is that same reference; the list is empty when
        /// none match.
        /// </summary>
        public IList<IDiagramElement> GetElementsWithUserObject(object userObject)
        {
            List<IDiagramElement> matches = new List<IDiagramElement>();
            foreach (IDiagramElement e in this.Diagram.Elements)
            {
                if (e.UserObject == userObject)
                    matches.Add(e);
            }
            return matches;
        }
        /// <summary>
        /// Elements whose UserObject is null or not a T fail the is-check and are skipped before
        /// the comparer is called.
        /// </summary>
        public IList<IDiagramElement> GetElementsWithUserObject<T>(T userObject, IEqualityComparer<T> comparer)
        {
            List<IDiagramElement> matches = new List<IDiagramElement>();
            foreach (IDiagramElement e in this.Diagram.Elements)
            {
                if (e.UserObject is T && comparer.Equals((T)e.UserObject, userObject))
                    matches.Add(e);
            }
            return matches;
        }

        /// <summary>
        /// Compares Name with ==, so only exact, case-sensitive matches are returned; no pattern is
        /// expanded.
        /// </summary>
        public IList<IDiagramElement> GetMaterialHolderElementsMatching(string wildcard)
        {
            return new List<IDiagramElement>(
                from item in this.Diagram.Elements
                where item.UserObject is IMaterialHolder
                   && (item.UserObject as IMaterialHolder).Name == wildcard
                select item);
        }
        /// <summary>
        /// Lazy; a null filter yields nothing, and only material holders are offered to AcceptItem.
        /// </summary>
        public IEnumerable<IDiagramElement> GetMaterialHolderElementsMatching(ItemFilter wildcard)
        {
            foreach (IDiagramElement e in this.Diagram.Elements)
            {
                if (wildcard != null && e.UserObject is IMaterialHolder && wildcard.AcceptItem(e.UserObject as INamedObject))
                {
                    yield return e;
                }
            }
        }
        /// <summary>
        /// Lazy; offers only Resource user objects to the filter.
        /// </summary>
        public IEnumerable<IDiagramElement> GetAllocatedResourceElementsMatching(ItemFilter wildcard)
        {
            foreach (IDiagramElement e in this.Diagram.Elements)
            {
                if (e.UserObject is Resource && wildcard.AcceptItem(e.UserObject as Resource))
                {
                    yield return e;
                }
            }
        }
        /// <summary>
        /// Lazy; matches elements whose user object is an Activity equal to the given one under ==.
        /// </summary>
        public IEnumerable<IDiagramElement> GetActivityElements(Activity activity)
        {
            foreach (IDiagramElement e in this.Diagram.Elements)
            {
                if (e.UserObject is Activity && activity == (e.UserObject as Activity))
                {
                    yield return e;
                }
            }
        }

        /// <summary>
        /// Removes only the Select style; the Force style used for drag hover is left alone.
        /// </summary>
        public void ClearHighlights()
        {
            // clear selection for all elements
            foreach (IDiagramElement element in this.Diagram.Elements)
                this.Diagram.RemoveStyle(element, Styles.Select);
        }

        /// <summary>
        /// Drag coordinates are in screen space, so they are converted to diagram-control client
        /// coordinates, then to diagram coordinates. The Force style moves from the previous
        /// element to the new one only when the drag effect is Link. It shares lastMouseElement
        /// with mouse-move tracking.
        /// </summary>
        internal void SetDragTargetHoverStatus(DragEventArgs e)
        {
            Point p = this.gdiDiagram1.PointToClient(new Point(e.X, e.Y));
            var diagPoint = this.DiagramView.ScreenToDiagram(p.X, p.Y);
            IDiagramElement element = this.Diagram.GetElementAt(diagPoint);

            // check if we have just moved to or off the last diagram element
            if (element != this.lastMouseElement)
            {
                // update the diagram selection style
                if (this.lastMouseElement != null)
                    this.Diagram.RemoveStyle(this.lastMouseElement, Styles.Force);
                this.lastMouseElement = element;
                if (lastMouseElement != null && e.Effect == DragDropEffects.Link)
                    this.Diagram.AddStyle(this.lastMouseElement, Styles.Force);
            }
        }

        /// <summary>
        /// Raises the panel's own MouseDown first, then passes the event on to the diagram control.
        /// </summary>
        internal void SendMouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
            this.gdiDiagram1.SendMouseDown(e);
        }

        internal void SendMouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(e);
            this.gdiDiagram1.SendMouseUp(e);
        }
        #endregion

        #region Menu item event handlers

        private void itemZoomToAll_ItemClick(object sender, EventArgs e)
        {
            DiagramView.ZoomToFitAll();
        }

        private void itemCentreOnSelection_ItemClick(object sender, EventArgs e)
        {
            DiagramView.CentreOnSelected();
        }

        /// <summary>
        /// After confirmation, selected material holders are laid out around the centre of the
        /// selected nodes' bounds; with none selected, all holders are laid out around the origin.
        /// The view then zooms to fit.
        /// </summary>
        private void itemLayoutLayered_ItemClick(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.Yes == VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmCanvasOrganise))
            {
                // organise objects in an ordered layout based upon their flow
                var holders = Diagram.SelectedObjects.OfType<IMaterialHolder>();
                if (holders.Any())
                {
                    var bounds = Diagram.SelectedElements.OfType<IDiagramNode>().Bounds();
                    Logic.ScheduleDefinitionHelpers.LayoutHelper.LayoutDiagram(CurrentScenario.ScheduleDefinition, holders, bounds.Centre);
                }
                else
                {
                    Logic.ScheduleDefinitionHelpers.LayoutHelper.LayoutDiagram(CurrentSchedule, CurrentSchedule.MaterialHolders, new PointD(0, 0));
                }
                DiagramView.ZoomToFitAll();
            }
        }
        #endregion

        #region Popup menu


        #region Event handling

        /// <summary>
        /// The menu is built and shown only if no ShowingPopup subscriber set Cancel.
        /// </summary>
        private void ShowPopupMenu(Point location)
        {
            DXPopupMenu menu = new DXPopupMenu();
            var e = OnShowingPopupMenu(menu);
            if (e.Cancel == false)
            { 
                CreatePopupMenuItems(menu, e);
                ((IDXDropDownControl)menu).Show(this.barManager1, this, location);
            }
        }

        /// <summary>
        /// The defaults show selection items when something is selected and view items otherwise.
        /// The default-collections option needs a configuration other than None and
        /// ShowDefaultCollectionsOption set.
        /// </summary>
        private ShowingPopupEventArgs OnShowingPopupMenu(DXPopupMenu menu)
        {
            ShowingPopupEventArgs e = new ShowingPopupEventArgs(menu);
            
            e.ShowItemOrganise = true;
            e.ShowMaterialMovementOptions = true;

            if (Diagram.SelectedElements.Any())
            {
                e.ShowMenuForSelection = true;
                e.ShowMenuForView = false;
            }
            else
            {
                e.ShowMenuForSelection = false;
                e.ShowMenuForView = true;
            }

            e.ShowDefaultCollectionsOption = CurrentScenario.Configuration != ScenarioConfigurations.None && ShowDefaultCollectionsOption;
            
            if (ShowingPopup != null)
            {
                ShowingPopup(this, e);
            }

            return e;
        }

        /// <summary>
        /// Selection items need both a selection and the flag. If subscribers already put items
        /// into the menu and selection items exist, the first new item starts a group.
        /// </summary>
        private void CreatePopupMenuItems(DXPopupMenu menu, ShowingPopupEventArgs eventArgs)
        {
            List<DXMenuItem> items = new List<DXMenuItem>();

            if (Diagram.SelectedElements.Any() && eventArgs.ShowMenuForSelection)
            {
                items.AddRange(GetPopupItemsForSelected(eventArgs));
            }

            if (eventArgs.ShowMenuForView)
            {
                if (items.Count > 0 && menu.Items.Count > 0)
                {
                    items[0].BeginGroup = true;
                }

                items.AddRange(GetViewMenuItems(eventArgs));
            }

            foreach (var i in items)
            {
                menu.Items.Add(i);
            }
        }

        /// <summary>
        /// Order: zoom all, optional organise, subclass items, copy image; each of the built-in
        /// entries starts its own group.
        /// </summary>
        private IEnumerable<DXMenuItem> GetViewMenuItems(ShowingPopupEventArgs e)
        {
            List<DXMenuItem> items = new List<DXMenuItem>();

            items.Add(new DXMenuItem(Localizer.Format(() => Resources.Canvas2D_Menu_Zoomall), itemZoomToAll_ItemClick) { BeginGroup = true });
            if (e.ShowItemOrganise)
            {
                items.Add(new DXMenuItem(Localizer.Format(() => Resources.Canvas2D_Menu_Organise), itemLayoutLayered_ItemClick) { BeginGroup = true });
            }
            
            DoGetViewMenuItems(e, items);

            items.Add(new DXMenuItem(Localizer.Format(() => Resources.Canvas2D_Menu_CopyImage), capture_image) { BeginGroup = true });
            return items;
        }

        protected virtual void DoGetViewMenuItems(ShowingPopupEventArgs e, List<DXMenuItem> items)
        { 
        }

        private void capture_image(object sender, EventArgs e)
        {
            gdiDiagram1.CopyEMFToClipboard();
        }

        /// <summary>
        /// Organise is offered only when more than one selected object is a material holder or
        /// activity; e.g. two stockpiles show it, one does not.
        /// </summary>
        private IEnumerable<DXMenuItem> GetPopupItemsForSelected(ShowingPopupEventArgs e)
        {
            yield return new DXMenuItem(itemCentreOnSelection.Caption, itemCentreOnSelection_ItemClick);

            if (e.ShowItemOrganise)
            {
                var selectedHolders = this.Diagram.SelectedObjects;
                if (selectedHolders.Count(o => o is IMaterialHolder || o is Activity) > 1)
                {
                    yield return new DXMenuItem(itemLayoutLayered.Caption, itemLayoutLayered_ItemClick);
                }
            }
            yield return new DXMenuItem(Localizer.Format(() => Resources.Canvas2D_Menu_CopyImage), capture_image) { BeginGroup = true };
        }
        #endregion

        #endregion

        #region IToolTipControlClient Members

        // 3. Calculate Tooltip info for the diagram element under the point
        public DevExpress.Utils.ToolTipControlInfo GetObjectInfo(System.Drawing.Point point)
        {
            // point is in the panel's client coordinates; it goes through screen space to the
            // diagram control's client coordinates and then into diagram space. Returns null when
            // no element or user object is there, when ScheduleItemTooltips declines, or when any
            // exception is thrown.
            try
            {
                // convert the screen point to client coords
                Point p = this.gdiDiagram1.PointToClient(this.PointToScreen(point));
                PointD diagramPoint = this.DiagramView.ScreenToDiagram(p.X, p.Y);
                IDiagramElement element = this.Diagram.GetElementAt(diagramPoint);
                if (element != null && element.UserObject != null)
                {
                    DevExpress.Utils.ToolTipControlInfo ti = new DevExpress.Utils.ToolTipControlInfo();
                    ti.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                    ti.SuperTip = new DevExpress.Utils.SuperToolTip();
                    ti.Object = element.UserObject;

                    if (ScheduleItemTooltips.GetObjectInfo(CurrentSchedule, element.UserObject, ti, true))
                    {
                        return ti;
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion DevExpress.Utils.IToolTipControlClient Members

        // 4. Always show the "Tooltips"
        public bool ShowToolTips
        {
            // Tells the tooltip controller that tooltips are enabled for this client.
            get { return true; }
        }

        #region Disposer

        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The GDI diagram control behind DiagramView and Diagram.
        /// </summary>
        private GDIDiagram gdiDiagram1;
        /// <summary>
        /// Hosts the menu items whose captions are reused by the popup menu.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem itemCentreOnSelection;
        private DevExpress.XtraBars.BarButtonItem itemZoomToAll;
        private DevExpress.XtraBars.BarButtonItem itemLayoutLayered;
        private DevExpress.XtraBars.BarButtonItem itemLayoutSpring;
        internal DevExpress.XtraBars.BarCheckItem checkShowMaterialMovement;
        internal DevExpress.XtraBars.BarCheckItem checkShowMaterialMovementForSelected;
        internal DevExpress.XtraBars.BarCheckItem checkShowDefaultCollections;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarEditItem radioMaterialMovement;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;

        /// <summary>
        /// Designer layout: the GDI diagram is wired to the panel's selection, key and mouse
        /// handlers, and the bar manager holds the menu items. itemLayoutSpring is never visible,
        /// and the three show checks share GroupIndex 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemaPanel));
            this.gdiDiagram1 = new GDIDiagram();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.itemZoomToAll = new DevExpress.XtraBars.BarButtonItem();
            this.itemCentreOnSelection = new DevExpress.XtraBars.BarButtonItem();
            this.itemLayoutLayered = new DevExpress.XtraBars.BarButtonItem();
            this.itemLayoutSpring = new DevExpress.XtraBars.BarButtonItem();
            this.checkShowMaterialMovement = new DevExpress.XtraBars.BarCheckItem();
            this.checkShowMaterialMovementForSelected = new DevExpress.XtraBars.BarCheckItem();
            this.checkShowDefaultCollections = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.radioMaterialMovement = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // gdiDiagram1
            // 
            this.gdiDiagram1.BackColor = System.Drawing.Color.Black;
            this.gdiDiagram1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gdiDiagram1, "gdiDiagram1");
            this.gdiDiagram1.Name = "gdiDiagram1";
            this.gdiDiagram1.SelectedObjectsChanging += new System.EventHandler<SelectedObjectsChangingArgs>(this.gdiDiagram1_SelectedObjectChanging);
            this.gdiDiagram1.SelectedObjectsChanged += new System.EventHandler(this.gdiDiagram1_SelectedObjectChanged);
            this.gdiDiagram1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gdiDiagram1_KeyDown);
            this.gdiDiagram1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gdiDiagram1_MouseDown);
            this.gdiDiagram1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gdiDiagram1_MouseMove);
            this.gdiDiagram1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gdiDiagram1_MouseUp);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem2,
            this.itemCentreOnSelection,
            this.itemZoomToAll,
            this.itemLayoutLayered,
            this.itemLayoutSpring,
            this.checkShowMaterialMovement,
            this.checkShowDefaultCollections,
            this.barSubItem3,
            this.barButtonItem1,
            this.checkShowMaterialMovementForSelected,
            this.radioMaterialMovement});
            this.barManager1.MaxItemId = 12;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 1;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemZoomToAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCentreOnSelection),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemLayoutLayered, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemLayoutSpring),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkShowMaterialMovement, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkShowMaterialMovementForSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkShowDefaultCollections, true)});
            this.barSubItem2.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // itemZoomToAll
            // 
            resources.ApplyResources(this.itemZoomToAll, "itemZoomToAll");
            this.itemZoomToAll.Id = 3;
            this.itemZoomToAll.Name = "itemZoomToAll";
            this.itemZoomToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemZoomToAll_ItemClick);
            // 
            // itemCentreOnSelection
            // 
            resources.ApplyResources(this.itemCentreOnSelection, "itemCentreOnSelection");
            this.itemCentreOnSelection.Id = 2;
            this.itemCentreOnSelection.Name = "itemCentreOnSelection";
            this.itemCentreOnSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCentreOnSelection_ItemClick);
            // 
            // itemLayoutLayered
            // 
            resources.ApplyResources(this.itemLayoutLayered, "itemLayoutLayered");
            this.itemLayoutLayered.Id = 4;
            this.itemLayoutLayered.Name = "itemLayoutLayered";
            this.itemLayoutLayered.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemLayoutLayered_ItemClick);
            // 
            // itemLayoutSpring
            // 
            resources.ApplyResources(this.itemLayoutSpring, "itemLayoutSpring");
            this.itemLayoutSpring.Id = 5;
            this.itemLayoutSpring.Name = "itemLayoutSpring";
            this.itemLayoutSpring.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // checkShowMaterialMovement
            // 
            resources.ApplyResources(this.checkShowMaterialMovement, "checkShowMaterialMovement");
            this.checkShowMaterialMovement.Checked = true;
            this.checkShowMaterialMovement.GroupIndex = 1;
            this.checkShowMaterialMovement.Id = 6;
            this.checkShowMaterialMovement.Name = "checkShowMaterialMovement";
            // 
            // checkShowMaterialMovementForSelected
            // 
            resources.ApplyResources(this.checkShowMaterialMovementForSelected, "checkShowMaterialMovementForSelected");
            this.checkShowMaterialMovementForSelected.GroupIndex = 1;
            this.checkShowMaterialMovementForSelected.Id = 9;
            this.checkShowMaterialMovementForSelected.Name = "checkShowMaterialMovementForSelected";
            // 
            // checkShowDefaultCollections
            // 
            resources.ApplyResources(this.checkShowDefaultCollections, "checkShowDefaultCollections");
            this.checkShowDefaultCollections.GroupIndex = 1;
            this.checkShowDefaultCollections.Id = 10;
            this.checkShowDefaultCollections.Name = "checkShowDefaultCollections";
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 7;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // radioMaterialMovement
            // 
            resources.ApplyResources(this.radioMaterialMovement, "radioMaterialMovement");
            this.radioMaterialMovement.Edit = this.repositoryItemRadioGroup1;
            this.radioMaterialMovement.EditHeight = 70;
            this.radioMaterialMovement.Id = 11;
            this.radioMaterialMovement.Name = "radioMaterialMovement";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Columns = 1;
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items"), resources.GetString("repositoryItemRadioGroup1.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items2"), resources.GetString("repositoryItemRadioGroup1.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items4"), resources.GetString("repositoryItemRadioGroup1.Items5"))});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // SchemaPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdiDiagram1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SchemaPanel";
            this.Enter += new System.EventHandler(this.SchemaPanel_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
