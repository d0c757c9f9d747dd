namespace MineSched.Logic {
    public delegate void CurrentScenarioChangedEventHandler(object sender, CurrentScenarioChangedEventArgs args);

    public delegate void CurrentScenarioChangingEventHandler(object sender, CurrentScenarioChangingEventArgs args);

    public interface IScenarioReference {
        /// <summary>
        /// The current scenario - the one being worked on.
        /// N.B. this may be null if no scenario has yet been loaded or created.
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        MineSched.Model.Scenario CurrentScenario { get; set; }
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// Raised when the current scenario's identity is about to be changed,
        /// as when a scenario is opened or when the Workflow Panel is reset is a new scenario created.
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        event CurrentScenarioChangingEventHandler CurrentScenarioChanging;
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// Return the MineSchedTasks task queue associated with this scenario.
        /// </summary>
        MineSched.Util.MineSchedTasks.ITaskQueue TaskQueue { get; }

        /// <summary>Raised when a workflow panel has attached itself to this form.
        /// 
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        event System.EventHandler ConnectScenario;
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// Raised when the current scenario is about to be disconnected but still exists
        /// as when a new scenario is about to replace it.
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        // <remarks>
        // NB: This event must *not* be raised if a new scenario is *not* about to replace it.
        // For example, when the workflow panel is in the process of terminating.  In such cases,
        // <see cref="IScenarioReference.DisconnectScenario"/> event should be raised instead.
        // </remarks>
        event System.EventHandler DisconnectingScenario;
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// Raised when a workflow panel should be disconnecting from itself from this form.
        /// Some controls may need to dispose resources because the current scenario is disappearing
        /// or because this form is being closed.
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        event System.EventHandler DisconnectScenario;
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// Raised when the current scenario has successfully scheduled itself.
        /// </summary>
        // ReSharper disable UnusedMemberInSuper.Global
        event System.EventHandler<NewScheduleRunEventArgs> NewScheduleRun;
        // ReSharper restore UnusedMemberInSuper.Global

        /// <summary>
        /// This workflow is being referenced by this object
        /// </summary>
        Workflow Workflow { get; }

        /// <summary>
        /// Raised when the Workflow is about to write itself to disk.
        /// </summary>
        event System.EventHandler ScenarioSaving;

        /// <summary>
        /// Passes the event sequence of a schedule run so listeners can follow its progress.
        /// </summary>
        void OnNewScheduleRun(System.IObservable<SchedulingRunningEventArgs> sequence);
    }
}
