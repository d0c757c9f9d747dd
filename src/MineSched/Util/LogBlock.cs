namespace MineSched.Util
{
    /// <summary>
    /// Logging scope that writes its name and raises the log indent while it is open; dispose it to
    /// restore the indent (and, with timing, to write how long it took).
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
                    MSLog.Message(name);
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
                case LogBlockType.WithoutTiming:
                    break;
                case LogBlockType.Full:
                default:
                    MSLog.Message(string.Format("{0} ({1:0} ms)", name, endTime - startTime));
                    break;
            }
        }
    }
}
