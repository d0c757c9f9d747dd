using System;
using System.Diagnostics;
using System.IO;

namespace MineSched.Model.IO
{
    /// <summary>
    /// Marks a scenario file as in use with a lock file beside it (the scenario's name plus
    /// ".lock"). The lock file holds the user name on its first line, then the machine and the
    /// process, so another instance can tell who holds the scenario.
    /// </summary>
    public static class ScenarioLocker
    {
        private static string LockFilename(string filename)
        {
            return filename + ".lock";
        }

        private static string Me
        {
            get
            {
                return Environment.UserName + Environment.NewLine + Environment.MachineName + Environment.NewLine + Process.GetCurrentProcess().Id;
            }
        }

        /// <summary>
        /// Returns the text of the lock file, or null when the scenario is not locked or the lock
        /// cannot be read.
        /// </summary>
        public static string GetLockedBy(string filename)
        {
            try
            {
                string lockFilename = LockFilename(filename);
                return File.Exists(lockFilename) ? File.ReadAllText(lockFilename) : null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        public static bool IsLockedByMe(string filename)
        {
            return GetLockedBy(filename) == Me;
        }

        public static bool IsLockedByAnyoneExceptMe(string filename)
        {
            string lockedBy = GetLockedBy(filename);
            return lockedBy != null && lockedBy != Me;
        }

        /// <summary>
        /// Takes the lock when nobody holds it; a lock held by someone else stays.
        /// </summary>
        public static void AttemptLock(string filename)
        {
            try
            {
                using (var writer = new StreamWriter(new FileStream(LockFilename(filename), FileMode.CreateNew, FileAccess.Write)))
                {
                    writer.Write(Me);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Takes the lock over from whoever holds it.
        /// </summary>
        public static void ForceLock(string filename)
        {
            try
            {
                File.WriteAllText(LockFilename(filename), Me);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Gives the lock up when this instance holds it.
        /// </summary>
        public static void AttemptUnlock(string filename)
        {
            try
            {
                if (IsLockedByMe(filename))
                    File.Delete(LockFilename(filename));
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
