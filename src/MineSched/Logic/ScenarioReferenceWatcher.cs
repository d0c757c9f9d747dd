using System;
using MineSched.Model;
using MineSched.Util.MineSchedTasks;
using MineSched.Util;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.Logic
{
    /// <summary>
    /// Helps controls track a <see cref="IScenarioReference"/>.
    /// </summary>
    public class ScenarioReferenceWatcher 
    {
        #region Fields
        IScenarioReference scenarioReference;
        readonly BeginEndUpdater scenarioReferenceChanging = new BeginEndUpdater(null);
        #endregion

        #region Events
        /// <summary>
        /// Event called when the scenario reference is first connected to. You are able to change properties on the control.
        /// </summary>
        public event EventHandler ConnectScenarioReference;
        
        /// <summary>
        /// Event called when the scenario reference is first disconnected from.
        /// </summary>
        public event EventHandler DisconnectScenarioReference;

        /// <summary>
        /// Event called when a scenario is connected to the scenario reference. You are able to change properties on the control
        /// </summary>
        public event EventHandler ConnectScenario;

        /// <summary>
        /// Event called when a scenario is disconnected.
        /// </summary>
        public event EventHandler DisconnectScenario;

        /// <summary>
        /// Event called when the advanced settings have been changed.
        /// </summary>
        public event EventHandler AdvancedSettingsChanged;

        /// <summary>
        /// Event called when the advanced workbook settings have been changed.
        /// </summary>
        public event EventHandler AdvancedWorkbookSettingsChanged;

        /// <summary>
        /// Event called when the workflow is about to change. This event is called multiple times, before any objects have changed state.
        /// This allows the workflow warnings to be persisted over multiple control which are bound to the workflow.
        /// </summary>
        public event EventHandler<WorkflowStateChangingArgs> WorkflowChanging;

        /// <summary>
        /// Event called when the workflow, or any object in the workflow has been changed.
        /// </summary>
        public event EventHandler WorkflowChanged;

        /// <summary>
        /// Event called when the scenario configuration has changed.
        /// </summary>
        public event EventHandler ConfigurationChanged;

        /// <summary>
        /// Event called when the scenario is about to be saved.
        /// </summary>
        public event EventHandler ScenarioSaving;

        /// <summary>
        /// Event called when settings which should be persisted with the scenario need to be saved.
        /// </summary>
        public event EventHandler<SettingsEventArgs> SaveSettings;

        /// <summary>
        /// Event called when settings which should be persisted with the scenario need to be loaded.
        /// </summary>
        public event EventHandler<SettingsEventArgs> LoadSettings;

        /// <summary>
        /// Event called when the workbook (and potentially the scenario configuration) has been updated. This event occurs as a result of the excel workbook being
        /// updated, which means that you need to read the current scenario values, rather than assuming they are unchanged. E.g. targets may have changed.
        /// </summary>
        public event EventHandler ScenarioUpdated;
        #endregion

        #region Properties
        /// <summary>
        /// The scenario reference being tracked.
        /// If this property is null, the ScenarioAwareControl will be disconnected from any current scenario
        /// </summary>
        public IScenarioReference ScenarioReference
        {
            // The field rather than a stored scenario is the source of truth, so CurrentScenario,
            // CurrentSchedule, CurrentDevelopment and TaskQueue always follow whatever scenario
            // the reference currently holds.
            get { return scenarioReference; }
            set
            {
                // Assigning the same reference again does nothing, so no disconnect and reconnect
                // events are raised.
                if (scenarioReference != value)
                {
                    // This is true while connect or disconnect notifications are running, so a
                    // subscriber that assigns ScenarioReference from inside one of those events
                    // gets this exception.
                    if (scenarioReferenceChanging.IsUpdating)
                    {
                        throw new InvalidOperationException("Cannot change a scenario reference while it is already being changed.");
                    }
                    // A watcher binds to one reference in its lifetime: swapping one non-null
                    // reference for another throws, while null to a reference, or a reference to
                    // null, is allowed.
                    if (scenarioReference != null && value != null)
                    {
                        throw new ArgumentException("You cannot assign a ScenarioReference to a ScenarioAwareControl more than once. You need to recreate the control");
                    }

                    // Disconnect must run while the old reference is still stored, because it
                    // needs the old reference to raise events and unsubscribe handlers.
                    DoDisconnect();
                    scenarioReference = value;
                    // Does nothing when value is null, so assigning null only disconnects.
                    DoConnect();
                }
            }
        }

        /// <summary>
        /// The current scenario being tracked as part of the scenario reference.
        /// Return null if there is no current scenario
        /// </summary>
        public Scenario CurrentScenario
        {
            get
            {
                // Any member may be read before a reference is assigned or after Dispose, so every
                // step down the chain returns null rather than throwing.
                if (ScenarioReference == null)
                {
                    return null;
                }

                return ScenarioReference.CurrentScenario;
            }
        }

        /// <summary>
        /// The current schedule being tracked as part of the scenario.
        /// </summary>
        public ScheduleDefinition CurrentSchedule
        {
            get
            {
                if (CurrentScenario == null)
                {
                    return null;
                }

                return CurrentScenario.ScheduleDefinition;
            }
        }

        /// <summary>
        /// The current development being tracked as part of the scenario.
        /// </summary>
        public DevelopmentSetup CurrentDevelopment
        {
            get
            {
                if (CurrentSchedule == null)
                {
                    return null;
                }

                return CurrentSchedule.DevelopmentSetup;
            }
        }

        /// <summary>
        /// The TaskQueue used to queue  <see cref="ITask"/>'s for excecution. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some flavors of excel scenario reference do not have a task queue.
        /// </para>
        /// <para>
        /// A UI control which makes use of the task queue should take into consideration cases where it is null.
        /// </para>
        /// </remarks>
        public ITaskQueue TaskQueue
        {
            get
            {
               // Null both when there is no reference and when the reference itself supplies none.
               return ScenarioReference == null ? null : ScenarioReference.TaskQueue;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Create new <see cref="ScenarioReferenceWatcher"></see>.
        /// </summary>
        public ScenarioReferenceWatcher()
        {
            ScenarioDebugger.Add(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Disconnects from the scenario reference and removes the event subscribers.
        /// </summary>
        public virtual void Dispose()
        {
            // Clearing the reference before the subscriber lists lets current subscribers still
            // receive the disconnect and settings-save events.
            ScenarioReference = null;
            ConnectScenarioReference = null;
            DisconnectScenarioReference = null;
            ConnectScenario = null;
            DisconnectScenario = null;
            AdvancedSettingsChanged = null;
            AdvancedWorkbookSettingsChanged = null;
            WorkflowChanging = null;
            WorkflowChanged = null;
            ScenarioSaving = null;
            SaveSettings = null;
            LoadSettings = null;
            ScenarioUpdated = null;
            ScenarioReference = null;
        }

        /// <summary>
        /// Raises the ConnectScenarioReference event.
        /// </summary>
        protected virtual void OnConnectScenarioReference()
        {
            if (ConnectScenarioReference != null)
            {
                ConnectScenarioReference(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the DisconnectScenarioReference event.
        /// </summary>
        protected virtual void OnDisconnectScenarioReference()
        {
            if (DisconnectScenarioReference != null)
            {
                DisconnectScenarioReference(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the ConnectScenario event.
        /// </summary>
        protected virtual void OnConnectScenario()
        {
            if (ConnectScenario != null)
            {
                ConnectScenario(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the DisconnectScenario event.
        /// </summary>
        protected virtual void OnDisconnectScenario()
        {
            if (DisconnectScenario != null)
            {
                DisconnectScenario(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the AdvancedSettingsChanged event.
        /// </summary>
        protected virtual void OnAdvancedSettingsChanged()
        {
            if (AdvancedSettingsChanged != null)
            {
                AdvancedSettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the AdvancedWorkbookSettingsChanged event.
        /// </summary>
        protected virtual void OnAdvancedWorkbookSettingsChanged()
        {
            if (AdvancedWorkbookSettingsChanged != null)
            {
                AdvancedWorkbookSettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the workflow has changed
        /// </summary>
        protected virtual void OnWorkflowChanged()
        {
            // Workflow notifications are sent only while a scenario is open, so subscribers can
            // rely on CurrentScenario being non-null inside them.
            if (CurrentScenario != null && WorkflowChanged != null)
            {
                WorkflowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the workflow is about to change
        /// </summary>
        protected virtual void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            // Same rule as WorkflowChanged: nothing is raised without an open scenario.
            if (CurrentScenario != null && WorkflowChanging != null)
            {
                WorkflowChanging(this, e);
            }
        }

        /// <summary>
        /// Raised when the configuration (excel settings) have been changed.
        /// </summary>
        protected virtual void OnConfigurationChanged()
        {
            if (ConfigurationChanged != null)
            {
                ConfigurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the scenario is about to be saved
        /// </summary>
        protected virtual void OnScenarioSaving()
        {
            if (ScenarioSaving != null)
            {
                ScenarioSaving(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when settings should be persisted with the scenario.
        /// </summary>
        protected virtual void OnSaveSettings(ApplicationSettings settings)
        {
            if (SaveSettings != null)
            {
                SaveSettings(this, new SettingsEventArgs(settings));
            }
        }

        /// <summary>
        /// Raised when settings should be retrieved from the stored in the scenario.
        /// </summary>
        protected virtual void OnLoadSettings(ApplicationSettings settings)
        {
            if (LoadSettings != null)
            {
                LoadSettings(this, new SettingsEventArgs(settings));
            }
        }


        /// <summary>
        /// Raised when the workbook has been updated. ScenarioAwareControl's should in general only
        /// read from the scenario when this event occurs (rather than when they previously read from scenario)
        /// as some workbooks will change the scenario configuration when updated, e.g. it can move a target.
        /// </summary>
        protected virtual void OnScenarioUpdated()
        {
            if (ScenarioUpdated != null)
            {
                ScenarioUpdated(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Private
        void DoDisconnect()
        {
            // Guards against running disconnect again from inside one of its own notifications.
            if (scenarioReferenceChanging.IsUpdating)
            {
                throw new InvalidOperationException("Cannot disconnect a scenario reference when already disconnecting");
            }

            if (ScenarioReference != null)
            {
                // Holding the update block marks the watcher as changing, so any attempt to
                // reassign ScenarioReference from a subscriber throws instead of re-entering.
                using (scenarioReferenceChanging.UpdateBlock())
                {
                    // Scenario-level teardown runs before the reference-level event, so
                    // subscribers see the scenario still open when they save their settings.
                    if (CurrentScenario != null)
                    {
                        // Settings are pushed and saved first, then DisconnectScenario is raised
                        // and the scenario handlers are removed, matching the order the reference
                        // itself uses.
                        DoOnDisconnectingScenario();
                        DoOnDisconnectScenario();
                    }

                    // Raised before unsubscribing, while ScenarioReference is still set, so
                    // subscribers can still read it.
                    OnDisconnectScenarioReference();

                    ScenarioReference.Workflow.WorkflowChanging -= Workflow_WorkflowChanging;
                    scenarioReference.Workflow.WorkflowChanged -= Workflow_WorkflowChanged;

                    ScenarioReference.DisconnectingScenario -= ScenarioReference_DisconnectingScenario;
                    ScenarioReference.DisconnectScenario -= ScenarioReference_DisconnectScenario;
                    ScenarioReference.ConnectScenario -= ScenarioReference_ConnectScenario;
                    ScenarioReference.ScenarioSaving -= ScenarioReference_ScenarioSaving;

                    // Clearing the field here means a disconnect also leaves the watcher empty,
                    // and the setter then stores the new value.
                    scenarioReference = null;
                }
            }
        }


        /// <summary>
        /// Runs both on a full disconnect and when the reference announces it is about to drop its
        /// scenario, so controls push their latest settings and save them into the scenario's
        /// ApplicationSettings before it goes.
        /// </summary>
        void DoOnDisconnectingScenario()
        {
            // Holding the update block keeps subscribers from reassigning ScenarioReference while
            // they save.
            using (scenarioReferenceChanging.UpdateBlock())
            {                
                OnAdvancedSettingsChanged();
                OnAdvancedWorkbookSettingsChanged();
                OnSaveSettings(CurrentScenario.ApplicationSettings);
            }
        }

        /// <summary>
        /// The notification comes first so subscribers can still read the scenario before its
        /// handlers are removed.
        /// </summary>
        private void DoOnDisconnectScenario()
        {
            OnDisconnectScenario();
            CurrentScenario.AdvancedSettings.AdvancedSettingsChanged -= AdvancedSettings_AdvancedSettingsChanged;
            CurrentScenario.AdvancedWorkbookSettings.AdvancedWorkbookSettingsChanged -= AdvancedWorkbookSettings_AdvancedWorkbookSettingsChanged;
            CurrentScenario.Updated -= CurrentScenario_Updated;
            CurrentScenario.ConfigurationChanged -= CurrentScenario_ConfigurationChanged;
        }

        /// <summary>
        /// Mirrors DoDisconnect; the reentrancy guard stops a subscriber from reconnecting from
        /// inside a connect notification.
        /// </summary>
        private void DoConnect()
        {
            if (scenarioReferenceChanging.IsUpdating)
            {
                throw new InvalidOperationException("Cannot disconnect a scenario reference when already disconnecting");
            }

            if (ScenarioReference != null)
            {
                using (scenarioReferenceChanging.UpdateBlock())
                {
                    // Raised first so subscribers can set up the control before any scenario-level
                    // notification arrives.
                    OnConnectScenarioReference();
                    if (CurrentScenario != null)
                    {
                        // Only if the reference already holds a scenario; otherwise the scenario
                        // arrives later through the ConnectScenario handler below.
                        DoOnConnectScenario();
                    }

                    // Reference and workflow handlers are attached after the initial
                    // notifications, so events the reference raises during setup are not passed on
                    // twice.
                    ScenarioReference.Workflow.WorkflowChanging += Workflow_WorkflowChanging;
                    scenarioReference.Workflow.WorkflowChanged += Workflow_WorkflowChanged;

                    ScenarioReference.DisconnectingScenario += ScenarioReference_DisconnectingScenario;
                    ScenarioReference.DisconnectScenario += ScenarioReference_DisconnectScenario;
                    ScenarioReference.ConnectScenario += ScenarioReference_ConnectScenario;
                    ScenarioReference.ScenarioSaving += ScenarioReference_ScenarioSaving;              
                }        
            }        
        }

        /// <summary>
        /// Handlers are attached before the notifications so that changes a subscriber makes while
        /// handling them are still forwarded.
        /// </summary>
        private void DoOnConnectScenario()
        {
            CurrentScenario.Updated += CurrentScenario_Updated;
            CurrentScenario.ConfigurationChanged += CurrentScenario_ConfigurationChanged;
            CurrentScenario.AdvancedSettings.AdvancedSettingsChanged += AdvancedSettings_AdvancedSettingsChanged;
            CurrentScenario.AdvancedWorkbookSettings.AdvancedWorkbookSettingsChanged += AdvancedWorkbookSettings_AdvancedWorkbookSettingsChanged;
            // After ConnectScenario, load settings, then raise the settings and workflow
            // notifications once so a newly connected control starts from the scenario's current
            // state without waiting for a real change.
            OnConnectScenario();
            OnLoadSettings(CurrentScenario.ApplicationSettings);
            OnAdvancedSettingsChanged();
            OnAdvancedWorkbookSettingsChanged();
            // Raises only when a scenario is open; this method is only reached with one open.
            OnWorkflowChanged();
        }

        #region Scenario Event Handlers
        void AdvancedSettings_AdvancedSettingsChanged(object sender, AdvancedSettingsEventArgs e)
        {
            // A settings event can arrive after the reference has dropped its scenario, so
            // forwarding is skipped when nothing is current.
            if (CurrentScenario != null)
            {
                OnAdvancedSettingsChanged();
            }
        }

        void AdvancedWorkbookSettings_AdvancedWorkbookSettingsChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                OnAdvancedWorkbookSettingsChanged();
            }
        }
        #endregion

        #region ScenarioReference Event Handlers

        void ScenarioReference_DisconnectingScenario(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                DoOnDisconnectingScenario();
            }      
        }

        void ScenarioReference_DisconnectScenario(object sender, EventArgs e)
        {
             if (CurrentScenario != null)
             {
                 DoOnDisconnectScenario();
             }       
        }

        void ScenarioReference_ConnectScenario(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                DoOnConnectScenario();
            }
        }

        /// <summary>
        /// Settings are written into ApplicationSettings before ScenarioSaving is raised, so what
        /// subscribers hold is stored with the save.
        /// </summary>
        void ScenarioReference_ScenarioSaving(object sender, EventArgs e)
        {    
            if (CurrentScenario != null)
            {
                OnSaveSettings(CurrentScenario.ApplicationSettings);
                OnScenarioSaving();
            }         
        }
        #endregion

        #region Workflow Event Handlers
        void Workflow_WorkflowChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                OnWorkflowChanged();
            }
        }

        void Workflow_WorkflowChanging(object sender, WorkflowStateChangingArgs e)
        {
            if (CurrentScenario != null)
            {
                OnWorkflowChanging(e);
            }
        }

        void CurrentScenario_ConfigurationChanged(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                OnConfigurationChanged();
            }
        }

        void CurrentScenario_Updated(object sender, EventArgs e)
        {
            if (CurrentScenario != null)
            {
                OnScenarioUpdated();
            }
        }



        #endregion
        #endregion
    }
}
