/*
 * Queues tasks and runs at most MAX_TASKS at once, with a lazily created shared Instance. AddTask
 * records a task and starts it when AutoStartTasks is set. StartTask subscribes to the task's
 * events and queues it, then moves tasks from the queue to the running list. When a task finishes,
 * FinishTask moves it to the finished list, unsubscribes and starts the next one. Progress from
 * started tasks is forwarded to OnProgressChanged subscribers.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Util.Tasks {
    public class TaskManager {
        public TaskManager() {
        }
        /// <summary>
        /// With the value 1, tasks run one after another in the order they were queued.
        /// </summary>
        public static readonly int MAX_TASKS = 1;
        private static TaskManager _Instance;
        public static TaskManager Instance => _Instance == null ? _Instance = new TaskManager() : _Instance;
        private TaskManager.ProgressDelegate progressChangedHandlers;
        private bool _AutoStartTasks = true;
        public bool AutoStartTasks {
            get => _AutoStartTasks;
            set { _AutoStartTasks = value; }
        }
        public void AddTask(Task t) {
            lock(_ListLock) {
                _Tasks.Add(t);
                if(AutoStartTasks) StartTask(t);
            }
        }
        private List<Task> _QueuedTasks = new List<Task>();
        private List<Task> _RunningTasks = new List<Task>();
        private List<Task> _FinishedTasks = new List<Task>();
        private object _ListLock = new Object();
        private List<Task> _Tasks = new List<Task>();
        /// <summary>
        /// Handlers are combined or removed in a compare-and-swap loop, which retries whenever
        /// another thread changed the field between the read and the exchange.
        /// </summary>
        public event ProgressDelegate OnProgressChanged {
            add {
                ProgressDelegate current;
                ProgressDelegate updated;

                do {
                    current = this.progressChangedHandlers;
                    updated = (ProgressDelegate)Delegate.Combine(current, value);
                } while(System.Threading.Interlocked.CompareExchange<ProgressDelegate>(ref this.progressChangedHandlers, updated, current) != current);
            }
            remove {
                ProgressDelegate current;
                ProgressDelegate updated;

                do {
                    current = this.progressChangedHandlers;
                    updated = (ProgressDelegate)Delegate.Remove(current, value);
                } while(System.Threading.Interlocked.CompareExchange<ProgressDelegate>(ref this.progressChangedHandlers, updated, current) != current);
            }
        }
        public void StartTask(Task t) {
            lock(_ListLock) {
                // A task that is already queued, running or finished is not subscribed or queued
                // again, but the queue is still processed.
                if(!_FinishedTasks.Contains(t) && !_RunningTasks.Contains(t) && !_QueuedTasks.Contains(t)) {
                    t.OnFinished += new Task.WorkFinishedDelegate(FinishTask);
                    _QueuedTasks.Add(t);
                    t.OnProgressChanged += new Task.ProgressDelegate(t_OnProgressChanged);
                }
                ProcessQueuedTasks();
            }
        }
        private void ProcessQueuedTasks() {
            lock(_ListLock) {
                // Tasks are taken from the front, so a second task waits here until FinishTask
                // frees a running slot.
                while(_QueuedTasks.Count > 0 && _RunningTasks.Count < MAX_TASKS) {
                    Task toRun = _QueuedTasks[0];
                    _QueuedTasks.RemoveAt(0);
                    _RunningTasks.Add(toRun);
                    toRun.DoStart();
                }
            }
        }
        private void t_OnProgressChanged(Task t,int percent, object state) {
            // With no subscribers the report is dropped.
            if(progressChangedHandlers != null) progressChangedHandlers(t, percent, state);
        }
        private void FinishTask(Task t) {
            lock(_ListLock) {
                _FinishedTasks.Add(t);
                _RunningTasks.Remove(t);
                t.OnFinished -= FinishTask;
                t.OnProgressChanged -= t_OnProgressChanged;
                ProcessQueuedTasks();
            }
        }
        public delegate void ProgressDelegate(Task t,int percent, object state);
        /// <summary>
        /// Holds only tasks passed to AddTask, including finished ones; tasks passed straight to
        /// StartTask do not appear here.
        /// </summary>
        public IEnumerable<Task> Tasks => _Tasks;
    }
}
