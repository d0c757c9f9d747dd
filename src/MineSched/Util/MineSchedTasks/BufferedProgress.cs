/*
 * Wraps another progress sink and throttles Task and SubTask updates. Setters store the latest
 * text and push both texts only if no push happened within DefaultBufferTime, and Dispose pushes
 * whatever was set last. With 500 ms, sets at 0, 100, 300 and 600 ms push at 0 and 600, the second
 * push carrying the newest texts. Getters read the inner sink, so they can lag a recent set;
 * range, progress, cancellation and CancelImage pass straight through.
 */
using System;

namespace MineSched.Util.MineSchedTasks
{
    public class BufferedProgress : IProgressFeedback, ICancellationToken, IDisposable
    {
        /// <summary>
        /// Static and writable, so a change affects every instance.
        /// </summary>
        public static TimeSpan DefaultBufferTime = TimeSpan.FromMilliseconds (500);

        /// <summary>
        /// Null until the first set, so that set always pushes.
        /// </summary>
        private DateTime? lastUpdate = null;
        private string lastTask;
        private string lastSubTask;

        private readonly IProgressFeedback inner;

        public BufferedProgress(IProgressFeedback progress)
        {
            inner = progress;
            lastTask = inner.Task;
            lastSubTask = inner.SubTask;
        }

        public string Task
        {
            get
            {
                return inner.Task;
            }
            set
            {
                lastTask = value;
                FlushIfNeeded ();
            }
        }

        public string SubTask
        {
            get
            {
                return inner.SubTask;
            }
            set
            {
                lastSubTask = value;
                FlushIfNeeded ();
            }
        }

        public void SetProgressRange (int min, int max)
        {
            inner.SetProgressRange (min, max);
        }

        public void SetProgressIndeterminate() => inner.SetProgressIndeterminate();

        public int Progress
        {
            get
            {
                return inner.Progress;
            }
            set
            {
                inner.Progress = value;
            }
        }

        public bool Cancelling
        {
            get
            {
                return inner.Cancelling;
            }
        }

        public object CancelImage
        {
            get
            {
                return inner.CancelImage;
            }
            set
            {
                inner.CancelImage = value;
            }
        }

        public void Dispose()
        {
            Flush ();
        }

        private void Flush ()
        {
            inner.Task = lastTask;
            inner.SubTask = lastSubTask;
        }

        private void FlushIfNeeded ()
        {
            DateTime now = DateTime.UtcNow;
            if (!lastUpdate.HasValue || ((now - lastUpdate.Value) > DefaultBufferTime))
            {
                lastUpdate = now;
                Flush ();
            }
        }
    }
}
