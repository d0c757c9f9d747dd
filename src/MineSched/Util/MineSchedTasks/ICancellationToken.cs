namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// Tells a running task that the user asked it to stop.
    /// </summary>
    public interface ICancellationToken
    {
        bool Cancelling { get; }

        /// <summary>
        /// An image shown on the cancel button while the task runs; null shows the plain button.
        /// </summary>
        object CancelImage { get; set; }
    }
}
