/*
 * Starts the application. It reads the translation mode from the environment, starts usage logging
 * and sets the dialog title, then hands the command line to the console tools and stops there if
 * any of them ran. Otherwise it installs exception handlers, sets up skins, visual styles and
 * cultures, and shows the licence agreement for non-internal builds. It then builds either the
 * resource editor or the main window, checks expiry, and runs the message loop, ending usage
 * logging when the loop returns. The exception handlers use the startup form to reach the UI
 * thread and the main window to find the current scenario.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MineSched.UI;
using MineSched.Util.RuntimeResources;
using MineSched.Util;
using MineSched.UI.RunTimeCustomisation;
using MineSched.UI.App;
using System.Linq;
using MineSched.WinForms;

namespace MineSched.MainApp
{
    internal static class Program
    {
        /// <summary>
        /// Holds whichever form the message loop runs; also used to marshal exceptions onto that
        /// form's thread.
        /// </summary>
        static Form startupForm;
        /// <summary>
        /// Set only when the main window is started, so it stays null in editor mode.
        /// </summary>
        static MainForm _MainForm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (Util.MSLog.Block("MineSched Application starting {0:G}", DateTime.Now))
            {
                // Runs first because the flags it sets are read later by the culture choice and
                // the editor startup.
                DetectTranslatorsModeFromEnv();

                string userAppData = Application.UserAppDataPath;
                Util.UsageLogging.UsageLogging.StartLogging(userAppData + "\\logs");

                // set the VistaDialog title bar from the assembly name
                Reflection.ProductInfo productInfo = Reflection.ProductInfo.FromCallingAssembly();
                UI.DX.VistaDialog.SetDefaultTitle(string.Format("{0} {1}.{2}.{3}", productInfo.ShortProductName, productInfo.MajorVersion, productInfo.MinorVersion, productInfo.RevisionVersion));

                WinForms.MessageFiltering.RegisterEarlyMessageFilter();

                // A handled command line ends the process here, before any window, skin or culture
                // setup.
                if (ConsoleCommands.ProcessConsoleCommands(args))
                    return;

                // interceept unhandled exceptions
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // The catch mode above must be set before any window is created. With it,
                // exceptions on the UI thread go to Application_ThreadException instead of ending
                // the process.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

                // register bonus dx skins
                DevExpress.UserSkins.BonusSkins.Register();

                // register default dx skins unless its vista with DWM
                if (!DevExpress.Utils.Drawing.Helpers.NativeVista.IsVista || !DevExpress.Utils.Drawing.Helpers.NativeVista.IsCompositionEnabled())
                {
                    // Skinned form borders are used only when Vista composition is unavailable, so
                    // the native frame is kept when composition is on.
                    DevExpress.Skins.SkinManager.EnableFormSkins();
                }

                // apply Windows XP visual styles to controls such as ListView, TreeView and Button
                Application.EnableVisualStyles();

                // Must be called before the first window is created, or WinForms throws.
                Application.SetCompatibleTextRenderingDefault(false);

                // The UI language follows the regional culture unless the custom culture below
                // replaces it.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

                CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

                var settings = UI.MineSchedSettings.Load();

                // A custom culture applies only in translation mode. An unknown name throws, the
                // exception is ignored, and the current culture is kept.
                if (RuntimeResourceManager.AllowEditing && !string.IsNullOrEmpty(settings.CustomCulture))
                {
                    try
                    {
                        uiCulture = CultureInfo.GetCultureInfo(settings.CustomCulture);
                    }
                    catch (Exception)
                    {
                    }
                }

                Thread.CurrentThread.CurrentCulture = Util.EnvironmentHelper.ResetCultureNumberFormat(Thread.CurrentThread.CurrentCulture);
                Thread.CurrentThread.CurrentUICulture = Util.EnvironmentHelper.ResetCultureNumberFormat(uiCulture);

                // show eula for release
                if (productInfo.ReleaseType != Reflection.ProductInfo.ReleaseTypes.Internal)
                {
                    using (var agreementForm = new AgreementForm())
                    {
                        // Any result other than OK, such as closing the dialog, ends the
                        // application.
                        if (agreementForm.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }

                try
                {
                    // Matches the argument exactly, unlike the switch parsing of the console
                    // tools. Without translation mode the flag is ignored and the main window
                    // opens.
                    if (RuntimeResourceManager.AllowEditing && args.Contains("-editresources"))
                    {
                        // The manager as the customisation components set it up (search paths, the user's
                        // folder), as the main window's Localisation menu hands it on.
                        startupForm = new UI.RunTimeCustomisation.RuntimeResourceEditorForm(new WinForms.RunTimeCustomisation.RuntimeResourceComponent().ResourceManager);
                    }
                    else
                    {
                        _MainForm = new MainForm(args);
                        startupForm = _MainForm;
                    }
                }
                catch (Exception exception)
                {
                    // After this, startupForm stays null, so no message loop runs and the
                    // application exits.
                    MSLog.Error("MineSched Error", "An unexpected error occured while trying to display the Minesched user interface", exception.ToString());
                }

                try
                {
                    if (startupForm != null)
                    {
                        // check whether application has expired
                        if (!CheckExpiry())
                        {
                            UI.DX.VistaDialog.ShowFromXML(new UI.DX.VistaDialogResource(() => UI.Properties.DialogResources.MineSched_BuildExpired));
                            // The form was created but never shown, so it is disposed here before
                            // the thread exits.
                            startupForm.Dispose();

                            Application.ExitThread();
                            return;
                        }

                        MineSched.Util.Reporting.Reporting.Init();

                        Application.Run(startupForm);
                    }
                }
                finally
                {
                    // Runs whether the message loop returns or throws.
                    Util.UsageLogging.UsageLogging.EndLogging();
                }
            }
        }

        private static void DetectTranslatorsModeFromEnv()
        {
            // An unset variable becomes an empty string, which leaves translation mode off.
            var rawFlag = Environment.GetEnvironmentVariable("MINESCHED_TRANSLATION_MODE") ?? string.Empty;
            var flag = rawFlag.Trim().ToLowerInvariant();

            // Comparison happens after trimming and lowercasing, so " TRUE " enables the mode and
            // "on" does not. Both resource flags always take the same value.
            var enabled = flag == "1" || flag == "true" || flag == "yes";
            RuntimeResourceManager.AllowEditing = enabled;
            RuntimeResourceManager.LoadUserResources = enabled;
        }

        private static string PublicDebugLogFilename
        {
            get
            {
                // Resolves to a fixed file name in the user's Personal (Documents) folder.
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MineSched6.log");
            }
        }

        private static bool CheckExpiry()
        {
            bool isValidTime = true;

            var settings = UI.MineSchedSettings.Load();

            var value = settings.ApplicationExpiry;
            if (value.HasValue)
            {
                // An expiry equal to the current time already counts as expired. Without a stored
                // expiry, the build stays valid.
                if (settings.ApplicationExpiry.Value.CompareTo(DateTime.Now) <= 0)
                    isValidTime = false;
            }

            return isValidTime;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Thrown objects that are not Exception instances are ignored.
            var ex = e.ExceptionObject as Exception;

            if (ex == null)
                return;

            PublishOnMainThread(ex);
        }

        delegate void ExceptionDelegate(Exception x);

        private static void PublishOnMainThread(Exception exception)
        {
            // Invoke blocks until the handler finishes on the form's thread. When there is no form
            // yet, or the call is already on its thread, the handler runs directly.
            if (startupForm != null && startupForm.InvokeRequired)
                startupForm.Invoke(new ExceptionDelegate(HandleException), new object[] { exception });
            else
                HandleException(exception);
        }

        static void HandleException(Exception exception)
        {
            // Skipped when no user can see the error dialog (Mono's UserInteractive is false even on a desktop).
            if (System.Windows.Forms.SystemInformation.UserInteractive || WeifenLuo.WinFormsUI.Docking.Win32Helper.IsRunningOnMono)
            {
                // Passes the main window's current scenario, or null in editor mode or before the
                // main window exists.
                MineSchedApplication.HandleException(exception, _MainForm != null ? _MainForm.CurrentScenario : null);
            }
        }


    }
}
