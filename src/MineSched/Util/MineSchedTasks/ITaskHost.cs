using System;
using System.Threading;

namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// What a queued task is handed while it runs on the worker thread.
    /// </summary>
    public interface ITaskHost
    {
        IProgressFeedback Progress { get; }

        SynchronizationContext UISyncronizationContext { get; }

        bool Cancelling { get; }

        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        void RunOnUI(Action action);

        T RunOnUI<T>(Func<T> action);
    }
}
