using System;
using MineSched.Util.Scripting;

namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// What a queued task that runs TCL scripts is handed while it runs on the worker thread.
    /// </summary>
    public interface IScriptedTaskHost
    {
        IProgressFeedback Progress { get; }

        IScriptRunner Scripts { get; }

        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        void RunOnUI(Action action);

        T RunOnUI<T>(Func<T> action);

        /// <summary>
        /// Asks the host to stop this task and the ones queued after it.
        /// </summary>
        void Cancel();
    }
}
