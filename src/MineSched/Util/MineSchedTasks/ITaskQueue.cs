using System;

namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// Collects named tasks and runs them in order, showing their progress.
    /// </summary>
    public interface ITaskQueue
    {
        void Add(string name, Action<ITaskHost> task);

        void Add(string name, Action<IScriptedTaskHost> task);

        /// <summary>
        /// Runs every queued task; false when the run was cancelled.
        /// </summary>
        bool ProcessAll(string taskName);
    }
}
