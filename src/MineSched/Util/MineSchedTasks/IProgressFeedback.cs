namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// Receives the text and progress of a running task; a task also reads Cancelling from it to
    /// stop early.
    /// </summary>
    public interface IProgressFeedback : ICancellationToken
    {
        string Task { get; set; }

        string SubTask { get; set; }

        void SetProgressRange(int min, int max);

        void SetProgressIndeterminate();

        int Progress { get; set; }
    }
}
