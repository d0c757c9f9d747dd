/*
 * Adapts the shared utilities host interface for the scheduler, giving fixed answers where a host
 * would otherwise interact with a user. One lazily created instance holds in-memory option, status
 * and visibility tables. Messages passed to DisplayMessage go first to FeedbackMessage subscribers
 * and then to the static LogOutput sink. Queries are answered yes, file checks show no dialog, and
 * the path and filename helpers return their input unchanged.
 */
namespace MineSched.Util.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Minesched.Tcl;
    using SharedUtilitiesManaged;

    class MineSchedSharedUtilitiesWrapper : SharedUtilitiesWrapper
    {
        static MineSchedSharedUtilitiesWrapper _instance;

        private readonly

        Dictionary<string, string> options = new Dictionary<string, string>();
        private readonly Dictionary<string, string> statusBar = new Dictionary<string, string>();
        private readonly Dictionary<SSIMSG_SEVERITY, bool> messageVisibility = new Dictionary<SSIMSG_SEVERITY, bool>();

        private EventHandler<FeedbackMessageEventArgs>

            _feedbackMessage;

        private MineSchedSharedUtilitiesWrapper()
        {
        }
        public static string GetTranslationsDirectory()
        {            
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "translations");
        }

        /// <summary>
        /// The instance is created on first access and reused after that; because the constructor
        /// is private, this is the only way to get one.
        /// </summary>
        public static MineSchedSharedUtilitiesWrapper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MineSchedSharedUtilitiesWrapper();
                }
                return _instance;
            }
        }

        public event EventHandler<FeedbackMessageEventArgs> FeedbackMessage
        {
            add { _feedbackMessage += value; }
            remove { _feedbackMessage -= value; }
        }

        public override bool AreDataPluginsLicenced()
        {
            return true;
        }

        /// <summary>
        /// Only tests existence with File.Exists; no dialog is shown.
        /// </summary>
        public override bool CheckFileExistsWithDialog(string filename)
        {
            return File.Exists(filename);
        }

        public override void ClearSystemOption(string option)
        {
            if (options.ContainsKey(option))
            {
                options.Remove(option);
            }
        }

        public override void ClearUIDisplayValue(string option)
        {
            if (statusBar.ContainsKey(option))
            {
                statusBar.Remove(option);
            }
        }

        /// <summary>
        /// Joins the parts with no separators using the current culture, so "block", 3 and ".csv"
        /// give "block3.csv", while 2.5 may render as "2,5" under a comma-decimal culture.
        /// </summary>
        public override string CreateFileName(string baseName, double idNumber, string extent)
        {
            return String.Format(CultureInfo.CurrentCulture,
                "{0}{1}{2}", baseName, idNumber, extent);
        }

        public override string ExpandPathName(string path)
        {
            return path;
        }

        /// <summary>
        /// Returns defaultVal whenever the key is absent.
        /// </summary>
        public override string GetSystemOption(string option, string defaultVal)
        {
            string value = defaultVal;
            if (options.ContainsKey(option))
            {
                value = options[option];
            }
            return value;
        }

        /// <summary>
        /// Answers every query with yes, without prompting.
        /// </summary>
        public override SSIQRY_ANSWER QueryUser(string message)
        {
            return SSIQRY_ANSWER.QA_YES;
        }

        public override void RefreshNavigator(string path)
        {
        }

        /// <summary>
        /// Only replaces values for keys already present; an unknown option is ignored, not added.
        /// </summary>
        public override void SetSystemOption(string option, string value)
        {
            if (options.ContainsKey(option))
            {
                options[option] = value;
            }
        }

        public override void SetUIDisplayValue(string option, string value)
        {
        }

        public override string StripPluginPrefixes(string filename)
        {
            return filename;
        }

        /// <summary>
        /// Follows the same rule as SetSystemOption: severities not already in the table are
        /// ignored.
        /// </summary>
        public override void ToggleTranslationsVisible(SSIMSG_SEVERITY sev, bool on)
        {
            if (messageVisibility.ContainsKey(sev))
            {
                messageVisibility[sev] = on;
            }
        }

        public Action<SSIMSG_SEVERITY, string> MessageCallback { get; set; }

        /// <summary>
        /// Subscribers are notified before logging; the log line is "&lt;severity&gt; -
        /// &lt;message&gt;", formatted with the invariant culture.
        /// </summary>
        public override void DisplayMessage(SSIMSG_SEVERITY sev, string message)
        {
            if (_feedbackMessage != null)
            {
                _feedbackMessage(this, new FeedbackMessageEventArgs(sev, message));
            }

            if (LogOutput != null)
            {
                LogOutput(string.Format(CultureInfo.InvariantCulture, "{0} - {1}", sev, message));
            }
        }

        /// <summary>
        /// Public, static and reassignable, so callers can redirect output or set it to null, which
        /// DisplayMessage checks for.
        /// </summary>
        public static Action<string> LogOutput = m => MSLog.Message(m);
    }
}
