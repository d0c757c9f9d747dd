/*
 * Adds context-sensitive F1 help. A message filter watches key-down messages and, when F1 is
 * pressed, asks the help object for a link for the window that received the key, then queues the
 * help display to run later on the UI thread. HelpLink holds the parts of such a link, set once in
 * its constructor, along with a fixed hint text.
 */
using System.Windows.Forms;
using DevExpress.Utils.Design;
using MineSched.Model;
using DevExpress.XtraEditors;

namespace MineSched.UI.HelpViewing
{
    class F1MessageFilter : IMessageFilter
    {
        MineSchedHelp mineSchedHelp;

        public F1MessageFilter(MineSchedHelp help)
        {
            mineSchedHelp = help;
        }
        
        /// <summary>
        /// These are the standard Windows values for the key-down message and the F1 virtual key.
        /// </summary>
        const int WM_KEYDOWN = 0x0100;
        const int VK_F1 = 0x70;

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN)
            {
                if (m.WParam.ToInt32() == VK_F1)
                {
                    // The link is resolved right away from the message's window handle, but
                    // showing it is deferred.
                    HelpLink link = mineSchedHelp.ContextSensitive.GetHelpLinkForCurrentContext(m.HWnd);
                    mineSchedHelp.ContextSensitive.RunOnUiLater(() =>
                        {
                            mineSchedHelp.ShowHelp(link);
                        });
                }
            }

            // Returning false means the message is never consumed, so F1 still reaches its normal
            // target.
            return false;
        }
    }

    /// <summary>
    /// Every field is set only in the constructor, and configuration may be null.
    /// </summary>
    class HelpLink
    {
        string workflowSection;
        string container;
        string resource;
        ScenarioConfigurations? configuration;
        string helpId;

        public HelpLink(string workflowSection, string container, string resource, ScenarioConfigurations? configuration, string helpId)
        {
            this.workflowSection = workflowSection;
            this.container = container;
            this.resource = resource;
            this.configuration = configuration;
            this.helpId = helpId;
        }

        public string HelpText
        {
            get
            {
                // The hint is the same for every link, whatever its fields hold.
                return "Press F1 for more help";
            }
        }

        public string Id
        {
            get
            {
                return helpId;
            }
        }

        public string WorkflowSection
        {
            get 
            {
                return workflowSection; 
            }
        }

        public string Container
        {
            get
            {
                return container;
            }
        }

        public string Resource
        {
            get
            {
                return resource;
            }
        }

        public ScenarioConfigurations? Configuration
        {
            get
            {
                return configuration;
            }
        }
    }
}
