namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// Hands out a token and cancels it.
    /// </summary>
    public interface ICancellationTokenSource
    {
        ICancellationToken CancellationToken { get; }

        void Cancel();
    }
}
