using System;
using System.Runtime.InteropServices;
using SharedUtilitiesManaged;

namespace Minesched.Tcl
{
    public abstract partial class SharedUtilitiesWrapper
    {
        /// <summary>
        /// Registers the wrapper with the host, which reaches it through the native proxy.
        /// </summary>
        protected SharedUtilitiesWrapper()
        {
            RegisterWithManaged();
        }

        /// <summary>
        /// Creates the native proxy that hands the host's calls on to this wrapper.
        /// </summary>
        protected unsafe void RegisterWithManaged()
        {
            if (_proxy == null)
            {
                _proxy = (SharedUtilitiesWrapperProxy*)Marshal.AllocHGlobal(sizeof(SharedUtilitiesWrapperProxy));
                _proxy->Wrapper = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak));
            }
        }

        /// <summary>
        /// Releases the native proxy.
        /// </summary>
        private unsafe void CloseHandle()
        {
            if (_proxy != null)
            {
                GCHandle.FromIntPtr(_proxy->Wrapper).Free();
                Marshal.FreeHGlobal((IntPtr)_proxy);
                _proxy = null;
            }
        }

        /// <summary>
        /// Makes a numbered file name, e.g. "run", 2 and ".csv" give "run2.csv".
        /// </summary>
        public virtual string CreateFileName(string baseName, double idNumber, string extent)
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}", baseName, idNumber, extent);
        }
    }

    /// <summary>
    /// The host's system options, as the shared utilities see them.
    /// </summary>
    public class SharedOptionsProxy
    {
        public void SharedSetOption(string option, string value)
        {
            SharedOptions.Set(option, value);
        }

        /// <summary>
        /// The option's value, or null when it is not set.
        /// </summary>
        public string SharedGetOption(string option)
        {
            return SharedOptions.Get(option);
        }

        public void SharedClearOption(string option)
        {
            SharedOptions.Clear(option);
        }
    }

    /// <summary>
    /// The package scripts file sourced before every script the interpreter runs.
    /// </summary>
    public class MineschedScriptProvider
    {
        private static MineschedScriptProvider _instance;
        private readonly string _filename;

        public MineschedScriptProvider(string filename)
        {
            _filename = filename;
        }

        public static MineschedScriptProvider GetInstance()
        {
            return _instance;
        }

        public static void SetInstance(MineschedScriptProvider provider)
        {
            _instance = provider;
        }

        public string GetFilename()
        {
            return _filename;
        }
    }

    /// <summary>
    /// Runs Tcl scripts in the host's Tcl environment, reporting what they print to the shared
    /// utilities wrapper as messages.
    /// </summary>
    public class SharedTclInterpreter
    {
        private readonly SharedUtilitiesWrapper _utilities;

        public SharedTclInterpreter(SharedUtilitiesWrapper utilities)
        {
            _utilities = utilities;
        }

        /// <summary>
        /// Runs <paramref name="script"/>; <paramref name="result"/> is the value it returns, or its
        /// error message when it fails (then false).
        /// </summary>
        public bool InterpretScript(string script, out string result, bool unitTesting)
        {
            var provider = MineschedScriptProvider.GetInstance();
            return TclHost.Run(script, provider == null ? null : provider.GetFilename(), unitTesting,
                               (severity, message) => _utilities.DisplayMessage(severity, message), out result);
        }
    }
}
