/*
 * Holds the captured output streams, timeout flag and exit code of one process run.
 */
namespace MineSched.Util.Process
{
    public class Result
    {
        public string StandardOutput;
        public string StandardError;

        public string ConsoleOutput;

        public bool TimedOut;

        public int ExitCode;
    }
}
