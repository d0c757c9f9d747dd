using MineSched.Util;

namespace MineSched.Logic
{
    /// <summary>
    /// Levels of the messages the logic writes to the activity log.
    /// </summary>
    public static class LogSeverity
    {
        /// <summary>
        /// Problems found while loading a scenario's scheduling data; they are reported and loading
        /// goes on.
        /// </summary>
        public const int LoadCSScheduling = MSLog.LevelWarning;
    }
}
