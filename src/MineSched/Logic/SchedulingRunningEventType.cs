/*
 * Declares the handler delegate for scheduling-running events and the NonLocalised event kinds:
 * started, stopped, period started or finished, and mining location finished.
 */
using MineSched.Model;
using MineSched.Results.Types;
using MineSched.Util.Localization;

namespace MineSched.Logic {
    public delegate void SchedulingRunningEventHandler(object sender, SchedulingRunningEventArgs args);

    [NonLocalised]
    public enum SchedulingRunningEventType {
        Started,
        Stopped,
        PeriodStarted,
        PeriodFinished,
        MiningLocationFinished,
    }
}
