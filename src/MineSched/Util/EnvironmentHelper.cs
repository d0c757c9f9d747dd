/*
 * Reports facts about the host: a readable Windows version name, whether the system is Windows XP,
 * the runtime version and the user's nation-level geo ID through a kernel32 call. It also builds
 * cultures whose number format is the invariant one. The version text comes from the registry
 * first and falls back to decoding Environment.OSVersion only when the registry gives nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using MineSched.Util.Localization;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Management;

namespace MineSched.Util
{
    public static class EnvironmentHelper
    {
        /// <summary>
        /// Values passed to the native GetUserGeoID to choose which kind of location is returned;
        /// the public wrapper asks only for the nation class.
        /// </summary>
        enum SYSGEOCLASS
        {
            GEOCLASS_ALL = 0,
            GEOCLASS_REGION = 14,
            GEOCLASS_NATION = 16
        }

        [DllImport("kernel32", SetLastError = true)]
        static extern uint GetUserGeoID(SYSGEOCLASS GeoClass);

        /// <summary>
        /// A new culture is built from the name rather than changing the argument, because a passed
        /// culture such as a predefined one may be read-only. It receives a clone of the invariant
        /// number format, which is a writable copy of its own, so names and dates follow the
        /// culture while numbers format as in the invariant culture.
        /// </summary>
        public static CultureInfo ResetCultureNumberFormat(CultureInfo culture)
        {
            var decimalFormat =CultureInfo.InvariantCulture.NumberFormat.Clone() as NumberFormatInfo;
            culture = new CultureInfo(culture.Name);
            culture.NumberFormat = decimalFormat;
            return culture;
        }

        /// <summary>
        /// Uses the registry ProductName plus ", " and CSDVersion when both exist, for example
        /// "Windows 7 Professional, Service Pack 1". Without them it maps OSVersion numbers to a
        /// name, and it returns "unknown" when neither source gives text.
        /// </summary>
        public static string GetWindowsVersion()
        {
            string version = string.Empty;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");

            if (key != null)
            {
                string[] names = key.GetValueNames();

                if (names.Contains("ProductName"))
                {
                    string ProductName = key.GetValue("ProductName").ToString();
                    string SP = names.Contains("CSDVersion")
                                    ? string.Format(", {0}", key.GetValue("CSDVersion").ToString())
                                    : string.Empty;
                    version = string.Format("{0}{1}", ProductName, SP);
                }
            }

            // Runs only when the registry key or its ProductName value is missing. Platform and
            // version numbers select a name, for example Win32NT 5.1 gives "Windows XP"; major
            // version 6 and any unlisted numbers leave the name empty.
            if (string.IsNullOrEmpty(version))
            {
                OperatingSystem os = Environment.OSVersion;
                string name = string.Empty;
                string SP = string.Empty;
                switch (os.Platform)
                {
                    case PlatformID.Win32Windows:
                        switch (os.Version.Minor)
                        {
                            case 0:
                                name = "Windows 95";
                                break;
                            case 10:
                                if (os.Version.Revision.ToString() == "2222A") //Absolutely correct, it is A, not 22224
                                    name = "Windows 98 Second Edition";
                                else
                                    name = "Windows 98";
                                break;
                            case 90:
                                name = "Windows Me";
                                break;
                        }
                        break;
                    case PlatformID.Win32NT:
                        switch (os.Version.Major)
                        {
                            case 3:
                                name = "Windows NT 3.51";
                                break;
                            case 4:
                                name = "Windows NT 4.0";
                                break;
                            case 5:
                                switch (os.Version.Minor)
                                {
                                    case 0:
                                        name = "Windows 2000";
                                        break;
                                    case 1:
                                        name = "Windows XP";
                                        break;
                                    case 2:
                                        name = "Windows 2003";
                                        break;
                                }
                                break;
                            case 6:
                                break;
                        }
                        break;
                }

                // The service pack is added only when a name was found, so an unmapped version
                // stays empty and becomes "unknown".
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(os.ServicePack))
                    SP = string.Format(", {0}", os.ServicePack);
                version = string.Format("{0}{1}", name, SP);
            }

            return string.IsNullOrEmpty(version) ? "unknown" : version;
        }

        /// <summary>
        /// True only for Win32NT 5.1, the same numbers the fallback in GetWindowsVersion maps to
        /// "Windows XP".
        /// </summary>
        public static bool IsWindowsXP()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1;
        }

        /// <summary>
        /// Formats the running CLR version as major.minor.build; the revision is left out.
        /// </summary>
        public static string DetectDotNetVersion()
        {
            return string.Format("{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build);
        }

        /// <summary>
        /// Asks kernel32 for the user's location at nation level and returns the raw identifier
        /// unchanged.
        /// </summary>
        public static uint GetUserGeoID()
        {
            return GetUserGeoID(SYSGEOCLASS.GEOCLASS_NATION);
        }
    }
}
