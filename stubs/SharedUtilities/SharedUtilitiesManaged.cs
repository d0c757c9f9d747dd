// Stand-in for the CAD host's shared utilities library: the message and query values its
// callbacks use, the native proxy of a registered utilities wrapper, and the host's option store.
using System;
using System.Collections.Generic;

namespace SharedUtilitiesManaged
{
    public enum SSIMSG_SEVERITY
    {
        SSIMSG_INFO,
        SSIMSG_WARNING,
        SSIMSG_SEVERE
    }

    public enum SSIQRY_ANSWER
    {
        QA_YES,
        IDNO_REGEN
    }

    /// <summary>
    /// The native side of a registered utilities wrapper: a handle to the managed wrapper.
    /// </summary>
    public struct SharedUtilitiesWrapperProxy
    {
        public IntPtr Wrapper;
    }

    /// <summary>
    /// The host's system options, shared by the whole process.
    /// </summary>
    public static class SharedOptions
    {
        private static readonly Dictionary<string, string> _options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Set(string option, string value)
        {
            lock (_options)
            {
                _options[option] = value;
            }
        }

        /// <summary>
        /// The option's value, or null when it is not set.
        /// </summary>
        public static string Get(string option)
        {
            lock (_options)
            {
                string value;
                return _options.TryGetValue(option, out value) ? value : null;
            }
        }

        public static void Clear(string option)
        {
            lock (_options)
            {
                _options.Remove(option);
            }
        }
    }
}
