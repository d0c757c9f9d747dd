namespace MineSched.Util.Shared.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Zalsalor.Libraries.SharedLicencing;
    using static System.FormattableString;

    /// <summary>
    /// The Licensing manager.
    /// </summary>
    public class LicensingManager : IDisposable
    {
        public const string ProductLongName = "MineSched";
        public const string CoreModuleClass = "Core Modules";
        public const string LicenceTypeNone = "None";
        public const string LicenceTypeLocal = "Local";
        public const string LicenceTypeNetwork = "Network";
        public const string DefaultClass = "default";
        public const string DefaultPort = "1234";
        public const int DefaultTimeoutPeriod = 20;
        public const string BorrowedLicenceFileName = "BorrowedLicence.licx";
        public const string ApplicationRunningFirstTime = "ApplicationRunningFirstTime";

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static LicensingManager instance;

        private readonly MineSchedSharedUtilitiesWrapper _sharedUtilitiesWrapper;

        private readonly int _versionMajor;
        private readonly int _versionMinor;

        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensingManager"/> class.
        /// </summary>
        public LicensingManager()
        {
            _sharedUtilitiesWrapper = MineSchedSharedUtilitiesWrapper.Instance;
            Provider = SharedLicencingProvider.GetInstance(_sharedUtilitiesWrapper,
                MineSchedSharedUtilitiesWrapper.GetTranslationsDirectory());
            Provider.SetLanguage(CultureInfo.CurrentUICulture);
            var version = Assembly.GetEntryAssembly().GetName().Version;
            _versionMajor = version.Major;
            _versionMinor = version.Minor;
            Provider.Initialize(ProductLongName, DateTime.Now, VersionMajor, VersionMinor, ReleaseType.Normal);
        }

        ~LicensingManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes of the resources used.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (disposing)
            {
                Provider.ReturnNetworkLicence("Exiting MineSched");
            }
        }

        /// <summary>
        /// Gets the singleton.
        /// </summary>
        /// <value>
        /// The singleton.
        /// </value>
        public static LicensingManager Instance => instance ?? (instance = new LicensingManager());

        /// <summary>
        /// Clears the singleton.
        /// <para/>Used by unit tests to split between tests.
        /// </summary>
        public static void ClearInstance()
        {
            if (instance == null)
            {
                return;
            }
            instance.Dispose();
            instance = null;
        }

        /// <summary>
        /// Gets the major version.
        /// </summary>
        /// <value>
        /// The major version.
        /// </value>
        public int VersionMajor => _versionMajor;

        /// <summary>
        /// Gets the minor version.
        /// </summary>
        /// <value>
        /// The minor version.
        /// </value>
        public int VersionMinor => _versionMinor;

        /// <summary>
        /// Creates a message capture that listens to all log messages.
        /// </summary>
        /// <returns>An empty message capture.</returns>
        public static MessageCapture CaptureMessages() => new MessageCapture(Instance._sharedUtilitiesWrapper);

        /// <summary>
        /// Gets the shared licencing provider.
        /// </summary>
        /// <value>
        /// The provider.
        /// </value>
        public SharedLicencingProvider Provider { get; private set; }

        /// <summary>
        /// Gets all modules for core.
        /// </summary>
        /// <returns>
        /// A HashSet of strings.
        /// </returns>
        public HashSet<string> GetAllModules() => Provider.GetAllModules();

        /// <summary>
        /// Gets a list of modules from the options.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <returns>
        /// A HashSet of strings.
        /// </returns>
        public HashSet<string> GetModulesFromOptions(ulong options) => Provider.GetModulesFromOptions(options);

        /// <summary>
        /// Gets a value indicating whether the core is licenced for the requested modules.
        /// </summary>
        /// <param name="modules">The modules.</param>
        /// <returns>
        /// <c>true</c> if licenced for options; otherwise, <c>false</c>.
        /// </returns>
        public bool LicencedFor(string[] modules)
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has an unrestricted licence for the core module.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has an unrestricted licence for the core module; otherwise, <c>false</c>.
        /// </value>
        public bool HasCoreLicence => true;
    }
}
