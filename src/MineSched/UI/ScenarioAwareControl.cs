/*
 * Base user control that forwards each event of a private ScenarioReferenceWatcher to an
 * overridable hook, and exposes the watcher's scenario, schedule, development and task queue.
 * Subclasses register binding-list handlers through AddVisibleScenarioListChanged. A list change
 * that arrives while the control is hidden or the scenario is updating is queued. The queue is
 * replayed as a Reset when visibility changes or the scenario finishes updating. Disconnecting the
 * scenario unhooks all registered handlers and empties that queue. Disposal runs OnPreDispose,
 * which recurses into child controls, removes message filters, disposes the watcher and releases
 * the tooltip controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using MineSched.Logic;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.WinForms;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI
{
    [ToolboxItem(false)]
    public partial class ScenarioAwareControl : XtraUserControl
    {
        /// <summary>
        /// Every scenario-related property reads through this watcher without a null check, and its
        /// events drive the virtual hooks below. It is disposed in OnPreDispose.
        /// </summary>
        private readonly ScenarioReferenceWatcher watcher;

        public event EventHandler ConnectScenario;
        public event EventHandler DisconnectScenario;

        #region ScenarioReference

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IScenarioReference ScenarioReference
        {
            get { return watcher.ScenarioReference; }
            set { watcher.ScenarioReference = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Scenario CurrentScenario
        {
            get { return watcher.CurrentScenario; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowSections CurrentSection
        {
            get
            {
                // With no workflow, the enum's default value is returned instead of throwing.
                if (Workflow == null)
                    return default(WorkflowSections);
                return Workflow.CurrentSection;
            }
        }

        public Workflow Workflow
        {
            get
            {
                if (ScenarioReference == null)
                    return null;
                return ScenarioReference.Workflow;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleDefinition CurrentSchedule
        {
            get { return watcher.CurrentSchedule; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevelopmentSetup CurrentDevelopment
        {
            get { return watcher.CurrentDevelopment; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITaskQueue TaskQueue
        {
            get
            {
                return watcher.TaskQueue;
            }
        }


        #endregion

        #region Title and Help

        private string _Title = "";

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public HelpProvider HelpProvider
        {
            get { return helpProviderComponent; }
        }

        #endregion

        #region Idle Action Queue

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NonDuplicatingPrioritisedActionQueue ActionQueue
        {
            // Returns the shared IdleActionQueue.Default, so all controls enqueue into one queue.
            get { return IdleActionQueue.Default; }
        }

        #endregion

        public ScenarioAwareControl()
        {
            watcher = new ScenarioReferenceWatcher();

            // Event subscriptions
            watcher.ConnectScenarioReference += (s, e) => OnConnectScenarioReference();
            watcher.DisconnectScenarioReference += (s, e) => OnDisconnectScenarioReference();
            watcher.ConnectScenario += (s, e) => DoOnConnectScenario();
            watcher.DisconnectScenario += (s, e) => DoOnDisconnectScenario();
            watcher.AdvancedSettingsChanged += (s, e) => OnAdvancedSettingsChanged();
            watcher.AdvancedWorkbookSettingsChanged += (s, e) => OnAdvancedWorkbookSettingsChanged();
            watcher.WorkflowChanging += (s, e) => OnWorkflowChanging(e);
            watcher.WorkflowChanged += (s, e) => OnWorkflowChanged();
            watcher.ConfigurationChanged += (s, e) => OnConfigurationChanged();
            watcher.ScenarioSaving += (s, e) => DoOnScenarioSaving();
            watcher.SaveSettings += (s, e) => OnSaveSettings(e.Settings);
            watcher.LoadSettings += (s, e) => OnLoadSettings(e.Settings);
            watcher.ScenarioUpdated += (s, e) => DoOnScenarioUpdated();
            
            // Must be last, so anything thats been set up is available
            using (MSLog.Block("Calling ScenarioAwareControl.InitializeComponent() for type {0}", GetType().Name))
            {
                InitializeComponent();
            }

            // Registers the tooltip controller with the shared setup. OnPreDispose removes it
            // again, so these two calls must stay paired.
            DefaultToolTipControllerSetup.Default.Setup(defaultToolTipController.DefaultController);
        }

        private void ScenarioAwareControl_Resize(object sender, EventArgs e)
        {
            Invalidate();
            PerformLayout();
        }

        protected virtual void DoOnScenarioSaving()
        {
            // Validate runs before OnScenarioSaving, so the focused editor's pending value is
            // committed before subclasses react to the save.
            Validate();
            OnScenarioSaving();
        }

        /// <summary>
        /// Pairs a list with a handler. It holds either the wrapper actually subscribed to the
        /// list, or the caller's handler waiting to be replayed.
        /// </summary>
        private class ListChangedPair
        {
            public IBindingList List;
            public ListChangedEventHandler Handler;
        }

        /// <summary>
        /// Wrappers subscribed by AddVisibleScenarioListChanged, kept so DoOnDisconnectScenario can
        /// unsubscribe each one.
        /// </summary>
        private readonly List<ListChangedPair> listChangedEventHandlers = new List<ListChangedPair>();
        /// <summary>
        /// Caller handlers waiting to be replayed, at most one entry per list and handler, drained
        /// by TryToFlushPendingEvents.
        /// </summary>
        private readonly List<ListChangedPair> pendingListEvents = new List<ListChangedPair>();

        protected void AddVisibleScenarioListChanged(IBindingList list, Action action)
        {
            // Each call wraps the action in a new delegate, so two registrations of the same
            // action get separate pending entries.
            AddVisibleScenarioListChanged(list, (s, e) => action());
        }

        protected void AddVisibleScenarioListChanged(IBindingList list, ListChangedEventHandler handler)
        {
            // The wrapper calls the handler at once only when the control is visible, a scenario
            // is connected and that scenario is not updating. Otherwise it queues the handler for
            // later replay.
            ListChangedEventHandler simpleHandler = (sender, args) =>
            {
                if (Visible && CurrentScenario != null && !CurrentScenario.IsUpdating)
                {
                    handler(sender, args);
                }
                else
                {
                    bool AlreadyExists = false;
                    // The pending queue holds at most one entry per list and handler, so a burst of
                    // changes to the same list while hidden or busy collapses into a single replay.
                    foreach (var Pair in pendingListEvents)
                    {
                        if (ReferenceEquals(Pair.List, sender) && Pair.Handler == handler)
                        {
                            AlreadyExists = true;
                            break;
                        }
                    }

                    if (!AlreadyExists)
                    {
                        // Stores the caller's handler, not the wrapper, so a replay calls it
                        // directly without the visibility check.
                        pendingListEvents.Add(new ListChangedPair { List = list, Handler = handler });
                    }
                }
            };
            listChangedEventHandlers.Add(new ListChangedPair { List = list, Handler = simpleHandler });

            // The list stays hooked until DoOnDisconnectScenario. No method removes a single
            // registration.
            list.ListChanged += simpleHandler;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Flushing is attempted on both show and hide. On hide the loop condition fails at
            // once, so nothing runs.
            TryToFlushPendingEvents();

            base.OnVisibleChanged(e);
        }

        private void TryToFlushPendingEvents()
        {
            // Caps replay at five rounds. Entries queued during one round are handled in the next,
            // and whatever is left after the fifth round stays queued for a later flush.
            int CyclesRemaining = 5;
            while (Visible && CurrentScenario != null && !CurrentScenario.IsUpdating && pendingListEvents.Count > 0 && CyclesRemaining > 0)
            {
                CyclesRemaining--;
                // A snapshot is taken and the queue cleared before invoking, so handlers that
                // queue new entries don't change the collection being iterated.
                var Actions = pendingListEvents.ToArray();
                pendingListEvents.Clear();

                foreach (var p in Actions)
                    p.Handler(p.List, new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        /// <summary>
        /// Triggered when ScenarioReference is connected to a ScenarioReference.
        /// If a change is being made then this is not triggered until
        /// the change is complete.
        /// </summary>
        protected virtual void OnConnectScenarioReference() { }

        /// <summary>
        /// Triggered when ScenarioReference is disconnected from its ScenarioReference.
        /// If a change is being made then this is not triggered until
        /// the change is complete.
        /// </summary>
        protected virtual void OnDisconnectScenarioReference() { }
        protected virtual void OnConnectScenario() { }
        protected virtual void OnDisconnectScenario() { }
        protected virtual void OnAdvancedSettingsChanged() { }
        protected virtual void OnAdvancedWorkbookSettingsChanged() { }
        protected virtual void OnWorkflowChanged() { }
        protected virtual void OnWorkflowChanging(WorkflowStateChangingArgs e) { }
        protected virtual void OnConfigurationChanged() { }
        protected virtual void OnScenarioSaving() { }
        protected virtual void OnSaveSettings(ApplicationSettings settings) { }
        protected virtual void OnLoadSettings(ApplicationSettings settings) { }
        protected virtual void OnScenarioUpdated() { }

        private void DoOnScenarioUpdated()
        {
            // The end of a scenario update is one of the moments the queue can become deliverable,
            // so queued list changes are flushed before the subclass hook runs.
            TryToFlushPendingEvents();
            OnScenarioUpdated();
        }

        private void DoOnConnectScenario()
        {
            // Public ConnectScenario subscribers are notified before the subclass hook
            // OnConnectScenario.
            if (ConnectScenario != null)
                ConnectScenario(this, EventArgs.Empty);
            OnConnectScenario();
        }

        private void DoOnDisconnectScenario()
        {
            // All wrappers are unhooked and queued replays dropped before DisconnectScenario is
            // raised, so no handler runs later against the disconnected scenario's lists.
            foreach (var pair in listChangedEventHandlers)
            {
                pair.List.ListChanged -= pair.Handler;
            }
            listChangedEventHandlers.Clear();
            pendingListEvents.Clear();
            if (DisconnectScenario != null)
                DisconnectScenario(this, EventArgs.Empty);
            OnDisconnectScenario();
        }

        internal virtual void OnPreDispose()
        {
            // Children are torn down first, so their hooks run before this control releases its
            // own filters and watcher.
            foreach (ScenarioAwareControl c in Controls.OfType<ScenarioAwareControl>())
            {
                c.OnPreDispose();
            }

            // Tidy up any filters
            foreach (IMessageFilter f in filters)
            {
                Application.RemoveMessageFilter(f);
            }
            filters.Clear();

            // Early filters were added through MessageFiltering, so they are removed through it as
            // well.
            foreach (IMessageFilter f in earlyfilters)
            {
                MessageFiltering.RemoveEarlyMessageFilter(f);
            }
            earlyfilters.Clear();

            watcher.Dispose();
            DefaultToolTipControllerSetup.Default.Remove(defaultToolTipController.DefaultController);
        }

        private readonly List<IMessageFilter> filters = new List<IMessageFilter>();
        private readonly List<IMessageFilter> earlyfilters = new List<IMessageFilter>();

        /// <summary>
        /// Tracks the filter so OnPreDispose can remove it. A filter added straight to
        /// MessageFiltering is not tracked here.
        /// </summary>
        protected void AddEarlyMessageFilter(IMessageFilter filter)
        {
            earlyfilters.Add(filter);
            MessageFiltering.AddEarlyMessageFilter(filter);
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }

        private static void CaptureSizes(Control c)
        {
            // Walks the whole control tree depth-first and calls CaptureSizes on each
            // MineSchedLayoutControl, including nested ones.
            if (c is MineSchedLayoutControl)
            {
                ((MineSchedLayoutControl)c).CaptureSizes();
            }
            foreach (Control d in c.Controls)
            {
                CaptureSizes(d);
            }
        }

        /// <summary>
        /// For resizing controls after parent is made visible.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Defers the base OnSizeChanged to the message loop, so layout runs after the parent
            // has finished becoming visible. Before the handle exists the call is dropped, so
            // SizeChanged is not raised at all.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { BaseOnSizeChanged(e); }));
        }

        private void BaseOnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        protected void IgnoreMouseWheel(object sender, MouseEventArgs e)
        {
            // Each cast is tried only if the one before it failed. The wheel is marked handled for
            // track bars, radio groups and popup editors whose popup is closed, so an open popup
            // still gets the wheel.
            PopupBaseEdit ctrlSender = sender as PopupBaseEdit;
            var ctrlSenderTrackControl = ctrlSender != null ? null : sender as TrackBarControl;
            var ctrlRadioGroup = ctrlSenderTrackControl != null ? null : sender as RadioGroup;
            if (ctrlSenderTrackControl != null || (ctrlSender != null && !ctrlSender.IsPopupOpen) || ctrlRadioGroup != null)
            {
                DXMouseEventArgs mouseargs = DXMouseEventArgs.GetMouseArgs(e);
                mouseargs.Handled = true;
            }
        }

        protected void IgnoreMouseWheel(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            PopupBaseEdit ctrlSender = sender as PopupBaseEdit;
            // PopupBaseEdit is tested first, so a popup editor with its dropdown open still spins.
            // Other text editors and closed popup editors have the spin suppressed.
            var ctrlSenderText = ctrlSender != null ? null : sender as TextEdit;
            if (ctrlSenderText != null || (ctrlSender != null && !ctrlSender.IsPopupOpen))
            {
                e.Handled = true;
            }
        }
        

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // OnPreDispose runs only on explicit disposal, not from a finalizer, because it
                // reaches other managed objects and global filter registrations.
                OnPreDispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
