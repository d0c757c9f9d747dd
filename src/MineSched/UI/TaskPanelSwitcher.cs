/*
 * Shows one task panel at a time inside this control, choosing it from the workflow's current
 * section and switching whenever a scenario connects or the workflow moves. Each panel is built
 * once by reflection, cached per type, and then hidden or shown; all development sections share a
 * single DevelopmentSetupStep instance. The control also acts as the modal section controller: the
 * Apply and Cancel buttons and the workflow-changing hook raise cancellable events, tell the
 * current panel to commit or discard, and step back in the workflow. The forceWorkflowChange flag
 * links ForceGoBack with OnWorkflowChanging, so the control's own step back is not vetoed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.WinForms;
using MineSched.UI.Core.DX;
using DevExpress.XtraEditors;
using System.Reflection;
using MineSched.UI.ErrorHandling;
using MineSched.UI.Development;
using MineSched.UI.Development.Sections;
using MineSched.UI.WelcomeDashboard;
using MineSched.UI.Licencing;
using MineSched.Util.Shared.Licensing;


namespace MineSched.UI
{
    // This control will dynamically create and switch panels in response to movements in the workflow
    public partial class TaskPanelSwitcher : ScenarioAwareControl, IModalSectionController
    {
        /// <summary>
        /// True only while ForceGoBack runs. OnWorkflowChanging checks it, so the step back out of
        /// a modal section skips the LeavingModalSection veto.
        /// </summary>
        private bool forceWorkflowChange = false;

        /// <summary>
        /// Null until the first successful switch, and null again if a requested panel could not be
        /// created.
        /// </summary>
        private TaskPanel currentPanel;

        /// <summary>
        /// Subscribers set Cancel to veto. Each of the three events is raised by its On... method
        /// below with a fresh CancelEventArgs.
        /// </summary>
        public event CancelEventHandler CancellingModalSectionChanges;
        public event CancelEventHandler ApplyingModalSectionChanges;
        public event CancelEventHandler LeavingModalSection;

        public TaskPanelSwitcher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The task panel currently being shown
        /// </summary>
        public TaskPanel CurrentPanel
        {
            get { return this.currentPanel; }
        }

        /// <summary>
        /// Connecting a scenario reference, connecting a scenario and every workflow change all
        /// lead to the same panel refresh.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            UpdateVisiblePanel();
        }

        protected override void OnConnectScenario()
        {
            UpdateVisiblePanel();
        }

        protected override void OnDisconnectScenario()
        {
        }

        protected override void OnWorkflowChanged()
        {
            UpdateVisiblePanel();
        }

        /// <summary>
        /// Fires when a new panel is about to be shown
        /// </summary>
        public event EventHandler<PanelChangingEventArgs> CurrentPanelChanging;

        /// <summary>
        /// Fires when a new panel has been shown
        /// </summary>
        public event EventHandler CurrentPanelChanged;

        /// <summary>
        /// Takes the panel type from the workflow's current section. It falls back to WelcomeScreen
        /// when there is no current state or that state names no UI type, then switches with
        /// repainting suppressed.
        /// </summary>
        private void UpdateVisiblePanel()
        {
            using (MineSched.Util.MSLog.Block("Task Panel Switch"))
            {
                Type panelToSwitchTo;
                if (Workflow.CurrentState != null && Workflow.CurrentState.SectionUIType != null)
                {
                    panelToSwitchTo = Workflow.CurrentState.SectionUIType;
                }
                else
                {
                    panelToSwitchTo = typeof(WelcomeScreen);
                }

                //Prevent switching to licensed step unless user is licenced for the core scenario engine
                if (panelToSwitchTo.FullName == "MineSched.UI.Production.ScheduleSetup.EvaluateStep")
                {
                    // If the licence prompt fails, nothing is switched and the modal strip is not
                    // updated, so the previous panel stays visible.
                    if (!LicensingManager.Instance.PromptLicencedForCore())
                        return;
                }

                WinFormsHelper.ExecuteWithoutRepainting(this, delegate
                {
                    SwitchPanel(panelToSwitchTo);
                }
                );
            }
        }

        private void SwitchPanel(Type type)
        {
            // A panel of the requested type that is already showing is left alone. For a
            // development section type, the current DevelopmentSetupStep's type never equals the
            // requested type. The switch therefore runs again, with the same cached instance as
            // both the old and the new panel.
            if (currentPanel == null || currentPanel.GetType() != type)
            {
                using (new MineSched.WinForms.HourGlass(FindForm()))
                {

                    TaskPanel oldPanel = currentPanel;
                    TaskPanel newPanel = CreateOrGetPanel(type);

                    if (newPanel != null)
                    {
                        // Set before CurrentPanelChanging fires, so handlers see the new panel
                        // already wired to this controller.
                        newPanel.ModalSectionController = this;
                    }

                    if (CurrentPanelChanging != null)
                    {
                        CurrentPanelChanging(this, new PanelChangingEventArgs() { Before = oldPanel, After = newPanel });
                    }

                    // Unsubscribing here and resubscribing below keeps exactly one
                    // SectionConnected handler, even when old and new are the same
                    // DevelopmentSetupStep.
                    if (oldPanel != null)
                    {
                        oldPanel.Visible = false;
                        if (oldPanel is DevelopmentSetupStep)
                        {
                            (oldPanel as DevelopmentSetupStep).SectionConnected -= TaskPanelSwitcher_SectionConnected;
                        }

                    }

                    if (newPanel != null)
                    {
                        if (newPanel is DevelopmentSetupStep)
                        {
                            (newPanel as DevelopmentSetupStep).SectionConnected += TaskPanelSwitcher_SectionConnected;
                        }

                        // Cached panels stay in Controls after being hidden, so each panel is
                        // added only the first time it is shown.
                        if (newPanel.Parent == null)
                        {
                            this.Controls.Add(newPanel);
                        }
                        newPanel.Dock = DockStyle.Fill;
                        newPanel.BringToFront();
                        newPanel.Visible = true;
                    }

                    // Assigned before CurrentPanelChanged fires, so handlers that read
                    // CurrentPanel get the new panel.
                    this.currentPanel = newPanel;

                    if (CurrentPanelChanged != null)
                    {
                        CurrentPanelChanged(this, EventArgs.Empty);
                    }

                    if (oldPanel is DevelopmentSetupStep)
                    {
                        (oldPanel as DevelopmentSetupStep).UpdateWorkflowSectionSwitcher();
                    }

                    // Skipped when old and new are the same instance, so a development step is
                    // refreshed only once on a move from one section to another.
                    if (!object.ReferenceEquals(oldPanel, newPanel) && newPanel is DevelopmentSetupStep)
                    {
                        (newPanel as DevelopmentSetupStep).UpdateWorkflowSectionSwitcher();
                    }

                    if (newPanel != null)
                    {
                        newPanel.Focus();
                    }
                }


            }

            // Runs on every call, including when the panel type is unchanged, so the caption strip
            // follows Workflow.InModalSection.
            UpdateModalSectionPanel();
        }

        private void UpdateModalSectionPanel()
        {
            // The caption comes from the current panel. The strip with Apply and Cancel is visible
            // only while the workflow is in a modal section.
            if (this.Workflow.InModalSection)
            {
                this.labelModalSubTask.Text = currentPanel.GetLocalisedModalSectionCaption();
            }
            this.panelModalSubTask.Visible = this.Workflow.InModalSection;
        }

        /// <summary>
        /// Refreshes the modal strip whenever the shared development step reports that a section
        /// was connected.
        /// </summary>
        private void TaskPanelSwitcher_SectionConnected(object sender, EventArgs e)
        {
            UpdateModalSectionPanel();
        }

        /// <summary>
        /// Returns the cached instance for the type, or builds one through its public parameterless
        /// constructor. It returns null if the type is null, is not a TaskPanel subclass or lacks
        /// that constructor. If anything here throws, the error is logged through ErrorHandler and
        /// null is returned.
        /// </summary>
        private TaskPanel CreateOrGetPanel(Type type)
        {
            TaskPanel panel;
            try
            {
                //All development setup sections should share one UI control
                if (typeof(DevelopmentSection).IsAssignableFrom(type))
                {
                    // The cache key becomes DevelopmentSetupStep as well, so two different
                    // DevelopmentSection types both resolve to one cached panel.
                    type = typeof(DevelopmentSetupStep);
                }

                panel = GetCachedPanel(type);
                if (panel == null && type != null && type.IsSubclassOf(typeof(TaskPanel)))
                {
                    ConstructorInfo ci = type.GetConstructor(Type.EmptyTypes);
                    if (ci != null)
                    {
                        panel = (TaskPanel)ci.Invoke(null);
                        panel.Dock = DockStyle.Fill;

                        ScenarioAwareControl scenarioAwarePanel = panel;
                        if (scenarioAwarePanel != null)
                        {
                            // A new panel takes this control's scenario reference before it is
                            // ever shown.
                            scenarioAwarePanel.ScenarioReference = this.ScenarioReference;
                        }

                        // Kept hidden once cached; SwitchPanel decides when it becomes visible.
                        panel.Visible = false;
                        CachePanel(type, panel);
                    }
                }
            }
            catch (Exception exception)
            {
                using (ErrorLogBuilder errorLogBuilder = new ErrorLogBuilder(CurrentScenario, exception))
                {
                    ErrorHandler.HandleException(errorLogBuilder, exception);
                }

                return null;
            }

            return panel;
        }

        private void CachePanel(Type type, TaskPanel c)
        {
            cachedPanelInstances[type] = c;
        }

        private TaskPanel GetCachedPanel(Type type)
        {
            if (type != null && cachedPanelInstances.ContainsKey(type))
            {
                return cachedPanelInstances[type];
            }
            return null;
        }

        /// <summary>
        /// Holds one instance per panel type for the life of this control. Entries are never
        /// removed here, so a panel's state survives switching away and back.
        /// </summary>
        private Dictionary<Type, TaskPanel> cachedPanelInstances = new Dictionary<Type, TaskPanel>();

        /// <summary>
        /// Null when no workflow is attached.
        /// </summary>
        public WorkflowSectionDefinition WorkflowState
        {
            get
            {
                if (Workflow != null)
                    return Workflow.CurrentState;
                else
                    return null;
            }
        }

        private void butApply_Click(object sender, EventArgs e)
        {
            OnApplyingModalSectionChanges();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            OnCancellingModalSectionChanges();
        }

        /// <summary>
        /// While in a modal section, any workflow move not started by ForceGoBack is put to the
        /// LeavingModalSection subscribers. A Cancel from any of them blocks the move.
        /// </summary>
        protected override void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            if (this.Workflow.InModalSection && this.forceWorkflowChange == false)
            {
                e.Cancel = this.OnLeavingModalSection().Cancel;
            }
        }

        /// <summary>
        /// Handlers can veto. If none does, the current panel discards its changes and the workflow
        /// steps back. The args are returned so callers can tell whether the cancel was vetoed.
        /// </summary>
        public CancelEventArgs OnCancellingModalSectionChanges()
        {
            CancelEventArgs args = new CancelEventArgs();
            if (CancellingModalSectionChanges != null)
            {
                CancellingModalSectionChanges(this, args);
            }

            if (!args.Cancel)
            {
                this.CurrentPanel.OnCancelModalSectionChanges();
                this.ForceGoBack();
            }

            return args;
        }

        /// <summary>
        /// Follows the same sequence as cancelling, except that the panel commits its changes
        /// before the workflow steps back.
        /// </summary>
        public CancelEventArgs OnApplyingModalSectionChanges()
        {
            CancelEventArgs args = new CancelEventArgs();
            if (ApplyingModalSectionChanges != null)
            {
                ApplyingModalSectionChanges(this, args);
            }

            if (!args.Cancel)
            {
                this.CurrentPanel.OnCommitModalSectionChanges();
                this.ForceGoBack();
            }

            return args;
        }

        /// <summary>
        /// Only raises the event; whether to leave is decided entirely by the subscribers.
        /// </summary>
        public CancelEventArgs OnLeavingModalSection()
        {
            CancelEventArgs args = new CancelEventArgs();

            if (LeavingModalSection != null)
            {
                LeavingModalSection(this, args);
            }

            return args;
        }

        /// <summary>
        /// Outside a modal section this always returns Leave. Inside one, it tries a cancel: for
        /// example, a CancellingModalSectionChanges handler that sets Cancel yields DoNotLeave, and
        /// the section stays open.
        /// </summary>
        public ModalSectionLeaveBehaviour TryToLeaveModalSection()
        {
            if (this.Workflow.InModalSection)
            {
                if (this.OnCancellingModalSectionChanges().Cancel)
                {
                    return ModalSectionLeaveBehaviour.DoNotLeave;
                }
            }

            return ModalSectionLeaveBehaviour.Leave;
        }

        /// <summary>
        /// Unlike the On... methods, this raises no events, so no subscriber can veto. Outside a
        /// modal section it does nothing.
        /// </summary>
        public void ExitModalSection(bool commit = false)
        {
            if (this.Workflow.InModalSection)
            {
                if (commit)
                {
                    this.CurrentPanel.OnCommitModalSectionChanges();
                }
                else
                {
                    this.CurrentPanel.OnCancelModalSectionChanges();
                }
                this.ForceGoBack();
            }
        }

        /// <summary>
        /// The finally block resets the flag even if GoBack throws, so later workflow changes are
        /// guarded again.
        /// </summary>
        private void ForceGoBack()
        {
            try
            {
                this.forceWorkflowChange = true;
                this.Workflow.GoBack();
            }
            finally
            {
                this.forceWorkflowChange = false;
            }
        }
    }

    /// <summary>
    /// Before is null on the first switch and After is null when creation failed. Both are the same
    /// instance when moving between development sections.
    /// </summary>
    public class PanelChangingEventArgs : EventArgs
    {
        public TaskPanel Before { get; set; }
        public TaskPanel After { get; set; }
    }
}
