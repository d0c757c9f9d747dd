using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Util.Process
{
    /// <summary>
    /// Runs one external process per instance. It buffers stdout and stderr lines and stops on
    /// exit, cancellation, Kill or timeout.
    /// </summary>
    public class Executor
    {
        /// <summary>
        /// Fires event when process writes line to standard output.
        /// This may happen in parallel and from multiple threads.
        /// Use Executor.Process object to get the aggregate standard streams after execution has completed.
        /// The caller may not have to implement locking if all they are doing is buffering the data or writing to non-shared variables.
        /// However, extreme CAUTION should be exercised because nothing in particular is guaranteed - not the synchonisation context,
        /// relative execution order between threads and whether anything could be mutating shared variables and causing race condition.
        /// </summary>
        public event Action<string> OnStdOut;

        /// <summary>
        /// Fires event when process writes line to error output.
        /// This may happen in parallel and from multiple threads.
        /// Use Executor.Process object to get the aggregate standard streams after execution has completed.
        /// The caller may not have to implement locking if all they are doing is buffering the data or writing to non-shared variables.
        /// However, extreme CAUTION should be exercised because nothing in particular is guaranteed - not the synchonisation context,
        /// relative execution order between threads and whether anything could be mutating shared variables and causing race condition.
        /// </summary>

        public event Action<string> OnStdErr;
        

        private readonly Queue<OutputMessage> messages = new Queue<OutputMessage>();

        private readonly StringBuilder stdOutString = new StringBuilder();
        private readonly StringBuilder stdErrString = new StringBuilder();
        private readonly StringBuilder consoleString = new StringBuilder();

        private bool started=false;
        private readonly object killLockObject = new object();
        private bool killed = false;

        private readonly object processLockObject = new object();
        private System.Diagnostics.Process runningProcess;


        /// <summary>
        /// Executes the starting configuration
        /// This can perform blocking IO operation.
        /// It is guaranteed that Executor.Process, stdout and stderr would be buffered, but you may also read is by StreamReader object real-time via OnStdOut/OnStdErr events.
        /// </summary>
        public Result Execute(StartInfo info)
        {
            return Execute(info,null);
        }

        /// <summary>
        /// Executes the starting configuration
        /// This can perform blocking IO operation.
        /// It is guaranteed that Executor.Process, stdout and stderr would be buffered, but you may also read is by StreamReader object real-time via OnStdOut/OnStdErr events.
        /// </summary>
        /// The cancellationToken can be used to monitor the task and cause the file to be killed if the task is being cancelled.
        public Result Execute(StartInfo info,ICancellationToken cancellationToken)
        {
            // Each instance is single-use; started is set once the process has launched.
            if (started)
            {
                throw new System.InvalidOperationException("Cannot execute the same process twice.");
            }
            runningProcess = new System.Diagnostics.Process();
            runningProcess.StartInfo = info.CreateProcessStartInfo();

            // Handlers are attached before Start and BeginOutputReadLine so no output lines are
            // missed.
            runningProcess.OutputDataReceived += StdOutReceived;
            runningProcess.ErrorDataReceived += StdErrReceived;
 
            // Start process 
            runningProcess.Start();
            // Begin asynchronous read operations
            runningProcess.BeginOutputReadLine();
            runningProcess.BeginErrorReadLine();

            started = true;
            Result result = new Result();
            DateTime startTime = DateTime.Now;

            // Polls every 100 ms so cancellation, Kill and the timeout are checked promptly.
            // Buffered output is drained each round.
            while (!HasFinished)
            {
                runningProcess.WaitForExit(100);
                TimeSpan timeRunning = DateTime.Now.Subtract(startTime);
                if (cancellationToken!=null && cancellationToken.Cancelling)
                {
                    // Kill only sets a flag. The process itself is terminated below, after the
                    // loop exits.
                    Kill();
                }
                if (IsKilled)
                {
                    break;
                }
                // TimeOut is in milliseconds; zero or negative means no limit.
                if (info.TimeOut>0 && timeRunning.TotalMilliseconds>info.TimeOut)
                {
                    result.TimedOut = true;
                    break;
                }
                ReadOutputQueue();
                
            }

            if (!IsKilled && !result.TimedOut)
            {
                // The parameterless WaitForExit also waits for redirected streams to reach end, so
                // the final read sees every line.
                runningProcess.WaitForExit();
            }

            // Reached after Kill, cancellation or timeout while the process is still running.
            if (!runningProcess.HasExited)
            {
                runningProcess.Kill();
                runningProcess.WaitForExit();
            }

            ReadOutputQueue();


            result.StandardOutput = stdOutString.ToString();
            result.StandardError = stdErrString.ToString();
            result.ConsoleOutput = consoleString.ToString();
            // ExitCode must be read before Close, which releases the process handle.
            result.ExitCode = runningProcess.ExitCode;
            runningProcess.Close();
            return result;
        }

        /// <summary>
        /// Useful when you don't want to Kill the process but to wait until it finishes by itself.
        /// </summary>
        public bool HasFinished
        {
            get
            {
                lock (processLockObject)
                {
                    return runningProcess!=null && runningProcess.HasExited;
                }
            }
        }

        /// <summary>
        /// Terminates running process
        /// </summary>
        public void Kill()
        {
            lock (killLockObject)
            {
                killed = true;
            }
        }

        /// <summary>
        /// If Executor.Kill() method was called, this property would be true.
        /// </summary>
        public bool IsKilled
        {
            get
            {
                lock (killLockObject)
                {
                    return killed;
                }
            }
        }


        void StdErrReceived(object sender, DataReceivedEventArgs e)
        {
            // Handlers run on thread-pool threads, so the queue is locked. The event is raised
            // outside the lock so a slow handler does not hold up the other stream.
            lock (messages)
            {
                messages.Enqueue(new OutputMessage(OutputType.StdErr, e.Data));
            }

            if (OnStdErr != null)
            {
                OnStdErr(e.Data);
            }
        }

        void StdOutReceived(object sender, DataReceivedEventArgs e)
        {
            lock(messages)
            {
                messages.Enqueue(new OutputMessage(OutputType.StdOut, e.Data));
            }

            if (OnStdOut != null)
            {
                OnStdOut(e.Data);
            }
        }


        /// <summary>
        /// consoleString keeps both streams interleaved in arrival order. A null e.Data, sent at
        /// end of stream, appends an empty line.
        /// </summary>
        private void ReadOutputQueue()
        {
            lock (messages)
            {
                OutputMessage msg;
                while (messages.Count > 0)
                {
                    msg = messages.Dequeue();
                    consoleString.AppendLine(msg.message);
                    switch (msg.type)
                    {
                        case OutputType.StdOut:
                            stdOutString.AppendLine(msg.message);
                            break;
                        case OutputType.StdErr:
                            stdErrString.AppendLine(msg.message);
                            break;
                    }
                }
            }
        }

    }
}
