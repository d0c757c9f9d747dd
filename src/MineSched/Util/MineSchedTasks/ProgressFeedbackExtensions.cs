/*
 * Ignores obj, so it fits as a per-item predicate that turns false once cancellation starts.
 */
namespace MineSched.Util.MineSchedTasks
{
    public static class ProgressFeedbackExtensions
    {
        public static bool NotCancelling<T>(this IProgressFeedback progress, T obj)
        {
            return !progress.Cancelling;
        }
    }
}
