using System;
using System.Globalization;
using System.Windows.Forms;

namespace MineSched.Util.Reporting
{
    /// <summary>
    /// Reports the environment the main window runs in, once at start-up, to the usage log and to
    /// MSLog.
    /// </summary>
    public static class Reporting
    {
        public static void Init()
        {
            var environment = new
            {
                OS = Environment.OSVersion.VersionString,
                Runtime = Environment.Version.ToString(),
                Is64BitProcess = Environment.Is64BitProcess,
                UICulture = CultureInfo.CurrentUICulture.Name,
                Screen = Screen.PrimaryScreen != null ? Screen.PrimaryScreen.Bounds.Size.ToString() : string.Empty,
            };

            MSLog.Message("Environment: {0}", environment);
            UsageLogging.UsageLogging.WriteFunctionDetails(environment);
        }
    }
}
