namespace MineSched.Util
{
    /// <summary>
    /// Timed logging scope that raises the log indent while it is open; dispose it to restore the
    /// indent.
    /// </summary>
    public class LogBlock : System.IDisposable
    {
        private string name;
        private double startTime;
        private double endTime;
        private readonly LogBlockType type;

        public LogBlock (LogBlockType type, string name)
        {
            this.name = name;
            startTime = MSLog.ElapsedMilliseconds;
            this.type = type;
            switch (this.type)
            {
                case LogBlockType.Full:
                default:
                    break;
            }
            MSLog.IncreaseIndent();
        }

        /// <summary>
        /// Disposing twice would lower the indent twice.
        /// </summary>
        public void Dispose()
        {
            endTime = MSLog.ElapsedMilliseconds;
            MSLog.DecreaseIndent();
            switch (type)
            {
                case LogBlockType.Full:
                default:
                    break;
            }
        }
    }
}
