using System;
using System.Diagnostics;
using DevExpress.Utils;
using MineSched.UI.Properties;
using MineSched.Util.IO;
using Microsoft.Win32;
using MineSched.UI.DX;
using MineSched.WinForms;

namespace MineSched.UI.HelpViewing
{
    /// <summary>
    /// Provides help support for MineSched
    /// </summary>
    internal class MineSchedHelp
    {
        private readonly IFileTools fileTools;
        private readonly ContextSensitiveHelp contextSensitive;

        /// <summary>
        /// Initializes a new instance of <see cref="MineSchedHelp"/>
        /// </summary>
        /// <param name="mainForm">THe form to provide help for</param>
        /// <param name="controller">The tootlTip controller to add trigger events to</param>
        public MineSchedHelp(MainForm mainForm, ToolTipController controller)
        {
            fileTools = new FileTools();
            contextSensitive = new ContextSensitiveHelp(this, mainForm, controller);
        }

        /// <summary>
        /// Gets Context Sensitive algorithms
        /// </summary>
        public ContextSensitiveHelp ContextSensitive
        {
            get { return contextSensitive; }
        }

        internal IFileTools FileTools
        {
            get { return fileTools; }
        }

        /// <summary>
        /// Shows the main navigation screen of the help system
        /// </summary>
        public void ShowContents()
        {
            ShellOpenContextHelp(GetHelpURL());
        }

        /// <summary>
        /// Shows the help for a <see cref="HelpLink"/>, if no help link is provided, the main help navigation will be shown.
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        internal bool ShowHelp(HelpLink link)
        {
            if (link != null)
            {
                ShellOpenContextHelp(GetHelpURL(link.Id));
            }
            else
            {
                ShowContents();
            }

            return false;
        }

        private string GetHelpURL(string contextSensitiveId = null)
        {
            var docLoc = FileTools.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // The context id is appended as a fragment after '#', so the help page itself chooses
            // the topic; without an id the contents page opens.
            var path = string.IsNullOrWhiteSpace(contextSensitiveId) ? @"Documentation\MineSchedHelp.htm" : @"Documentation\MineSchedHelp_CSH.htm#{0}";

            var file = FileTools.Combine(docLoc, string.Format(path, contextSensitiveId));

            // The URL is wrapped in double quotes so it survives as a single command-line argument
            // when passed to the browser executable.
            return "\"file:///" + file + "\"";
        }

        /// <summary>
        /// Returns the executable path of the user's chosen http browser, falling back to the https
        /// choice, or an empty string if neither association is found.
        /// </summary>
        private string GetDefaultBrowserPath()
        {
            //get userChoice key, use https because http by default
            using (var key = Registry.CurrentUser.OpenSubKey(
                    string.Format(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\{0}\UserChoice", "http"), false)
              ?? Registry.CurrentUser.OpenSubKey(
                    string.Format(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\{0}\UserChoice", "https"), false))
            {
                if (key != null)
                {
                    //userChoice key holds name of default browser type <browser-type>``\shell\open\command``
                    var progid = ((string)key.GetValue("Progid", null)).Split('"')[0];

                    //look for the open command using type from userChoice key above
                    using (var classesKey = Registry.ClassesRoot.OpenSubKey(
                      string.Format(@"{0}\Shell\Open\Command", progid), false))
                    {
                        if (classesKey != null)
                        {
                            var defValue = classesKey.GetValue(null, null);
                            //the default browsers path
                            var browserPath = ((string)defValue).Split('"')[1];
                            return browserPath;
                        }
                    }
                }
            }

            return string.Empty;
        }

        private void ShellOpenContextHelp(string helpPath)
        {
            try
            {
                var browserPath = GetDefaultBrowserPath();

                // Without a browser path the URL is handed to the shell, which opens it with
                // whatever handles that file type.
                if (!string.IsNullOrWhiteSpace(browserPath))
                {
                    Process.Start(browserPath, helpPath);
                }
                else
                {
                    Process.Start(helpPath);
                }
            }
            catch (System.IO.FileNotFoundException e)
            {
                // A missing browser executable or help file is reported with its message; any
                // other failure is shown as no associated application.
                VistaDialog.ShowFromXML(() => DialogResources.HelpFileNotFound_Error, new[] { e.Message });
            }
            catch (Exception)
            {
                VistaDialog.ShowFromXML(() => DialogResources.NoAssociatedApplicationFound_Error);
            }
        }
    }
}
