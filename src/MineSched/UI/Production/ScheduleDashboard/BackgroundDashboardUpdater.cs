/*
 * Batches chart refreshes of a schedule dashboard while a scheduling run progresses. The
 * constructor subscribes to run events: it queues each finished period number, and it queues the
 * marker -1 on stop, error or completion. A dedicated thread started there wakes on an
 * AutoResetEvent, drains the queue under the shared lock, and refreshes the dashboard for the
 * newest period. Dispose blocks until that loop exits after a marker.
 */
using MineSched.Logic;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reactive;
using System.Reactive.Linq;
using MineSched.Logic.Scheduling;

namespace MineSched.UI.Production.ScheduleDashboard
{
    class BackgroundDashboardUpdater : IDisposable
    {
        /// <summary>
        /// Sleeping before each wait caps refreshes at about one every two seconds, so periods pile
        /// up and are merged.
        /// </summary>
        private static readonly TimeSpan DELAY_BETWEEN_UPDATES = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Any dequeued value of zero or less counts as a stop marker.
        /// </summary>
        private const int REFRESH_LAST_PERIOD = -1;

        private Thread chartUpdatingThread;
        private DashboardArea dashboard;
        private object periodUpdateLock = new object();
        private Queue<int> periodUpdateQueue = new Queue<int>();
        private AutoResetEvent periodUpdateNotifier = new AutoResetEvent(false);

        public BackgroundDashboardUpdater(SchedulingRun run, DashboardArea dashboard)
        {
            this.dashboard = dashboard;
            
            run.Subscribe(
                args =>
                {
                    if (args.Type == SchedulingRunningEventType.PeriodFinished)
                    {
                        QueuePeriodToChart(args.Period);
                    }
                    else if (args.Type == SchedulingRunningEventType.Stopped)
                    {
                        QueuePeriodToChart(REFRESH_LAST_PERIOD);
                    }
                },
                exception => QueuePeriodToChart(REFRESH_LAST_PERIOD),
                () => QueuePeriodToChart(REFRESH_LAST_PERIOD));
            chartUpdatingThread = new Thread(UpdateLoop);
            chartUpdatingThread.Start();
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Blocks the caller until UpdateLoop returns, which happens only after a marker is
            // drained.
            chartUpdatingThread.Join();
        }

        #endregion

        private void UpdateLoop()
        {
            while (true)
            {
                Thread.Sleep(DELAY_BETWEEN_UPDATES);

                // Several Set calls before this wait collapse into one wake-up, which is harmless
                // because the drain takes everything queued.
                this.periodUpdateNotifier.WaitOne();

                int period = REFRESH_LAST_PERIOD;
                bool stop = false;
                lock (periodUpdateLock)
                {
                    if (periodUpdateQueue.Count == 0)
                    {
                        // Reached when a wake-up finds the queue already emptied by an earlier
                        // pass.
                        continue;
                    }
                    // Drains the whole queue and keeps only the newest period, noting any stop
                    // marker, so a burst of periods becomes a single refresh.
                    while (periodUpdateQueue.Count > 0)
                    {
                        int next = periodUpdateQueue.Dequeue();
                        if (next <= 0)
                        {
                            stop = true;
                        }
                        else
                        {
                            period = next;
                        }
                    }
                }

                // With a queue of [3, 4, 5, -1], period is 5 and stop is true, so the loop
                // refreshes and then exits; a queue of only [-1] leaves period at -1 and exits
                // without a refresh.
                if (period <= 0)
                {
                    // Stop refreshing.

                    return;
                }

                // Runs on this worker thread and passes 1 and the newest period.
                dashboard.ForceCacheRefreshLocal(1, period);
                // BeginInvoke marshals the redraw onto the dashboard's UI thread without waiting
                // for it.
                dashboard.BeginInvoke(new Action(dashboard.ForceRefreshLocal));

                if (stop)
                {
                    return;
                }
            }
        }

        private void QueuePeriodToChart(int period)
        {
            lock (periodUpdateLock)
            {
                periodUpdateQueue.Enqueue(period);
                // Setting the event inside the lock ensures that the worker's drain sees the
                // enqueued item.
                periodUpdateNotifier.Set();
            }
        }
    }
}
