using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MineSched.Util.UsageLogging
{
    /// <summary>
    /// Writes which functions a session used, with their results, into a *.deblog file of its own
    /// in the usage log folder. Starting a session hands the logs of earlier sessions to the
    /// usage uploader, which zips and sends them.
    /// </summary>
    public static class UsageLogging
    {
        /// <summary>
        /// The upload program, expected beside the application.
        /// </summary>
        public const string UploaderFilename = "UsageUploader.exe";

        public const string LogExtension = ".deblog";

        private static readonly object sync = new object();
        private static StreamWriter writer;

        /// <summary>
        /// The log of the running session; null before StartLogging or after EndLogging.
        /// </summary>
        public static string LogFilename { get; private set; }

        /// <summary>
        /// Opens a new log in directory, creating the folder as needed, and starts the uploader on
        /// the folder, keeping this session's log out of the upload. Failing to log never stops
        /// the application.
        /// </summary>
        public static void StartLogging(string directory)
        {
            lock (sync)
            {
                try
                {
                    CloseLog();

                    // The folder is often built Windows style, "...\logs".
                    directory = Path.GetFullPath(Path.DirectorySeparatorChar == '\\' ? directory : directory.Replace('\\', Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(directory);

                    LogFilename = Path.Combine(directory, string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMdd_HHmmss_fff}_{1}{2}",
                        DateTime.Now, System.Diagnostics.Process.GetCurrentProcess().Id, LogExtension));
                    writer = new StreamWriter(LogFilename, false) { AutoFlush = true };

                    var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                    Write("SESSION", assembly.GetName().Name, assembly.GetName().Version.ToString(),
                        Environment.OSVersion.VersionString, CultureInfo.CurrentCulture.Name);
                }
                catch (Exception e)
                {
                    MSLog.Warning("Usage logging could not start: {0}", e.Message);
                    CloseLog();
                    return;
                }
            }

            StartUploader(Path.GetDirectoryName(LogFilename), Path.GetFileName(LogFilename));
        }

        /// <summary>
        /// Closes the session's log; it is uploaded when the next session starts.
        /// </summary>
        public static void EndLogging()
        {
            lock (sync)
            {
                if (writer != null)
                {
                    Write("END SESSION");
                }

                CloseLog();
            }
        }

        public static void WriteFunctionStart(string function)
        {
            Write("START", function);
        }

        /// <summary>
        /// Writes the start line followed by the properties as name=value pairs.
        /// </summary>
        public static void WriteFunctionStart(string function, IDictionary<string, string> properties)
        {
            Write(new[] { "START", function }.Concat(properties.Select(p => p.Key + "=" + p.Value)).ToArray());
        }

        /// <summary>
        /// result is 0 for success; callers pass -1 for a cancelled or failed function.
        /// </summary>
        public static void WriteFunctionEnd(string function, int result = 0)
        {
            Write("END", function, result.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the public properties of details as name=value pairs.
        /// </summary>
        public static void WriteFunctionDetails(object details)
        {
            if (details == null)
            {
                return;
            }

            var values = details.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(details, null), CultureInfo.InvariantCulture));

            Write(new[] { "DETAILS", details.GetType().Name }.Concat(values).ToArray());
        }

        private static void Write(params string[] fields)
        {
            lock (sync)
            {
                if (writer == null)
                {
                    return;
                }

                try
                {
                    writer.WriteLine(DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + "\t" +
                        string.Join("\t", fields.Select(f => (f ?? string.Empty).Replace('\t', ' ').Replace("\r", " ").Replace('\n', ' '))));
                }
                catch (IOException)
                {
                }
            }
        }

        private static void CloseLog()
        {
            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }

            LogFilename = null;
        }

        /// <summary>
        /// Runs the uploader silently on the folder. Files on other systems carry no archive
        /// attribute, so the uploader is told to take files without it as well.
        /// </summary>
        private static void StartUploader(string directory, string keep)
        {
            try
            {
                string uploader = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UploaderFilename);
                if (!File.Exists(uploader))
                {
                    return;
                }

                var startInfo = new ProcessStartInfo(uploader,
                    string.Format("\"{0}\" -silent \"-keep={1}\" -ignoreAttribute", directory, keep))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = directory,
                };

                using (System.Diagnostics.Process.Start(startInfo))
                {
                }
            }
            catch (Exception e)
            {
                MSLog.Warning("The usage uploader could not be started: {0}", e.Message);
            }
        }
    }
}
