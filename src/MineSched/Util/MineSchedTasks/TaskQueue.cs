/*
 * First-in, first-out list of TaskFunction callbacks, run one at a time by RunNext. The head is
 * invoked outside the lock and removed afterwards in a finally block. A task that throws is
 * therefore still dropped and its exception reaches the caller, and a running task may Add to the
 * queue.
 */
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.MineSchedTasks
{
    public class TaskQueue
    {
        private List<TaskFunction> _Tasks;

        private object _QueueLock = new object();
        public TaskQueue()
        {
            _Tasks = new List<TaskFunction> ();
        }

        /// <summary>
        /// Reads the count without taking _QueueLock, unlike Count.
        /// </summary>
        public bool Any() => _Tasks.Count > 0;

        public int Count
        {
            get
            {
                lock (_QueueLock)
                {
                    return _Tasks.Count;
                }
            }
        }

        private TaskFunction Peek()
        {
            lock (_QueueLock)
            {
                return _Tasks.FirstOrDefault();
            }
        }

        private void Pop()
        {
            lock (_QueueLock)
            {
                if (_Tasks.Count > 0)
                {
                    _Tasks.RemoveAt (0);
                }
            }
        }

        /// <summary>
        /// Does nothing on an empty queue.
        /// </summary>
        public void RunNext()
        {
            if (Count > 0)
            {
                try
                {
                    TaskFunction f = Peek();
                    f.Invoke();
                }
                finally
                {
                    Pop();
                }
            }
        }

        public void Add(TaskFunction action)
        {
            lock (_QueueLock)
            {
                _Tasks.Add(action);
            }
        }

        public void Clear()
        {
            lock (_QueueLock)
            {
                _Tasks.Clear();
            }
        }
    }
}
