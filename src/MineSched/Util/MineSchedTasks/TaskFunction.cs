namespace MineSched.Util.MineSchedTasks
{
    /// <summary>
    /// One item of a TaskQueue.
    /// </summary>
    public delegate void TaskFunction();
}
