/*
 * Turns a scenario's MessageLogged events into a stream of SchedulingRunningEventArgs for
 * subscribers. The constructor attaches the handler, which recognises two message templates and
 * pushes PeriodFinished or MiningLocationFinished events through an internal Subject. The class is
 * also an observer: OnNext forwards values it is given, and OnCompleted or OnError forward the
 * signal and then detach from the scenario. Once finished is set, later messages are ignored.
 */
using System;
using System.Reactive.Subjects;

using MineSched.Model;
using MineSched.Model.Messaging;

namespace MineSched.Logic.Scheduling
{
    public class SchedulingRun : IObserver<SchedulingRunningEventArgs>, IObservable<SchedulingRunningEventArgs>, IDisposable
    {
        private Scenario scenario;
        /// <summary>
        /// Set by Disconnect and Dispose; the handler ignores messages while it is true.
        /// </summary>
        private bool finished;
        private Subject<SchedulingRunningEventArgs> subject;

        public SchedulingRun(Scenario scenario)
        {
            this.scenario = scenario;
            this.subject = new Subject<SchedulingRunningEventArgs>();
            // The scenario must be non-null here, because the event is subscribed at once.
            this.Connect();
        }

        public void Dispose()
        {
            this.finished = true;
            this.scenario = null;
            // Subscribers get no OnCompleted from Dispose; it only disposes the Subject.
            this.subject.Dispose();
        }

        public IDisposable Subscribe(IObserver<SchedulingRunningEventArgs> observer)
        {
            return this.subject.Subscribe(observer);
        }

        public void OnNext(SchedulingRunningEventArgs args)
        {
            this.subject.OnNext(args);
        }

        public void OnCompleted()
        {
            this.subject.OnCompleted();
            // The Subject is completed before the handler is detached, so subscribers see
            // completion first.
            this.Disconnect();
        }

        public void OnError(Exception e)
        {
            this.subject.OnError(e);
            this.Disconnect();
        }

        private void Connect()
        {
            this.scenario.MessageLogged += Scenario_MessageLogged;
        }

        private void Disconnect()
        {
            this.finished = true;
            this.scenario.MessageLogged -= Scenario_MessageLogged;
        }

        private void Scenario_MessageLogged(object sender, MessageLoggedEventArgs e)
        {
            // Guards against messages that arrive after completion or Dispose, when the Subject
            // may already be closed or disposed.
            if (!this.finished) { // Cleanup may be done
                try {
                    // Matches the raw template text exactly; the placeholder values arrive in
                    // e.Args.
                    if (e.Message == "MESSAGE::Period {0} complete") {
                        int period = -1;
                        // A period argument that is not a number produces no event.
                        if (int.TryParse(e.Args[0], out period)) {
                            this.subject.OnNext(new SchedulingRunningEventArgs() { Type = SchedulingRunningEventType.PeriodFinished, Period = period });
                        }
                    }
                    else if (e.Message == "MESSAGE::Completed {0} in {1}" && e.Args[0] == "MINING") {
                        // Only completions whose first argument is "MINING" are reported, and the
                        // second argument is taken as the location.
                        this.subject.OnNext(new SchedulingRunningEventArgs() { Type = SchedulingRunningEventType.MiningLocationFinished, Location = e.Args[1] });
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
