using System.Collections.Specialized;
using System.Diagnostics;

namespace MineSched.Util.Process
{
    public class StartInfo
    {
        /// <summary>
        /// Passing -1 as the timeout leaves the timeout value to whatever code reads TimeOut.
        /// </summary>
        public StartInfo(string exe, string args, bool hideWindow)
            : this(exe, args, hideWindow, -1)
        {
        }
        
        /// <summary>
        /// Variables that will be added to the environment
        /// </summary>
        public StringDictionary EnvironmentVariables = new StringDictionary();

        public StartInfo(string exe, string args, bool hideWindow, int timeout)
        {
            Executable = exe;
            Args       = args;
            HideWindow = hideWindow;
            TimeOut    = timeout;
        }

        /// <summary>
        ///     Gets or sets the executable name
        /// </summary>
        public string Executable { get; set; }

        /// <summary>
        ///     Gets the arguments of the program to start.
        /// </summary>
        public string Args { get; set; }

        /// <summary>
        /// timeout in ms
        /// </summary>
        public int TimeOut { get; set; }
        public string WorkingDirectory { get; set; }

        private bool _HideWindow = false;

        /// <summary>
        /// True: the process will run with no window
        /// </summary>
        public bool HideWindow
        {
            set { _HideWindow = value; }
            get { return _HideWindow; }
        }

        /// <summary>
        /// Standard output and standard error are always redirected, so the caller must drain both
        /// streams. If it doesn't, the child can block once a pipe buffer fills.
        /// </summary>
        internal ProcessStartInfo CreateProcessStartInfo()
        {
            // UseShellExecute must be false for the stream redirection and the
            // EnvironmentVariables copy below to be accepted by ProcessStartInfo.
            var pstart = new ProcessStartInfo(
                this.Executable,
                this.Args)
            {
                UseShellExecute = false,
                WorkingDirectory = WorkingDirectory,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = this.HideWindow,
            };

            // Each entry is layered over the inherited environment, so a key already present there
            // is overwritten rather than duplicated.
            foreach (var environmentVariable in this.EnvironmentVariables.Keys)
            {
                pstart.EnvironmentVariables[(string)environmentVariable] = this.EnvironmentVariables[(string)environmentVariable];
            }

            return pstart;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", this.Executable, this.Args);
        }
    }
}
