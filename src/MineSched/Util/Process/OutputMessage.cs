namespace MineSched.Util.Process
{
    public enum OutputType
    {
        StdOut,
        StdErr,
    }

    /// <summary>
    /// One line a child process wrote, and the stream it came on.
    /// </summary>
    public class OutputMessage
    {
        public readonly OutputType type;
        public readonly string message;

        public OutputMessage(OutputType type, string message)
        {
            this.type = type;
            this.message = message;
        }
    }
}
