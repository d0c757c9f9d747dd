/*
 * Records log messages in memory for display. Each Msg captures its level, text, elapsed time,
 * thread id and that thread's indent when it is built. Log drops messages above LoggingLevel,
 * raises MessageLogged on the caller's thread, and then formats the message either inline or on a
 * background thread once EnableBackgroundLogging has created the blocking queue. Formatting turns
 * a message into prefixed, indented text lines, added as one entry to a rolling history read
 * through RecentActivity. Indentation is per thread and set by IncreaseIndent/DecreaseIndent;
 * Block and TimingBlock return LogBlock scopes, or a do-nothing disposable when disabled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace MineSched.Util
{
    public static class MSLog
    {
        public const int LevelError = 1;
        public const int LevelWarning = 50;
        public const int LevelInformational = 100;
        /// <summary>
        /// Shares the value 100 with LevelInformational, so no LoggingLevel setting can keep one of
        /// the two and drop the other.
        /// </summary>
        public const int LevelDebug = 100;
        public const int LevelAll = int.MaxValue;
        /// <summary>
        /// Caps the number of entries in historicalLines; a message spanning several lines still
        /// counts as one entry.
        /// </summary>
        private const int MaxRecentEntries = 50;

        /// <summary>
        /// Raised synchronously inside Log, on the thread that logged and before queueing, with the
        /// message and its captured indent; handlers run whether or not background logging is
        /// enabled.
        /// </summary>
        public static event Action<Msg, int> MessageLogged;

        public class Msg
        {
            public readonly int Level;
            public readonly string Title;
            public readonly string Summary;
            public readonly string Body;

            public readonly int ThreadID;
            public readonly int IndentLevel;
            public readonly double When;

            /// <summary>
            /// Elapsed time, thread id and indent are taken here on the caller's thread, so a
            /// message formatted later by the background thread still shows the caller's context.
            /// </summary>
            public Msg(int level, string title, string summary, string body)
            {
                When = ElapsedMilliseconds;
                ThreadID = Thread.CurrentThread.ManagedThreadId;
                IndentLevel = ThreadIndent;

                Level = level;
                Title = title;
                Summary = summary;
                Body = body;
            }

            /// <summary>
            /// Leaves When, ThreadID and IndentLevel at zero and Title/Summary null; GetLines then
            /// prints no timestamp, no thread prefix and no indent.
            /// </summary>
            public Msg(int level, string body)
            {
                Level = level;
                Body = body;
            }

            /// <summary>
            /// Joins only the non-empty parts with ": ", e.g. Title "A", empty Summary and Body "b"
            /// give "A: b".
            /// </summary>
            public override string ToString()
            {
                if (string.IsNullOrEmpty(Title))
                {
                    if (string.IsNullOrEmpty(Summary))
                    {
                        return Body;
                    }
                    return string.Format("{0}: {1}", Summary, Body);
                }
                if (string.IsNullOrEmpty(Summary))
                {
                    return string.Format("{0}: {1}", Title, Body);
                }
                return string.Format("{0}: {1}: {2}", Title, Summary, Body);


            }
        }

        /// <summary>
        /// Take blocks until a message is queued; the loop has no exit, so the thread ends only
        /// with the process, which a background thread does not keep alive.
        /// </summary>
        private static void WatchForLog()
        {
            while (true)
            {
                var msg = logQueue.Take();
                OutputMsg(msg);
            }
        }

        /// <summary>
        /// Converts stopwatch ticks to fractional milliseconds, e.g. 5,000,000 ticks at a
        /// 10,000,000 Hz frequency gives 500.0.
        /// </summary>
        internal static double ElapsedMilliseconds { get { return 1000.0 * timer.ElapsedTicks / Stopwatch.Frequency; } }
        static Stopwatch timer = new Stopwatch();

        private static BlockingCollection<Msg> logQueue;
        /// <summary>
        /// Each thread starts at zero and IncreaseIndent/DecreaseIndent change only the calling
        /// thread's value.
        /// </summary>
        private static ThreadLocal<int> currentIndent = new ThreadLocal<int>();

        static MSLog()
        {
            timer.Start();
        }

        private static object globalMsgLock = new object();

        static Thread loggingThread;

        /// <summary>
        /// From here on, Log adds messages to the queue and the new thread formats them in queue
        /// order instead of the caller doing it.
        /// </summary>
        public static void EnableBackgroundLogging()
        {
            // Sets up a new producer-consumer pattern for logging events
            logQueue = new BlockingCollection<Msg>(new ConcurrentQueue<Msg>());

            loggingThread = new Thread(() => WatchForLog());
            loggingThread.IsBackground = true;

            loggingThread.Start();
        }

        /// <summary>
        /// Copies the history under _LogLock, so callers get a snapshot they can enumerate while
        /// logging goes on.
        /// </summary>
        public static string[] RecentActivity
        {
            get
            {
                lock (_LogLock)
                {
                    return historicalLines.ToArray();
                }
            }
        }
        /// <summary>
        /// Resolved under the per-user local application data folder; in this class only Clear uses
        /// it.
        /// </summary>
        public static string LogFilename
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MineSched.log");
            }
        }

        private static int _LoggingLevel = LevelAll;
        public static int LoggingLevel
        {
            get { return _LoggingLevel; }
            set { _LoggingLevel = value; }
        }

        /// <summary>
        /// Guards historicalLines and the file delete in Clear.
        /// </summary>
        private static object _LogLock = new object();

        private static LinkedList<string> historicalLines = new LinkedList<string>();

        /// <summary>
        /// Any failure to delete is swallowed; the in-memory history is left as it is.
        /// </summary>
        public static void Clear()
        {
            lock (_LogLock)
            {
                try
                {
                    File.Delete(LogFilename);
                }
                catch (Exception)
                {
                }
            }
        }

        private static int ThreadIndent { get { return currentIndent.Value; } }

        public static void IncreaseIndent() { currentIndent.Value++; }

        public static void DecreaseIndent() { currentIndent.Value--; }

        /// <summary>
        /// When disabled, the caller gets a DoNothing whose Dispose does nothing, so the same using
        /// statement works either way.
        /// </summary>
        public static IDisposable Block(bool enabled, string format, params object[] args)
        {
            if (enabled)
            {
                return Block(format, args);
            }
            else
            {
                return new DoNothing();
            }
        }

        public static IDisposable TimingBlock(bool enabled, string format, params object[] args)
        {
            if (enabled)
            {
                return TimingBlock(format, args);
            }
            else
            {
                return new DoNothing();
            }
        }

        /// <summary>
        /// The text is formatted at once, so the args are rendered as they stand when the block
        /// opens.
        /// </summary>
        public static IDisposable Block(string format, params object[] args)
        {
            return new LogBlock(LogBlockType.WithoutTiming, string.Format(format, args));
        }

        public static IDisposable Block(string message)
        {
            return new LogBlock(LogBlockType.WithoutTiming, message);
        }

        public static IDisposable TimingBlock(string format, params object[] args)
        {
            return new LogBlock(LogBlockType.WithTiming, string.Format(format, args));
        }

        public static IDisposable TimingBlock(string message)
        {
            return new LogBlock(LogBlockType.WithTiming, message);
        }

        /// <summary>
        /// Args are applied only when some are given, so a plain message containing braces is
        /// passed through without string.Format seeing it.
        /// </summary>
        public static void Error(string simple, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                simple = string.Format(simple, args);
            }
            Error("MineSched Error", "MineSched Error", simple);
        }

        public static void Error(string title, string summary, string content)
        {
            Log(new Msg(LevelError, title, summary, content));
        }

        public static void Warning(string format, params object[] args)
        { 
            Log(LevelWarning, format, args);
        }

        public static void Warning(string message)
        {
            Log(LevelWarning, message);
        }

        public static void Message(string format, params object[] args)
        {
            Log(LevelInformational, format, args);
        }

        public static void Message(string message)
        {
            Log(LevelInformational, message);
        }

        /// <summary>
        /// Because of the Conditional attribute, calls are dropped in builds without the DEBUG
        /// symbol, along with the evaluation of their arguments.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Debug(string format, params object[] args)
        {
            Log(LevelDebug, format, args);
        }

        [Conditional("DEBUG")]
        public static void Debug(string message)
        {
            Log(LevelDebug, message);
        }
        [Conditional("DEBUG")]
        public static void Debug(bool enabled, string format, params object[] args)
        {
            if (enabled)
            {
                Log(LevelDebug, format, args);
            }
        }

        [Conditional("DEBUG")]
        public static void Debug(bool enabled, string message)
        {
            if (enabled)
            {
                Log(LevelDebug, message);
            }
        }

        /// <summary>
        /// Always calls string.Format, so literal braces in format must be escaped even when args
        /// is empty.
        /// </summary>
        public static void Log(int level, string format, params object[] args)
        {
            Log(level, string.Format(format, args));
        }

        public static void Log(int level, string text)
        {
            Log(new Msg(level, string.Empty, string.Empty, text));
        }

        /// <summary>
        /// Uses the lite constructor, so the entry carries no timestamp, thread tag or indent.
        /// </summary>
        public static void LogLiteMessage(int level, string text)
        {
            Log(new Msg(level, text));
        }

        /// <summary>
        /// Copying the event to a local means a handler unsubscribing between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        public static void Log(Msg msg)
        {
            if (msg.Level <= LoggingLevel)
            {
                var e = MessageLogged;
                if (e != null)
                {
                    e(msg, msg.IndentLevel);
                }
                QueueLogMessage(msg);
            }
        }

        /// <summary>
        /// Until EnableBackgroundLogging runs, logQueue is null and formatting happens on the
        /// caller's thread.
        /// </summary>
        private static void QueueLogMessage(Msg msg)
        {
            if (logQueue != null)
            {
                logQueue.Add(msg);
            }
            else
            {
                OutputMsg(msg);
            }
        }

        private static string GetLines(Msg msg, int indentLevel)
        {
            var sb = new StringBuilder();
            // The timestamp is right-aligned in 10 characters with one decimal, e.g. 1234.56 gives
            // "    1234.6 - ", 13 characters long.
            var header = msg.When > 0 ? string.Format("{0,10:F1} - ", msg.When) : string.Empty;
            var first = true;
            var threadId = msg.ThreadID > 0 ? "#" + msg.ThreadID + ":" : string.Empty;
            string[] lines;
            var body = msg.ToString();
            var n = Math.Min(100,body.Length);
            // Only the first 100 characters are checked; any control character other than CR/LF,
            // tab included, or any character above 127 replaces the whole message with a
            // placeholder line.
            if (body.Substring(0,n).Any(i => (i < 32 || i > 127) && i!='\n' && i!='\r'))
            {
                lines = new string[] {"(message contains binary information)"};
            } 
            else
            {
                // An empty body still yields one empty line.
                lines = body
                    .Split(new[] {"\r\n", "\n"}, StringSplitOptions.None);
            }

            foreach ( var line in lines)
            {
                // Continuation lines also skip the width of the timestamp plus two; e.g. indent 1
                // with a 13-character header gives 4 spaces on the first line and 19 on later
                // ones.
                var nextIndentLength = indentLevel * 4 + ((first) ? (0) : (header.Length + 2));
                sb.Append(threadId);
                if (first)
                {
                    sb.Append(header);
                }
                sb.Append(new string(' ', nextIndentLength));
                sb.Append(line);
                first = false;
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Inline callers and the background thread contend for globalMsgLock, so each message
        /// enters history whole.
        /// </summary>
        private static void OutputMsg(Msg msg)
        {
            // Consistent output - only log one message at a time
            lock (globalMsgLock)
            {
                OutputMsgUnSafe(msg);
            }
        }

        /// <summary>
        /// The formatted text, however many lines it has, becomes one entry; once more than 50 are
        /// held, the oldest are removed first.
        /// </summary>
        private static void OutputMsgUnSafe(Msg msg)
        {
            var line = GetLines(msg, msg.IndentLevel);

            lock (_LogLock)
            {
                try
                {
                    historicalLines.AddLast(line);
                    while (historicalLines.Count > MaxRecentEntries)
                    {
                        historicalLines.RemoveFirst();
                    }
                }
                catch (Exception)
                {
                    // nothing but recovery to do.
                }
            }
        }

        public static bool ConsoleLogging = false;

        /// <summary>
        /// A null-object scope returned by the disabled Block/TimingBlock overloads.
        /// </summary>
        private class DoNothing : IDisposable
        {
            void IDisposable.Dispose()
            {
                
            }
        }
    }
}
