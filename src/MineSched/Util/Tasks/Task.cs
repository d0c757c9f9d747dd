using System;
using System.ComponentModel;

namespace MineSched.Util.Tasks
{
    /// <summary>
    /// Encapsulate a task manager task, that can be managed by the DratatoConsole task manager.
    /// </summary>
    public abstract class Task
    {
        #region Delegates

        /// <summary>
        /// Progress delegate
        /// </summary>
        /// <param name="t">Task is progress on</param>
        /// <param name="percent">Percent complete</param>
        /// <param name="state">User state</param>
        public delegate void ProgressDelegate(Task t, int percent, object state);
        /// <summary>
        /// Work finished delegate, called when work is completed.
        /// </summary>
        /// <param name="task">Task this event for</param>
        public delegate void WorkFinishedDelegate(Task task);

        #endregion

        private BackgroundWorker worker;

        #region Events

        public event WorkFinishedDelegate OnFinished;
        public event ProgressDelegate OnProgressChanged;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Background job whose DoWork runs on a worker thread. WorkFinished, unless DoWork threw,
        /// and then OnFinished run when the worker completes.
        /// </summary>
        public Task()
        {
            // Create the background worker
            this.worker = new BackgroundWorker();
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        #endregion Constructors

        #region Event Handling

        /// <summary>
        /// An exception thrown in DoWork ends up in e.Error; WorkFinished is then skipped, and the
        /// exception is thrown again here once OnFinished has run.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Call the WorkFinished function
            if (e.Error == null)
                this.WorkFinished();
            if (this.OnFinished != null)
                this.OnFinished(this);
            if (e.Error != null)
                throw new System.Reflection.TargetInvocationException(e.Error);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Call the DoWork function
            this.DoWork();
        }

        #endregion Event Handling

        #region Abtract functions

        /// <summary>
        /// Main work function - must be overidden in derived classes
        /// </summary>
        public abstract void DoWork();

        /// <summary>
        /// Work finished callback - overiding function
        /// </summary>
        public abstract void WorkFinished();

        #endregion Abtract functions

        /// <summary>
        /// Start the task
        /// </summary>
        public void Start()
        {
            // The task must be registered with the manager before the manager starts it; the
            // manager then calls DoStart.
            TaskManager.Instance.AddTask(this);
            TaskManager.Instance.StartTask(this);
        }

        public void DoStart()
        {
            // Throws InvalidOperationException if the task is started again while it is still
            // running.
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// OnProgressChanged runs right away on the calling thread, usually the worker thread, not
        /// through the worker's marshalled ProgressChanged event. Subscribers that touch UI need to
        /// dispatch the call themselves.
        /// </summary>
        public void ReportProgress(int Percent, object State)
        {
            this.worker.ReportProgress(Percent, State);
            if (this.OnProgressChanged != null)
                this.OnProgressChanged(this, Percent, State);
        }
    }

    /// <summary>
    /// A task manager task that is managed by DratatoConsole. This is a task
    /// whose body is defined solely in its delegates.
    /// </summary>
    public class DelegateTask : Task
    {
        #region Constructors

        /// <summary>
        /// With no finished callback, WorkFinished does nothing.
        /// </summary>
        public DelegateTask(Action<Task> dowork)
        {
            this._DoWorkCallback = dowork;
        }

        public DelegateTask(Action<Task> DoWork, Action<Task> FinishedWork)
        {
            this._DoWorkCallback = DoWork;
            this._FinishedWorkCallback = FinishedWork;
        }

        #endregion Constructors

        #region Handling methods

        /// <summary>
        /// Call the work delegate if set.
        /// </summary>
        public override void DoWork()
        {
            if (this._DoWorkCallback != null)
                this._DoWorkCallback(this);
        }

        /// <summary>
        /// All the finished work delegate if set.
        /// </summary>
        public override void WorkFinished()
        {
            if (this._FinishedWorkCallback != null)
                this._FinishedWorkCallback(this);
        }

        #endregion Handling methods

        #region Members

        private Action<Task> _DoWorkCallback;
        private Action<Task> _FinishedWorkCallback;

        #endregion Members
    }
}
